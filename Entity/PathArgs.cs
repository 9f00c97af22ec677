/*
 * Carries a database name, its file and directory paths, and a picture directory, all as strings.
 */
using System;

namespace Entity
{
    [Serializable]
    public class PathArgs
    {
        public string DbName { get; set; }
        public string DbFullPath { get; set; }
        public string DbFullDir { get; set; }
        public string PicSFullDir { get; set; }
    }
}
