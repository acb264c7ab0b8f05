/*
 * Validates an XML file against an XSD, collecting every validation message through the handler so
 * reading runs to the end instead of stopping at the first error.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Schema;

namespace PrileRia.Model.TB
{
    public class XmlReaderSetting
    {

        private StringBuilder _errorMessage;

        private void ValidationEventHandler( object sender , ValidationEventArgs args )
        {
            _errorMessage.Append( "验证错误信息: " + args.Message + Environment.NewLine );
        }

        XmlReader reader;

        public bool XsdXmlValidation( string xsd文件名称 , string xml文件名称 )
        {
            // Reset on each call so messages from an earlier file do not carry over.
            _errorMessage = new StringBuilder();
            XmlReaderSettings readerSetting = new XmlReaderSettings();

            readerSetting.ValidationEventHandler += new ValidationEventHandler( ValidationEventHandler );
            //验证方式采用 Schema
            readerSetting.ValidationType = ValidationType.Schema;
            //忽略XML文件中的批注和空白
            readerSetting.IgnoreComments = true;
            readerSetting.IgnoreWhitespace = true;

            // A null namespace takes the target namespace declared in the XSD itself.
            readerSetting.Schemas.Add( null , xsd文件名称 );

            reader = XmlReader.Create( xml文件名称 , readerSetting );
            while (reader.Read())
            {
                // Skip moves past the element's subtree, so the loop does not walk its child
                // nodes.
                if (reader.Name == "EconFile")
                {
                    //跳过EconFile节点
                    reader.Skip();
                }
                if (reader.Name == "JiShuBiao")
                {
                    //跳过JiShuBiao节点
                    reader.Skip();
                }
            }
            reader.Close();

            // Success returns true; any collected message throws instead, so false is never
            // returned.
            if (string.IsNullOrEmpty( _errorMessage.ToString() ))
            {
                return true;
            }
            else
                throw (new Exception( "验证失败. " + Environment.NewLine + _errorMessage.ToString() ));
        }
    }
}
