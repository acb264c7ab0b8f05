/*
 * Reads the downloaded online company-credit attachments into display objects and writes the ones
 * a user ticked into the project's shared XML document. BindNetTreeView and SaveToTmpFile both
 * reload the downloaded file named by TempFileName and Str网上资料的路径, and both return at once unless
 * 网上资料_IsDown is set. SaveToTmpFile replaces the QyXinYuAttach copies under
 * /XiangMuInfo/NetBaseZiLiao and then calls 保存诉讼及仲裁. That method rebuilds the ZCQK entries under
 * /XiangMuInfo/BiaoShu/NetBaseZiLiao from those fresh copies, so the copy step has to come first.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using PrileRia.Model.EntityTB.NetBaseZiLiao;

//企业信誉
namespace PrileRia.Model.TB.NetInfo
{
    public class Net_QyXinYu
    {
        /// <summary>
        /// 将传入的获取到的Xml数据绑定到 各个对象中
        /// </summary>
        /// <param name="Lst_RY"></param>
        public void BindNetTreeView(List<QyXinYu> Lst_RY)
        {
            // Without a downloaded file there is nothing to read, so the list passed in is left
            // exactly as it was.
            if (!Global_TB._Project._BasicInfo.网上资料_IsDown)
                return;
            XmlDocument xmld_Temp_Temp = new XmlDocument();
            // The file is loaded anew on every call, so the tree shows the file currently on disk.
            xmld_Temp_Temp.Load(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._BasicInfo.Str网上资料的路径));
            XmlNodeList xmln = xmld_Temp_Temp.SelectNodes("/NewDataSet/QyXinYuAttach");
            QyXinYu QY = new QyXinYu();
            if (xmln != null && xmln.Count > 0)
            {
                // d only receives the TryParse result; its starting value is never read.
                DateTime d = DateTime.Now;
                foreach (XmlNode xmln_Temp in xmln)
                {
                    string Row_ID = UICommon.GetChildNodeInnerTextByName(xmln_Temp, "Row_ID");
                    string strType = UICommon.GetChildNodeInnerTextByName(xmln_Temp, "JSGC_FileType");
                    // The display name is the material name for the type code followed by the file
                    // name in brackets. For example, name N and file a.pdf give N(a.pdf).
                    string strName = UICommon.获取材料名称(strType) + "(" + UICommon.GetChildNodeInnerTextByName(xmln_Temp, "FileName") + ")";

                    // A suffix is added only when a YouXiaoQi child exists and parses as a date. A
                    // date before now adds 已过期, and any other date adds it in yyyy-MM-dd form. A
                    // missing or unparsable date leaves the name unchanged.
                    if (xmln_Temp.SelectSingleNode("YouXiaoQi") != null)
                    {
                        if (DateTime.TryParse(UICommon.GetChildNodeInnerTextByName(xmln_Temp, "YouXiaoQi"), out d))
                        {
                            if (d.CompareTo(DateTime.Now) < 0)
                                strName += "  已过期";
                            else
                                strName += " 资料有效期至 " + d.ToString("yyyy-MM-dd");
                        }
                    }

                    QY = new QyXinYu();
                    QY.Tree_ShowName = strName;
                    QY.Tree_ShowID = Row_ID;
                    // The URL is keyed by the first two characters of the type code, so type 0301
                    // with Row_ID 7 gives the configured ZiLiaoServiceUrl followed by ?03=7. A
                    // code shorter than two characters gets an empty URL and avoids a Substring
                    // error.
                    if (strType.Length >= 2)
                        QY.URL = System.Configuration.ConfigurationManager.AppSettings["ZiLiaoServiceUrl"] + "?" + strType.Substring(0, 2) + "=" + Row_ID;
                    else
                        QY.URL = "";
                    // Entries are appended, so a caller that passes a non-empty list keeps its
                    // earlier items.
                    Lst_RY.Add(QY);
                }

            }
        }

        /// <summary>
        /// 保存勾选的企业信誉资料到临时文件
        /// </summary>
        /// <param name="SelUser01"></param>
        public void SaveToTmpFile(List<string> SelUser01)
        {
            //通过保存勾选的数据查找整个xml节点。
            if (!Global_TB._Project._BasicInfo.网上资料_IsDown)
                return;

            XmlDocument xmld_Temp_Temp = new XmlDocument();
            xmld_Temp_Temp.Load(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._BasicInfo.Str网上资料的路径));
            XmlDocument xmld_后台_Temp = new XmlDocument();
            // The new XmlDocument is replaced at once by the project's shared document, so every
            // change below edits Global_TB._Project.xmld_Temp directly.
            xmld_后台_Temp = Global_TB._Project.xmld_Temp;

            //保存数据的节点
            XmlNode xml_root = xmld_后台_Temp.SelectSingleNode("/XiangMuInfo/NetBaseZiLiao");
            // All earlier saved copies are dropped first, so afterwards the section holds only the
            // current selection.
            XmlNodeList xmlsOld = xmld_后台_Temp.SelectNodes("/XiangMuInfo/NetBaseZiLiao/QyXinYuAttach");
            if (xmlsOld != null && xmlsOld.Count > 0)
            {
                foreach (XmlNode xmln in xmlsOld)
                {
                    xml_root.RemoveChild(xmln);
                }
            }
            foreach (string strRowGuid in SelUser01)
            {
                // Empty ids are skipped. Any other id has to match a Row_ID in the downloaded
                // file, because with no match xml_xmln is null and reading its InnerXml throws.
                if (strRowGuid != "")
                {
                    //查找出分类json后的资料查询结果xml
                    XmlNode xml_xmln = xmld_Temp_Temp.SelectSingleNode("/NewDataSet/QyXinYuAttach[Row_ID = '" + strRowGuid + "']");
                    //新建根节点
                    XmlNode root = xmld_后台_Temp.CreateElement("QyXinYuAttach");
                    //把 网上数据中某一节点添加到根节点中
                    root.InnerXml = xml_xmln.InnerXml;
                    // LinkURL is always rewritten from the copied children, whether or not the
                    // downloaded record already carried one.
                    XmlNode xmln_XiangMuMiaoShu = root["LinkURL"];
                    if (xmln_XiangMuMiaoShu == null)
                    {
                        xmln_XiangMuMiaoShu = xmld_后台_Temp.CreateElement("LinkURL");
                        xmln_XiangMuMiaoShu.InnerText = UICommon.取得TreeNode对应的URL地址(root, "QyXinYuAttach");
                        root.AppendChild(xmln_XiangMuMiaoShu);
                    }
                    else
                    {
                        xmln_XiangMuMiaoShu.InnerText = UICommon.取得TreeNode对应的URL地址(root, "QyXinYuAttach");
                    }
                    xml_root.AppendChild(root);
                }
            }
            // 保存数据到诉讼仲裁表里面
            保存诉讼及仲裁();

        }

        /// <summary>
        /// 保存诉讼及仲裁
        /// </summary>
        public static void 保存诉讼及仲裁()
        {
            XmlDocument xmld_后台_Temp = new XmlDocument();
            xmld_后台_Temp = Global_TB._Project.xmld_Temp;

            //保存数据的节点
            XmlNode xml_root = xmld_后台_Temp.SelectSingleNode("/XiangMuInfo/BiaoShu/NetBaseZiLiao");
            // This method does not check 网上资料_IsDown, so it always rebuilds ZCQK from whatever
            // QyXinYuAttach copies the shared document holds.
            XmlNodeList xmlsOld = xmld_后台_Temp.SelectNodes("/XiangMuInfo/BiaoShu/NetBaseZiLiao/ZCQK");

            #region 先删除 所有节点
            if (xmlsOld != null && xmlsOld.Count > 0)
            {
                foreach (XmlNode xmln in xmlsOld)
                {
                    xml_root.RemoveChild(xmln);
                }
            }
            #endregion

            // The source is the set of copies SaveToTmpFile just wrote, so calling this method on
            // its own reuses the previously saved selection.
            XmlNodeList xmlsNew = xmld_后台_Temp.SelectNodes("/XiangMuInfo/NetBaseZiLiao/QyXinYuAttach");
            if (xmlsNew != null && xmlsNew.Count > 0)
            {
                foreach (XmlNode xmln_Temp in xmlsNew)
                {

                    XmlElement root = xmld_后台_Temp.CreateElement("ZCQK");
                    xml_root.AppendChild(root);
                    root.SetAttribute("ZLMC", UICommon.GetChildNodeInnerTextByName(xmln_Temp, "JSGC_FileType"));
                    root.SetAttribute("ZLYXQ", UICommon.GetChildNodeInnerTextByName(xmln_Temp, "YouXiaoQi"));
                    XmlElement xmlq = xmld_后台_Temp.CreateElement("Guid");
                    root.AppendChild(xmlq);
                    xmlq.SetAttribute("Guid", UICommon.GetChildNodeInnerTextByName(xmln_Temp, "FileGuid"));
                    // Called once per saved attachment, with its Row_ID and type code.
                    TBR_Info.DownLoadNetPicture(UICommon.GetChildNodeInnerTextByName(xmln_Temp, "Row_ID"), UICommon.GetChildNodeInnerTextByName(xmln_Temp, "JSGC_FileType"));
                }
            }
            else
            {
                // With no saved credit attachments, one ZCQK with empty attributes and an empty
                // Guid child is still written, so the section is never left empty.
                XmlElement root = xmld_后台_Temp.CreateElement("ZCQK");
                xml_root.AppendChild(root);
                root.SetAttribute("ZLMC", "");
                root.SetAttribute("ZLYXQ", "");
                XmlElement xmlq = xmld_后台_Temp.CreateElement("Guid");
                root.AppendChild(xmlq);
                xmlq.SetAttribute("Guid", "");
            }
        }
    }
}
