/*
 * Builds the unencrypted bid package XML. CreatNoJiaMiFile is the public entry point. It checks
 * for a network connection, exactly one hardware key and the key's certificates. It then writes
 * the current bid figures into the priced-bill XML through SaveTBInfo and streams a new XML file:
 * XiangMuInfo holds project attributes, a copy of the bill's JingJiBiao element and a BiaoShu
 * element of embedded files. Each embedded file is signed with the CryptoAgent, verified against
 * the signer certificate, written as base64 and logged by name and MD5 under a TBFileHash element
 * rebuilt on the shared Global_TB._Project.xmld_Temp document. Any failed check shows a warning
 * and returns false; on success the output may be schema-checked, and its SHA1 is stored on
 * TBFileHash.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using PrileRia.Model;
using PrileRia.Model.EntityTB;
using PrileRia.Model.NJCA;
using PrileRia.Model.Splash;
using CryptoKitLib;


namespace PrileRia.Model.TB
{
    /// <summary>
    /// 生成PBTB.xml文件
    /// </summary>
    public class Create_PBTB
    {
        #region 标书加密及拆包

        /// <summary>
        /// 将qd.xml未加密前的标价到标书中去
        /// </summary>
        private static XmlDocument SaveTBInfo(string strQdXml)
        {
            // Loads the bill file at strQdXml, overwrites attributes of /JingJiBiao/TouBiaoXx from
            // values kept by File_TBTemp, saves the file back to the same path and returns the
            // loaded document; CreatNoJiaMiFile later copies that document's root into the bid
            // XML.
            XmlDocument xmld = new XmlDocument();
            xmld.Load(strQdXml);
            XmlDocument impDoc = new XmlDocument();
            impDoc = Global_TB._Project.xmld_Temp;
            XmlElement root = xmld.DocumentElement;

            // The TouBiaoXx element and its Tbzj attribute are used below without null checks, so
            // the bill file must contain both.
            XmlNode xnTbxx = xmld.SelectSingleNode("/JingJiBiao/TouBiaoXx");
            // The total price is written whenever a stored value exists, with thousands separators
            // removed, so "1,234,567.89" becomes "1234567.89"; when nothing is stored the existing
            // Tbzj value is kept.
            string str投标总价 = File_TBTemp.LstVal_Get("TBZJ");
            if (str投标总价 != null) xnTbxx.Attributes["Tbzj"].Value = str投标总价.Replace(",", "");
            // Copies Tbzj into the shared project info in every case, so str_TbZj always matches
            // the file; CreatNoJiaMiFile later parses it with Convert.ToDecimal for the TBInfo
            // rows, so it must be numeric there.
            Global_TB._Project._BasicInfo.str_TbZj = xnTbxx.Attributes["Tbzj"].Value;
            
            // Each remaining attribute is only overwritten when the bill file already carries it;
            // missing attributes are never created, and an existing one may be set to whatever the
            // value list returns.
            if (xnTbxx.Attributes["Gq"] != null)
            {
                xnTbxx.Attributes["Gq"].Value = File_TBTemp.LstVal_Get("GongQi");
            }
            if (xnTbxx.Attributes["Zlcn"] != null)
            {
                xnTbxx.Attributes["Zlcn"].Value = File_TBTemp.LstVal_Get("ZLCN");
            }
            if (xnTbxx.Attributes["Bzj"] != null)
            {
                xnTbxx.Attributes["Bzj"].Value = File_TBTemp.LstVal_Get("TBBZJ");
            }
            if (xnTbxx.Attributes["Dblx"] != null)
            {
                xnTbxx.Attributes["Dblx"].Value = File_TBTemp.LstVal_Get("DBLX");
            }
            if (xnTbxx.Attributes["Xmjl"] != null)
            {
                xnTbxx.Attributes["Xmjl"].Value = File_TBTemp.LstVal_Get("XMJL");
            }
            if (xnTbxx.Attributes["Zbdlf"] != null)
                xnTbxx.Attributes["Zbdlf"].Value = File_TBTemp.LstVal_Get("Zbdlf");
            // Saving before returning keeps the file on disk and the returned document in step, so
            // later readers of the bill file see the same figures that go into the bid XML.
            xmld.Save(strQdXml);
            return xmld;
        }

        /// <summary>
        /// 将施组各章节节点打包加密到xml中暂存待用
        /// </summary>
        /// <param name="xtw"></param>
        /// <param name="str签名证书">证书(从锁或索引里获取)</param>
        /// <param name="strParentCatalog">上一级目录，如第二层：1.1，第三层  1.1</param>
        /// <param name="xnTBFileHash"></param>
        /// <returns></returns>
        private static bool XmlTextWriteToJSBTBFiles(XmlTextWriter xtw, string str签名证书, string strParentCatalog, XmlNode xnTBFileHash, CryptoAgent Sc)
        {
            // Walks the chapter list in order with a 1-based index; the index decides which
            // chapters get merged with extra PDFs and also produces each chapter's catalog number.
            List<SGZZSJ_ZW> lstZws = Global_TB._Project.Lst_SGFiles;
            int index = 1;
            string strFileFullPath = string.Empty;
            string strPdfPath = string.Empty;
            string strSGName = "";
            string strFilePath = "";
            string catalogFileName = "";//施组目录路径
            foreach (SGZZSJ_ZW zw in lstZws)
            {
                // Chapter paths are stored relative to the project temp folder and are combined
                // with it here.
                strFileFullPath = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, zw.Input_FileFullPath);
                // An empty strParentCatalog marks the top-level chapter pass; the merge handling
                // for the first and last chapters runs only in that case.
                if (string.IsNullOrEmpty(strParentCatalog))//不是附件
                {
                    // The first chapter is preceded by the preparation-notes PDF when that file
                    // exists; otherwise the chapter file is used unchanged.
                    if (index == 1)
                    {
                        //说明
                        catalogFileName = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project.编制说明_FileFullPath);
                        if (File.Exists(catalogFileName))
                        {
                            #region 组合施工组织和说明文件
                            // MergePDF receives an XML list of inputs in order: notes as file 1,
                            // chapter as file 2, written to a new GUID-named PDF in the temp
                            // folder.
                            string strMergeXml = "<MergeLst>";
                            strMergeXml += @"<file id='1' bname='文件1' TopPagsCount='0'>" + catalogFileName + "</file>";
                            strMergeXml += @"<file id='2' bname='文件2' TopPagsCount='0'>" + strFileFullPath + "</file>";
                            strMergeXml += "</MergeLst>";
                            strFilePath = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "施工组织设计1_" + CommonUtils.NewGuid() + ".pdf");
                            Common_PDF.MergePDF(strFilePath, strMergeXml);

                            // Two-entry bookmark outline: the notes heading at page 1 and the
                            // chapter title one page after the notes end, so a 3-page notes file
                            // puts the chapter at page 4.
                            string strMuluDoc = "<root>";
                            strMuluDoc += "<headline title=\"一、编制说明\" pageNumber=\"1\" />";
                            strMuluDoc += "<headline title=\"" + zw.TitleName + "\" pageNumber=\"" + (Common_PDF.GetPDFPages(catalogFileName) + 1).ToString() + "\"/>";
                            strMuluDoc += "</root>";
                            // A fresh TreeView is filled from the outline by LoadMuLuFormXml and
                            // passed with the merged PDF path to EraseWaterMark.
                            TreeView tv = new TreeView();
                            XmlDocument xdDoc = new XmlDocument();
                            xdDoc.LoadXml(strMuluDoc);

                            //加载书签目录和链接
                            Common_PDF.LoadMuLuFormXml(ref tv, xdDoc);
                            Common_PDF.EraseWaterMark(strFilePath, tv);
                            #endregion
                        }
                        else
                            strFilePath = strFileFullPath;
                    }
                    else if (index == lstZws.Count)
                    {
                        #region 其他文件
                        // The last chapter is followed by the other-content PDF when it exists.
                        // With a single chapter, index 1 takes the first branch, so this branch
                        // only runs for lists of two or more.
                        catalogFileName = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project.其他内容_FileFullPath);
                        if (File.Exists(catalogFileName))
                        {
                            #region 组合施工组织和其他文件

                            // Here the chapter is file 1 and the other-content PDF file 2, the
                            // reverse of the first-chapter merge.
                            string strMergeXml1 = "<MergeLst>";
                            strMergeXml1 += @"<file id='1' bname='文件1' TopPagsCount='0'>" + strFileFullPath + "</file>";
                            strMergeXml1 += @"<file id='2' bname='文件2' TopPagsCount='0'>" + catalogFileName + "</file>";
                            strMergeXml1 += "</MergeLst>";
                            // The merged file name carries the chapter index and a GUID, so
                            // repeated runs write new files rather than overwriting.
                            strFilePath = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "施工组织设计" + index.ToString() + "_" + CommonUtils.NewGuid() + ".pdf");
                            Common_PDF.MergePDF(strFilePath, strMergeXml1);


                            // Outline for this merge: the chapter at page 1 and the other-content
                            // heading one page after the chapter ends, so a 20-page chapter puts
                            // it at page 21.
                            string strMuluDoc1 = "<root>";
                            strMuluDoc1 += "<headline title=\"" + zw.TitleName + "\" pageNumber=\"1\"/>";
                            strMuluDoc1 += "<headline title=\"三、其他内容\" pageNumber=\"" + (Common_PDF.GetPDFPages(strFileFullPath) + 1).ToString() + "\" />";
                            strMuluDoc1 += "</root>";
                            TreeView tv = new TreeView();
                            XmlDocument xdDoc = new XmlDocument();
                            xdDoc.LoadXml(strMuluDoc1);

                            //加载书签目录和链接
                            Common_PDF.LoadMuLuFormXml(ref tv, xdDoc);
                            Common_PDF.EraseWaterMark(strFilePath, tv);

                            #endregion
                        }
                        else
                            strFilePath = strFileFullPath;
                        #endregion
                    }
                    else
                        strFilePath = strFileFullPath;
                }
                #region 

                // The chapter title becomes the FileName attribute written by the Sub method.
                strSGName = zw.TitleName;

                // Writes the TBFiles element for this chapter. A signing or verification failure
                // stops the walk at once and passes false back to CreatNoJiaMiFile.
                bool blv = XmlTextWriteToJSBTBFiles_Sub(xtw, index, strSGName, strFilePath, str签名证书, strParentCatalog, xnTBFileHash, Sc);
                if (!blv)
                    return blv;
                // Recomputes the catalog number that the Sub method wrote, so attachments nest
                // under it. Top-level index 3 gives (3+100)="103", Substring(1)="03", hence
                // "1.03"; its attachments become "1.03.1", "1.03.2". The two-digit padding holds
                // for indices 1 to 99.
                string fileCatalog = string.Empty;
                if (string.IsNullOrEmpty(strParentCatalog))
                    fileCatalog = "1." + (index + 100).ToString().Substring(1);
                else
                    fileCatalog = strParentCatalog + "." + index.ToString();

                // Attachments are written right after their chapter, each with its own 1-based
                // index under the chapter's catalog number.
                if (zw.Lst_Attach != null && zw.Lst_Attach.Count > 0)
                {
                    XmlTextWriteToJSBTBFiles_Attach(xtw, str签名证书, zw.Lst_Attach, fileCatalog, xnTBFileHash, Sc);
                }

                index++;
                #endregion
            }
            return true;
        }

        /// <summary>
        ///  将施组各章节附件打包加密到xml中暂存待用
        /// </summary>
        /// <param name="xtw"></param>
        /// <param name="str签名证书">证书(从锁或索引里获取)</param>
        /// <param name="Lst_Att"></param>
        /// <param name="strParentCatalog"></param>
        /// <param name="xnTBFileHash"></param>
        /// <returns></returns>
        private static bool XmlTextWriteToJSBTBFiles_Attach(XmlTextWriter xtw, string str签名证书, List<SGZZSJ_Attach> Lst_Att, string strParentCatalog, XmlNode xnTBFileHash, CryptoAgent Sc)
        {
            // Writes each attachment in list order with a 1-based Xh. The attachment's file name
            // becomes FileName, and strParentCatalog is the chapter number, so catalog numbers
            // read parent.index.
            int index = 1;
            string strFileFullPath = string.Empty;
            string strPdfPath = string.Empty;
            string strSGName = "";
            foreach (SGZZSJ_Attach attch in Lst_Att)
            {
                strSGName = attch.Input_FileName;
                // Attachment paths are relative to the project temp folder, as chapter paths are.
                strFileFullPath = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, attch.Input_FileFullPath);

                // Stops at the first attachment whose signature does not verify and returns false.
                bool blv = XmlTextWriteToJSBTBFiles_Sub(xtw, index, strSGName, strFileFullPath, str签名证书, strParentCatalog, xnTBFileHash, Sc);
                if (!blv)
                    return blv;
                index++;
            }
            return true;
        }
        /// <summary>
        /// /将每一张文件内容生成到XML中暂存待用
        /// </summary>
        /// <param name="xtw"></param>
        /// <param name="num">施组第几章，比如：施组第1章写1.</param>
        /// <param name="Input_FileName"></param>
        /// <param name="path">文件路径）</param>
        /// <param name="str签名证书">证书(从锁或索引里获取)</param>
        /// <param name="strParentCatalog"></param>
        /// <param name="xnTBFileHash"></param>
        /// <returns></returns>
        private static bool XmlTextWriteToJSBTBFiles_Sub(XmlTextWriter xtw, int num, string Input_FileName, string path, 
            string str签名证书, string strParentCatalog, XmlNode xnTBFileHash, CryptoAgent Sc)
        {
            // Emits one TBFiles element: sequence, name and type attributes, a signature created
            // and checked with the same CryptoAgent, the catalog number, then the file bytes as
            // base64 in a BinFile child. The MD5 entry in the hash list is added last.
            string str签名值 = "";
            xtw.WriteStartElement("TBFiles");

            UICommon.生成Xml属性(xtw, "Xh", num.ToString());
            UICommon.生成Xml属性(xtw, "FileName", Input_FileName);
            // TBFileLx is written as the fixed value "7" for every file passing through this
            // method.
            UICommon.生成Xml属性(xtw, "TBFileLx", "7");//7代表施组文件
            // A substring test on the lower-cased extension: ".dwg" gives FileType "2", and any
            // other extension gives "1".
            UICommon.生成Xml属性(xtw, "FileType", System.IO.Path.GetExtension(path).ToLower().Contains("dwg") ? "2" : "1");
            // The file is signed and the signature immediately verified against str签名证书, so a
            // wrong certificate or failed key operation stops generation before any content is
            // embedded.
            DigitalSignCommon.SignFile2(path, Sc, out str签名值);
            bool blv = DSVerifyCommon.FileVerify2(path, Sc, str签名证书, str签名值);
            if (!blv)
            {
                CommonMessageBox.ShowWarning(Input_FileName + "验证失败，无法生成投标文件！");
                return false;
            }
            // The signature value and the certificate text are stored side by side, so each
            // embedded file carries what is needed to check it.
            UICommon.生成Xml属性(xtw, "FileSignature", str签名值);
            UICommon.生成Xml属性(xtw, "PbSignatureKey", str签名证书);

            // Same numbering as the caller: top-level num 5 gives "1.05"; under parent "1.05", num
            // 2 gives "1.05.2".
            string fileCatalog = string.Empty;
            if (string.IsNullOrEmpty(strParentCatalog))
                fileCatalog = "1." + (num + 100).ToString().Substring(1);
            else
                fileCatalog = strParentCatalog + "." + num.ToString();

            UICommon.生成Xml属性(xtw, "FileCatalog", fileCatalog);

            xtw.WriteStartElement("BinFile");
            // Reads the file in 1024-byte blocks and writes each block as base64 straight into the
            // writer, so the file is never held in memory whole; the final short block is written
            // with its real length.
            FileStream myFs = new FileStream(path, FileMode.Open);
            // count starts at 1 only so the loop body runs; a zero-length read ends it.
            int count = 1; byte[] buffer = new byte[1024];
            while (count != 0)
            {
                count = myFs.Read(buffer, 0, 1024);
                if (count == 0)
                {
                    break; //已经读完
                }
                if (count < 1024)
                    xtw.WriteBase64(buffer, 0, count);
                else
                    xtw.WriteBase64(buffer, 0, 1024);
            }
            myFs.Close();
            // Closes BinFile first, then TBFiles, keeping the writer's nesting balanced for the
            // next element.
            xtw.WriteEndElement();
            xtw.WriteEndElement();
            // The hash entry is built on the document that owns xnTBFileHash, the shared project
            // document, not in the output stream.
            XmlElement e = xnTBFileHash.OwnerDocument.CreateElement("TBFile");
            e.SetAttribute("name", Input_FileName);
            // The MD5 is computed from the file on disk, independently of the signature value
            // written above.
            e.SetAttribute("hashCode", CommonUtils.ComputeMD5(path));
            xnTBFileHash.AppendChild(e);
            return true;
        }

        /// <summary>
        /// 将每一张文件内容生成到XML中暂存待用
        /// </summary>
        /// <param name="str签名证书">证书(从锁或索引里获取)</param>
        /// <returns></returns>
        private static bool XmlTextWriteToTBFiles(XmlTextWriter xtw, string str签名证书, string strNodeName, string strCommentary, string strStartName, string strEndName, XmlNode xnTBFileHash,string StrPdf文件名称,CryptoAgent Sc)
        {
            //得到正签文件的相对路径
            string StrPdfFullFileName = StrPdf文件名称;
            // Writes an outer element named strStartName with FileType "1", signature, certificate
            // and creation times, and an inner element named strEndName holding the base64
            // content. strCommentary names the file in warnings and in the hash list.
            string str签名值 = string.Empty;
            xtw.WriteStartElement(strStartName);
            UICommon.生成Xml属性(xtw, "FileType", "1");

            // Sign then verify with the same agent and certificate; on failure, strCommentary
            // names the file in the warning and false is returned.
            DigitalSignCommon.SignFile2(StrPdfFullFileName, Sc, out str签名值);
            bool blv = DSVerifyCommon.FileVerify2(StrPdfFullFileName, Sc, str签名证书, str签名值);
            if (!blv)
            {
                CommonMessageBox.ShowWarning(strCommentary + "验证失败，无法生成投标文件！");
                return false;
            }
            UICommon.生成Xml属性(xtw, "FileSignature", str签名值);
            UICommon.生成Xml属性(xtw, "PbSignatureKey", str签名证书);//证书对应项目经理
            // CreateStartTime is the project start time unless it still holds DateTime's default
            // (year 1), in which case the current time is used. CreateEndTime is the time this
            // file is written.
            DateTime dtStart = Global_TB._Project.StartTime;
            DateTime dtEnd = DateTime.Now;
            UICommon.生成Xml属性(xtw, "CreateStartTime", dtStart == new DateTime(1, 1, 1) ? DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss") : dtStart.ToString("yyyy-MM-ddTHH:mm:ss"));
            UICommon.生成Xml属性(xtw, "CreateEndTime", dtEnd == new DateTime(1, 1, 1) ? DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss") : dtEnd.ToString("yyyy-MM-ddTHH:mm:ss"));
            // The inner element is opened after all outer attributes, because attributes cannot
            // follow a child element.
            xtw.WriteStartElement(strEndName);

            // The MD5 stays empty only when the file does not exist; otherwise it is the hash of
            // the file as signed.
            string str_md5 = "";
            if (File.Exists(StrPdfFullFileName))
                str_md5 = CommonUtils.ComputeMD5(StrPdfFullFileName);

            //外标经济特殊处理
            if (strEndName == "EconPDFFile")
            {
                // For the priced bill (inner element EconPDFFile), the PDF is packed into
                // EconFile.rar in the temp folder, replacing any earlier archive. The archive's
                // bytes and MD5 are embedded instead of the PDF's, while the signature written
                // above belongs to the PDF.
                string str_rarpath = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "EconFile.rar");
                if (File.Exists(str_rarpath))
                    Common_File.FileDelete(str_rarpath, true);
                
                Common_Compress.CompressFileRAR("", StrPdfFullFileName, str_rarpath);
                
                StrPdfFullFileName = str_rarpath;
                str_md5 = CommonUtils.ComputeMD5(StrPdfFullFileName);
            }

            // Same chunked base64 copy as in the chapter writer, reading StrPdfFullFileName, which
            // may now point at the archive.
            FileStream myFs = new FileStream(StrPdfFullFileName, FileMode.Open);
            int count = 1; byte[] buffer = new byte[1024];
            while (count != 0)
            {
                count = myFs.Read(buffer, 0, 1024);
                if (count == 0)
                {
                    break; //已经读完
                }
                if (count < 1024)
                    xtw.WriteBase64(buffer, 0, count);
                else
                    xtw.WriteBase64(buffer, 0, 1024);
            }
            myFs.Close();

            // Closes the inner element, then the outer one.
            xtw.WriteEndElement();
            xtw.WriteEndElement();
            // The hash entry is named with strCommentary, e.g. "投标函及投标函附录", rather than with a
            // file name.
            XmlElement e = xnTBFileHash.OwnerDocument.CreateElement("TBFile");
            e.SetAttribute("name", strCommentary);
            e.SetAttribute("hashCode", str_md5);
            xnTBFileHash.AppendChild(e);
            return true;
        }


        /// <summary>
        /// 增加节点
        /// </summary>
        /// <param name="tbXmlTextWriter"></param>
        /// <param name="str节点名称"></param>
        /// <param name="isCreatNewFlg">没有节点时是否新建</param>
        private static void AddNetBaseZiLiaoNode(XmlTextWriter tbXmlTextWriter, string str节点名称, bool isCreatNewFlg)
        {
            // Works on the shared project document itself: the ZLYXQ and YeJiType changes below
            // edit xmld_Temp in place before each node is written out.
            XmlDocument xmldTemp = new XmlDocument();
            xmldTemp = Global_TB._Project.xmld_Temp;
            // Collects every node with the given name under /XiangMuInfo/BiaoShu/NetBaseZiLiao; an
            // empty result writes nothing in the loop.
            XmlNodeList xnl = xmldTemp.SelectNodes("/XiangMuInfo/BiaoShu/NetBaseZiLiao/" + str节点名称);
            foreach (XmlNode xn in xnl)
            {
                // Normalises validity dates to yyyy-MM-ddTHH:mm:ss, e.g. "2020-5-1 08:30" becomes
                // "2020-05-01T08:30:00". An empty value becomes 9999-12-31T00:00:00, and a value
                // Convert.ToDateTime cannot parse throws.
                if (xn.Attributes["ZLYXQ"] != null)
                    xn.Attributes["ZLYXQ"].Value = string.IsNullOrEmpty(xn.Attributes["ZLYXQ"].Value) ? "9999-12-31T00:00:00" : Convert.ToDateTime(xn.Attributes["ZLYXQ"].Value).ToString("yyyy-MM-ddTHH:mm:ss");

                // Applies the same date normalisation one level down, to each child that carries a
                // ZLYXQ attribute.
                if (xn.HasChildNodes)
                {
                    foreach (XmlNode sxn in xn.ChildNodes)
                    {
                        if (sxn.Attributes["ZLYXQ"] != null)
                            sxn.Attributes["ZLYXQ"].Value = string.IsNullOrEmpty(sxn.Attributes["ZLYXQ"].Value) ? "9999-12-31T00:00:00" : Convert.ToDateTime(sxn.Attributes["ZLYXQ"].Value).ToString("yyyy-MM-ddTHH:mm:ss");
                    }
                }
                //兼容12年以前的业绩PDF没有Type属性
                if (str节点名称 == "YJZL")
                {
                    // For YJZL entries without YeJiType, the type is inferred from YeJiGuid: a
                    // matching YJYQPSYeJi row under /XiangMuInfo/NetBaseZiLiao gives "1", a
                    // matching XmjlYJYQPSYeJi row gives "2", and no match gives an empty string.
                    // YeJiGuid must be present.
                    if (xn.Attributes["YeJiType"] == null)
                    {
                        string strTemp = string.Empty;
                        if (xmldTemp.SelectSingleNode("/XiangMuInfo/NetBaseZiLiao/YJYQPSYeJi[RowGuid = \"" + xn.Attributes["YeJiGuid"].Value + "\"]") != null)
                            strTemp = "1";
                        else if (xmldTemp.SelectSingleNode("/XiangMuInfo/NetBaseZiLiao/XmjlYJYQPSYeJi[RowGuid = \"" + xn.Attributes["YeJiGuid"].Value + "\"]") != null)
                            strTemp = "2";

                        ((XmlElement)xn).SetAttribute("YeJiType", strTemp);
                    }

                }


                // WriteTo serialises the node and all its descendants at the writer's current
                // position, so the nodes appear in document order.
                xn.WriteTo(tbXmlTextWriter);
            }

            //针对完成清况特殊处理.历史情况和历史资料汇总到完成情况里面.
            if (str节点名称 == "ZCQK")
            {
                // For ZCQK, every HJQK and then every HJZL entry is rewritten as a new ZCQK
                // element. ZLMC and ZLYXQ come from child element text, and the Guid text becomes
                // a Guid attribute on a Guid child.
                XmlElement eDoc = null;
                foreach (XmlNode xn in xmldTemp.SelectNodes("/XiangMuInfo/BiaoShu/NetBaseZiLiao/HJQK"))
                {
                    eDoc = xmldTemp.CreateElement("ZCQK");
                    eDoc.SetAttribute("ZLMC", UICommon.GetChildNodeInnerTextByName(xn, "ZLMC"));
                    string str资料有效期 = UICommon.GetChildNodeInnerTextByName(xn, "ZLYXQ");
                    // Here an empty validity date becomes 9999-12-31T00:00:00+08:00, with an
                    // offset, unlike the offset-free form used for existing nodes above.
                    eDoc.SetAttribute("ZLYXQ", string.IsNullOrEmpty(str资料有效期) ? "9999-12-31T00:00:00+08:00" : Convert.ToDateTime(str资料有效期).ToString("yyyy-MM-ddTHH:mm:ss"));

                    // The created elements are never added to the document; they exist only to be
                    // written to the stream.
                    XmlElement eDoc_CS = xmldTemp.CreateElement("Guid");
                    eDoc.AppendChild(eDoc_CS);
                    eDoc_CS.SetAttribute("Guid", UICommon.GetChildNodeInnerTextByName(xn, "Guid"));

                    eDoc.WriteTo(tbXmlTextWriter);
                }
                // xnl is reassigned to the HJZL list, so after a ZCQK call the final empty check
                // looks at the HJZL count; the caller passes false for ZCQK, so no empty element
                // is created either way.
                xnl = xmldTemp.SelectNodes("/XiangMuInfo/BiaoShu/NetBaseZiLiao/HJZL");
                foreach (XmlNode xn in xnl)
                {
                    eDoc = xmldTemp.CreateElement("ZCQK");
                    eDoc.SetAttribute("ZLMC", UICommon.GetChildNodeInnerTextByName(xn, "ZLMC"));
                    string str资料有效期 = UICommon.GetChildNodeInnerTextByName(xn, "ZLYXQ");
                    eDoc.SetAttribute("ZLYXQ", string.IsNullOrEmpty(str资料有效期) ? "9999-12-31T00:00:00+08:00" : Convert.ToDateTime(str资料有效期).ToString("yyyy-MM-ddTHH:mm:ss"));

                    XmlElement eDoc_CS = xmldTemp.CreateElement("Guid");
                    eDoc.AppendChild(eDoc_CS);
                    eDoc_CS.SetAttribute("Guid", UICommon.GetChildNodeInnerTextByName(xn, "Guid"));

                    eDoc.WriteTo(tbXmlTextWriter);

                }
            }

            // When nothing matched and the caller asked for it, an empty element of that name is
            // written so the section is still present, e.g. no XMGLJGZC data yields <XMGLJGZC />.
            if ((xnl.Count == 0) & isCreatNewFlg)//没有节点要创建当前节点
            {
                tbXmlTextWriter.WriteStartElement(str节点名称);
                tbXmlTextWriter.WriteEndElement();
            }
        }
        /// <summary>
        /// 创建标书加密文件
        /// </summary>
        /// <returns></returns>
        public static bool CreatNoJiaMiFile(CryptoAgent signSC)
        {
            // Path to the Rar.exe beside the application, used only for the scan-image archive
            // near the end.
            string strRarFullPath = Path.Combine(Application.StartupPath, "Rar.exe");
            uint dwState = 0;
            // A connection is required: the state is logged, and when InternetGetConnectedState
            // reports false a warning is shown and false is returned before any file is touched.
            bool bActive = CommonUtils.InternetGetConnectedState(out dwState, 0);
            OutputLog.WriteLog("信息库网络连接状态：" + bActive.ToString());

            if (!bActive)
            {
                CommonMessageBox.ShowWarning("未检测到网络，请连接网络后生成电子标书，否则无法生成投标文件！");
                return false;
            }
            string strTBZCert = string.Empty;//投标人证书
            string unitName = string.Empty;//单位名称
            // NetBaseZiLiao is first written to its own GUID-named file so it can be
            // schema-checked before it is copied into the main output.
            string strAttaPath = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "NetBaseZiLiao_" + CommonUtils.NewGuid() + ".xml");

            bool blv = false;
            FileStream fs读数据流 = null;
            byte[] buf = new byte[1024];
            XmlTextWriter tbXmlTextWriter = null;
            // The splash screen is shown while the key and certificate checks run.
            SplashScreen.SetTitleString("正在验证投标人信息");
            SplashScreen.SetCommentaryString("10%");
            SplashScreen.SetTitleString("正在验证PDF文件的生成情况");
            SplashScreen.SetCommentaryString("15%");
            SplashScreen.BeginDisplay();

            // Exactly one hardware key must be present: an empty device ID, or a device count
            // above one, ends with a warning and false.
            if (string.IsNullOrEmpty(HDGetIDCommon.GetDeviceID()))
            {
                CommonMessageBox.ShowWarning("未发现加密锁！请插入加密锁后重新操作！");
                return false;
            }
            else
            if (NanJingCACommon.GetHDDevCount() > 1)
            {
                CommonMessageBox.ShowWarning("发现1把以上的加密锁！请确认后重新操作！");
                return false;
            }
            // When CheckKeyCertFrIE reports true, the IE certificate store is cleared and
            // re-registered from the key, and the check must then pass again or generation stops.
            // Any exception in this block is swallowed and generation continues.
            try
            {
                if (HD_CertIECtrlCommon.CheckKeyCertFrIE())
                {
                    HD_CertIECtrlCommon.DeleteAllCertFrIE();
                    HD_CertIECtrlCommon.RegisterAllCertToIE();
                    if (!HD_CertIECtrlCommon.CheckKeyCertFrIE())
                    {
                        CommonMessageBox.ShowWarning("验证加密锁证书失败！请联系软件提供商！");
                        return false;
                    }
                }
            }
            catch (Exception)
            {
            }

            // qdDoc refers to the shared project document; the TBFileHash list is rebuilt on it
            // below.
            XmlDocument qdDoc = new XmlDocument();
            qdDoc = Global_TB._Project.xmld_Temp;
            // Writes the current bid figures into the priced-bill XML on disk; the returned
            // document's JingJiBiao root is copied into the output later.
            XmlDocument impDoc = SaveTBInfo(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._ComBidGclQdFile.Xml_FileFullPath)); //每次加密将标价信息填到标书中去
            // The splash is hidden while the signing certificate is selected and read, and shown
            // again afterwards.
            SplashScreen.EndDisplay();
            #region 获取信息
            string str建设单位名称 = string.Empty;
            // Selects the signing certificate and reads its contents into strTBZCert. Every
            // PbSignatureKey attribute carries this text, and every signature is verified against
            // it.
            DigitalSignCommon.SelectCert(Enum证书用途.签名);
            DigitalSignCommon.GetCertConext2(signSC, out strTBZCert);
            // The bidder unit name (written as TouBiaoDW) comes from the certificate;
            // GetSelCertUnitName2 is the fallback when the first call returns nothing.
            str建设单位名称 = DigitalSignCommon.GetCertUnitName();
            if (string.IsNullOrEmpty(str建设单位名称))
            {
                DigitalSignCommon.GetSelCertUnitName2(signSC, out str建设单位名称);
            }
            SplashScreen.BeginDisplay();
            #endregion

            #region 生成标书内容
            SplashScreen.SetTitleString("正在生成未加密投标文件");
            SplashScreen.SetCommentaryString("20%");
            string strPdf = string.Empty;
            // A previous output file is made writable and deleted. A new GUID-named file name is
            // then stored on the project, so PBTB_FileFullPath points at the file written from
            // here on.
            string strTBFilePath = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._TB_Files.PBTB_FileFullPath);
            if (File.Exists(strTBFilePath))
            {
                Common_File.FileSetAttributes(strTBFilePath, FileAttributes.Normal);
                Common_File.FileDelete(strTBFilePath, true);
            }
            string str授权委托人 = "";
            string str技术联系人 = "";
            string str计税方法 = Global_TB._Project._XiangMuInfo._BiaoShu.Str计税方法;
            string strStartTime = "";

            // Authorised representative and technical lead names come from the same temp value
            // list as the bid figures.
            str授权委托人 = File_TBTemp.LstVal_Get("ShouQuWeiTuoRen");
            str技术联系人 = File_TBTemp.LstVal_Get("JiShuFuZeRen");
            try
            {
                // The start time is kept as a string and parsed back further down; the catch falls
                // back to the current time.
                strStartTime = Global_TB._Project.StartTime.ToString();
            }
            catch
            {
                strStartTime = DateTime.Now.ToString();
            }

            Global_TB._Project._TB_Files.PBTB_FileFullPath = "PBTB_" + CommonUtils.NewGuid() + ".xml";
            // UTF-8 writer on the new output file. XiangMuInfo is the root, and all its attributes
            // must be written before the JingJiBiao child below.
            tbXmlTextWriter = new XmlTextWriter(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._TB_Files.PBTB_FileFullPath), System.Text.Encoding.UTF8);
            tbXmlTextWriter.WriteStartDocument();
            tbXmlTextWriter.WriteStartElement("XiangMuInfo");

            UICommon.生成Xml属性(tbXmlTextWriter, "BiaoDuanMC", Global_TB._Project._ZBFile.BiaoDuanName);
            UICommon.生成Xml属性(tbXmlTextWriter, "BiaoDuanBM", Global_TB._Project._ZBFile.BiaoDuanNo);
            UICommon.生成Xml属性(tbXmlTextWriter, "ZhaoBiaoDL", Global_TB._Project._XiangMuInfo._BiaoShu.Str招标代理);
            UICommon.生成Xml属性(tbXmlTextWriter, "JianSheDW", Global_TB._Project._XiangMuInfo._BiaoShu.Str建设单位);
            // TouBiaoDW is the certificate's unit name, not a value typed into the project.
            UICommon.生成Xml属性(tbXmlTextWriter, "TouBiaoDW", str建设单位名称);
            UICommon.生成Xml属性(tbXmlTextWriter, "ShouQuWeiTuoRen", str授权委托人);
            UICommon.生成Xml属性(tbXmlTextWriter, "JiShuFuZeRen", str技术联系人);

            //添加备用值内容
            UICommon.生成Xml属性(tbXmlTextWriter, "BackUp1", "");
            // BackUp1 to BackUp3 are always written empty.
            UICommon.生成Xml属性(tbXmlTextWriter, "BackUp2", "");
            UICommon.生成Xml属性(tbXmlTextWriter, "BackUp3", "");


            // MachineKey joins the trimmed MAC address and CPU serial with "@".
            UICommon.生成Xml属性(tbXmlTextWriter, "MachineKey", CommonUtils.GetMacAddress().Trim() + "@" + CommonUtils.获取CPU的序列号().Trim());
            // Version is "4.0" when no tax calculation method is set and "4.1" otherwise; the tax
            // method also gates the PBTB2016 schema check at the end.
            UICommon.生成Xml属性(tbXmlTextWriter, "Version", string.IsNullOrEmpty(str计税方法) ? "4.0" : "4.1");

            // An empty start time becomes the current time; any other value is parsed and
            // reformatted to yyyy-MM-ddTHH:mm:ss.
            if (string.IsNullOrEmpty(strStartTime))
                strStartTime = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
            else
                strStartTime = DateTime.Parse(strStartTime).ToString("yyyy-MM-ddTHH:mm:ss");

            UICommon.生成Xml属性(tbXmlTextWriter, "CreateStartTime", strStartTime);

            UICommon.生成Xml属性(tbXmlTextWriter, "CreateEndTime", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"));
            // Copies the whole JingJiBiao element from the updated bill document as a child of
            // XiangMuInfo.
            impDoc.SelectSingleNode("/JingJiBiao").WriteTo(tbXmlTextWriter);

            // BiaoShu holds every embedded file and the NetBaseZiLiao section, and stays open
            // until the emergency files are written.
            tbXmlTextWriter.WriteStartElement("BiaoShu");
            UICommon.生成Xml属性(tbXmlTextWriter, "SoftName", "valralor");
            // Removes any TBFileHash left from an earlier run and appends a fresh empty one, so
            // the hash list only holds entries from this run.
            XmlNode xnTBFileHash = qdDoc.DocumentElement.SelectSingleNode("TBFileHash");
            if (xnTBFileHash != null)
                qdDoc.DocumentElement.RemoveChild(xnTBFileHash);
            xnTBFileHash = qdDoc.CreateElement("TBFileHash");
            qdDoc.DocumentElement.AppendChild(xnTBFileHash);

            #region 从文件中读取BASE64编码
            #region 01投标文件封面
            // The cover is required; a missing file ends generation with a warning.
            if (!File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.投标文件封面_FileFullPath)))
            {
                CommonMessageBox.ShowWarning("投标文件封面不存在，无法生成投标文件！");
                return false;
            }

            string hashCode = ""; //生成HashCode
            // A first signature of the cover serves as a key check: an empty signature value is
            // reported as the key password not being entered, and generation stops.
            DigitalSignCommon.SignFile2(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.投标文件封面_FileFullPath), signSC, out hashCode);
            if (string.IsNullOrEmpty(hashCode))
            {
                CommonMessageBox.ShowWarning("未输入KEY密码,生成失败。请重新生成投标文件！");
                return false;
            }

            SplashScreen.SetTitleString("正在生成投标文件封面");
            SplashScreen.SetCommentaryString("25%");
            SplashScreen.BeginDisplay();
            // Each required section follows the same steps: check the file exists, update the
            // splash, write it through XmlTextWriteToTBFiles with its sequence string, label,
            // outer and inner element names, then flush. A false result ends generation.
            blv = XmlTextWriteToTBFiles(tbXmlTextWriter, strTBZCert, "01", "投标文件封面", "FengMian", "FengMianFile", xnTBFileHash, CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.投标文件封面_FileFullPath), signSC);
            if (!blv)
                return false;
            tbXmlTextWriter.Flush();
            #endregion
            #region 02-投标函及投标函附录
            if (!File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.投标函_FileFullPath)))
            {
                CommonMessageBox.ShowWarning("投标函及投标函附录不存在，无法生成投标文件！");
                return false;
            }

            SplashScreen.SetTitleString("正在生成 投标函及投标函附录");
            SplashScreen.SetCommentaryString("30%");
            SplashScreen.BeginDisplay();
            blv = XmlTextWriteToTBFiles(tbXmlTextWriter, strTBZCert, "1", "投标函及投标函附录", "TouBiaoHan", "TouBiaoHanFile", xnTBFileHash, CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.投标函_FileFullPath), signSC);
            if (!blv)
                return false;
            tbXmlTextWriter.Flush();
            #endregion
            #region 03-法定代表人身份证明和授权委托书
            if (!File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.法定代表人身份证明和授权委托书_FileFullPath)))
            {
                CommonMessageBox.ShowWarning("法定代表人身份证明和授权委托书不存在，无法生成投标文件！");
                return false;
            }

            SplashScreen.SetTitleString("正在生成 法定代表人身份证明和授权委托书");
            SplashScreen.SetCommentaryString("35%");
            SplashScreen.BeginDisplay();
            blv = XmlTextWriteToTBFiles(tbXmlTextWriter, strTBZCert, "2", "法定代表人身份证明和授权委托书", "FRZhengMingAndSQWeiTuo", "FRZhengMingAndSQWeiTuoFile", xnTBFileHash, CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.法定代表人身份证明和授权委托书_FileFullPath), signSC);
            if (!blv)
                return false;
            tbXmlTextWriter.Flush();
            #endregion

            #region 04-联合体协议书
            // The consortium agreement is optional: it is skipped when no path is set or the file
            // is missing.
            if (!string.IsNullOrEmpty(Global_TB._Project._QianZhangFiles.联合体协议书_FileFullPath))
            {
                if (File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.联合体协议书_FileFullPath)))
                {
                    SplashScreen.SetTitleString("正在生成 联合体协议书");
                    SplashScreen.SetCommentaryString("40%");
                    SplashScreen.BeginDisplay();
                    blv = XmlTextWriteToTBFiles(tbXmlTextWriter, strTBZCert, "3", "联合体协议书", "LHTXieYi", "LHTXieYiFile", xnTBFileHash, CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.联合体协议书_FileFullPath), signSC);
                    if (!blv)
                        return false;
                    tbXmlTextWriter.Flush();
                }
            }
            #endregion

            #region 05-投标保证金(银行保函)
            // The bid guarantee PDF is required.
            if (!File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.投标保证金_PDFFileFullPath)))
            {
                CommonMessageBox.ShowWarning("投标保证金不存在，无法生成投标文件！");
                return false;
            }

            SplashScreen.SetTitleString("正在生成 投标保证金");
            SplashScreen.SetCommentaryString("45%");
            SplashScreen.BeginDisplay();
            blv = XmlTextWriteToTBFiles(tbXmlTextWriter, strTBZCert, "4", "投标保证金", "TBBaoZhengJin", "TBBaoZhengJinFile", xnTBFileHash, CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.投标保证金_PDFFileFullPath), signSC);
            if (!blv)
                return false;
            tbXmlTextWriter.Flush();
            #endregion

            #region 06-已标价的工程量清单
            if (!File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._ComBidGclQdFile.PDF_FileFullPath)))
            {
                CommonMessageBox.ShowWarning("已标价的工程量清单不存在，无法生成投标文件！");
                return false;
            }

            SplashScreen.SetTitleString("正在生成 已标价的工程量清单");
            SplashScreen.SetCommentaryString("50%");
            SplashScreen.BeginDisplay();
            // The priced bill PDF is copied to the fixed temp name EconFile.pdf, replacing any
            // earlier copy. Because the inner element is EconPDFFile, XmlTextWriteToTBFiles packs
            // it into EconFile.rar before embedding it.
            string strOutFilePath = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "EconFile.pdf");
            if (File.Exists(strOutFilePath))
                Common_File.FileDelete(strOutFilePath, true);
            File.Copy(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._ComBidGclQdFile.PDF_FileFullPath), strOutFilePath);


            blv = XmlTextWriteToTBFiles(tbXmlTextWriter, strTBZCert, "5", "已标价的工程量清单", "EconFile", "EconPDFFile", xnTBFileHash, strOutFilePath, signSC);
            if (!blv)
                return false;
            // The temporary PDF copy is removed once it has been embedded.
            if (File.Exists(strOutFilePath))
                Common_File.FileDelete(strOutFilePath, true);
            tbXmlTextWriter.Flush();
            #endregion

            #region 06-07技术资料(施工组织设计)
            // JiShuBiao wraps the technical proposal. With horizontal scoring, each chapter goes
            // through XmlTextWriteToJSBTBFiles; otherwise one main PDF plus TechFileTender
            // attachments are written. When no design is required, a placeholder PDF is embedded.
            tbXmlTextWriter.WriteStartElement("JiShuBiao");

            SplashScreen.SetTitleString("正在生成 施工组织设计");
            SplashScreen.SetCommentaryString("55%");
            SplashScreen.BeginDisplay();
            if (Global_TB._Project._XiangMuInfo._BiaoShu.Is施工组织设计是否要求编制)
            {
                if (Global_TB._Project._XiangMuInfo._BiaoShu.Is是否采用技术标横向打分)
                {
                    // An empty parent catalog makes the chapter writer treat these as top-level
                    // chapters numbered "1.01", "1.02" and so on.
                    blv = XmlTextWriteToJSBTBFiles(tbXmlTextWriter, strTBZCert, string.Empty, xnTBFileHash, signSC);
                    if (!blv)
                        return false;
                }
                else
                {
                    // Without horizontal scoring the main construction design PDF is required.
                    if (!File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project.施工组织设计正文_FileFullPath)))
                    {
                        CommonMessageBox.ShowWarning("施工组织设计正文不存在，无法生成投标文件！");
                        return false;
                    }
                    blv = XmlTextWriteToTBFiles(tbXmlTextWriter, strTBZCert, "6.1", "施工组织设计及其附件", "TechFile", "TechMainFile", xnTBFileHash, CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project.施工组织设计正文_FileFullPath), signSC);
                    if (!blv)
                        return false;
                    #region 其他协议等文件
                    // Each attachment becomes a TechFileTender element. Its file name is the
                    // display name plus the extension from the stored path, so name "Site plan"
                    // with path "x\a.dwg" gives "Site plan.dwg"; the path must contain a ".".
                    List<SGZZSJ_Attach> lstAtta = Global_TB._Project.Lst_SGAttachFiles;
                    string xh = "";
                    foreach (SGZZSJ_Attach attch in lstAtta)
                    {
                        strOutFilePath = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, attch.Input_FileFullPath);
                        xh = attch.Input_FileName + attch.Input_FileFullPath.Substring(attch.Input_FileFullPath.LastIndexOf("."));
                        tbXmlTextWriter.WriteStartElement("TechFileTender");
                        // FileType is "2" when the full path contains "dwg" anywhere, and "1"
                        // otherwise.
                        UICommon.生成Xml属性(tbXmlTextWriter, "FileType", strOutFilePath.Contains("dwg") ? "2" : "1");
                        UICommon.生成Xml属性(tbXmlTextWriter, "TechFileTenderFileName", xh);

                        // Sign then verify as for the other files; hashCode is reused to hold this
                        // attachment's signature value.
                        DigitalSignCommon.SignFile2(strOutFilePath, signSC, out hashCode);
                        blv = DSVerifyCommon.FileVerify2(strOutFilePath, signSC, strTBZCert, hashCode);
                        if (!blv)
                        {
                            CommonMessageBox.ShowWarning(xh + "验证失败，无法生成投标文件！");
                            return false;
                        }
                        UICommon.生成Xml属性(tbXmlTextWriter, "FileSignature", hashCode);
                        UICommon.生成Xml属性(tbXmlTextWriter, "PbSignatureKey", strTBZCert);//证书对应项目经理
                        // Content goes into a FileContent child element using the same 1024-byte
                        // base64 copy.
                        tbXmlTextWriter.WriteStartElement("FileContent");
                        fs读数据流 = new FileStream(strOutFilePath, FileMode.Open);
                        int counts = 1; byte[] buffers = new byte[1024];
                        while (counts != 0)
                        {
                            counts = fs读数据流.Read(buffers, 0, 1024);
                            if (counts == 0)
                            {
                                break;
                            }
                            if (counts < 1024)
                                tbXmlTextWriter.WriteBase64(buffers, 0, counts);
                            else
                                tbXmlTextWriter.WriteBase64(buffers, 0, 1024);
                        }
                        fs读数据流.Close();
                        tbXmlTextWriter.WriteEndElement();
                        tbXmlTextWriter.WriteEndElement();

                        // Each attachment also gets a TBFile hash entry, named with its display
                        // name.
                        XmlElement e = xnTBFileHash.OwnerDocument.CreateElement("TBFile");
                        e.SetAttribute("name", attch.Input_FileName);
                        e.SetAttribute("hashCode", CommonUtils.ComputeMD5(strOutFilePath));
                        xnTBFileHash.AppendChild(e);
                    }
                    #endregion
                }
            }
            else
            {
                #region 施组：不需要编制
                // When no main file was ever set, a PDF embedded in the program resources is
                // copied into the temp folder under a new GUID name and recorded on the project,
                // then embedded like a real one.
                if (string.IsNullOrEmpty(Global_TB._Project.施工组织设计正文_FileFullPath))
                {
                    Global_TB._Project.施工组织设计正文_FileFullPath = "施工组织设计_" + CommonUtils.NewGuid() + ".pdf";
                    CommonUtils.CopyFileFromResources("", @"SourceTB.施工组织设计.pdf", CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project.施工组织设计正文_FileFullPath), true);
                }
                blv = XmlTextWriteToTBFiles(tbXmlTextWriter, strTBZCert, "6.1", "施工组织设计", "TechFile", "TechMainFile", xnTBFileHash, CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project.施工组织设计正文_FileFullPath), signSC);

                if (!blv)
                    return false;
                #endregion
            }
            // Closes JiShuBiao, so the sections that follow are siblings of it under BiaoShu.
            tbXmlTextWriter.WriteEndElement();
            tbXmlTextWriter.Flush();
            #endregion  
            #region 08-项目经理
            // The project management organisation PDF is required.
            if (!File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.项目管理机构_FileFullPath)))
            {
                CommonMessageBox.ShowWarning("项目管理机构不存在，无法生成投标文件！");
                return false;
            }

            SplashScreen.SetTitleString("正在生成 项目管理机构");
            SplashScreen.SetCommentaryString("60%");
            SplashScreen.BeginDisplay();
            blv = XmlTextWriteToTBFiles(tbXmlTextWriter, strTBZCert, "7", "项目管理机构", "XMManager", "XMManagerFile", xnTBFileHash, CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.项目管理机构_FileFullPath), signSC);
            if (!blv)
                return false;
            tbXmlTextWriter.Flush();
            #endregion
            #region 09-拟分包项目情况表
            if (!File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.拟分包项目情况表_FileFullPath)))
            {
                CommonMessageBox.ShowWarning("拟分包项目情况表不存在，无法生成投标文件！");
                return false;
            }

            SplashScreen.SetTitleString("正在生成 拟分包项目情况表");
            SplashScreen.SetCommentaryString("65%");
            SplashScreen.BeginDisplay();
            blv = XmlTextWriteToTBFiles(tbXmlTextWriter, strTBZCert, "8", "拟分包项目情况表", "FenBaoQingKuang", "FenBaoQingKuangFile", xnTBFileHash, CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.拟分包项目情况表_FileFullPath), signSC);
            if (!blv)
                return false;
            tbXmlTextWriter.Flush();
            #endregion
            #region 10-资格审查资料
            // Qualification material is skipped only when Str招标方式 is "G" and Str资格审查方式 is "0"; the
            // same condition governs the qualification emergency file further down.
            if (!(Global_TB._Project._XiangMuInfo._BiaoShu.Str招标方式 == "G" && Global_TB._Project._XiangMuInfo._BiaoShu.Str资格审查方式 == "0"))
            {
                if (!File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.资格审查资料_FileFullPath)))
                {
                    CommonMessageBox.ShowWarning("资格审查资料不存在，无法生成投标文件！");
                    return false;
                }
                SplashScreen.SetTitleString("正在生成资格审查资料");
                SplashScreen.SetCommentaryString("70%");
                SplashScreen.BeginDisplay();
                blv = XmlTextWriteToTBFiles(tbXmlTextWriter, strTBZCert, "9", "资格审查资料", "ZiGeShenCha", "ZiBeiZiLiaoFile", xnTBFileHash, CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.资格审查资料_FileFullPath), signSC);
                if (!blv)
                    return false;
                tbXmlTextWriter.Flush();
            }
            #endregion
            #region 11-业绩资料
            // The performance record PDF is required in every case.
            if (!File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.业绩资料_FileFullPath)))
            {
                CommonMessageBox.ShowWarning("业绩资料不存在，无法生成投标文件！");
                return false;
            }
            SplashScreen.SetTitleString("正在生成 业绩资料");
            SplashScreen.SetCommentaryString("75%");
            SplashScreen.BeginDisplay();
            blv = XmlTextWriteToTBFiles(tbXmlTextWriter, strTBZCert, "10", "业绩资料", "YeJiZiLiao", "YeJiZiLiaoFile", xnTBFileHash, CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.业绩资料_FileFullPath), signSC);
            if (!blv)
                return false;
            tbXmlTextWriter.Flush();
            #endregion
            #region 12-定标材料表
            // The award material table is written only when the project flag Str是否评定分离 is set, and
            // is then required.
            if (Global_TB._Project._XiangMuInfo._BiaoShu.Str是否评定分离)
            {
                if (!File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.定标材料_FileFullPath)))
                {
                    CommonMessageBox.ShowWarning("定标材料表不存在，无法生成投标文件！");
                    return false;
                }
                SplashScreen.SetTitleString("正在生成定标材料表");
                SplashScreen.SetCommentaryString("65%");
                SplashScreen.BeginDisplay();
                blv = XmlTextWriteToTBFiles(tbXmlTextWriter, strTBZCert, "12", "定标文件", "DingBFile", "DingBiaoFile", xnTBFileHash, CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.定标材料_FileFullPath), signSC);
                if (!blv)
                    return false;
                tbXmlTextWriter.Flush();
            }
            #endregion

            #region 施组附件
            List<SGZZSJ_Attach> lstSGAttachs = new List<SGZZSJ_Attach>();
            foreach (SGZZSJ_Attach attch in lstSGAttachs)
            {
                strOutFilePath = attch.Input_FileFullPath;

                tbXmlTextWriter.WriteStartElement("QiTa");
                UICommon.生成Xml属性(tbXmlTextWriter, "FileType", strOutFilePath.Contains("dwg") ? "2" : "1");
                UICommon.生成Xml属性(tbXmlTextWriter, "QiTaFileName", Path.GetFileName(strOutFilePath));


                DigitalSignCommon.SignFile2(strOutFilePath, signSC, out hashCode);
                blv = DSVerifyCommon.FileVerify2(strOutFilePath, signSC, strTBZCert, hashCode);
                if (!blv)
                {
                    CommonMessageBox.ShowWarning(Path.GetFileName(strOutFilePath) + "验证失败，无法生成投标文件！");
                    return false;
                }
                UICommon.生成Xml属性(tbXmlTextWriter, "FileSignature", hashCode);
                UICommon.生成Xml属性(tbXmlTextWriter, "PbSignatureKey", strTBZCert);//证书对应项目经理
                XmlNode myXn = qdDoc.SelectSingleNode("/XiangMuInfo/PdfConvertTime/ConvertTime[@Id='" + attch.Input_FileName + "']");
                UICommon.生成Xml属性(tbXmlTextWriter, "CreateStartTime", myXn.Attributes["StartTime"].Value);
                UICommon.生成Xml属性(tbXmlTextWriter, "CreateEndTime", myXn.Attributes["EndTime"].Value);
                tbXmlTextWriter.WriteStartElement("QiTaFile");
                fs读数据流 = new FileStream(strOutFilePath, FileMode.Open);
                int count = 1; byte[] buffer = new byte[1024];
                while (count != 0)
                {
                    count = fs读数据流.Read(buffer, 0, 1024);
                    if (count == 0)
                    {
                        break;
                    }
                    if (count < 1024)
                        tbXmlTextWriter.WriteBase64(buffer, 0, count);
                    else
                        tbXmlTextWriter.WriteBase64(buffer, 0, 1024);
                }
                fs读数据流.Close();
                tbXmlTextWriter.WriteEndElement();
                tbXmlTextWriter.WriteEndElement();

                XmlElement e = xnTBFileHash.OwnerDocument.CreateElement("TBFile");
                e.SetAttribute("name", attch.Input_FileName);
                e.SetAttribute("hashCode", CommonUtils.ComputeMD5(strOutFilePath));
                xnTBFileHash.AppendChild(e);
            }
            tbXmlTextWriter.Flush();
            #endregion

            #region 15-NetBaseZiLiao
            // NetBaseZiLiao is assembled in the separate file in a fixed order. XMGLJGZC, XMJLZL,
            // TBRJBQK and TBRInfor always appear, empty if there is no data. The others appear
            // only with data, and SGCJQK, CWZQ and ZCQK only when Str招标方式 is "Q".
            tbXmlTextWriter.Flush();
            XmlTextWriter _tmptbXmlTextWriter = new XmlTextWriter(strAttaPath, System.Text.Encoding.UTF8);
            _tmptbXmlTextWriter.WriteStartDocument();
            _tmptbXmlTextWriter.WriteStartElement("NetBaseZiLiao");//先创建一个根节点

            AddNetBaseZiLiaoNode(_tmptbXmlTextWriter, "XMGLJGZC", true);
            AddNetBaseZiLiaoNode(_tmptbXmlTextWriter, "XMJLZL", true);
            AddNetBaseZiLiaoNode(_tmptbXmlTextWriter, "TBRJBQK", true);

            AddNetBaseZiLiaoNode(_tmptbXmlTextWriter, "YJQK", false);
            if (Global_TB._Project._XiangMuInfo._BiaoShu.Str招标方式 == "Q")//综合评分法
            {
                AddNetBaseZiLiaoNode(_tmptbXmlTextWriter, "SGCJQK", false);
                AddNetBaseZiLiaoNode(_tmptbXmlTextWriter, "CWZQ", false);
                AddNetBaseZiLiaoNode(_tmptbXmlTextWriter, "ZCQK", false);
            }
            AddNetBaseZiLiaoNode(_tmptbXmlTextWriter, "QTQK", false);
            //业绩
            AddNetBaseZiLiaoNode(_tmptbXmlTextWriter, "YJZL", false);
            //投标人信息
            AddNetBaseZiLiaoNode(_tmptbXmlTextWriter, "TBRInfor", true);
            _tmptbXmlTextWriter.WriteEndElement();

            _tmptbXmlTextWriter.WriteEndDocument();
            _tmptbXmlTextWriter.Flush();
            // Closing the temporary writer completes the file on disk before it is validated and
            // reloaded.
            _tmptbXmlTextWriter.Close();
            #region 整体XSD验证
            //添加XSD验证节点
            string strXsdFile = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "NetZiLiao.xsd");
            // The schema is copied from the program's TB source folder into the temp folder and
            // the temporary file is checked against it; a failure returns false without a message
            // from this method.
            Common_File.FileCopy(CommonUtils.FilePathCombine_Src("TB", @"NetZiLiao.xsd"), strXsdFile, true);
            if (!new XmlReaderSetting().XsdXmlValidation(strXsdFile, strAttaPath))
            {

                return false;
            }

            // The validated file is reloaded and its root written under BiaoShu, so the main
            // output carries exactly the checked content.
            XmlDocument myOutDoc = new XmlDocument();
            myOutDoc.Load(strAttaPath);
            myOutDoc.DocumentElement.WriteTo(tbXmlTextWriter);
            myOutDoc = null;
            
            #endregion
            #endregion

            #region 16-扫描件
            #region 生成扫描件压缩包

            // Any earlier scan archive named on the project is deleted first.
            if (Global_TB._Project._QianZhangFiles.扫描件_FileFullPath != "")
            {
                if (File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.扫描件_FileFullPath)))
                    Common_File.FileDelete(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.扫描件_FileFullPath), true);

            }
            string strImgDirPath = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "ImageDir");

            SplashScreen.SetTitleString("正在生成 扫描件");
            SplashScreen.SetCommentaryString("90%");
            SplashScreen.BeginDisplay();
            // Scan images are optional: only when an ImageDir folder exists is it compressed to a
            // RAR, which is signed and verified. ScanFileList records the archive's name and
            // signature, not its bytes.
            if (Directory.Exists(strImgDirPath))
            {
                // The archive name is section number plus unit name plus a fixed suffix, both
                // trimmed, e.g. "A01 " and "Unit" give "A01Unit扫描件.rar"; the same name is stored
                // on the project.
                string strRarPath = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._ZBFile.BiaoDuanNo.Trim() + str建设单位名称.Trim() + "扫描件.rar");
                //压缩
                Common_Compress.CompressRAR(strRarFullPath, strImgDirPath + "\\", strRarPath);
                Global_TB._Project._QianZhangFiles.扫描件_FileFullPath = Global_TB._Project._ZBFile.BiaoDuanNo.Trim() + str建设单位名称.Trim() + "扫描件.rar";
                //只需要添加扫描件压缩包就可以，不需要添加扫描件PDF了。
                DigitalSignCommon.SignFile2(strRarPath, signSC, out hashCode);
                blv = DSVerifyCommon.FileVerify2(strRarPath, signSC, strTBZCert, hashCode);
                if (!blv)
                {
                    CommonMessageBox.ShowWarning("扫描件验证失败，无法生成投标文件！");
                    return false;
                }
                tbXmlTextWriter.WriteStartElement("ScanFileList");
                UICommon.生成Xml属性(tbXmlTextWriter, "Xh", "1");
                UICommon.生成Xml属性(tbXmlTextWriter, "ScanFileListName", Path.GetFileName(strRarPath));
                UICommon.生成Xml属性(tbXmlTextWriter, "FileSignature", hashCode);
                UICommon.生成Xml属性(tbXmlTextWriter, "PbSignatureKey", strTBZCert);
                tbXmlTextWriter.WriteEndElement();
                tbXmlTextWriter.Flush();
            }
            #endregion
            #endregion

            #region 17-项目管理机构应急文件
            // Emergency files are fixed-name PDFs in the temp folder. Their base64 content goes
            // into a FileContent attribute rather than a child element, and they get no TBFile
            // hash entry.
            SplashScreen.SetTitleString("正在生成 项目管理机构应急文件");
            SplashScreen.SetCommentaryString("85%");
            SplashScreen.BeginDisplay();
            // The project management emergency file is required.
            if (!File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "项目管理机构应急文件.pdf")))
            {
                CommonMessageBox.ShowWarning("项目管理机构应急文件不存在，无法生成投标文件！");
                return false;
            }
            strOutFilePath = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "项目管理机构应急文件.pdf");
            tbXmlTextWriter.WriteStartElement("YingJiFileList");
            UICommon.生成Xml属性(tbXmlTextWriter, "YingJiFileName", "XMManager");
            DigitalSignCommon.SignFile2(strOutFilePath, signSC, out hashCode);
            blv = DSVerifyCommon.FileVerify2(strOutFilePath, signSC, strTBZCert, hashCode);
            if (!blv)
            {
                CommonMessageBox.ShowWarning("项目管理机构应急文件验证失败，无法生成投标文件！");
                return false;
            }
            UICommon.生成Xml属性(tbXmlTextWriter, "FileSignature", hashCode);
            UICommon.生成Xml属性(tbXmlTextWriter, "PbSignatureKey", strTBZCert);
            // WriteStartAttribute opens the attribute so the chunked WriteBase64 calls fill its
            // value; WriteEndAttribute closes it before the element ends.
            tbXmlTextWriter.WriteStartAttribute("FileContent");
            fs读数据流 = new FileStream(strOutFilePath, FileMode.Open);
            int result = 1; buf = new byte[1024];
            while (result != 0)
            {
                result = fs读数据流.Read(buf, 0, 1024);
                if (result == 0)
                {
                    break;
                }
                if (result < 1024)
                    tbXmlTextWriter.WriteBase64(buf, 0, result);
                else
                    tbXmlTextWriter.WriteBase64(buf, 0, 1024);
            }
            fs读数据流.Close();
            tbXmlTextWriter.WriteEndAttribute();
            tbXmlTextWriter.WriteEndElement();
            #endregion

            #region 18-资格审查应急文件
            // Uses the same "G"/"0" exemption as the qualification section, so the two are written
            // or skipped together.
            if (!(Global_TB._Project._XiangMuInfo._BiaoShu.Str招标方式 == "G" && Global_TB._Project._XiangMuInfo._BiaoShu.Str资格审查方式 == "0"))
            {
                SplashScreen.SetTitleString("正在生成 资格审查应急文件");
                SplashScreen.SetCommentaryString("90%");
                SplashScreen.BeginDisplay();
                if (!File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "资格审查应急文件.pdf")))
                {
                    CommonMessageBox.ShowWarning("资格审查应急文件不存在，无法生成投标文件！");
                    return false;
                }
                strOutFilePath = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "资格审查应急文件.pdf");
                tbXmlTextWriter.WriteStartElement("YingJiFileList");
                UICommon.生成Xml属性(tbXmlTextWriter, "YingJiFileName", "ZiGeShenCha");
                DigitalSignCommon.SignFile2(strOutFilePath, signSC, out hashCode);
                blv = DSVerifyCommon.FileVerify2(strOutFilePath, signSC, strTBZCert, hashCode);
                if (!blv)
                {
                    CommonMessageBox.ShowWarning("资格审查应急文件验证失败，无法生成投标文件！");
                    return false;
                }
                UICommon.生成Xml属性(tbXmlTextWriter, "FileSignature", hashCode);
                UICommon.生成Xml属性(tbXmlTextWriter, "PbSignatureKey", strTBZCert);
                tbXmlTextWriter.WriteStartAttribute("FileContent");
                fs读数据流 = new FileStream(strOutFilePath, FileMode.Open);
                int 读取字节数 = 1; buf = new byte[1024];
                while (读取字节数 != 0)
                {
                    读取字节数 = fs读数据流.Read(buf, 0, 1024);
                    if (读取字节数 == 0)
                    {
                        break;
                    }
                    if (读取字节数 < 1024)
                        tbXmlTextWriter.WriteBase64(buf, 0, 读取字节数);
                    else
                        tbXmlTextWriter.WriteBase64(buf, 0, 1024);
                }
                fs读数据流.Close();
                tbXmlTextWriter.WriteEndAttribute();
                tbXmlTextWriter.WriteEndElement();
            }
            #endregion
            #region 19-业绩资料应急文件
            // The performance emergency file is optional; a missing file is skipped without a
            // warning.
            strOutFilePath = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "业绩资料应急文件.pdf");
            //当文件不存在时，直接跳过
            if (File.Exists(strOutFilePath))
            {
                SplashScreen.SetTitleString("正在生成 业绩资料应急文件");
                SplashScreen.SetCommentaryString("90%");
                SplashScreen.BeginDisplay();

                tbXmlTextWriter.WriteStartElement("YingJiFileList");
                UICommon.生成Xml属性(tbXmlTextWriter, "YingJiFileName", "YeJiZiLiao");
                DigitalSignCommon.SignFile2(strOutFilePath, signSC, out hashCode);
                blv = DSVerifyCommon.FileVerify2(strOutFilePath, signSC, strTBZCert, hashCode);
                if (!blv)
                {
                    CommonMessageBox.ShowWarning("业绩资料应急文件验证失败，无法生成投标文件！");
                    return false;
                }
                UICommon.生成Xml属性(tbXmlTextWriter, "FileSignature", hashCode);
                UICommon.生成Xml属性(tbXmlTextWriter, "PbSignatureKey", strTBZCert);
                tbXmlTextWriter.WriteStartAttribute("FileContent");
                fs读数据流 = new FileStream(strOutFilePath, FileMode.Open);
                int 读取字节数 = 1; buf = new byte[1024];
                while (读取字节数 != 0)
                {
                    读取字节数 = fs读数据流.Read(buf, 0, 1024);
                    if (读取字节数 == 0)
                    {
                        break;
                    }
                    if (读取字节数 < 1024)
                        tbXmlTextWriter.WriteBase64(buf, 0, 读取字节数);
                    else
                        tbXmlTextWriter.WriteBase64(buf, 0, 1024);
                }
                fs读数据流.Close();
                tbXmlTextWriter.WriteEndAttribute();
                tbXmlTextWriter.WriteEndElement();
            }
            #endregion
            #endregion
            tbXmlTextWriter.Flush();
            // Closes BiaoShu; XiangMuInfo stays open so the TBInfo rows can follow as its
            // children.
            tbXmlTextWriter.WriteEndElement();

            // For 2013-style bills, each DataTable row becomes one TBInfo element with attributes
            // Xh, Key, Value, KeyExt and KeyType in column order.
            if (Global_TB._Project._XiangMuInfo._BiaoShu.Is是否2013清单)
            {
                DataTable ExtInfo = new DataTable();
                ExtInfo.Columns.Add("Xh", typeof(string));
                ExtInfo.Columns.Add("Key", typeof(string));
                ExtInfo.Columns.Add("Value", typeof(string));
                ExtInfo.Columns.Add("KeyExt", typeof(string));
                ExtInfo.Columns.Add("KeyType", typeof(string));

                // The total price is parsed from str_TbZj, set by SaveTBInfo, and formatted with
                // up to two decimals: "1234567.891" gives "1234567.89" and "1200.50" gives
                // "1200.5"; a non-numeric value throws.
                ExtInfo.Rows.Add(new object[] { "1", "投标总价", Convert.ToDecimal(Global_TB._Project._BasicInfo.str_TbZj).ToString("0.##"), "元", "Tbzj" });
                ExtInfo.Rows.Add(new object[] { "2", "项目经理", File_TBTemp.LstVal_Get("XMJL"), "", "xmgl" });
                ExtInfo.Rows.Add(new object[] { "3", "质量承诺", File_TBTemp.LstVal_Get("ZLCN"), "", "zlcn" });
                ExtInfo.Rows.Add(new object[] { "4", "工期", File_TBTemp.LstVal_Get("GongQi"), "日历天", "gq" });
                ExtInfo.Rows.Add(new object[] { "5", "保证金", File_TBTemp.LstVal_Get("TBBZJ"), "万元", "bzj" });
                // The selector decides both guarantee rows. 51–53 give a paper guarantee and 61–63
                // an electronic one; the last digit 1, 2 or 3 picks bank guarantee,
                // guarantee-company guarantee or guarantee insurance. Any other value is written
                // unchanged as the type, with payment method "无".
                string selType = File_TBTemp.LstVal_Get("select");
                string strLX = selType;
                if (selType == "51" || selType == "52" || selType == "53")
                {
                    strLX = "纸质保函";
                }
                else if (selType == "61" || selType == "62" || selType == "63")
                {
                    strLX = "电子保函";
                }
                ExtInfo.Rows.Add(new object[] { "6", "担保类型", strLX, "", "Dblx" });
                //1保证金为银行保函  
                //2保证金为担保保函 
                //3投标保证险投标保证金
                if (selType == "51" || selType == "61")
                    ExtInfo.Rows.Add(new object[] { "7", "保证金缴纳方式", "银行保函", "", "bzjjnfs" });
                else if (selType == "52" || selType == "62")
                    ExtInfo.Rows.Add(new object[] { "7", "保证金缴纳方式", "担保保函", "", "bzjjnfs" });
                else if (selType == "53" || selType == "63")
                    ExtInfo.Rows.Add(new object[] { "7", "保证金缴纳方式", "保证保险", "", "bzjjnfs" });
                else
                    ExtInfo.Rows.Add(new object[] { "7", "保证金缴纳方式", "无", "", "bzjjnfs" });

                foreach (DataRow dr in ExtInfo.Rows)
                {
                    tbXmlTextWriter.WriteStartElement("TBInfo");
                    foreach (DataColumn dc in ExtInfo.Columns)
                        UICommon.生成Xml属性(tbXmlTextWriter, dc.ColumnName, dr[dc.ColumnName].ToString());
                    tbXmlTextWriter.WriteEndElement();
                }
                tbXmlTextWriter.Flush();
            }
            // Closes XiangMuInfo, the root.
            tbXmlTextWriter.WriteEndElement();

            tbXmlTextWriter.WriteEndDocument();
            // Closing the writer completes the output file on disk before the schema check and the
            // SHA1 below read it.
            tbXmlTextWriter.Close();
            GC.Collect();
            #region 生成标书验证数据完整性
            // The final schema check runs only for 2013 bills with a tax method set; in every
            // other case the output is not validated here.
            string strXsdFile2 = "";
            if (Global_TB._Project._XiangMuInfo._BiaoShu.Is是否2013清单)
            {
                if (!string.IsNullOrEmpty(Global_TB._Project._XiangMuInfo._BiaoShu.Str计税方法))
                {
                    strXsdFile2 = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "PBTB2016.xsd");
                    Common_File.FileCopy(CommonUtils.FilePathCombine_Src("TB", @"PBTB2016.xsd"), strXsdFile2, true);
                }
            }
            SplashScreen.SetTitleString("正在验证未加密投标文件");
            SplashScreen.SetCommentaryString("90%");
            SplashScreen.BeginDisplay();
            if (!string.IsNullOrEmpty(strXsdFile2) && File.Exists(strXsdFile2))
            {
                // A validation failure returns false without a message from this method.
                if (!new XmlReaderSetting().XsdXmlValidation(strXsdFile2, CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._TB_Files.PBTB_FileFullPath)))
                {

                    return false;
                }
            }

            #endregion
            //form9电子标书中用到生成的标书生成Hash值
            XmlAttribute xa1 = xnTBFileHash.OwnerDocument.CreateAttribute("PBTBHash");
            // PBTBHash is the SHA1 of the finished output file and CreateTime the moment it was
            // hashed. Both are added to TBFileHash on the shared project document in memory.
            xnTBFileHash.Attributes.Append(xa1);
            xa1.Value = CommonUtils.ComputeSHA1(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._TB_Files.PBTB_FileFullPath));
            XmlAttribute xa2 = xnTBFileHash.OwnerDocument.CreateAttribute("CreateTime");
            xnTBFileHash.Attributes.Append(xa2);
            xa2.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");


            impDoc = null;
            SplashScreen.EndDisplay();

            return true;

            #endregion
        }
        #endregion
    }
}
