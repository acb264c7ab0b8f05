/*
 * Checks whether an exchange file conforms to an XSD schema, and reports "Pass" or a prefixed
 * error text. JudgeFileXsd picks the schema from the file extension and resolves it under an
 * XsdFile folder through CommonUtils.FilePathCombine_Src. It then hands the file to a new
 * XmlValidate. XmlValidate reads the document through an XmlValidatingReader, and a callback flips
 * the shared Success flag and appends to ErrorInfo for every schema event. After the schema pass
 * succeeds, CheckXmlValidate rereads the file as UTF-8 text and loads it into an XmlDocument as a
 * second parse check. Validation results live in instance fields, so one XmlValidate instance
 * should not run two validations at the same time.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace PrileRia.Model.JudgeFile
{
    public class JudgeFileXml
    {
        public string GetXsdFullPath_NJZb()
        {
            string XsdFullPath = CommonUtils.FilePathCombine_Src("XsdFile", "N南京-房屋与市政-工程类-招标文件.xsd");
            return XsdFullPath;
        }

        public string GetXsdFullPath_NJKzj()
        {
            string XsdFullPath = CommonUtils.FilePathCombine_Src("XsdFile", "N南京-房屋与市政-工程类-招标控制价文件.xsd");
            return XsdFullPath;
        }

        public string GetXsdFullPath_NJTb()
        {
            string XsdFullPath = CommonUtils.FilePathCombine_Src("XsdFile", "N南京-房屋与市政-工程类-投标文件.xsd");
            return XsdFullPath;
        }

        /// <summary>
        /// 验证文件是否为指定的规范
        /// </summary>
        /// <param name="XmlFileFullPath">验证的文件全路径</param>
        /// <returns>字符串，"Pass"代表验证通过，否则为错误信息</returns>
        public string JudgeFileXsd(string XmlFileFullPath)
        {
            bool IsXml = false;
            string XmlMessage = "Pass";
            string m_Message = "";
            string XsdFullPath = "";
            // The extension test lowercases the path first, so "a.ENTF" and "a.entf" both select
            // the NJTb schema.
            if (XmlFileFullPath.ToLower().EndsWith(".enzf"))
            {
                XsdFullPath = GetXsdFullPath_NJZb();
            }
            else if (XmlFileFullPath.ToLower().EndsWith(".enbf"))
            {
                XsdFullPath = GetXsdFullPath_NJKzj();
            }
            else if (XmlFileFullPath.ToLower().EndsWith(".entf"))
            {
                XsdFullPath = GetXsdFullPath_NJTb();
            }
            // m_Message is filled through ref. If validation threw, Validate_XmlFormat returns
            // false with an empty message, so the text below ends with the bare prefix.
            IsXml = new XmlValidate().CheckXmlValidate(XmlFileFullPath, XsdFullPath, ref m_Message);
            if (!IsXml)
            {
                XmlMessage = "选择文件不符合“南京市建设工程网上招投标数据交换标准”，请检查！提示信息：" + m_Message;
            }
            return XmlMessage;
        }
    }

    public class XmlValidate
    {
        //用于Schema文件验证，用来创建XmlReader、XmlTextReader实例  
        System.Xml.XmlValidatingReader myXmlValidatingReader = null;
        /// <summary>
        /// Holds the document reader between creation and the finally block that closes it,
        /// together with myXmlValidatingReader.
        /// </summary>
        System.Xml.XmlTextReader myXmlTextReader = null;
        /// <summary>
        /// Set to true at the start of each Validate_* call, then cleared by ValidationEventHandle
        /// on any schema event; Validate_XmlFormat returns it.
        /// </summary>
        private bool Success = true; //是否验证成功  
        /// <summary>
        /// Accumulates one entry per validation event with no separator between entries, and
        /// becomes ValidateMessage.
        /// </summary>
        private string ErrorInfo = "";  //错误信息

        /// <summary>
        /// 验证XML格式
        /// </summary>
        /// <param name="xmlSource">Xml字符串或者“XML”文件路径</param>
        /// <param name="ValidateXsdFilePath">XML格式验证文件路径</param>
        /// <param name="targetNamespace">根节点下的命名空间</param>
        /// <param name="isPath">true：验证byXML文件路径；false：验证byXML字符串</param>
        /// <param name="ValidateMessage">出错时返回信息</param>
        /// <returns></returns>
        public bool Validate_XmlFormat(string xmlSource, string ValidateXsdFilePath, string targetNamespace, bool isPath, out string ValidateMessage)
        {
            // An out parameter must be assigned on every path, so callers get an empty string when
            // the catch below returns false.
            ValidateMessage = "";
            try
            {
                if (isPath)
                    Validate_Path(xmlSource, ValidateXsdFilePath, targetNamespace);
                else
                    Validate_String(xmlSource, ValidateXsdFilePath, targetNamespace);
                ValidateMessage = ErrorInfo;
                return Success;
            }
            catch (System.Exception)
            {
                // Validate_Path rethrows every failure wrapped in a new Exception, so I/O errors,
                // schema load errors and malformed XML all end here as false, and their text is
                // dropped.
                return false;
            }
        }

        /// <summary>  
        /// 验证Xml文件格式
        /// </summary>  
        /// <param name="ValidateXmlFilePath">要验证的Xml文件路径</param>  
        /// <param name="ValidateXsdFilePath">用来进行XML格式验证的Schema文件路径</param>  
        /// <param name="targetNamespace">目标命名空间</param>  
        void Validate_Path(string ValidateXmlFilePath, string ValidateXsdFilePath, string targetNamespace)
        {
            try
            {
                //读取用来进行验证的Schema文件  
                System.Xml.Schema.XmlSchemaCollection myschemaCollection = new System.Xml.Schema.XmlSchemaCollection();
                // Loads the schema under the given namespace. CheckXmlValidate passes "", which
                // registers it for the no-namespace case.
                myschemaCollection.Add(targetNamespace, new System.Xml.XmlTextReader(ValidateXsdFilePath));

                // The reset is needed because Success and ErrorInfo are instance fields and would
                // otherwise carry results from a previous call.
                Success = true; //开始验证前的初始化  
                ErrorInfo = "";

                //读取待验证文档  
                myXmlTextReader = new System.Xml.XmlTextReader(ValidateXmlFilePath);
                // DTD declarations in the checked file are skipped instead of processed.
                myXmlTextReader.DtdProcessing = System.Xml.DtdProcessing.Ignore;
                myXmlValidatingReader = new System.Xml.XmlValidatingReader(myXmlTextReader);

                //添加Schema验证文件  
                myXmlValidatingReader.Schemas.Add(myschemaCollection);
                myXmlValidatingReader.ValidationType = System.Xml.ValidationType.Schema;
                try
                {
                    //添加ValidationEventHandler，在验证过程中如果出错，则调用指定的方法ValidationEventHandle  
                    myXmlValidatingReader.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(ValidationEventHandle);
                    //读取文档内容  
                    while (myXmlValidatingReader.Read()) { }
                }
                catch (System.Xml.XmlException XmlExp)
                {
                    // The outer catch wraps this again, so the final message reads
                    // "Exception：XmlException：…".
                    throw new Exception("XmlException：" + XmlExp.ToString());
                }
                catch (System.Exception ex)
                {
                    throw new Exception("Exception：" + ex.ToString());
                }
            }
            catch (System.Exception Exp)
            {
                throw new Exception("Exception：" + Exp.ToString());
            }
            finally
            {
                //使用完XmlValidatingReader后，需要关闭close  
                if (myXmlValidatingReader != null) myXmlValidatingReader.Close();
                //使用XmlValidatingReader后，会同时打开XmlTextReader，故也需要关闭  
                if (myXmlTextReader != null) myXmlTextReader.Close();
            }
        }

        /// <summary>  
        ///  在 验证Xml内容是否符合Schema规则时，进行回调的对象方法  
        /// </summary>  
        /// <param name="sender"></param>  
        /// <param name="args"></param>  
        private void ValidationEventHandle(object sender, System.Xml.Schema.ValidationEventArgs args)
        {
            // Every event, including warnings, marks the document as failed. For example, a single
            // warning leaves Success false and ErrorInfo as "类型：XmlSeverityType.Warning；详细信息："
            // plus the reader's message.
            Success = false;
            if (args.Severity == System.Xml.Schema.XmlSeverityType.Warning)
            {
                ErrorInfo = ErrorInfo + "类型：XmlSeverityType.Warning；详细信息：" + args.Message;
                args.Exception.Message.ToString();
            }
            else if (args.Severity == System.Xml.Schema.XmlSeverityType.Error)
            {
                ErrorInfo = ErrorInfo + "类型：XmlSeverityType.Error；详细信息：" + args.Message;
                args.Exception.Message.ToString();
            }
            else if (args.Exception != null)
            {
                ErrorInfo = ErrorInfo + "类型：args.Exception；详细信息：" + args.Message;
            }
        }

        /// <summary>  
        /// 验证XML字符串格式  
        /// </summary>  
        /// <param name="strXml">要验证的Xml字符串</param>  
        /// <param name="ValidateXsdFilePath">用来进行XML格式验证的Schema文件路径</param>  
        /// <param name="targetNamespace">目标命名空间</param>  
        void Validate_String(string strXml, string ValidateXsdFilePath, string targetNamespace)
        {
            try
            {
                //读取用来进行验证的Schema文件  
                System.Xml.Schema.XmlSchemaCollection myschemaCollection = new System.Xml.Schema.XmlSchemaCollection();
                myschemaCollection.Add(targetNamespace, new System.Xml.XmlTextReader(ValidateXsdFilePath));
                Success = true; //开始验证前的初始化  
                //读取待验证文档  
                System.IO.StringReader strReader = new System.IO.StringReader(strXml);
                myXmlTextReader = new System.Xml.XmlTextReader(strReader);
                // With no resolver, external entities and DTDs referenced by the string are not
                // fetched.
                myXmlTextReader.XmlResolver = null;
                myXmlValidatingReader = new System.Xml.XmlValidatingReader(myXmlTextReader);
                myXmlValidatingReader.XmlResolver = null;
                //添加Schema验证文件  
                myXmlValidatingReader.Schemas.Add(myschemaCollection);
                myXmlValidatingReader.ValidationType = System.Xml.ValidationType.Schema;
                try
                {
                    //添加ValidationEventHandler，在验证过程中如果出错，则调用指定的方法ValidationEventHandle  
                    myXmlValidatingReader.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(ValidationEventHandle);
                    //读取文档内容  
                    while (myXmlValidatingReader.Read()) { }
                }
                catch (System.Xml.XmlException)
                {
                    // Unlike Validate_Path, the string variant does not throw. Read and
                    // schema-load failures only set Success to false, so Validate_XmlFormat
                    // returns false with whatever ErrorInfo holds.
                    Success = false;
                }
                catch (System.Exception)
                {
                    Success = false;
                }
            }
            catch (System.Exception)
            {
                Success = false;
            }
            finally
            {
                //使用完XmlValidatingReader后，需要关闭close  
                if (myXmlValidatingReader != null) myXmlValidatingReader.Close();
                //使用XmlValidatingReader后，会同时打开XmlTextReader，故也需要关闭  
                if (myXmlTextReader != null) myXmlTextReader.Close();
            }
        }

        /// <summary>
        /// //Check this Xml can use this XSD ,判断XML是否符合指定的XSD文件
        /// </summary>
        /// <param name="XmlFileFullPath"></param>
        /// <param name="XsdFileFullPath"></param>
        /// <param name="ValidateMessage"></param>
        /// <returns></returns>
        public bool CheckXmlValidate(string XmlFileFullPath, string XsdFileFullPath, ref string ValidateMessage)
        {
            // Always validates by file path with an empty target namespace. The second check below
            // runs only if the schema pass succeeded.
            bool IsXml = Validate_XmlFormat(XmlFileFullPath, XsdFileFullPath, "", true, out ValidateMessage);
            if (IsXml)
            {
                try
                {
                    // The whole file is read as text and parsed again. Any exception from reading
                    // or parsing replaces the schema message with a fixed one.
                    string str = ReadFile_FromAbsolutePath(XmlFileFullPath);
                    System.Xml.XmlDocument xmld = new System.Xml.XmlDocument();
                    xmld.XmlResolver = null;
                    xmld.LoadXml(str);
                }
                catch
                {
                    IsXml = false;
                    ValidateMessage = "当前文件内容格式不符合要求！";
                }
            }
            return IsXml;
        }

        /// <summary>
        /// 读取本地文件。
        /// </summary>
        /// <param name="FilePath">本地文件的绝对路径，如：@"D:\File\test.Xml";</param>
        /// <returns></returns>
        public static string ReadFile_FromAbsolutePath(string FilePath)
        {
            // Reads with UTF-8 as the encoding; StreamReader also honors a byte-order mark if one
            // is present.
            StreamReader sr = new StreamReader(FilePath, System.Text.Encoding.UTF8);
            string str = sr.ReadToEnd();
            sr.Close();
            return str;
        }
    }
}
