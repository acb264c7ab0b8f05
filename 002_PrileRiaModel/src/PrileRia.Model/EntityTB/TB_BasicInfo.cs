using System;

namespace PrileRia.Model.EntityTB
{
    /// <summary>
    /// 投标基本信息
    /// </summary>
    [Serializable]
    public class TB_BasicInfo
    {
        #region 网上资料
        public bool 网上资料_IsDown = false;         //网上资料是否已下载
        public string 网上资料_DownDate = "";        //网上资料更新时间
        public string Str网上资料的路径 = "";          //下载的网上资料xml（临时目录下的文件名）
        public string Str企业资质路径 = "";            //企业资质json（临时目录下的文件名）
        public string Str营业执照路径 = "";            //营业执照json（临时目录下的文件名）
        #endregion

        public string Str投标文件的配置文件 = "";
        /// <summary>
        /// 需要人员到场类型：1 法定代表人，0 或空 授权委托人
        /// </summary>
        public string Str需要人员到场类型 = "";
        public string Str法定代表人或其授权委托人 = "";
        public string Str技术负责人 = "";
        public bool Is是否使用联合体投标 = false;

        /// <summary>
        /// 投标总价（已标价工程量清单 TouBiaoXx/@Tbzj）
        /// </summary>
        public string str_TbZj;
    }
}
