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
            var element = _HtmlDocument.GetElementById(Html_Id);
            if (element != null)
            {
                switch (element.TagName)
                {
                    case "TEXTAREA":
                        element.InnerText =Html_Value; //直接进行赋值
                        break;
                    case "DIV":
                        break;
                    case "SPAN":
                        element.InnerText = Html_Value;
                        break;
                    case "SELECT":
                        element.SetAttribute("value", Html_Value);
                        break;
                    case "TBODY":
                        break;
                    case "INPUT":
                        element.SetAttribute("value", Html_Value);
                        break;
                }
            }
        }

     
    }
}
