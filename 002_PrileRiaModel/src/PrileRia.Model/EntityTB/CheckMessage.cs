using System;

namespace PrileRia.Model.EntityTB
{
    /// <summary>
    /// 文件检查的错误/警告信息
    /// </summary>
    [Serializable]
    public class CheckMessage
    {
        public string Str页面ID;
        public string PageName;
        public string ErrorDetail;
        public string Str控件ID;

        public CheckMessage()
        {
        }

        public CheckMessage(string str页面ID, string str页面名称)
        {
            Str页面ID = str页面ID;
            PageName = str页面名称;
        }
    }
}
