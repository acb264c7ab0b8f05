using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace PrileRia.Model.TB.NetInfo
{
    /// <summary>
    /// 网上资料保存到投标临时文件（xmld_Temp）的公共方法
    /// </summary>
    internal static class Net_ZiLiaoCommon
    {
        /// <summary>
        /// 删除 strParentPath 下名为 strName 的子节点，返回 strParentPath 节点
        /// </summary>
        public static XmlNode 清空节点(XmlDocument xmlDoc, string strParentPath, string strName)
        {
            // The parent path must select a node: callers append the new records to the node
            // returned here.
            XmlNode parent = xmlDoc.SelectSingleNode(strParentPath);
            XmlNodeList xmlsOld = xmlDoc.SelectNodes(strParentPath + "/" + strName);
            // The loop walks backwards so that each removal leaves the indexes of the nodes still
            // to be removed unchanged.
            for (int i = xmlsOld.Count - 1; i >= 0; i--)
            {
                parent.RemoveChild(xmlsOld[i]);
            }
            return parent;
        }

        /// <summary>
        /// 把网上资料 /NewDataSet/[strNetName][strKeyName = 键] 的节点复制到 /XiangMuInfo/NetBaseZiLiao/[strSaveName]（先清空原有的）。
        /// 选中项为 "键" 或 "键|Row_ID,Row_ID"：后者只保留选中的附件
        /// </summary>
        public static void 复制网上资料(string strNetName, string strKeyName, List<string> Lst_Sel, string strSaveName)
        {
            XmlDocument xmld_Net = new XmlDocument();
            xmld_Net.XmlResolver = null;
            xmld_Net.Load(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._BasicInfo.Str网上资料的路径));
            XmlDocument xmld_Temp = Global_TB._Project.xmld_Temp;

            // Old records under strSaveName are cleared first, so each call replaces the saved
            // selection rather than adding to it.
            XmlNode xml_root = 清空节点(xmld_Temp, "/XiangMuInfo/NetBaseZiLiao", strSaveName);
            foreach (string strSel in Lst_Sel)
            {
                string[] arr = strSel.Split('|');
                XmlNode xmln_Net = xmld_Net.SelectSingleNode("/NewDataSet/" + strNetName + "[" + strKeyName + " = '" + arr[0] + "']");
                if (xmln_Net == null) continue;

                XmlNode root = xmld_Temp.CreateElement(strSaveName);
                // Copying InnerXml into a new element renames the record to strSaveName but keeps
                // all of its child fields.
                root.InnerXml = xmln_Net.InnerXml;
                // An empty Row_ID list means "keep every attachment"; only a non-empty list
                // filters.
                ArrayList Lst_RowID = CommonUtils.StringToArrayList(arr.Length > 1 ? arr[1] : "");
                // Only direct children that have a Row_ID child count as attachments; other fields
                // are never removed.
                XmlNodeList xmls_Attach = root.SelectNodes("*[Row_ID]");
                for (int i = xmls_Attach.Count - 1; i >= 0; i--)
                {
                    if (Lst_RowID.Count > 0 && !Lst_RowID.Contains(UICommon.GetChildNodeInnerTextByName(xmls_Attach[i], "Row_ID")))
                        root.RemoveChild(xmls_Attach[i]);
                }
                xml_root.AppendChild(root);
            }
        }

        /// <summary>
        /// 在 parent 下加一条资料 &lt;strName ZLMC ZLYXQ&gt;&lt;Guid Guid/&gt;&lt;/strName&gt; 并下载其图片；attach 为 null 时加一条空资料
        /// </summary>
        public static void 添加资料(XmlNode parent, string strName, XmlNode attach)
        {
            XmlDocument xmlDoc = parent.OwnerDocument;
            XmlElement xmlZL = xmlDoc.CreateElement(strName);
            xmlZL.SetAttribute("ZLMC", UICommon.GetChildNodeInnerTextByName(attach, "JSGC_FileType"));
            xmlZL.SetAttribute("ZLYXQ", UICommon.GetChildNodeInnerTextByName(attach, "YouXiaoQi"));
            XmlElement xmlGuid = xmlDoc.CreateElement("Guid");
            xmlGuid.SetAttribute("Guid", UICommon.GetChildNodeInnerTextByName(attach, "FileGuid"));
            xmlZL.AppendChild(xmlGuid);
            // The record is appended whether or not attach is null; only the picture download
            // below depends on it.
            parent.AppendChild(xmlZL);

            if (attach != null)
                TBR_Info.DownLoadNetPicture(UICommon.GetChildNodeInnerTextByName(attach, "Row_ID"), UICommon.GetChildNodeInnerTextByName(attach, "JSGC_FileType"));
        }
    }
}
