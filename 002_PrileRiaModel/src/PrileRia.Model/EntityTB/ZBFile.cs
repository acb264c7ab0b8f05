using System;

namespace PrileRia.Model.EntityTB
{
    /// <summary>
    /// 招标文件（.NZF）信息
    /// </summary>
    [Serializable]
    public class ZBFile
    {
        public string NZF_FileFullPath = "";        //复制到临时目录的招标文件名
        public string NZF_FileFullPath_Src = "";    //导入的招标文件原路径
        public string PBZB_FileFullPath = "";       //招标文件\ 下的 PBZB.xml

        public string ZBGuid = "";
        public string BiaoDuanNo = "";              //标段编号
        public string BiaoDuanName = "";            //标段名称
        public string Str招标文件版本号 = "";
        public string UnitName = "";
        public string SoftName = "";
        public string CreateData = "";
        public string MachineKey = "";

        #region 签名
        public string ZBRPublicKey = "";
        public string ZBREncryptPublicKey = "";
        public string ZBFileDigitalSignal = "";
        #endregion

        #region 承诺书
        public string CNS_FileFullPath = "";        //合并后的承诺书.pdf
        public byte[] CNS_FileContent;
        #endregion
    }
}
