/*
 * Holds a country record: an identifier, a name and two further name strings.
 */
namespace Entity
{
    /// <summary>
    /// 国家特征
    /// </summary>
    public class Country
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string EName { get; set; }
        public string ShortName { get; set; }
    }
}
