using System.Windows.Forms;

namespace PrileRia.Tool.TB.UserControls
{
    public class ComOP
    {
        /// <summary>
        /// 给IsEncrypt 元素赋值
        /// </summary>
        /// <param name="_HtmlDocument"></param>
        /// <param name="Html_Id"></param>
        /// <param name="Html_Value"></param>
        public static void SetControlVal(HtmlDocument _HtmlDocument, string Html_Id,string Html_Value)
        {
            var winBody = _HtmlDocument.GetElementById(Html_Id);
            if (winBody != null)
            {
                switch (winBody.TagName)
                {
                    case "TEXTAREA":
                        winBody.InnerText =Html_Value; //直接进行赋值
                        break;
                    case "DIV":
                        break;
                    case "SPAN":
                        winBody.InnerText = Html_Value;
                        break;
                    case "SELECT":
                        winBody.SetAttribute("value", Html_Value);
                        break;
                    case "TBODY":
                        break;
                    case "INPUT":
                        winBody.SetAttribute("value", Html_Value);
                        break;
                }
            }
        }

     
    }
}
