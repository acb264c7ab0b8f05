/*
 * Copies bid data from XML into the shared project state held in Global_TB._Project. LstVal_Get
 * and LstVal_Set read and write a keyed list of HTML control values. The save-from-bid-list method
 * uses LstVal_Set to copy attributes from a bid list document into that list. SaveTBBase rebuilds
 * two sections of the project's temporary XML document in place from attachment nodes in that same
 * document, and can also trigger a picture download for each attachment.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using PrileRia.Model.EntityCommon;
using PrileRia.Model.EntityTB;

namespace PrileRia.Model.TB
{
    public class File_TBTemp
    {
        /// <summary>
        /// 取列表值
        /// </summary>
        /// <param name="CtrlID"></param>
        /// <returns></returns>
        public static string LstVal_Get(string CtrlID)
        {
            // Linear scan of the shared list for the first entry whose Html_Id equals CtrlID,
            // using ordinal, case-sensitive string equality.
            PrileRia.Model.EntityZB.HtmlEVal _HtmlEVal = Global_TB._Project.List_HtmlEVal.Find(delegate(PrileRia.Model.EntityZB.HtmlEVal o) { return o.Html_Id == CtrlID; });
            // A missing key gives null, which callers can tell apart from a stored empty string.
            if (_HtmlEVal == null) return null;
            return _HtmlEVal.Html_Value;
        }

        /// <summary>
        /// 保存列表值
        /// </summary>
        /// <param name="CtrlID"></param>
        /// <param name="Html_Value"></param>
        public static void LstVal_Set(string CtrlID, string Html_Value)
        {
            // An upsert keyed on Html_Id; if duplicates exist, only the first match found is
            // updated.
            PrileRia.Model.EntityZB.HtmlEVal _HtmlEVal = Global_TB._Project.List_HtmlEVal.Find(delegate(PrileRia.Model.EntityZB.HtmlEVal o) { return o.Html_Id == CtrlID; });
            // Example: on an empty list, LstVal_Set("TBZJ","100") adds one entry, and a later call
            // with "200" overwrites it, so the list keeps one entry and LstVal_Get returns "200".
            if (_HtmlEVal == null)
            {
                _HtmlEVal = new PrileRia.Model.EntityZB.HtmlEVal();
                _HtmlEVal.Html_Id = CtrlID;
                _HtmlEVal.Html_Value = Html_Value;
                Global_TB._Project.List_HtmlEVal.Add(_HtmlEVal);
            }
            else
                _HtmlEVal.Html_Value = Html_Value;
        }

        public static void 获取网上资料信息()
        {
        }

        /// <summary>
        /// When is是否下载 is true, each attachment also triggers TBR_Info.DownLoadNetPicture;
        /// otherwise only the XML is changed.
        /// </summary>
        public static void SaveTBBase(bool is是否下载)
        {

            XmlDocument xmlDoc = new XmlDocument();
            // Works directly on the shared project document, so all edits are visible wherever
            // xmld_Temp is used, and nothing is written to disk here.
            xmlDoc = Global_TB._Project.xmld_Temp;
            // This node must exist; if it is missing, the append calls below dereference null and
            // throw.
            XmlNode xnBase = xmlDoc.SelectSingleNode("/XiangMuInfo/BiaoShu/NetBaseZiLiao");
            XmlNodeList xnlChilds = xmlDoc.SelectNodes("/XiangMuInfo/BiaoShu/NetBaseZiLiao/TBRJBQK");
            // Removal runs from the last match to the first, so removing a node does not move the
            // positions of matches not yet removed.
            for (int i = xnlChilds.Count - 1; i >= 0; i--)
            {
                xnBase.RemoveChild(xnlChilds[i]);
            }
            // The source list sits under the root's NetBaseZiLiao, not under BiaoShu, so clearing
            // the target section leaves the source attachments in place.
            XmlNodeList xnlAttach = xmlDoc.SelectNodes("/XiangMuInfo/NetBaseZiLiao/QyXinYongAttach");
            // Each attachment becomes a TBRJBQK element with ZLMC from JSGC_FileType, ZLYXQ from
            // YouXiaoQi, and a Guid child that carries FileGuid; two attachments give two
            // elements.
            if (xnlAttach != null && xnlAttach.Count > 0)
            {
                foreach (XmlNode xnAtt in xnlAttach)
                {
                    XmlNode xnAddGuid = xmlDoc.CreateElement("Guid");
                    XmlAttribute xaGuid = xmlDoc.CreateAttribute("Guid");
                    xaGuid.Value = UICommon.GetChildNodeInnerTextByName(xnAtt, "FileGuid");
                    xnAddGuid.Attributes.Append(xaGuid);
                    XmlNode xnAdd = xmlDoc.CreateElement("TBRJBQK");
                    XmlAttribute xaName = xmlDoc.CreateAttribute("ZLMC");
                    xaName.Value = UICommon.GetChildNodeInnerTextByName(xnAtt, "JSGC_FileType");
                    XmlAttribute xaIdate = xmlDoc.CreateAttribute("ZLYXQ");
                    xaIdate.Value = UICommon.GetChildNodeInnerTextByName(xnAtt, "YouXiaoQi");
                    xnAdd.Attributes.Append(xaName);
                    xnAdd.Attributes.Append(xaIdate);
                    xnAdd.AppendChild(xnAddGuid);
                    xnBase.AppendChild(xnAdd);
                    if (is是否下载)
                    {
                        // The download is keyed by the attachment's Row_ID and its file type, and
                        // runs once per attachment after its element is appended.
                        TBR_Info.DownLoadNetPicture(UICommon.GetChildNodeInnerTextByName(xnAtt, "Row_ID"),
                            UICommon.GetChildNodeInnerTextByName(xnAtt, "JSGC_FileType"));
                    }
                }
            }
            else
            {

                // With no attachments, one placeholder TBRJBQK with empty attributes and an empty
                // Guid is written, so the section always ends with at least one entry.
                XmlNode xnAddGuid = xmlDoc.CreateElement("Guid");
                XmlAttribute xaGuid = xmlDoc.CreateAttribute("Guid");
                xaGuid.Value = "";
                xnAddGuid.Attributes.Append(xaGuid);
                XmlNode xnAdd = xmlDoc.CreateElement("TBRJBQK");
                XmlAttribute xaName = xmlDoc.CreateAttribute("ZLMC");
                xaName.Value = "";
                XmlAttribute xaIdate = xmlDoc.CreateAttribute("ZLYXQ");
                xaIdate.Value = "";
                xnAdd.Attributes.Append(xaName);
                xnAdd.Attributes.Append(xaIdate);
                xnAdd.AppendChild(xnAddGuid);
                xnBase.AppendChild(xnAdd);

            }

            // The same clear-then-rebuild cycle repeats for QTQK, fed from the QyQiTaYaoQiuAttach
            // nodes.
            xnlChilds = xmlDoc.SelectNodes("/XiangMuInfo/BiaoShu/NetBaseZiLiao/QTQK");
            for (int i = xnlChilds.Count - 1; i >= 0; i--)
            {
                xnBase.RemoveChild(xnlChilds[i]);
            }

            xnlAttach = xmlDoc.SelectNodes("/XiangMuInfo/NetBaseZiLiao/QyQiTaYaoQiuAttach");
            if (xnlAttach != null && xnlAttach.Count > 0)
            {
                foreach (XmlNode xnAtt in xnlAttach)
                {
                    XmlNode xnAddGuid = xmlDoc.CreateElement("Guid");
                    XmlAttribute xaGuid = xmlDoc.CreateAttribute("Guid");
                    xaGuid.Value = UICommon.GetChildNodeInnerTextByName(xnAtt, "FileGuid");
                    xnAddGuid.Attributes.Append(xaGuid);
                    XmlNode xnAdd = xmlDoc.CreateElement("QTQK");
                    XmlAttribute xaName = xmlDoc.CreateAttribute("ZLMC");
                    xaName.Value = UICommon.GetChildNodeInnerTextByName(xnAtt, "JSGC_FileType");
                    XmlAttribute xaIdate = xmlDoc.CreateAttribute("ZLYXQ");
                    xaIdate.Value = UICommon.GetChildNodeInnerTextByName(xnAtt, "YouXiaoQi");
                    xnAdd.Attributes.Append(xaName);
                    xnAdd.Attributes.Append(xaIdate);
                    xnAdd.AppendChild(xnAddGuid);
                    xnBase.AppendChild(xnAdd);
                    if (is是否下载)
                    {
                        TBR_Info.DownLoadNetPicture(UICommon.GetChildNodeInnerTextByName(xnAtt, "Row_ID"),
                            UICommon.GetChildNodeInnerTextByName(xnAtt, "JSGC_FileType"));
                    }
                }
            }
            else
            {

                XmlNode xnAddGuid = xmlDoc.CreateElement("Guid");
                XmlAttribute xaGuid = xmlDoc.CreateAttribute("Guid");
                xaGuid.Value = "";
                xnAddGuid.Attributes.Append(xaGuid);
                XmlNode xnAdd = xmlDoc.CreateElement("QTQK");
                XmlAttribute xaName = xmlDoc.CreateAttribute("ZLMC");
                xaName.Value = "";
                XmlAttribute xaIdate = xmlDoc.CreateAttribute("ZLYXQ");
                xaIdate.Value = "";
                xnAdd.Attributes.Append(xaName);
                xnAdd.Attributes.Append(xaIdate);
                xnAdd.AppendChild(xnAddGuid);
                xnBase.AppendChild(xnAdd);
            }
        }
        /// <summary>
        /// Copies bid summary attributes from the supplied bid list document into the project's
        /// control-value list, keyed by control ids.
        /// </summary>
        public void 保存清单文件中的信息到(XmlDocument xmlDoc投标清单)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc = Global_TB._Project.xmld_Temp;
            // Values are read from the parameter document, not from xmld_Temp; if TouBiaoXx is
            // absent, nothing is changed.
            XmlNode xn投标信息 = xmlDoc投标清单.SelectSingleNode("/XiangMuInfo/JingJiBiao/TouBiaoXx");
            if (xn投标信息 != null)
            {
                // Tbzj is read without a null check, so a TouBiaoXx node that lacks it throws
                // before any other value is copied.
                LstVal_Set("TBZJ", xn投标信息.Attributes["Tbzj"].Value);
                // The remaining attributes are optional; an absent one leaves the value already
                // stored under its key unchanged.
                if (xn投标信息.Attributes["Gq"] != null)
                {
                    LstVal_Set("GongQi", xn投标信息.Attributes["Gq"].Value);
                }
                if (xn投标信息.Attributes["Bzj"] != null)
                {
                    LstVal_Set("TBBZJ", xn投标信息.Attributes["Bzj"].Value);
                }
                if (xn投标信息.Attributes["Zlcn"] != null)
                {
                    LstVal_Set("ZLCN", xn投标信息.Attributes["Zlcn"].Value);
                }
                if (xn投标信息.Attributes["Dblx"] != null)
                {
                    LstVal_Set("DBLX", xn投标信息.Attributes["Dblx"].Value);
                }
                if (xn投标信息.Attributes["Xmjl"] != null)
                {
                    // Xmjl is stored under two keys, so both controls show the same project
                    // manager.
                    LstVal_Set("XMJL", xn投标信息.Attributes["Xmjl"].Value);
                    //同时还需要赋值投标函11中的项目负责人
                    LstVal_Set("input378XMFZR", xn投标信息.Attributes["Xmjl"].Value);
                }
                // Zbdlf is stored under its own attribute name as the key.
                XmlAttribute xaZbdlf = xn投标信息.Attributes["Zbdlf"];
                if (xaZbdlf != null)
                {
                    LstVal_Set("Zbdlf", xaZbdlf.Value);
                }
            }
        }
    }
}
