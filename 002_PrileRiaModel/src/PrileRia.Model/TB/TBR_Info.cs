using System;

namespace PrileRia.Model.TB
{
    /// <summary>
    /// 投标人网上资料（企业资料库）的下载
    /// </summary>
    public static class TBR_Info
    {
        public static bool ConnectToWebService_Check(long hwnd, bool b提示) { throw new NotImplementedException(); }
        public static bool ConnectToWebService(bool b提示) { throw new NotImplementedException(); }
        public static bool GetNamQuInfo(ref string strInfo, bool b提示) { throw new NotImplementedException(); }
        public static void DownLoadNetPicture(string strRowID, string strFileType) { throw new NotImplementedException(); }
    }
}
