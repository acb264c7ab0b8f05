using System;

namespace PrileRia.Model.EntityTB
{
    /// <summary>
    /// 答疑文件（.NCF）
    /// </summary>
    [Serializable]
    public class DYFile
    {
        public string NCF_FileFullPath = "";        //复制到临时目录的答疑文件名
        public string NCF_FileFullPath_Src = "";    //导入的答疑文件原路径
    }
}
