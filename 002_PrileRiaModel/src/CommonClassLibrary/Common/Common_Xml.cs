/*
 * Searches XML trees for nodes and attribute values, and validates XML files against an XSD
 * schema. The lookup by attribute value recurses through descendants, and the attribute and
 * child-text readers return an empty string instead of null when nothing is found. The static
 * validation collects every schema error through a static handler into the shared _errorMessage
 * buffer, which each call recreates before reading the file.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace PrileRia.Model
{
    /// <summary>
    /// Xml文件操作
    /// </summary>
    /// <remarks>
    /// 一、 归类 2012年11月10日
    /// </remarks>
    public class Common_Xml
    {
        /// <summary>
        /// 根据属性名称和属性值查询XML节点
        /// </summary>
        /// <param name="xmlNodeList">要查询的Xml子节点集合</param>
        /// <param name="str属性名称">节点的属性名称</param>
        /// <param name="str属性值">属性的值</param>
        /// <returns>返回文档中下指定的子节点</returns>
        public static XmlNode GetXmlNodeByAttributeValue(XmlNodeList xmlNodeList, string str属性名称, string str属性值)
        {
            // Returns null when no node in the list or its descendants carries the attribute with
            // exactly this value; the comparison is ordinal and case-sensitive.
            XmlNode nodeResults = null;
            foreach (XmlNode node in xmlNodeList)
            {
                if (node.Attributes != null && node.Attributes[str属性名称] != null)
                {
                    XmlAttribute attribute = node.Attributes[str属性名称];
                    if (str属性值.Equals(attribute.Value.ToString()))
                    {
                        nodeResults = node;
                        break;
                    }
                }

                // Descends into children only while nothing has been found, so the subtree search
                // stops once a match exists.
                if (node.HasChildNodes && nodeResults == null)
                {
                    nodeResults = Common_Xml.GetXmlNodeByAttributeValue(node.ChildNodes, str属性名称, str属性值);
                }
            }

            return nodeResults;
        }

        /// <summary>
        /// 根据属性名称获取属性值
        /// </summary>
        /// <param name="xmlNode">要查询的Xml节点</param>
        /// <param name="str属性名称">节点的属性名称</param>
        /// <returns>属性名称的值</returns>
        public static string 根据属性名称获取属性值(XmlNode xmlNode, string str属性名称)
        {
            string strResult = string.Empty;
            // A missing attribute yields string.Empty rather than null.
            XmlAttribute attribute = xmlNode.Attributes[str属性名称];
            if (attribute != null)
            {
                strResult = attribute.Value;
            }

            return strResult;
        }

        /// <summary>
        /// 根据子节点名称获取子节点内文本
        /// </summary>
        /// <param name="xmlNode">XML节点</param>
        /// <param name="strNodeName">子节点名称</param>
        /// <returns>符合条件的内容</returns>
        public static string GetChildNodeInnerTextByName(XmlNode xmlNode, string strNodeName)
        {
            string strResult = string.Empty;
            if (xmlNode != null)
            {
                XmlNode node = xmlNode.SelectSingleNode(strNodeName);
                if (node != null)
                {
                    strResult = node.InnerText;
                }
            }

            return strResult;
        }

        /// <summary>
        /// 根据属性获取属性值
        /// </summary>
        /// <param name="xmlNode">XML对象</param>
        /// <param name="str属性名称">属性名称</param>
        /// <returns>属性的值</returns>
        public static string 获取属性值(XmlNode xmlNode, string str属性名称)
        {
            // Unlike the method above, this one accepts a null node and returns string.Empty for
            // it.
            if (xmlNode == null)
            {
                return string.Empty;
            }

            string strResult = string.Empty;
            XmlAttribute attribute = xmlNode.Attributes[str属性名称];

            if (attribute == null)
            {
                return string.Empty;
            }

            return attribute.Value;
        }

        /// <summary>
        /// 获取指定节点下的Guid属性值
        /// </summary>
        /// <param name="xmlNode">XML节点</param>
        /// <returns>Guid属性值</returns>
        public static string GetXmlChildNodeGuidValue(XmlNode xmlNode)
        {
            string strGuidValue = null;
            // Only direct children are checked, by the exact element name Guid. The value comes
            // from that child's attribute, also named Guid, trimmed, and the method returns null
            // when no such child exists.
            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                if ("Guid".Equals(node.Name))
                {
                    strGuidValue = node.Attributes["Guid"].InnerText.Trim();
                    break;
                }
            }

            return strGuidValue;
        }

        /// <summary>
        /// 校验XML文件格式：
        /// 1. 暂不支持跨域DTD验证！
        /// 2. 验证Xsd文件时，schemas.Add("", xsdFileName);
        ///能对那些带有内联架构(内置Schema定义）的XML进行验证,
        /// 对依赖于架构结构实例(External Schema definition)，必须将那个信息放进内置Schema的XML文件中对XML文档进行验证。
        ///即先设置 settings.Schemas.Add("",uri);其中的uri是xsd文件的位置；
        ///再订阅事件 settings.ValidationEventHandler 来捕获在执行期间(runtime）发生的验证事件，
        ///不设置订阅事件，默认的验证器会在出现第一个验证错误就停止运行
        ///
        ///一个加载器代表着一个xml文档，一个xml文档可以添加多个xsd，但不会验证命名空间不同的架构，
        ///若架构的命名空间相同，会纠正未添加上架构的命名空间,若未验证到架构，默认的验证器和设置验证为忽视都会通过。
        /// </summary>
        /// <param name="xsdFileName">验证的架构文档</param>
        /// <param name="xmlFileName">要验证的XML文档</param>
        /// <param name="outMessage">验证失败消息</param>
        /// <returns>若为ture则验证通过</returns>
        public static bool XsdXmlValidation(string xsdFileName, string xmlFileName, out StringBuilder outMessage)
        {
            outMessage = new StringBuilder();

            // Recreated on each call because the static handler appends to it. A builder returned
            // by one call is not touched by later calls, since they assign a new one.
            _errorMessage = new StringBuilder();
            XmlReaderSettings settings = new XmlReaderSettings();

            // Set the validation settings.
            settings.ValidationEventHandler += new ValidationEventHandler(ValidationEventHandler);
            // With a handler attached, schema errors are reported to it instead of being thrown,
            // so reading continues and every error is collected; malformed XML still throws from
            // Read.
            settings.ValidationType = ValidationType.Schema;
            // A null namespace makes the schema set use the XSD's own targetNamespace.
            settings.Schemas.Add(null, xsdFileName);
            // Validation happens as the reader advances, so the empty loop that follows reads the
            // whole document to check it all.
            XmlReader reader = XmlReader.Create(xmlFileName, settings);

            // Parse the file. 
            while (reader.Read()) ;
            reader.Close();
            if (_errorMessage.ToString() == string.Empty)
            {
                return true;
            }
            else
            {
                outMessage = _errorMessage;
                return false;
            }
        }

        /// <summary>
        /// XSD文件验证XML文件
        /// </summary>
        /// <param name="xsd文件名称">验证的XSD文档</param>
        /// <param name="xml文件名称">要验证的XML文档</param>
        /// <returns>验证是否成功</returns>
        public bool XsdXmlValidation(String xsd文件名称, String xml文件名称)
        {
            string strMessage = "";
            // Any non-empty message counts as failure and shows a warning box, whatever flag
            // Validate_XmlFormat returned.
            bool bFlag = new JudgeFile.XmlValidate().Validate_XmlFormat(xml文件名称,
                xsd文件名称, "", true,out strMessage);
            if (strMessage!="")
            {
                CommonMessageBox.ShowWarning("验证失败. " + Environment.NewLine +strMessage);
                return false;
            }
            else
            {
                return bFlag;
            }
        }

        private static void ValidationEventHandler(object sender, ValidationEventArgs args)
        {
            // Each error becomes one line ending in CRLF, so the output lists errors in the order
            // they were found.
            _errorMessage.Append("验证错误信息: " + args.Message + "\r\n");
        }

        private static StringBuilder _errorMessage;
    }
}
