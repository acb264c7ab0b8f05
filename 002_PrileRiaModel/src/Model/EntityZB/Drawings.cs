/*
 * Holds one bid-section drawing file's index, name, type, size, PID and URL, all as plain strings.
 */
using System;

namespace PrileRia.Model.EntityZB
{
    /// <summary>
    /// 标段施工图
    /// </summary>
    [Serializable]
    public class Drawings
    {
        public string index;
        public string FileName;
        public string FileType;
        public string FileSize;
        public string PID;
        public string FileUrl;
    }
}
