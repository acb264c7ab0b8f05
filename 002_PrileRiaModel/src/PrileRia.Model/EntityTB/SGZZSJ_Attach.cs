using System;

namespace PrileRia.Model.EntityTB
{
    /// <summary>
    /// 施工组织设计、资格审查等的附件
    /// </summary>
    [Serializable]
    public class SGZZSJ_Attach
    {
        public string Input_FileName = "";          //附件名称
        public string Input_FileFullPath = "";      //临时目录下的pdf文件名
    }
}
