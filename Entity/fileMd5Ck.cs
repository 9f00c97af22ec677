/*
 * Pairs a file's MD5 string with a boolean import-success flag.
 */
namespace Entity
{
    public class fileMd5Ck{
        public string fileMd5 { get; set; }
        public bool isImportOk { get; set; }

    }
}
