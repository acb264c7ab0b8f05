using System.Collections.Generic;
using System.Configuration;
using System.Xml;

namespace PrileRia.Model
{
    /// <summary>
    /// 界面、网上资料用的公共方法
    /// </summary>
    public static class UICommon
    {
        #region XML

        /// <summary>
        /// 取子节点的文本，没有该子节点时返回空串
        /// </summary>
        public static string GetChildNodeInnerTextByName(XmlNode xmlNode, string strNodeName)
        {
            return Common_Xml.GetChildNodeInnerTextByName(xmlNode, strNodeName);
        }

        /// <summary>
        /// 写一个 XML 属性（值为 null 时写空串）
        /// </summary>
        public static void 生成Xml属性(XmlTextWriter writer, string name, string value)
        {
            writer.WriteAttributeString(name, value ?? string.Empty);
        }

        #endregion

        #region 网上资料

        /// <summary>
        /// 网上资料查看页面（ShowZiLiao.aspx）的地址，配置项 ZiLiaoServiceUrl
        /// </summary>
        private static string ZiLiaoServiceUrl
        {
            get { return ConfigurationManager.AppSettings["ZiLiaoServiceUrl"] ?? string.Empty; }
        }

        /// <summary>
        /// 一组资料附件的查看地址：ShowZiLiao.aspx?类别前两位=Row_ID,Row_ID&amp;类别前两位=Row_ID…
        /// </summary>
        /// <param name="attachNodes">附件节点（子节点 JSGC_FileType、Row_ID）</param>
        public static string 取得URL地址(XmlNodeList attachNodes)
        {
            List<string> lstType = new List<string>();
            Dictionary<string, string> dicIds = new Dictionary<string, string>();
            if (attachNodes != null)
            {
                foreach (XmlNode node in attachNodes)
                {
                    string strType = GetChildNodeInnerTextByName(node, "JSGC_FileType");
                    string strRowId = GetChildNodeInnerTextByName(node, "Row_ID");
                    if (strType.Length < 2 || strRowId == "") continue;
                    string key = strType.Substring(0, 2);
                    if (!dicIds.ContainsKey(key))
                    {
                        lstType.Add(key);
                        dicIds[key] = strRowId;
                    }
                    else if (!("," + dicIds[key] + ",").Contains("," + strRowId + ","))
                    {
                        dicIds[key] += "," + strRowId;
                    }
                }
            }
            List<string> lstParam = new List<string>();
            foreach (string key in lstType) lstParam.Add(key + "=" + dicIds[key]);
            return ZiLiaoServiceUrl + "?" + string.Join("&", lstParam.ToArray());
        }

        /// <summary>
        /// 节点下名为 attachNodeName 的附件子节点的查看地址
        /// </summary>
        public static string 取得TreeNode对应的URL地址(XmlNode root, string attachNodeName)
        {
            return 取得URL地址(root == null ? null : root.SelectNodes(attachNodeName));
        }

        /// <summary>
        /// 材料类别代码（JSGC_FileType）→ 材料名称。A 开头为中心库材料，B 开头为企业库材料；未知代码原样返回
        /// </summary>
        public static string 获取材料名称(string JSGC_FileType)
        {
            switch (JSGC_FileType)
            {
                case "A002": return "中心库-营业执照";
                case "A003": return "中心库-南京市建筑业企业信用管理档案";
                case "A004": return "中心库-资质证书";
                case "A005": return "中心库-安全生产许可证";
                case "A007": return "中心库-开户银行资料";
                case "A101": return "中心库-建造师证书";
                case "A102": return "中心库-安全生产考核合格证";
                case "A301": return "中心库-中标通知书（或进场交易证明书）";
                case "A401": return "中心库-合同协议书";
                case "A501": return "中心库-工程接收证书（工程竣工验收证书）";
                case "B101": return "企业库-养老保险";
                case "B102": return "企业库-身份证";
                case "B103": return "企业库-职称证书";
                case "B104": return "企业库-学历证书";
                case "B199": return "企业库-其他材料";
                case "B801": return "企业库-职称证（执业证或上岗证书）";
                case "B802": return "企业库-养老保险";
                case "B901": return "企业库-经审计的财务会计报表";
                default: return JSGC_FileType ?? string.Empty;
            }
        }

        #endregion
    }
}
