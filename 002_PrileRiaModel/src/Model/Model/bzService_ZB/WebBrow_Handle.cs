/*
 * Copies control values from a WebBrowser page into the shared project list
 * Global_ZB._Project.List_HtmlEVal, and reads them back by id. Save_WebBrowserToLst walks the
 * child nodes of the project's XML document and finds the page element with each node's id. It
 * reads that element's value according to its tag and stores it through LstVal_Set. LstVal_Set
 * updates an existing entry or appends a new one.
 */
using System;
using PrileRia.Model.EntityZB;
using System.Xml;
using System.Windows.Forms;

namespace PrileRia.Model.ZB
{
    public class WebBrow_Handle
    {
        /// <summary>
         /// 从LstValue中 按id获取HtmlEVal
         /// </summary>
         public static string LstVal_Get(string CtrlID)
         {

             // Find returns the first entry whose id matches, so null comes back both for an
             // unknown id and for an entry whose value is null.
             HtmlEVal _v = Global_ZB._Project.List_HtmlEVal.Find(o =>
                 o.Html_Id == CtrlID);
             if (_v == null) return null;
             return _v.Html_Value;
         }

         /// <summary>
         /// 同步List和Xml中值
         /// </summary>
         public static void LstVal_Set(string CtrlID, string tagName, string Html_Value, string Html_InnerText)
         {

             HtmlEVal _v = Global_ZB._Project.List_HtmlEVal.Find(o=>o.Html_Id == CtrlID);
             // Updating the existing entry in place means saving the page again overwrites values
             // instead of adding duplicate ids.
             if (_v == null)
             {
                 Global_ZB._Project.List_HtmlEVal.Add(new HtmlEVal() { Html_Id = CtrlID, Html_Type = tagName, Html_Value = Html_Value, Html_InnerText = Html_InnerText });
             }
             else
             {
                 _v.Html_Type = tagName;
                 _v.Html_Value = Html_Value;
                 _v.Html_InnerText = Html_InnerText;

             }
         }


         public static void Save_WebBrowserToLst(WebBrowser WebBrowserMain)
         {
             XmlDocument xmld = new XmlDocument();
             // The fresh document is discarded at once, so the loop reads the shared project
             // document itself.
             xmld = Global_ZB._Project.xmld_Html2Word;
             HtmlElement elem = null;
             string tagName = "";
             foreach (XmlNode xn in xmld.DocumentElement.ChildNodes)
             {
                 // Nodes without attributes, such as text or comment nodes, are skipped.
                 if (xn == null || xn.Attributes == null)
                 {
                     continue;
                 }
                 elem = WebBrowserMain.Document.GetElementById(xn.Attributes["id"].Value);
                 if (elem == null)
                 {
                     continue;
                 }
                 tagName = elem.TagName;
                 switch (tagName)
                 {
                     case "TEXTAREA":
                         LstVal_Set(xn.Attributes["id"].Value, tagName, elem.InnerText, "");
                         break;
                     case "DIV":
                         LstVal_Set(xn.Attributes["id"].Value, tagName, elem.InnerText, "");
                         break;
                     case "SPAN":
                         LstVal_Set(xn.Attributes["id"].Value, tagName, elem.InnerText, "");
                         break;
                     case "SELECT":
                         // For a select, the chosen value goes into Html_Value and the element's
                         // text into Html_InnerText.
                         LstVal_Set(xn.Attributes["id"].Value, tagName, elem.GetAttribute("value").ToString(), elem.InnerText);
                         break;
                     case "TBODY":
                         LstVal_Set(xn.Attributes["id"].Value, tagName, elem.InnerText, "");
                         break;
                     case "INPUT":
                         // The input type is taken from the XML node, not from the page element.
                         string tt = xn.Attributes["type"].Value;
                         switch (tt)
                         {
                             case "checkbox":
                                 // The checked attribute is parsed as a boolean and stored as "1"
                                 // or "0", with "checkbox" kept as the inner text.
                                 LstVal_Set(xn.Attributes["id"].Value, tagName, bool.Parse(elem.GetAttribute("checked").ToLower()) ? "1" : "0",
                                     "checkbox");
                                 break;
                             default:
                                 LstVal_Set(xn.Attributes["id"].Value, tagName, elem.GetAttribute("value").ToString(), "");
                                 break;
                         }
                         break;
                     // Elements with any other tag are not stored.
                     default:
                         break;
                 }
             }
             // This runs after the loop so that the "inp010007" value is the one just read. For
             // example, a value "3" selects element "bank3", and that element's text is stored
             // under "bankdsdt".
             HtmlEVal bankCode = Global_ZB._Project.List_HtmlEVal.Find(o => o.Html_Id == "inp010007");
             if (bankCode != null)
             {
                 if (!string.IsNullOrEmpty(bankCode.Html_Value))
                 {
                     elem = WebBrowserMain.Document.GetElementById("bank" + bankCode.Html_Value);
                     if (elem != null)
                     {
                         WebBrow_Handle.LstVal_Set("bankdsdt", "DIV", elem.InnerText, "");
                     }
                 }

             }

         }

    }
}
