/*
 * Unpacks a tender file that is an XML document. Its header elements are copied onto the project's
 * shared tender record, and its base64 payload is written out as an archive and extracted into the
 * project temp directory. Analysis_ZB runs the whole sequence, using GetPBZBFileName to find the
 * extracted PBZB.xml and SaveENZF to write a trimmed copy of it as an ENZF file. Apart from the
 * true/false result, every outcome is stored on Global_TB._Project, so callers read paths and
 * fields from there after the call.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;


namespace PrileRia.Model.TB.ZBFile
{
    public class NZB_FileAnalysis
    {
        /// <summary>
        /// Returns false if reading or extracting the file throws, or if no PBZB file name ends up
        /// on the tender record. Otherwise it returns true. Fields already set before a failure
        /// stay set.
        /// </summary>
        public static bool Analysis_ZB(string str招标文件)
        {
            // zbFile and Global_TB._Project._ZBFile are the same object, so a write through either
            // name lands on the same record.
            var zbFile = Global_TB._Project._ZBFile;
            bool isTrueFile = true;

            string strTempXml = string.Empty;
            string strTempZip = string.Empty;
            string newfile = String.Empty;

            // These temp names are fixed rather than unique, so they are reused every time the
            // method runs against the same temp directory.
            strTempXml = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "招标文件.xml");
            strTempZip = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "招标文件.zip");

            //赋值NZF招标文件全路径
            newfile = string.Format("招标文件_{0}.NZF", CommonUtils.NewGuid());
            // Only the generated file name is stored, not a directory. A fresh GUID on each call
            // keeps repeated imports from replacing an earlier copy.
            Global_TB._Project._ZBFile.NZF_FileFullPath = newfile; 
            
            string NewFilePath = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, newfile);
            // The original file is copied into the temp directory under the generated name,
            // overwriting any file already there.
            Common_File.FileCopy(str招标文件, NewFilePath, true); //复制招标文件到项目临时目录

            FileStream write7ZipFile = null;
            long NumLimit = Convert.ToInt64(50 * 1024 * 1024);
            FileInfo fi = new FileInfo(str招标文件);

            try
            {
                string ZBGuidstr = string.Empty;

                XmlTextReader r = new XmlTextReader(str招标文件);
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched.
                r.XmlResolver = null;

                // Only element starts are acted on, so element order in the file does not matter.
                // If an element appears twice, the later value replaces the earlier one.
                while (r.Read())
                {
                    if (r.NodeType == XmlNodeType.Element)
                    {
                        switch (r.Name)
                        {
                            case "ZBGuid":
                                ZBGuidstr = r.ReadString();
                                // An empty ZBGuid leaves whatever value the record already held.
                                if (!string.IsNullOrEmpty(ZBGuidstr))
                                {
                                    zbFile.ZBGuid = ZBGuidstr;
                                }
                                break;
                            case "ZBFileContent":
                                // CreateNew throws if 招标文件.zip already exists. The catch below
                                // then marks the file as invalid.
                                write7ZipFile = new FileStream(strTempZip, FileMode.CreateNew, FileAccess.Write);
                                string PBZB;

                                // base64字符串转换为byte数组
                                byte[] byteBuffer7Z = Convert.FromBase64String(r.ReadString());
                                write7ZipFile.Write(byteBuffer7Z, 0, byteBuffer7Z.Length);

                                // The stream is released before extraction so the archive is fully
                                // written and not held open when the extractor reads it and when
                                // it is deleted.
                                write7ZipFile.Dispose();
                                write7ZipFile.Close();
                                write7ZipFile = null;

                                string str7ZFold = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "招标文件");
                                if (!Directory.Exists(str7ZFold)) Directory.CreateDirectory(str7ZFold);
                                // Extracts into the 招标文件 folder created on the line above. After
                                // that the temporary archive is deleted.
                                CommonUtils.UnCompress7zZip(strTempZip, str7ZFold, string.Empty);
                                Common_File.FileDelete(strTempZip, true);

                                //解压后判断是否存在PBZB.xml文件
                                PBZB = GetPBZBFileName(str7ZFold);
                                // The record's PBZB name is only changed when a match is found, so
                                // a payload without PBZB.xml keeps the previous value.
                                if (PBZB != "")
                                {
                                    zbFile.PBZB_FileFullPath = PBZB;
                                }

                            
                                break;
                            case "ZBRPublicKey":
                                // The key and signature values are stored exactly as read. The
                                // descriptive text fields below are passed through
                                // CommonUtils.转换XML特殊字符为实体 first.
                                zbFile.ZBRPublicKey = r.ReadString();
                                break;
                            case "ZBREncryptPublicKey":
                                zbFile.ZBREncryptPublicKey = r.ReadString();
                                break;
                            case "ZBFileDigitalSignal":
                                zbFile.ZBFileDigitalSignal = r.ReadString();
                                break;
                            case "BiaoDuanNo":
                                zbFile.BiaoDuanNo = CommonUtils.转换XML特殊字符为实体(r.ReadString());
                                break;
                            case "BiaoDuanName":
                                zbFile.BiaoDuanName = CommonUtils.转换XML特殊字符为实体(r.ReadString());
                                break;
                            case "Version":
                                zbFile.Str招标文件版本号 = CommonUtils.转换XML特殊字符为实体(r.ReadString());
                                break;
                            case "UnitName":
                                zbFile.UnitName = CommonUtils.转换XML特殊字符为实体(r.ReadString());
                                break;
                            case "SoftName":
                                zbFile.SoftName = CommonUtils.转换XML特殊字符为实体(r.ReadString());
                                break;
                            case "CreateData":
                                zbFile.CreateData = CommonUtils.转换XML特殊字符为实体(r.ReadString());
                                break;
                            case "MachineKey":
                                zbFile.MachineKey = CommonUtils.转换XML特殊字符为实体(r.ReadString());
                                break;
                        }
                    }
                }

                // This is only reached when the whole document was read without an exception.
                r.Close();
                r = null;
            }
            catch
            {
                //不是有效的招标文件
                isTrueFile = false;
            }
            // This catches a file with no ZBFileContent element, or a payload without PBZB.xml.
            // The check compares against the empty string.
            if (zbFile.PBZB_FileFullPath == "") isTrueFile = false; //没有招标内容（如答疑文件）

            //新招标文件版本，PBZB.xml作为附件存储于NZF文件中存在，分离之后，去掉JingJiBiao等节点的值
            Global_TB._Project._ZBFile.NZF_FileFullPath_Src = str招标文件;
            // For an extracted "pbzb.xml", the path is the temp directory plus \招标文件\pbzb.xml,
            // which is the folder filled during extraction. This step runs even when isTrueFile is
            // false, and File.Exists decides whether anything happens.
            string PBZB_File = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "\\招标文件\\" + zbFile.PBZB_FileFullPath);
            if (File.Exists(PBZB_File))
            {
                String tmp_ENZF_File = string.Format("招标清单文件_{0}.ENZF", CommonUtils.NewGuid());
                string ENZF_PATH = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, tmp_ENZF_File);
                // This call is outside the try block, so an exception from SaveENZF propagates to
                // the caller of Analysis_ZB.
                SaveENZF(PBZB_File, ENZF_PATH);
                // The ENZF name is recorded only if the file was actually written. Only the name
                // is stored, as with the NZF copy.
                if (File.Exists(ENZF_PATH))
                {
                    Global_TB._Project._XiangMuInfo.ENZF_FileName = tmp_ENZF_File;
                }
            }

            return isTrueFile;
        }

        /// <summary>
        /// 文件夹中 PBZB.xml 的文件名（不区分大小写：招标人工具写入的是 pbzb.xml）；没有时为空串
        /// </summary>
        public static string GetPBZBFileName(string folder)
        {
            // Only files directly in the folder are searched, not subfolders.
            foreach (string file in Directory.GetFiles(folder))
            {
                // The name is returned as it is on disk, for example "pbzb.xml" rather than
                // "PBZB.xml". Later path building therefore uses the real casing.
                if (Path.GetFileName(file).Equals("PBZB.xml", StringComparison.OrdinalIgnoreCase)) return Path.GetFileName(file);
            }
            return string.Empty;
        }

        /// <summary>
        /// 保存ENZF文件
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="strSaveFile"></param>
        public static void SaveENZF(string filename, string strSaveFile)
        {

            // Reads the source in a single forward pass and writes only selected elements. Any
            // element, text or comment not matched below is dropped.
            XmlTextReader reader = new XmlTextReader(filename);
            try
            {
                reader = new XmlTextReader(filename);
                reader.XmlResolver = null;
                // The output is written as UTF-8 with indentation. It is a new XML document, not a
                // copy of the source.
                XmlTextWriter writer = new XmlTextWriter(strSaveFile, Encoding.UTF8);

                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument();
                bool isAdd = true;
                while (reader.Read())
                {
                    //开始Element 
                    if (XmlNodeType.Element == reader.NodeType)
                    {
                        #region Element
                        // The JingJiBiao start tag is written with its attributes and left open
                        // until its end tag is read below. For example, `<JingJiBiao
                        // a="1"><Other>x</Other><ZhaoBiaoXx b="2"><Y/></ZhaoBiaoXx></JingJiBiao>`
                        // becomes `<JingJiBiao a="1"><ZhaoBiaoXx b="2" /></JingJiBiao>`.
                        if (reader.LocalName.Equals("JingJiBiao", StringComparison.CurrentCultureIgnoreCase))
                        {
                            //JingJiBiao对应Element
                            writer.WriteStartElement("JingJiBiao");

                            //添加属性
                            if (reader.HasAttributes)
                            {
                                int count = reader.AttributeCount;
                                for (int i = 0; i < count; i++)
                                {
                                    reader.MoveToAttribute(i);
                                    // Attributes are copied by local name, so any namespace prefix
                                    // on them is not written.
                                    writer.WriteAttributeString(reader.LocalName, reader.Value);
                                }
                            }
                        }
                        else if (reader.LocalName.Equals("ZhaoBiaoXx", StringComparison.CurrentCultureIgnoreCase)
                            || reader.LocalName.Equals("ZhaoBiaoKzXx", StringComparison.CurrentCultureIgnoreCase))
                        {
                            //ZhaoBiaoXx 对应Element
                            writer.WriteStartElement(reader.LocalName);

                            //添加属性
                            if (reader.HasAttributes)
                            {
                                int count = reader.AttributeCount;
                                for (int i = 0; i < count; i++)
                                {
                                    reader.MoveToAttribute(i);
                                    writer.WriteAttributeString(reader.LocalName, reader.Value);
                                }
                            }

                            // The element is closed right away, so everything inside ZhaoBiaoXx or
                            // ZhaoBiaoKzXx is dropped and only its attributes survive.
                            writer.WriteEndElement();

                        }
                        else if (reader.LocalName.Equals("Dxgcxx", StringComparison.CurrentCultureIgnoreCase))
                        {
                            //Dxgcxx  对应Element 
                            writer.WriteStartElement("Dxgcxx");

                            //添加属性
                            if (reader.HasAttributes)
                            {
                                int count = reader.AttributeCount;
                                for (int i = 0; i < count; i++)
                                {
                                    reader.MoveToAttribute(i);
                                    writer.WriteAttributeString(reader.LocalName, reader.Value);
                                }
                            }

                            // This inner loop consumes every node up to the matching Dxgcxx end
                            // tag. Dxgcxx children other than Dwgcxx are therefore dropped, and
                            // the outer loop resumes after Dxgcxx.
                            while (reader.Read())
                            {
                                if (XmlNodeType.Element == reader.NodeType)
                                {
                                    // Each Dwgcxx is copied whole, with all its descendants and
                                    // text. Passing false to WriteNode keeps default attributes
                                    // from being added.
                                    if (reader.LocalName.Equals("Dwgcxx", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        //Dwgcxx对应Element
                                        writer.WriteNode(reader.ReadSubtree(), false);

                                    }
                                }
                                else if (XmlNodeType.EndElement == reader.NodeType)
                                {
                                    if (reader.LocalName.Equals("Dxgcxx", StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        writer.WriteEndElement();
                                        // Stopping here leaves the outer loop to continue with the
                                        // nodes after Dxgcxx.
                                        break;
                                    }
                                }

                            }
                        }
                        #endregion
                    }
                    else if (XmlNodeType.EndElement == reader.NodeType)
                    {
                        // This matches the start tag left open for JingJiBiao. Other end tags are
                        // ignored because their elements were either never opened or were already
                        // closed.
                        if (reader.LocalName.Equals("JingJiBiao", StringComparison.CurrentCultureIgnoreCase))
                            writer.WriteEndElement();
                    }
                }

                // WriteEndDocument closes any elements still open on the writer.
                writer.WriteEndDocument();

                //刷新资源并关闭对象
                writer.Flush();
                writer.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The reader is closed whether the copy succeeded or threw.
                reader.Close();
            }

        }



    }
}
