using System;

namespace PrileRia.Model.EntityTB
{
    /// <summary>
    /// 生成的投标文件
    /// </summary>
    [Serializable]
    public class TB_Files
    {
        public string PBTB_FileFullPath = "";       //临时目录下的 PBTB_*.xml
    }
}
