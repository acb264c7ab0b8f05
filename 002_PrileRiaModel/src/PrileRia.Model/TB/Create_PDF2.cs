using System;

namespace PrileRia.Model.TB
{
    /// <summary>
    /// 生成需要签章的投标文件PDF
    /// </summary>
    public class Create_PDF2
    {
        public bool Create_TouBiaoFM() { throw new NotImplementedException(); }
        public bool Create_TouBiaoHan() { throw new NotImplementedException(); }
        public bool Create_SGZZSJ() { throw new NotImplementedException(); }
        public bool Create_FaRenSFZM() { throw new NotImplementedException(); }
        public bool Create_LianHT() { throw new NotImplementedException(); }
        public bool Create_XMGLJG() { throw new NotImplementedException(); }
        public bool Create_ZiGeShenCha() { throw new NotImplementedException(); }
        public bool Create_YeJi() { throw new NotImplementedException(); }
    }
}
