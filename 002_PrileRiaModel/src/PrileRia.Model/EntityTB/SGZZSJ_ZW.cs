using System;
using System.Collections.Generic;

namespace PrileRia.Model.EntityTB
{
    /// <summary>
    /// 施工组织设计正文（一个评审因素一份）
    /// </summary>
    [Serializable]
    public class SGZZSJ_ZW
    {
        public string TitleName = "";               //评审因素
        public string Input_FileFullPath = "";      //临时目录下的pdf文件名
        public List<SGZZSJ_Attach> Lst_Attach = new List<SGZZSJ_Attach>();    //附件
    }
}
