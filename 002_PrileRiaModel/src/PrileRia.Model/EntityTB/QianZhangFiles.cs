using System;

namespace PrileRia.Model.EntityTB
{
    /// <summary>
    /// 签章文件（临时目录下的文件名）
    /// </summary>
    [Serializable]
    public class QianZhangFiles
    {
        /// <summary>
        /// 1：正在生成签章文件
        /// </summary>
        public int IsImport = 0;

        public string 投标文件封面_FileFullPath = "";
        public string 法定代表人身份证明和授权委托书_FileFullPath = "";
        public string 联合体协议书_FileFullPath = "";
        public string 联合体协议书_PicFileName = "";
        public string 投标保证金_PDFFileFullPath = "";
        public string 项目管理机构_FileFullPath = "";
        public string 拟分包项目情况表_FileFullPath = "";
        public string 资格审查资料_FileFullPath = "";
        public string 资格审查资料不包含其他附件_FileFullPath = "";
        public string 业绩资料_FileFullPath = "";
        public string 定标材料_FileFullPath = "";
        public string 扫描件_FileFullPath = "";

        #region 投标函
        public string 投标函_FileFullPath = "";
        public string 投标函_大气防治_FileFullPath = "";
        public string 投标函正文_DocFileFullPath = "";
        public string 投标函正文_PDFFileFullPath = "";
        public string 投标函大气_DocFileFullPath = "";
        public string 投标函附录_DocFileFullPath = "";
        public string 投标函附录_FileFullPath_Pdf = "";
        public string 投标函合并大气防治_PDFFileFullPath = "";
        #endregion
    }
}
