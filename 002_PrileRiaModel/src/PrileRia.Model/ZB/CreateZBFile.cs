/*
 * Builds a signed tender package from a form shown in a hosted web page and from the project held
 * in Global_ZB._Project. CreateFile drives the flow. CreateZBXml turns page fields and project
 * data into a content XML and copies the needed PDFs into the PBZB temp folder. That folder is
 * packed into ZB.rar, which is signed and verified, and then CreateNZF or CreateDYF wraps it with
 * certificates and the signature; CreateNBF may follow for the control price file.
 * CheckBeforCreateFile and CheckSignature check PDF seals against the inserted lock, and only
 * CheckBeforCreateFile assigns ValiData.webBrowser, and only while it is null.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using CryptoKitLib;

namespace PrileRia.Model.ZB
{
    /// <summary>
    /// Every member is static and reads or writes shared state: Global_ZB._Project, files under its
    /// TempFileName folder, and the page passed in. Two runs at the same time would work on the
    /// same temp files, such as PBZB, PBZB.xml, PBBFSet.xml, Kzj.xml and ZB.rar.
    /// </summary>
    public class CreateZBFile
    {
        #region 验证

        /// <summary>
        /// Formats a timestamp as the date in yyyy-MM-dd, then a literal T, then hour, minute and
        /// second each padded to two digits. The time parts are joined with semicolons rather than
        /// colons.
        /// </summary>
        public static string GetRQ(DateTime dt)
        {
            // For example, 9 hours, 5 minutes and 7 seconds give the time part T09;05;07 after the
            // date. The hour comes from DateTime.Hour, so it is on the 24-hour clock.
            string rq = dt.ToString("yyyy-MM-dd") + "T" + dt.Hour.ToString().PadLeft(2, '0') + ";" + dt.Minute.ToString().PadLeft(2, '0') + ";" + dt.Second.ToString().PadLeft(2, '0');
            return rq;
        }

        /// <summary>
        /// Runs the pre-generation checks and returns every problem found as one concatenated
        /// message string. An empty string means all checks passed. Seals are checked on the main
        /// tender PDF and, when the guarantee-letter checkbox inp01051 is ticked, on the
        /// guarantee-letter PDF as well. AxPDFReader is only passed through to CheckSignature,
        /// which opens and closes each file in it.
        /// </summary>
        public static string CheckBeforCreateFile(WebBrowser webBrowserMain, AxiWebPDF.AxPDFReader AxPDFReader)
        {
            // An existing ValiData.webBrowser is kept; webBrowserMain fills it only when it is
            // still null. The later lookups in this method use webBrowserMain directly either way.
            ValiData.webBrowser = ValiData.webBrowser ?? webBrowserMain;
            // When the key check succeeds, all certificates are deleted and then registered again.
            // Otherwise they are only registered. In both branches the result of the second check
            // does not change what the method does next.
            if (NJCA.HD_CertIECtrlCommon.CheckKeyCertFrIE())
            {
                NJCA.HD_CertIECtrlCommon.DeleteAllCertFrIE();
                NJCA.HD_CertIECtrlCommon.RegisterAllCertToIE();
                if (!NJCA.HD_CertIECtrlCommon.CheckKeyCertFrIE())
                {
                }
            }
            else
            {
                NJCA.HD_CertIECtrlCommon.RegisterAllCertToIE();
                if (!NJCA.HD_CertIECtrlCommon.CheckKeyCertFrIE())
                {
                }

            }
            // Collects messages from each failed check in order. Nothing is thrown for a failed
            // check; the caller decides from the text.
            string ss = "";
            string sDeviceID = NJCA.HDGetIDCommon.GetDeviceID();
            // An empty device ID stops every seal check and yields only the no-lock message. With
            // a non-empty ID, a count of more than one lock gives its own message, and the PDFs
            // are checked only when exactly one lock is usable.
            if (sDeviceID == "")
            {
                ss += "没有检测到CA加密锁，无法进行签章验证！";
            }
            else
                if (NJCA.NanJingCACommon.GetHDDevCount() > 1)//加密锁数量大于1
                {
                    ss += "发现1把以上的加密锁！请确认后重新操作！";
                }
                else
                {
                    // The stored PDF path is joined with the project temp folder, so the seal
                    // check reads the copy in that folder.
                    string title = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, Global_ZB._Project._QianZhangFile.ZB_ZWFileFullPath);

                    // One seal is required on the main tender document. Any mismatch or
                    // missing-seal text from CheckSignature is appended to ss.
                    ss += CheckSignature(1, title, "招标正文", sDeviceID, AxPDFReader);

                    // A missing checkbox element is allowed here and simply skips the
                    // guarantee-letter check. bool.Parse accepts only True or False text
                    // (case-insensitive) and throws on anything else.
                    HtmlElement el = webBrowserMain.Document.All["inp01051"];
                    if (el != null && bool.Parse(el.GetAttribute("checked")))
                    {
                        string titleb = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, Global_ZB._Project._QianZhangFile.B_BZJWeiTSFileFullPath);
                        // The guarantee letter must already exist as a PDF. If the file is
                        // missing, a message is recorded and no seal check is run on it.
                        if (!File.Exists(titleb))
                        {
                            ss += "保证金委托书未生成PDF！ \r\n";
                        }
                        else
                        {
                            ss += CreateZBFile.CheckSignature(1, titleb, "保证金委托书", sDeviceID, AxPDFReader);
                        }
                    }
                }
            // All messages are returned together. The caller can test for an empty string to tell
            // whether creation may go on.
            return ss;
        }

        /// <summary>
        /// Checks a single PDF: it needs at least neednum seals, and every seal's key serial must
        /// equal deviceID. The result is an empty string when both hold. Otherwise it is a message
        /// built with FileName, or the text of the exception that stopped the check.
        /// </summary>
        public static string CheckSignature(int neednum, string PdfFileFullPath, string FileName, string deviceID, AxiWebPDF.AxPDFReader preader)
        {
            string ss = "";
            try
            {
                // If the PDF cannot be opened, the exception text is returned at once and the
                // second try block is never entered.
                preader.WebOpenLocalFile(PdfFileFullPath);
            }
            catch (Exception e)
            {
                return e.Message;
            }
            try
            {
                // SignatureItem(-1) returns the seal details as XML text. LoadXml throws on
                // malformed text, and the catch below returns that exception's message.
                string returnStr = preader.SignatureItem(-1);
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(returnStr);
                // The XPath // matches SignatureKeySN elements at any depth, so the check covers
                // every seal the reader reports, however the XML is nested.
                XmlNodeList xmlList = doc.SelectNodes("//SignatureKeySN");
                foreach (XmlNode xml in xmlList)
                {
                    // The key serial is compared as exact text with deviceID, so any difference in
                    // case or whitespace also counts as a mismatch.
                    if (xml.InnerXml != deviceID)
                    {
                        // The seal's name is read from a SignatureName sibling under the same
                        // parent. When there is none, a fixed unknown-seal label is used.
                        XmlNode signatureNode = xml.ParentNode.SelectSingleNode("SignatureName");
                        string signatureName = "未知签章";
                        if (signatureNode != null)
                        {
                            signatureName = signatureNode.InnerXml;
                        }
                        // The Contains test stops the same line from being added twice. Two seals
                        // with the same name from a different lock give one message, while two
                        // differently named seals give two.
                        if (!ss.Contains(FileName + "签章" + signatureName + "所用加密锁和当前加密锁不一致！")) ss += FileName + "签章" + signatureName + "所用加密锁和当前加密锁不一致！\r\n";

                    }
                }

                // A shortfall in the seal count replaces everything collected so far. For example,
                // with neednum 1 and zero seals, only the needs-1-seal text is returned, even if
                // mismatch lines had been gathered.
                if (preader.SignatureCount() < neednum)
                {
                    ss = FileName + "需要" + neednum.ToString() + "个签章\r\n";
                }
            }
            catch (Exception e)
            {
                return e.Message;
            }
            finally
            {
                // WebClose runs after both a normal finish and the catch, so the reader is
                // released after each check that got past the open.
                preader.WebClose();
            }
            return ss;
        }

        #endregion 验证
        #region 创建ZBContent.xml

        /// <summary>
        /// Writes the tender content XML to XmlFileFullPath from page fields, Global_ZB._Project
        /// data and helper XML files. It also copies the attachment PDFs into the PBZB temp folder.
        /// It returns false when a required part is missing, but the XML is still written in that
        /// case, so callers must check the return value and not just whether the file exists.
        /// </summary>
        public static bool CreateZBXml(string XmlFileFullPath, WebBrowser webBrowserMain)
        {
            AxiWebPDF.AxPDFReader tztitle = new AxiWebPDF.AxPDFReader();
            HtmlElement el;
            EntityZB.BasicInfo basic = Global_ZB._Project._BasicInfo;
            //----验证------------------------
            bool create = true;
            // Running sequence number for the attachment ZBFile entries. It is set to 1 just
            // before they are written and increased once per attachment found.
            int bookmk = 0;

            XmlTextWriter writerMain = null;
            try
            {
                // Any earlier file at this path is removed first, so the new writer starts from an
                // empty file.
                if (File.Exists(XmlFileFullPath))
                {
                    Common_File.FileDelete(XmlFileFullPath, true);
                }

                // XmlTextWriter needs all attributes of an element to be written before any child
                // content. That is why every root and BiaoShu attribute below comes before the
                // first child element of each.
                writerMain = new XmlTextWriter(XmlFileFullPath, Encoding.UTF8);
                writerMain.WriteStartDocument(); //--开头
                writerMain.WriteStartElement("XiangMuInfo");

                writerMain.WriteAttributeString("BiaoDuanBM", basic.BiaoDuanBianHao);
                writerMain.WriteAttributeString("BiaoDuanMC", basic.ProjectName);
                writerMain.WriteAttributeString("ZhaoBiaoDL", basic.DL_DanWeiName);
                // If reading the MAC address throws, MachineKey is written as an empty string
                // rather than stopping generation.
                string machineID = "";
                try
                {
                    machineID = CommonUtils.GetMacAddress();
                }
                catch (Exception)
                {

                }
                writerMain.WriteAttributeString("MachineKey", machineID);
                writerMain.WriteAttributeString("JianSheDW", basic.ZB_DanWeiName);
                writerMain.WriteAttributeString("Version", "4.0");
                // The start and end times are read from the clock in two separate calls, so they
                // normally match but can differ if a second boundary falls between them.
                writerMain.WriteAttributeString("CreateStartTime", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"));
                writerMain.WriteAttributeString("CreateEndTime", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"));

                // The bill-of-quantities XML in the temp folder is optional. When it is present,
                // its first JingJiBiao element is copied into the root.
                string str2011字段 = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, Global_ZB._Project._GongChengLiangQD.Xml_FilePath);
                if (File.Exists(str2011字段))
                {
                    XmlTextReader reader = null;
                    reader = new XmlTextReader(str2011字段);
                    bool blJingJiBiao = false;
                    // Reads forward until the first JingJiBiao start tag and stops there, so the
                    // reader is left positioned on that element.
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "JingJiBiao")
                        {
                            blJingJiBiao = true;
                            break;
                        }
                    }
                    if (blJingJiBiao)
                    {
                        // WriteNode copies the current element and its whole subtree into the
                        // output, and does not copy default attributes. If no JingJiBiao was
                        // found, nothing is copied.
                        writerMain.WriteNode(reader, false);
                    }

                    reader.Close();
                }

                // Lets pending UI messages run, so the window keeps responding during the long
                // write. Event handlers may run at this point.
                Application.DoEvents();


                //--写入招标信息表内容
                //--表1 招标信息表
                writerMain.WriteStartElement("BiaoShu");

                // BiaoShu, opened just above, stays open until near the end of the method. ZBInfo,
                // PFMethod, the attachment lists, the qualification sections and CNS all become
                // its children. Its attributes, down to DYEndDate, must all be written before
                // ZBInfo is started.
                el = webBrowserMain.Document.All["inp01019"];
                // These page lookups have no null check, so the form must contain inp01019 and
                // inp01022, and a missing element throws. Special characters are stripped by the
                // helper before the value is stored.
                string jhgq = CommonUtils.去掉字符串中特殊字符(el.GetAttribute("value").ToString());//--计划工期
                writerMain.WriteAttributeString("Jhgq", jhgq);

                el = webBrowserMain.Document.All["inp01022"];
                string zlyq = CommonUtils.去掉字符串中特殊字符(el.GetAttribute("value").ToString());//--质量要求
                writerMain.WriteAttributeString("Zlyq", zlyq);

                el = webBrowserMain.Document.All["inp01029"];
                // The mapping is inverted: a ticked inp01029 writes 0 and an unticked one writes
                // 1.
                string isallow = bool.Parse(el.GetAttribute("checked")) ? "0" : "1"; //--是否允许投标人联合体
                writerMain.WriteAttributeString("IsAllowLHT", isallow);

                double xianjia = 0;

                el = webBrowserMain.Document.All["inp010085"];
                // If inp010085 is missing, the price stays 0. The BiaoShu attribute uses
                // HandleDec0 formatting, while the XianJia row later uses plain double.ToString,
                // so the two texts may differ.
                if (el != null)
                    xianjia = CommonUtils.ConvertToDouble(el.GetAttribute("value").ToString());
                writerMain.WriteAttributeString("XianJia", CommonUtils.HandleDec0((Object)xianjia));

                // The issue date is combined with a separate time string and parsed again. For
                // example, a time text of 09:30 gives T09:30:00 after the date. A time string that
                // cannot be parsed throws.
                DateTime zbFileDate = Convert.ToDateTime(basic.ZBWJ_FaShouRiQi.ToString("yyyy-MM-dd") + " " + basic.ZBWJ_FaShouZBFileTime);
                writerMain.WriteAttributeString("ZBFileDate", zbFileDate.ToString("yyyy-MM-ddTHH:mm:ss"));
                //--可提交的bzj形式
                el = webBrowserMain.Document.All["inp01050"];
                // The deposit amount is stored as raw page text, without cleaning or number
                // conversion.
                string bzjmoney = el.GetAttribute("value").ToString();
                writerMain.WriteAttributeString("BZJMoney", bzjmoney);

                el = webBrowserMain.Document.All["inp01051"];
                // inp01051 decides two things: the IsWeiTuo flag and which checkbox set and bit
                // values build BZJAllowJiaoNa.
                string isweituo = bool.Parse(el.GetAttribute("checked")) ? "1" : "0";

                writerMain.WriteAttributeString("IsWeiTuo", isweituo); //--是否投保证金保函

                var HaveCheck = 0;
                // With inp01051 ticked, only four checkboxes count: cash 16, cheque 8, wire 4,
                // guarantee 32. For example, cash and wire give 20. Missing checkboxes add
                // nothing.
                if (bool.Parse(el.GetAttribute("checked")))
                {
                    el = webBrowserMain.Document.All["inp010008"];
                    if (el != null && bool.Parse(el.GetAttribute("checked"))) HaveCheck += 16; //--现金
                    el = webBrowserMain.Document.All["inp010009"];
                    if (el != null && bool.Parse(el.GetAttribute("checked"))) HaveCheck += 8;//--支票
                    el = webBrowserMain.Document.All["inp010010"];
                    if (el != null && bool.Parse(el.GetAttribute("checked"))) HaveCheck += 4;//--电汇
                    el = webBrowserMain.Document.All["inp010011"];
                    if (el != null && bool.Parse(el.GetAttribute("checked"))) HaveCheck += 32;//--担保机构银行保函

                    writerMain.WriteAttributeString("BZJAllowJiaoNa", HaveCheck.ToString());
                }
                else
                {
                    // With inp01051 unticked, six checkboxes use different bits: cash 1, wire 2,
                    // guarantee 4, cheque 8, deposit bond 16, insurance 32. Cash and wire give 3,
                    // so a reader of BZJAllowJiaoNa must know IsWeiTuo to decode it.
                    int num = 0x00; //--1 2 4 8 16 32
                    el = webBrowserMain.Document.All["inp010017"];
                    if (el != null && bool.Parse(el.GetAttribute("checked"))) num += 1; //--现金
                    el = webBrowserMain.Document.All["inp010018"];
                    if (el != null && bool.Parse(el.GetAttribute("checked"))) num += 8;//--支票
                    el = webBrowserMain.Document.All["inp010019"];
                    if (el != null && bool.Parse(el.GetAttribute("checked"))) num += 2;//--电汇
                    el = webBrowserMain.Document.All["inp010020"];
                    if (el != null && bool.Parse(el.GetAttribute("checked"))) num += 4;//--担保机构银行保函
                    el = webBrowserMain.Document.All["inp010021"];
                    if (el != null && bool.Parse(el.GetAttribute("checked"))) num += 16;//--投标保证金保函
                    el = webBrowserMain.Document.All["inp010022"];
                    if (el != null && bool.Parse(el.GetAttribute("checked"))) num += 32;//--保险公司担保

                    writerMain.WriteAttributeString("BZJAllowJiaoNa", num.ToString());
                    // The same mask is kept in HaveCheck so that the BZJAllowJiaoNa row in ZBInfo
                    // repeats it.
                    HaveCheck = num;

                }

                //--开标时间
                el = webBrowserMain.Document.All["inp01046"];
                string dt = "";
                string kbDate = "";
                // The Chinese year, month and day markers become hyphens, the hour marker becomes
                // a colon, and the day and minute markers are dropped, so DateTime.Parse can read
                // the text. An empty field leaves kbDate empty, and text that still cannot be
                // parsed throws.
                if (!string.IsNullOrEmpty(el.GetAttribute("value"))) kbDate = DateTime.Parse(el.GetAttribute("value").ToString().Replace("年", "-").Replace("月", "-").Replace("日", "").Replace("时", ":").Replace("分", "")).ToString("yyyy-MM-ddTHH:mm:ss");

                writerMain.WriteAttributeString("KaiBiaoDate", kbDate); //--具体

                //--答疑时间
                el = webBrowserMain.Document.All["inp01045"];
                // dt is given the Q&A time, using the same conversion. It stays empty when the
                // field is blank and is used again for the DaYiDate row.
                if (!string.IsNullOrEmpty(el.GetAttribute("value"))) dt = DateTime.Parse(el.GetAttribute("value").ToString().Replace("年", "-").Replace("月", "-").Replace("日", "").Replace("时", ":").Replace("分", "")).ToString("yyyy-MM-ddTHH:mm:ss");
                writerMain.WriteAttributeString("DaYiDate", dt);
                //文本
                writerMain.WriteAttributeString("HeTongWenBen", basic.txtHeTong == 1 ? "1" : "2");
                // A contract-text setting of 1 writes 1 and any other value writes 2. The compiler
                // name has special characters stripped, in the same way as the ZBInfo row that
                // repeats it.
                writerMain.WriteAttributeString("BZR", CommonUtils.去掉字符串中特殊字符(basic.BZR_Name)); //--txtBZR
                // A title code of 0 is written as an empty string. Any other value is written as
                // its number.
                writerMain.WriteAttributeString("BZR_ZhiCheng", basic.BZR_ZhiCheng == 0 ? "" : basic.BZR_ZhiCheng.ToString());  //--txtBZRZC
                string strzhuce = "";
                // A one-character code is padded with a leading zero and longer ones are kept: 5
                // gives 05 and 12 stays 12.
                if (basic.BZR_ZhuCeZiGe.ToString().Length == 1) strzhuce = basic.BZR_ZhuCeZiGe.ToString().PadLeft(2, '0');
                else strzhuce = basic.BZR_ZhuCeZiGe.ToString();
                writerMain.WriteAttributeString("BZR_ZhuCeZiGe", strzhuce); //注册资格
                //--txtBZRZGZS---------BZR_ShangGangZheng
                writerMain.WriteAttributeString("BZR_ShangGangZheng", CommonUtils.去掉字符串中特殊字符(basic.BZR_ShangGangZhengShu));
                // The fee is written with plain ToString, so its decimal format follows the
                // current culture.
                writerMain.WriteAttributeString("ZBFile_fee", basic.ZhaoBiaoFileFeiYong.ToString());
                //---解密时间
                el = webBrowserMain.Document.All["inp010070"];
                // The decryption window is read as raw text and written to JieMiEnd_Minute here
                // and again to the JieMiEnd_Minute row. The unit is given only by the attribute
                // name.
                string jmEnd_minute = el.GetAttribute("value").ToString(); //txtENDCYEDIT

                EntityZB.HtmlEVal hEntity = Global_ZB._Project.List_HtmlEVal.Find(o => o.Html_Id == "inp010070");
                writerMain.WriteAttributeString("JieMiEnd_Minute", jmEnd_minute); //--分钟
                //评标信息
                writerMain.WriteAttributeString("IsNeedPMDB", basic.SFXuYaoXMFuZeRenDaBian == 1 ? "1" : "0");  //txtXMFZRDB "1"
                // Each of these project flags writes 1 only when its value is exactly 1. Any other
                // value, including 0, writes 0.
                writerMain.WriteAttributeString("IsZhengFuTouZi", basic.SFBenSiJiZhengFuTouZiXiangMu == 1 ? "1" : "0");//--txtZFTZXM"0"
                writerMain.WriteAttributeString("IsAllZhengFuTouzi", basic.SFShiQuCaiZhengQuanETouZi == 1 ? "1" : "0");//--txtQTBZQED"0"
                writerMain.WriteAttributeString("IsUseYCPingBiao", basic.SFCaiyongYuanChengPB == 1 ? "1" : "0");//--txtCYYCPB"0"

                // DaoChangType is always 0. The same constant is repeated in the ZBInfo row.
                writerMain.WriteAttributeString("DaoChangType", "0"); //--随机抽取场地  ：txtSuanFa"0"
                //--创建pbbf.xml
                int pbbfInt = 0;
                // PBBFSet.xml is deleted and rebuilt on every run, so the PFMethod section copied
                // later never comes from an earlier generation.
                string xmlPBBFSet = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, "PBBFSet.xml");
                if (File.Exists(xmlPBBFSet)) Common_File.FileDelete(xmlPBBFSet, true);
                // CreatePBBFxml fills pbbfInt through ref. This call must come before Backup4 is
                // computed and before PBBFSet.xml is read back further down.
                CreatePBBF.CreatePBBFxml(xmlPBBFSet, webBrowserMain, ref pbbfInt);

                // Backup1 is always written empty, here and in its ZBInfo row.
                writerMain.WriteAttributeString("Backup1", "");

                string b2 = "";

                // The first ticked radio in the order inp010001, 002, 003, 004, inpother decides
                // Backup2, as 1, 2, 3, 4 or 0. With none ticked it stays empty. Each radio tested
                // before a match must exist on the page.
                if (bool.Parse(webBrowserMain.Document.All["inp010001"].GetAttribute("checked"))) b2 = "1"; //--合理低价法
                else if (bool.Parse(webBrowserMain.Document.All["inp010002"].GetAttribute("checked"))) b2 = "2"; //--经评审的最低投标价法
                else if (bool.Parse(webBrowserMain.Document.All["inp010003"].GetAttribute("checked"))) b2 = "3"; //--最低投标价法
                else if (bool.Parse(webBrowserMain.Document.All["inp010004"].GetAttribute("checked"))) b2 = "4"; //--综合评估法
                else if (bool.Parse(webBrowserMain.Document.All["inpother"].GetAttribute("checked"))) b2 = "0"; //--其他

                writerMain.WriteAttributeString("Backup2", b2);
                string b3 = "";
                // Backup3 comes from the inp010088 and inp010089 radios only when PBFF is 1 or 3,
                // giving 0, 1 or empty. Any other PBFF writes 1.
                if (Global_ZB._Project._BasicInfo.PBFF == 1 || Global_ZB._Project._BasicInfo.PBFF == 3)
                {
                    if (bool.Parse(webBrowserMain.Document.All["inp010088"].GetAttribute("checked"))) b3 = "0"; //--采用有限数量入围法
                    else if (bool.Parse(webBrowserMain.Document.All["inp010089"].GetAttribute("checked"))) b3 = "1"; //--都有一次性报价（直接评标）
                    else b3 = "";
                }
                else { b3 = "1"; }

                writerMain.WriteAttributeString("Backup3", b3);
                string b4 = "";
                // Backup4 holds the value CreatePBBFxml returned, but only for PBFF 1 or 2;
                // otherwise it is empty.
                if (Global_ZB._Project._BasicInfo.PBFF == 1 || Global_ZB._Project._BasicInfo.PBFF == 2) b4 = pbbfInt.ToString(); //--评标基准值方法选择
                writerMain.WriteAttributeString("Backup4", b4);
                writerMain.WriteAttributeString("Backup5", "0");

                string b6 = "";
                // Backup6 is 1 only for PBFF 2 and 0 for every other value.
                if (Global_ZB._Project._BasicInfo.PBFF == 2) b6 = "1";  //--简易评标
                else b6 = "0";
                writerMain.WriteAttributeString("Backup6", b6);

                //--20101015 新增 ZhaoBiaoType
                writerMain.WriteAttributeString("ZhaoBiaoType", basic.ZBFS == 1 ? "G" : "Q");
                //--20101015 新增 FabenBianhao
                string FabenBianHaoStr = "";
                // ZBFS 1 maps to G and Gkzh. Any other ZBFS maps to Q, with Yqzh for PBFF 2 and
                // Yqzdj for any other PBFF.
                if (basic.ZBFS == 1) FabenBianHaoStr = "Gkzh";
                else
                {
                    if (Global_ZB._Project._BasicInfo.PBFF == 2)
                        FabenBianHaoStr = "Yqzh";
                    else
                        FabenBianHaoStr = "Yqzdj";
                }
                writerMain.WriteAttributeString("FabenBianhao", FabenBianHaoStr);
                //--投标文件有效期
                el = webBrowserMain.Document.All["inp01049"];
                // A missing inp01049 element gives an empty validity period instead of an
                // exception.
                string TouBiaoYouXiaoStr = el != null ? CommonUtils.去掉字符串中特殊字符(el.GetAttribute("value").ToString()) : "";
                writerMain.WriteAttributeString("TouBiaoYouXiao", TouBiaoYouXiaoStr);

                // The Q&A end date is built and parsed in the same way as the issue date above,
                // and a malformed time string throws.
                DateTime dyEndDate = Convert.ToDateTime(basic.DaYi_EndRiQi.ToString("yyyy-MM-dd") + " " + basic.DaYi_EndOverTime);
                writerMain.WriteAttributeString("DYEndDate", dyEndDate.ToString("yyyy-MM-ddTHH:mm:ss"));

                //--表2  ZBInfo
                writerMain.WriteStartElement("ZBInfo");
                // Xh is advanced with a pre-increment before each row, so row numbers run from 1
                // without gaps whichever optional rows are written. The numbered notes next to the
                // blocks do not track these values.
                int xh = 1;

                //--1
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", xh.ToString());
                writerMain.WriteAttributeString("BookMarkName", "是否采用评标入围评审");
                // The mapping is inverted: a ticked inp1801001 gives 0, and 1 means the box is
                // unticked. The optional shortlist rows below depend on this value being 1.
                string ruWeiPingShen = ValiData.GetHTMLChecked("inp1801001") ? "0" : "1";
                writerMain.WriteAttributeString("MarkValue", ruWeiPingShen);
                writerMain.WriteEndElement();
                //----2
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "招标控制价");
                writerMain.WriteAttributeString("MarkValue", ValiData.GetHTMLValue("inp010085"));
                writerMain.WriteEndElement();
                //--3
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "招标控制价系数");
                // The control price coefficient is taken from the page only when ruWeiPingShen is
                // 1. Otherwise the row is kept with an empty value.
                writerMain.WriteAttributeString("MarkValue", ruWeiPingShen == "1" ? ValiData.GetHTMLValue("inp1801003") : "");
                writerMain.WriteEndElement();
                //--入围参数--------begin---------------------------
                if (ruWeiPingShen == "1")
                {
                    //--4.评标入围方法---------------------------
                    writerMain.WriteStartElement("ZBInfoMx");
                    writerMain.WriteAttributeString("Xh", (++xh).ToString());
                    writerMain.WriteAttributeString("BookMarkName", "评标入围方法");

                    // The shortlist method is written as 1 when inp1801004 is ticked and 2
                    // otherwise.
                    writerMain.WriteAttributeString("MarkValue", ValiData.GetHTMLChecked("inp1801004") == true ? "1" : "2");
                    writerMain.WriteEndElement();
                    //--05.2R值--------
                    if (ValiData.GetHTMLChecked("inp1801004"))
                    {
                        // When inp18010041 is ticked, both R-value rows are written empty.
                        // Otherwise both take the same inp1801006 value.
                        if (ValiData.GetHTMLChecked("inp18010041"))
                        {
                            string sR = ValiData.GetHTMLValue("inp1801006");
                            writerMain.WriteStartElement("ZBInfoMx");
                            writerMain.WriteAttributeString("Xh", (++xh).ToString());
                            writerMain.WriteAttributeString("BookMarkName", "方法二R值");
                            writerMain.WriteAttributeString("MarkValue", "");
                            writerMain.WriteEndElement();
                            writerMain.WriteStartElement("ZBInfoMx");
                            writerMain.WriteAttributeString("Xh", (++xh).ToString());
                            writerMain.WriteAttributeString("BookMarkName", "方法三R值");
                            writerMain.WriteAttributeString("MarkValue", "");
                            writerMain.WriteEndElement();
                        }
                        else
                        {
                            string sR = ValiData.GetHTMLValue("inp1801006");
                            writerMain.WriteStartElement("ZBInfoMx");
                            writerMain.WriteAttributeString("Xh", (++xh).ToString());
                            writerMain.WriteAttributeString("BookMarkName", "方法二R值");
                            writerMain.WriteAttributeString("MarkValue", sR);
                            writerMain.WriteEndElement();
                            writerMain.WriteStartElement("ZBInfoMx");
                            writerMain.WriteAttributeString("Xh", (++xh).ToString());
                            writerMain.WriteAttributeString("BookMarkName", "方法三R值");
                            writerMain.WriteAttributeString("MarkValue", sR);
                            writerMain.WriteEndElement();

                        }
                        // The above- and below-average rows take inp1801008 and inp1801009 when
                        // any of options 43, 44 or 45 is ticked. Otherwise they are written empty,
                        // so the rows exist in both cases.
                        if ((ValiData.GetHTMLChecked("inp18010043") || ValiData.GetHTMLChecked("inp18010044")) || ValiData.GetHTMLChecked("inp18010045"))
                        {
                            string sRH = ValiData.GetHTMLValue("inp1801008");
                            string sRL = ValiData.GetHTMLValue("inp1801009");
                            writerMain.WriteStartElement("ZBInfoMx");
                            writerMain.WriteAttributeString("Xh", (++xh).ToString());
                            writerMain.WriteAttributeString("BookMarkName", "R值平均值以上");
                            writerMain.WriteAttributeString("MarkValue", sRH);
                            writerMain.WriteEndElement();
                            writerMain.WriteStartElement("ZBInfoMx");
                            writerMain.WriteAttributeString("Xh", (++xh).ToString());
                            writerMain.WriteAttributeString("BookMarkName", "R值平均值以下");
                            writerMain.WriteAttributeString("MarkValue", sRL);
                            writerMain.WriteEndElement();
                        }
                        else
                        {
                            writerMain.WriteStartElement("ZBInfoMx");
                            writerMain.WriteAttributeString("Xh", (++xh).ToString());
                            writerMain.WriteAttributeString("BookMarkName", "R值平均值以上");
                            writerMain.WriteAttributeString("MarkValue", "");
                            writerMain.WriteEndElement();
                            writerMain.WriteStartElement("ZBInfoMx");
                            writerMain.WriteAttributeString("Xh", (++xh).ToString());
                            writerMain.WriteAttributeString("BookMarkName", "R值平均值以下");
                            writerMain.WriteAttributeString("MarkValue", "");
                            writerMain.WriteEndElement();
                        }
                    }
                    // This block runs on its own test rather than as an else of the inp1801004
                    // block. It writes the R rows and the average rows from the page, plus an
                    // empty direct-method row.
                    if (ValiData.GetHTMLChecked("inp1801005"))
                    {
                        string sR = ValiData.GetHTMLValue("inp1801006");
                        writerMain.WriteStartElement("ZBInfoMx");
                        writerMain.WriteAttributeString("Xh", (++xh).ToString());
                        writerMain.WriteAttributeString("BookMarkName", "方法二R值");
                        writerMain.WriteAttributeString("MarkValue", sR);
                        writerMain.WriteEndElement();
                        writerMain.WriteStartElement("ZBInfoMx");
                        writerMain.WriteAttributeString("Xh", (++xh).ToString());
                        writerMain.WriteAttributeString("BookMarkName", "方法三R值");
                        writerMain.WriteAttributeString("MarkValue", sR);
                        writerMain.WriteEndElement();

                        string sRH = ValiData.GetHTMLValue("inp1801008");
                        string sRL = ValiData.GetHTMLValue("inp1801009");
                        writerMain.WriteStartElement("ZBInfoMx");
                        writerMain.WriteAttributeString("Xh", (++xh).ToString());
                        writerMain.WriteAttributeString("BookMarkName", "R值平均值以上");
                        writerMain.WriteAttributeString("MarkValue", sRH);
                        writerMain.WriteEndElement();
                        writerMain.WriteStartElement("ZBInfoMx");
                        writerMain.WriteAttributeString("Xh", (++xh).ToString());
                        writerMain.WriteAttributeString("BookMarkName", "R值平均值以下");
                        writerMain.WriteAttributeString("MarkValue", sRL);
                        writerMain.WriteEndElement();

                        writerMain.WriteStartElement("ZBInfoMx");
                        writerMain.WriteAttributeString("Xh", (++xh).ToString());
                        writerMain.WriteAttributeString("BookMarkName", "评标直接入围方法");
                        writerMain.WriteAttributeString("MarkValue", "");
                        writerMain.WriteEndElement();
                    }
                }
                //--入围参数--------end------------------------------
                //--5  合理低价法分值------
                if (Global_ZB._Project._BasicInfo.PBFF == 1)  //--合理低价法
                {
                    // The low-price score row is always written. It holds 1 or 2 from sByTB1 only
                    // for PBFF 1 and is empty for other PBFF values.
                    writerMain.WriteStartElement("ZBInfoMx");
                    writerMain.WriteAttributeString("Xh", (++xh).ToString());
                    writerMain.WriteAttributeString("BookMarkName", "合理低价法分值");
                    writerMain.WriteAttributeString("MarkValue", ValiData.GetHTMLChecked("sByTB1") == true ? "1" : "2");
                    writerMain.WriteEndElement();
                }
                else
                {
                    writerMain.WriteStartElement("ZBInfoMx");
                    writerMain.WriteAttributeString("Xh", (++xh).ToString());
                    writerMain.WriteAttributeString("BookMarkName", "合理低价法分值");
                    writerMain.WriteAttributeString("MarkValue", "");
                    writerMain.WriteEndElement();
                }

                //--6 --方法四抽取方式-----
                if ((ValiData.GetHTMLChecked("inp1801004") && ValiData.GetHTMLChecked("inp18010044")) || ((ValiData.GetHTMLChecked("inp1801005") && ValiData.GetHTMLChecked("inp18010054"))))
                {
                    // Method four applies when option 44 of inp1801004 or option 54 of inp1801005
                    // is ticked. The row then holds 1 if inp201001 is ticked and 2 if not, and it
                    // is empty otherwise.
                    writerMain.WriteStartElement("ZBInfoMx");
                    writerMain.WriteAttributeString("Xh", (++xh).ToString());
                    writerMain.WriteAttributeString("BookMarkName", "方法四抽取方式");
                    writerMain.WriteAttributeString("MarkValue", ValiData.GetHTMLChecked("inp201001") == true ? "1" : "2");
                    writerMain.WriteEndElement();
                }
                else
                {
                    writerMain.WriteStartElement("ZBInfoMx");
                    writerMain.WriteAttributeString("Xh", (++xh).ToString());
                    writerMain.WriteAttributeString("BookMarkName", "方法四抽取方式");
                    writerMain.WriteAttributeString("MarkValue", "");
                    writerMain.WriteEndElement();
                }


                //--7 --方法五抽取方式----
                if ((ValiData.GetHTMLChecked("inp1801004") && ValiData.GetHTMLChecked("inp18010045")) || ((ValiData.GetHTMLChecked("inp1801005") && ValiData.GetHTMLChecked("inp18010055"))))
                {
                    // Method five follows the same pattern with options 45 and 55. Its value comes
                    // from inp201003.
                    writerMain.WriteStartElement("ZBInfoMx");
                    writerMain.WriteAttributeString("Xh", (++xh).ToString());
                    writerMain.WriteAttributeString("BookMarkName", "方法五抽取方式");
                    writerMain.WriteAttributeString("MarkValue", ValiData.GetHTMLChecked("inp201003") == true ? "1" : "2");
                    writerMain.WriteEndElement();
                }
                else
                {
                    writerMain.WriteStartElement("ZBInfoMx");
                    writerMain.WriteAttributeString("Xh", (++xh).ToString());
                    writerMain.WriteAttributeString("BookMarkName", "方法五抽取方式");
                    writerMain.WriteAttributeString("MarkValue", "");
                    writerMain.WriteEndElement();
                }

                //----8---评标基准值方式
                if (Global_ZB._Project._BasicInfo.PBFF == 1 || Global_ZB._Project._BasicInfo.PBFF == 2 || Global_ZB._Project._BasicInfo.PBFF == 3)
                {
                    // The baseline, K2 and K rows are written only for PBFF 1, 2 or 3. For any
                    // other value these three rows are left out, and later Xh values move down by
                    // three.
                    writerMain.WriteStartElement("ZBInfoMx");
                    writerMain.WriteAttributeString("Xh", (++xh).ToString());
                    writerMain.WriteAttributeString("BookMarkName", "评标基准值方式");
                    writerMain.WriteAttributeString("MarkValue", ValiData.GetHTMLChecked("PBMethodSelect1") == true ? "1" : "2");

                    writerMain.WriteEndElement();

                    //--9 K2
                    string sSH = "";
                    // K2 is filled from m2K22 when PBBFmethod2 or PBMethodSelect1 is ticked.
                    // Otherwise it is empty.
                    if (ValiData.GetHTMLChecked("PBBFmethod2") || ValiData.GetHTMLChecked("PBMethodSelect1"))
                    {
                        sSH = ValiData.GetHTMLValue("m2K22");
                    }
                    writerMain.WriteStartElement("ZBInfoMx");
                    writerMain.WriteAttributeString("Xh", (++xh).ToString());
                    writerMain.WriteAttributeString("BookMarkName", "K2");
                    writerMain.WriteAttributeString("MarkValue", sSH);
                    writerMain.WriteEndElement();

                    //--10 K

                    string sKH = "";
                    string sDirect = "";
                    // With PBMethodSelect2 ticked, K comes from m4K2 only if PBBFmethod4 is also
                    // ticked. Without PBMethodSelect2, it comes from m5KArea.
                    if (ValiData.GetHTMLChecked("PBMethodSelect2"))
                    {
                        //--每一项都应该有值
                        if (ValiData.GetHTMLChecked("PBBFmethod4"))
                        {
                            sKH = ValiData.GetHTMLValue("m4K2");
                        }
                    }
                    else    //--服务
                    {
                        sKH = ValiData.GetHTMLValue("m5KArea");
                    }
                    writerMain.WriteStartElement("ZBInfoMx");
                    writerMain.WriteAttributeString("Xh", (++xh).ToString());
                    writerMain.WriteAttributeString("BookMarkName", "K");
                    writerMain.WriteAttributeString("MarkValue", sKH);
                    writerMain.WriteEndElement();
                }

                if (ValiData.GetHTMLChecked("inp1801005"))
                {
                    string sRDir = "";
                    // Each ticked option adds its name and a semicolon. For example, options 51
                    // and 53 give the two names joined by one semicolon once the trailing one is
                    // removed.
                    if (ValiData.GetHTMLChecked("inp18010051"))
                    {
                        sRDir += "全部入围;";
                    }
                    if (ValiData.GetHTMLChecked("inp18010052"))
                    {
                        sRDir += "低价排序法;";

                    }
                    if (ValiData.GetHTMLChecked("inp18010053"))
                    {
                        sRDir += "均值入围法;";

                    }
                    if (ValiData.GetHTMLChecked("inp18010054"))
                    {
                        sRDir += "抽签入围法;";

                    }
                    if (ValiData.GetHTMLChecked("inp18010055"))
                    {
                        sRDir += "合成入围法;";

                    }
                    // The Length test keeps Substring from running on an empty string when no
                    // option is ticked.
                    if (sRDir.Length > 0)
                        sRDir = sRDir.Substring(0, sRDir.Length - 1);
                    writerMain.WriteStartElement("ZBInfoMx");
                    writerMain.WriteAttributeString("Xh", (++xh).ToString());
                    writerMain.WriteAttributeString("BookMarkName", "评标入围抽取方法集");
                    writerMain.WriteAttributeString("MarkValue", sRDir);
                    writerMain.WriteEndElement();
                }
                else
                {
                    writerMain.WriteStartElement("ZBInfoMx");
                    writerMain.WriteAttributeString("Xh", (++xh).ToString());
                    writerMain.WriteAttributeString("BookMarkName", "评标入围抽取方法集");
                    writerMain.WriteAttributeString("MarkValue", "");
                    writerMain.WriteEndElement();
                }
                //--11 最低价法分值  评审的最低投标价法分值 新增的参数
                if (Global_ZB._Project._BasicInfo.PBFF == 3)
                {
                    // For PBFF 3, the lowest-price score comes from sByTB3 and the credit
                    // weighting is the constant 6. Both rows are still written, empty, for other
                    // PBFF values.
                    writerMain.WriteStartElement("ZBInfoMx");
                    writerMain.WriteAttributeString("Xh", (++xh).ToString());
                    writerMain.WriteAttributeString("BookMarkName", "最低价法分值");
                    writerMain.WriteAttributeString("MarkValue", ValiData.GetHTMLChecked("sByTB3") == true ? "1" : "2");
                    writerMain.WriteEndElement();

                    writerMain.WriteStartElement("ZBInfoMx");
                    writerMain.WriteAttributeString("Xh", (++xh).ToString());
                    writerMain.WriteAttributeString("BookMarkName", "信用分权重系数");
                    writerMain.WriteAttributeString("MarkValue", "6");
                    writerMain.WriteEndElement();
                }
                else
                {
                    writerMain.WriteStartElement("ZBInfoMx");
                    writerMain.WriteAttributeString("Xh", (++xh).ToString());
                    writerMain.WriteAttributeString("BookMarkName", "最低价法分值");
                    writerMain.WriteAttributeString("MarkValue", "");
                    writerMain.WriteEndElement();

                    writerMain.WriteStartElement("ZBInfoMx");
                    writerMain.WriteAttributeString("Xh", (++xh).ToString());
                    writerMain.WriteAttributeString("BookMarkName", "信用分权重系数");
                    writerMain.WriteAttributeString("MarkValue", "");
                    writerMain.WriteEndElement();
                }

                #region  05.1-直接入围方法
                if (ruWeiPingShen == "1")
                {
                    if (ValiData.GetHTMLChecked("inp1801004") == true)
                    {
                        string option1 = "";
                        // The first ticked option of 41 to 44 gives 1 to 4. When none of them is
                        // ticked the value falls back to 5, without checking any fifth box.
                        if (ValiData.GetHTMLChecked("inp18010041") == true) { option1 = "1"; }
                        else if (ValiData.GetHTMLChecked("inp18010042") == true) { option1 = "2"; }
                        else if (ValiData.GetHTMLChecked("inp18010043") == true) { option1 = "3"; }
                        else if (ValiData.GetHTMLChecked("inp18010044") == true) { option1 = "4"; }
                        else { option1 = "5"; }
                        writerMain.WriteStartElement("ZBInfoMx");
                        writerMain.WriteAttributeString("Xh", (++xh).ToString());
                        writerMain.WriteAttributeString("BookMarkName", "评标直接入围方法");
                        writerMain.WriteAttributeString("MarkValue", option1);
                        writerMain.WriteEndElement();
                    }
                }
                #endregion

                //--工程类型
                if (Global_ZB._Project._BasicInfo.PBFF == 1 || Global_ZB._Project._BasicInfo.PBFF == 2)
                {
                    string gcType = "";
                    // The stored value is split on hyphens and the second part is kept, so A-B
                    // gives B. A non-empty value with no hyphen would throw
                    // IndexOutOfRangeException.
                    if (ValiData.GetHTMLChecked("PBMethodSelect2") && ValiData.GetHTMLChecked("PBBFmethod4"))
                    {
                        EntityZB.HtmlEVal m4Entity = Global_ZB._Project.List_HtmlEVal.Find(o => o.Html_Id == "m4KArea");
                        if (m4Entity != null && m4Entity.Html_Value != "") gcType = m4Entity.Html_Value.Split('-')[1];
                        else gcType = "";
                        writerMain.WriteStartElement("ZBInfoMx");
                        writerMain.WriteAttributeString("Xh", (++xh).ToString());
                        writerMain.WriteAttributeString("BookMarkName", "方法四工程类型");
                        writerMain.WriteAttributeString("MarkValue", gcType);
                        writerMain.WriteEndElement();
                    }
                    if (ValiData.GetHTMLChecked("PBMethodSelect1"))
                    {
                        EntityZB.HtmlEVal m5Entity = Global_ZB._Project.List_HtmlEVal.Find(o => o.Html_Id == "m5XiaFuLvArea");
                        if (m5Entity != null && m5Entity.Html_Value != "") gcType = m5Entity.Html_Value.Split('-')[1];
                        else gcType = "";
                        writerMain.WriteStartElement("ZBInfoMx");
                        writerMain.WriteAttributeString("Xh", (++xh).ToString());
                        writerMain.WriteAttributeString("BookMarkName", "方法五工程类型");
                        writerMain.WriteAttributeString("MarkValue", gcType);
                        writerMain.WriteEndElement();
                    }
                }

                //--9 --是否授权评标委员会确定中标人
                writerMain.WriteStartElement("ZBInfoMx");
                // The rows from here to the end of ZBInfo are always written. Many of them repeat
                // BiaoShu attributes, so readers can get the same data either as attributes or as
                // bookmark rows.
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "是否授权评标委员会确定中标人");
                writerMain.WriteAttributeString("MarkValue", ValiData.GetHTMLChecked("inp010072") ? "1" : "0");
                writerMain.WriteEndElement();
                //----10--入围评审发版号
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "入围评审需求发版号");
                // The requirement release number is always 2.
                writerMain.WriteAttributeString("MarkValue", "2");
                writerMain.WriteEndElement();

                //--11 -解密投标文件时间
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "解密投标文件时间");
                writerMain.WriteAttributeString("MarkValue", ValiData.GetHTMLValue("inp010070"));
                writerMain.WriteEndElement();
                //--12----KaiBiaoDate     
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "KaiBiaoDate");
                // kbDate is reused here, so the row matches the KaiBiaoDate attribute exactly,
                // including an empty value.
                writerMain.WriteAttributeString("MarkValue", kbDate);
                writerMain.WriteEndElement();

                //--14 --BZJMoney
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "BZJMoney");
                writerMain.WriteAttributeString("MarkValue", bzjmoney);
                writerMain.WriteEndElement();
                //--15 --XianJia
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "XianJia");
                writerMain.WriteAttributeString("MarkValue", xianjia.ToString());
                writerMain.WriteEndElement();
                //--16  --BZJAllowJiaoNa
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "BZJAllowJiaoNa");
                // This is the same mask as the BZJAllowJiaoNa attribute. Its bit meanings depend
                // on IsWeiTuo, as set above.
                writerMain.WriteAttributeString("MarkValue", HaveCheck.ToString());
                writerMain.WriteEndElement();



                //--27 BackUp6
                writerMain.WriteStartElement("ZBInfoMx");
                // The Backup rows are written in reverse order, 6 to 1, using the values computed
                // for the BiaoShu attributes.
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "Backup6");
                writerMain.WriteAttributeString("MarkValue", b6);
                writerMain.WriteEndElement();
                //--28 BackUp5
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "Backup5");
                writerMain.WriteAttributeString("MarkValue", "0");
                writerMain.WriteEndElement();
                //--29 BackUp4
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "Backup4");
                writerMain.WriteAttributeString("MarkValue", b4);
                writerMain.WriteEndElement();
                //--30   BackUp3
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "Backup3");
                writerMain.WriteAttributeString("MarkValue", b3);
                writerMain.WriteEndElement();
                //--31  BackUp2
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "Backup2");
                writerMain.WriteAttributeString("MarkValue", b2);
                writerMain.WriteEndElement();
                //--32  BackUp1
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "Backup1");
                writerMain.WriteAttributeString("MarkValue", "");
                writerMain.WriteEndElement();
                //--33 Jhgq
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "Jhgq");
                writerMain.WriteAttributeString("MarkValue", jhgq);
                writerMain.WriteEndElement();
                //--34 Zlyq
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "Zlyq");
                writerMain.WriteAttributeString("MarkValue", zlyq);
                writerMain.WriteEndElement();
                //--35 IsAllowLHT
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "IsAllowLHT");
                writerMain.WriteAttributeString("MarkValue", isallow);
                writerMain.WriteEndElement();
                //--36 ZBFileDate
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "ZBFileDate");
                writerMain.WriteAttributeString("MarkValue", zbFileDate.ToString("yyyy-MM-ddTHH:mm:ss"));
                writerMain.WriteEndElement();
                //--37 IsWeiTuo
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "IsWeiTuo");
                writerMain.WriteAttributeString("MarkValue", isweituo);
                writerMain.WriteEndElement();
                //--38 DaYiDate
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "DaYiDate");
                writerMain.WriteAttributeString("MarkValue", dt);
                writerMain.WriteEndElement();

                //--39  txtHeTong
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "HeTongWenBen");
                writerMain.WriteAttributeString("MarkValue", basic.txtHeTong == 1 ? "1" : "2");
                writerMain.WriteEndElement();
                //--40 txtBZR
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "BZR");
                writerMain.WriteAttributeString("MarkValue", CommonUtils.去掉字符串中特殊字符(basic.BZR_Name));
                writerMain.WriteEndElement();
                //--41 txtBZRZC
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "BZR_ZhiCheng");
                writerMain.WriteAttributeString("MarkValue", basic.BZR_ZhiCheng == 0 ? "" : basic.BZR_ZhiCheng.ToString());
                writerMain.WriteEndElement();
                // This row repeats the padded qualification code from strzhuce, so it matches the
                // attribute text.
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "BZR_ZhuCeZiGe");
                writerMain.WriteAttributeString("MarkValue", strzhuce);
                writerMain.WriteEndElement();
                //--42  BZR_ShangGangZheng-txtBZRZGZS
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "BZR_ShangGangZheng");
                writerMain.WriteAttributeString("MarkValue", CommonUtils.去掉字符串中特殊字符(basic.BZR_ShangGangZhengShu));
                writerMain.WriteEndElement();

                //--43  ZBFile_fee
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "ZBFile_fee");
                writerMain.WriteAttributeString("MarkValue", basic.ZhaoBiaoFileFeiYong.ToString());
                writerMain.WriteEndElement();


                //--58 JieMiEnd_Minute--min
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "JieMiEnd_Minute");
                writerMain.WriteAttributeString("MarkValue", jmEnd_minute);
                writerMain.WriteEndElement();
                //--59  IsNeedPMDB
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "IsNeedPMDB");
                writerMain.WriteAttributeString("MarkValue", basic.SFXuYaoXMFuZeRenDaBian == 1 ? "1" : "0");
                writerMain.WriteEndElement();
                //--60  IsZhengFuTouZi
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "IsZhengFuTouZi");
                writerMain.WriteAttributeString("MarkValue", basic.SFBenSiJiZhengFuTouZiXiangMu == 1 ? "1" : "0");
                writerMain.WriteEndElement();
                //--61  IsAllZhengFuTouzi-txtQTBZQED
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "IsAllZhengFuTouzi");
                writerMain.WriteAttributeString("MarkValue", basic.SFShiQuCaiZhengQuanETouZi == 1 ? "1" : "0");
                writerMain.WriteEndElement();
                //--62  IsUseYCPingBiao-txtCYYCPB
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "IsUseYCPingBiao");
                writerMain.WriteAttributeString("MarkValue", basic.SFCaiyongYuanChengPB == 1 ? "1" : "0");
                writerMain.WriteEndElement();
                //--63  DaoChangType-txtSuanFa
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "DaoChangType");
                writerMain.WriteAttributeString("MarkValue", "0");
                writerMain.WriteEndElement();
                //--64  ZhaoBiaoType
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "ZhaoBiaoType");
                writerMain.WriteAttributeString("MarkValue", basic.ZBFS == 1 ? "G" : "Q");
                writerMain.WriteEndElement();
                //--65  FabenBianhao
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "FabenBianhao");
                writerMain.WriteAttributeString("MarkValue", FabenBianHaoStr);
                writerMain.WriteEndElement();
                //--66  TouBiaoYouXiao
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "TouBiaoYouXiao");
                writerMain.WriteAttributeString("MarkValue", TouBiaoYouXiaoStr);
                writerMain.WriteEndElement();
                //--57 DYEndDate
                writerMain.WriteStartElement("ZBInfoMx");
                writerMain.WriteAttributeString("Xh", (++xh).ToString());
                writerMain.WriteAttributeString("BookMarkName", "DYEndDate");
                writerMain.WriteAttributeString("MarkValue", dyEndDate.ToString("yyyy-MM-ddTHH:mm:ss"));
                writerMain.WriteEndElement();

                // Only ZBInfo is closed here. BiaoShu stays open, so the PFMethod content copied
                // next is added under BiaoShu.
                writerMain.WriteEndElement();//--ZBInfo

                //--写入PBFF；
                bookmk = 1;
                // The first PFMethod element of PBBFSet.xml, with its subtree, is copied into the
                // output. If the file is missing or has no PFMethod, create becomes false, but
                // writing carries on.
                if (File.Exists(xmlPBBFSet))
                {
                    //--加载
                    XmlTextReader tripPBFF = new XmlTextReader(xmlPBBFSet);
                    bool blPFMethod = false;
                    while (tripPBFF.Read())
                    {
                        if (tripPBFF.NodeType == XmlNodeType.Element && tripPBFF.LocalName == "PFMethod")
                        {
                            blPFMethod = true;
                            break;
                        }
                    }
                    if (blPFMethod) writerMain.WriteNode(tripPBFF, false);
                    else create = false;
                    tripPBFF.Close();
                }
                else
                {
                    create = false;
                }
                //--------------------

                //--写入附件
                writerMain.WriteStartElement("ZBFileTender");
                // Each attachment is copied into PBZB under a fixed name. The archive is later
                // packed from that folder, and FileName records the name as it appears there.
                string str招标正文 = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, "PBZB\\pbzb.pdf");
                Common_File.FileCopy(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, Global_ZB._Project._QianZhangFile.ZB_ZWFileFullPath), str招标正文, true);
                if (File.Exists(str招标正文))  //--招标正文
                {
                    writerMain.WriteStartElement("ZBFile");
                    writerMain.WriteAttributeString("Xh", bookmk.ToString());
                    writerMain.WriteAttributeString("FileName", Path.GetFileName(str招标正文));
                    // TenderLx separates the attachment kinds: 1 for the main text, 2 for the bill
                    // of quantities, 9 for the guarantee letter and 4 for the Q&A note.
                    writerMain.WriteAttributeString("FileLx", "1");
                    writerMain.WriteAttributeString("TenderLx", "1");
                    writerMain.WriteAttributeString("TenderName", Path.GetFileName(str招标正文));
                    bookmk++;
                    writerMain.WriteEndElement();
                }
                else
                {
                    // A missing attachment shows a warning and sets create to false. The remaining
                    // entries are still written.
                    CommonMessageBox.ShowWarning("招标正文不存在！");
                    create = false;
                }

                string str清单文件 = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, "PBZB\\工程量清单.pdf");
                Common_File.FileCopy(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, Global_ZB._Project._QianZhangFile.ZB_QDFileFullPath), str清单文件, true);
                if (File.Exists(str清单文件))  //--工程量清单
                {
                    writerMain.WriteStartElement("ZBFile");
                    writerMain.WriteAttributeString("Xh", bookmk.ToString());
                    writerMain.WriteAttributeString("FileName", Path.GetFileName(str清单文件));
                    writerMain.WriteAttributeString("FileLx", "1");
                    writerMain.WriteAttributeString("TenderLx", "2");
                    writerMain.WriteAttributeString("TenderName", Path.GetFileName(str清单文件));
                    bookmk++;
                    writerMain.WriteEndElement();
                }
                else
                {
                    CommonMessageBox.ShowWarning("工程量清单不存在！");
                    create = false;
                }

                // The guarantee letter is attached only when inp01051 is ticked. This matches the
                // condition CheckBeforCreateFile uses for its seal check.
                el = webBrowserMain.Document.All["inp01051"];
                if (bool.Parse(el.GetAttribute("checked")))  //--保证金委托书
                {

                    string str委托书文件 = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, "PBZB\\保证金委托书.pdf");   //--保证金委托书
                    Common_File.FileCopy(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, Global_ZB._Project._QianZhangFile.B_BZJWeiTSFileFullPath), str委托书文件, true);
                    if (File.Exists(str委托书文件))
                    {
                        writerMain.WriteStartElement("ZBFile");
                        writerMain.WriteAttributeString("Xh", bookmk.ToString());
                        writerMain.WriteAttributeString("FileName", Path.GetFileName(str委托书文件));
                        writerMain.WriteAttributeString("FileLx", "1");
                        writerMain.WriteAttributeString("TenderLx", "9");
                        writerMain.WriteAttributeString("TenderName", Path.GetFileName(str委托书文件));
                        bookmk++;
                        writerMain.WriteEndElement();
                    }
                    else
                    {
                        CommonMessageBox.ShowWarning("保证金委托书不存在！");
                        create = false;
                    }
                }

                // The Q&A PDF is added only for Q&A projects. Its Xh follows whatever bookmk has
                // reached, so numbering stays gap-free when the guarantee letter is left out.
                if (Global_ZB._Project._IsDY)
                {
                    string strDaYi = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, "PBZB\\答疑说明文件.pdf");
                    Common_File.FileCopy(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, Global_ZB._Project._QianZhangFile.DY_PdfFilePath), strDaYi, true);
                    if (File.Exists(strDaYi))
                    {
                        writerMain.WriteStartElement("ZBFile");
                        writerMain.WriteAttributeString("Xh", bookmk.ToString());
                        writerMain.WriteAttributeString("FileName", Path.GetFileName(strDaYi));
                        writerMain.WriteAttributeString("FileLx", "1");
                        writerMain.WriteAttributeString("TenderLx", "4");
                        writerMain.WriteAttributeString("TenderName", Path.GetFileName(strDaYi));
                        bookmk++;
                        writerMain.WriteEndElement();
                    }
                    else
                    {
                        CommonMessageBox.ShowWarning("答疑说明文件不存在！");
                        create = false;
                    }

                }
                writerMain.WriteEndElement();

                //--CAD图纸
                int cadMuLuIndex = 0;
                writerMain.WriteStartElement("ZBFileCAD");
                string cadFolder = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, "Drawings");
                // Drawings are listed only when the drawing dictionary exists and a Drawings
                // folder is in the temp folder. Otherwise ZBFileCAD is written empty. CreateFile
                // copies that folder into PBZB before this method runs.
                if (Global_ZB._Project.dic_Drawings != null && Directory.Exists(cadFolder))
                {
                    var dicfiles = Global_ZB._Project.dic_Drawings;
                    int num = 1;
                    foreach (string key in dicfiles.Keys)
                    {
                        writerMain.WriteStartElement("CADMuLu");
                        // Folder numbers start at 1 and follow the dictionary's enumeration order.
                        // The file numbers come from each drawing's own index value.
                        writerMain.WriteAttributeString("Xh", num.ToString());
                        writerMain.WriteAttributeString("MuLuName", key);

                        foreach (EntityZB.Drawings drw in dicfiles[key])
                        {
                            writerMain.WriteStartElement("CADFile");
                            writerMain.WriteAttributeString("NO", drw.index);
                            // File name and file type are joined directly, so FileType is expected
                            // to hold the extension together with its dot.
                            writerMain.WriteAttributeString("CADFileName", drw.FileName + drw.FileType);
                            writerMain.WriteAttributeString("CADFileLx", "2");
                            writerMain.WriteAttributeString("CADTenderLx", "3");

                            string strCAD图纸 = drw.FileName + drw.FileType;
                            writerMain.WriteAttributeString("CADTenderName", strCAD图纸);
                            writerMain.WriteEndElement();
                        }
                        writerMain.WriteEndElement();
                        num++;
                    }
                }
                writerMain.WriteEndElement();

                //--生成项目管理河建管人员资质数据
                writerMain.WriteStartElement("XMGLJG");

                //--写入项目管理机构资
                writerMain.WriteStartElement("XMGLJGZC");
                // The management-body entry is written with fixed empty and zero values.
                writerMain.WriteAttributeString("CLYQ", "");
                writerMain.WriteAttributeString("ZXKCL", "0");
                writerMain.WriteAttributeString("TBRKCL", "0");
                writerMain.WriteAttributeString("QTCLMC", "");
                writerMain.WriteEndElement();

                //--生成项目经理资格数据


                writerMain.WriteStartElement("XMJLZG");
                // The candidate requirement text is filled only when ZiGeShenChaFS is 2.
                if (Global_ZB._Project._BasicInfo.ZiGeShenChaFS == 2)      //--需要资格审查
                {
                    writerMain.WriteAttributeString("CLYQ", "项目负责人资格");
                }
                else
                {
                    writerMain.WriteAttributeString("CLYQ", "");
                }

                int 材料要求标志 = 0;
                el = webBrowserMain.Document.GetElementById("inp010031");
                // ZXKCL is a two-bit mask: 1 for the appointment letter, counted only when
                // ZiGeShenChaFS is not 1, and 2 for other requirements. Both lookups use
                // GetElementById, so both elements must exist on the page.
                if (bool.Parse(el.GetAttribute("checked").ToString()) && Global_ZB._Project._BasicInfo.ZiGeShenChaFS != 1) 材料要求标志++; //--监理或建设单位应当选派项目负责人的公函
                el = webBrowserMain.Document.GetElementById("inp0900023");
                if (bool.Parse(el.GetAttribute("checked").ToString())) 材料要求标志 += 2;   //--其他对项目负责人材料的要求

                writerMain.WriteAttributeString("ZXKCL", 材料要求标志.ToString());
                // The flag variable is reset so the same local can build the TBRKCL mask next.
                材料要求标志 = 0;


                // TBRKCL adds 1, 2, 4, 8 and 16 for the five ticked items. For example, inp010033
                // and inp010039 give 5.
                el = webBrowserMain.Document.All["inp010033"]; //--1、项目经理执业资格证书
                if (bool.Parse(el.GetAttribute("checked")))
                {
                    材料要求标志 += 1;
                }
                el = webBrowserMain.Document.All["inp010038"]; //--1、安全生产考核合格证
                if (bool.Parse(el.GetAttribute("checked")))
                {
                    材料要求标志 += 2;
                }
                el = webBrowserMain.Document.All["inp010039"]; //--2、项目经理未担任其他项目经理的承诺
                if (bool.Parse(el.GetAttribute("checked")))
                {
                    材料要求标志 += 4;
                }
                el = webBrowserMain.Document.All["inp010040"]; //--3、企业与项目经理的劳动合同和缴纳社会保险的减发
                if (bool.Parse(el.GetAttribute("checked")))
                {
                    材料要求标志 += 8;
                }
                el = webBrowserMain.Document.All["inp010041"]; //--4、其他材料要求
                if (bool.Parse(el.GetAttribute("checked")))
                {
                    材料要求标志 += 16;
                    el = webBrowserMain.Document.All["inp010042"];    //--4、其他材料要求
                    // The free-text name is written only when the other-materials box adds 16.
                    // Otherwise QTCLMC is empty.
                    writerMain.WriteAttributeString("QTCLMC", el.GetAttribute("value").ToString());
                }
                else
                {
                    writerMain.WriteAttributeString("QTCLMC", "");
                }

                // TBRKCL is written after QTCLMC. The writer allows any attribute order as long as
                // no child content has been written.
                writerMain.WriteAttributeString("TBRKCL", 材料要求标志.ToString());
                writerMain.WriteEndElement();
                // Two end calls close XMJLZG and then XMGLJG.
                writerMain.WriteEndElement();

                //资格审核规则
                if (Global_ZB._Project._BasicInfo.ZiGeShenChaFS == 2)
                {
                    //资格审核首先需要资格审查
                    writerMain.WriteStartElement("ZGHSPS");
                    //资质
                    writerMain.WriteStartElement("ZiZhi");
                    // The qualification review section is written only when ZiGeShenChaFS is 2.
                    // The ZiZhi level text comes from inp01023 without a null check.
                    el = webBrowserMain.Document.All["inp01023"];
                    writerMain.WriteAttributeString("CLYQ", el.GetAttribute("value").ToString());   //--资质
                    HtmlElement d1 = webBrowserMain.Document.GetElementById("inp010027");
                    HtmlElement d2 = webBrowserMain.Document.GetElementById("inp010028");
                    HtmlElement d3 = webBrowserMain.Document.GetElementById("inp010029");
                    HtmlElement d4 = webBrowserMain.Document.GetElementById("inp0900022");
                    // If any of the three main checkboxes is missing, the default 7 (1+2+4) means
                    // all three documents are required.
                    if (d1 == null || d2 == null || d3 == null)
                    {
                        //--默认需要建筑资质,安全生产许可证和企业信用手册
                        writerMain.WriteAttributeString("ZXKCL", "7");

                    }
                    else
                    {
                        var a1 = bool.Parse(d1.GetAttribute("checked"));
                        var a2 = bool.Parse(d2.GetAttribute("checked"));
                        var a3 = bool.Parse(d3.GetAttribute("checked"));
                        int num = 0;
                        if (a1) num += 1;
                        if (a2) num += 2;
                        if (a3) num += 4;
                        // With all three present, their bits are summed and inp0900022 adds 8.
                        // That element is looked up but not null-checked.
                        if (bool.Parse(d4.GetAttribute("checked").ToString()))
                            num += 8;
                        writerMain.WriteAttributeString("ZXKCL", num.ToString());
                    }
                    writerMain.WriteAttributeString("TBRKCL", "0");
                    writerMain.WriteEndElement();//资质

                    //业绩
                    if (Global_ZB._Project._BasicInfo.ZiGeShenChaFS == 2)     //--需要财务状况
                    {
                        writerMain.WriteStartElement("YeJi");
                        // The similar-project and year requirement texts are read as raw page
                        // values.
                        writerMain.WriteAttributeString("LSXMYQ", webBrowserMain.Document.All["inp20103010"].GetAttribute("value").ToString());   //--类似项目要求
                        writerMain.WriteAttributeString("NFYQ", webBrowserMain.Document.All["inp20103011"].GetAttribute("value").ToString());   //--年份要求

                        材料要求标志 = 0;
                        el = webBrowserMain.Document.All["inp010045"]; //--类似项目要求
                        if (bool.Parse(el.GetAttribute("checked")))
                        {
                            材料要求标志++;
                        }
                        el = webBrowserMain.Document.All["inp010046"]; //--年份要求
                        if (bool.Parse(el.GetAttribute("checked")))
                        {
                            材料要求标志 += 2;
                        }
                        el = webBrowserMain.Document.All["inp010047"]; //--分配比例要求
                        if (bool.Parse(el.GetAttribute("checked")))
                        {
                            材料要求标志 += 4;
                        }
                        // ZXKCL sums 1, 2 and 4 for inp010045, inp010046 and inp010047. For
                        // example, the first and third give 5.
                        writerMain.WriteAttributeString("ZXKCL", 材料要求标志.ToString());
                        el = webBrowserMain.Document.All["inp010048"];
                        if (bool.Parse(el.GetAttribute("checked")))  //--其他
                        {
                            writerMain.WriteAttributeString("TBRKCL", "1");
                            el = webBrowserMain.Document.All["inp010049"];
                            writerMain.WriteAttributeString("QTCLMC", el.GetAttribute("value").ToString());
                        }
                        else
                        {
                            writerMain.WriteAttributeString("TBRKCL", "0");
                            writerMain.WriteAttributeString("QTCLMC", "");
                        }
                        writerMain.WriteEndElement();
                    }
                    else
                    {
                        writerMain.WriteStartElement("YeJi");
                        writerMain.WriteAttributeString("LSXMYQ", "");
                        writerMain.WriteAttributeString("NFYQ", "");  //--其他
                        writerMain.WriteAttributeString("ZXKCL", "0");
                        writerMain.WriteAttributeString("TBRKCL", "0");
                        writerMain.WriteAttributeString("QTCLMC", "");
                        writerMain.WriteEndElement();
                    }


                    // The finance, credit and other-requirement entries are written with fixed
                    // empty or zero values.
                    writerMain.WriteStartElement("CaiWu");
                    writerMain.WriteAttributeString("NFYQ", "");
                    writerMain.WriteAttributeString("ZXKCL", "0");
                    writerMain.WriteAttributeString("TBRKCL", "0");
                    writerMain.WriteEndElement();//财务

                    writerMain.WriteStartElement("XinYu");
                    writerMain.WriteAttributeString("YQNR", "");
                    writerMain.WriteAttributeString("CLYQ", "");
                    writerMain.WriteAttributeString("ZXKCL", "");
                    writerMain.WriteAttributeString("TBRKCL", "");
                    writerMain.WriteEndElement();   //信用

                    writerMain.WriteStartElement("QTYQ");
                    writerMain.WriteAttributeString("YQNR", "");
                    writerMain.WriteAttributeString("CLYQ", "");
                    writerMain.WriteAttributeString("ZXKCL", "");
                    writerMain.WriteAttributeString("TBRKCL", "");
                    writerMain.WriteEndElement();   //其他

                    //资格审查通过性
                    writerMain.WriteStartElement("ZGPSBZ");
                    // Twelve pass or fail criteria follow, each with its own PSYSType from 1 to
                    // 12. Most have fixed description text.
                    writerMain.WriteAttributeString("PSYS", "营业执照");     //--所属大条目
                    writerMain.WriteAttributeString("PSBZ", "具备有效的营业执照");     //--具体描述
                    writerMain.WriteAttributeString("PSYSType", "1");     //--这个属性就是区分大条目的
                    writerMain.WriteEndElement();   //写入通过性的东东

                    writerMain.WriteStartElement("ZGPSBZ");
                    writerMain.WriteAttributeString("PSYS", "安全生产许可证");     //--所属大条目
                    writerMain.WriteAttributeString("PSBZ", "具备有效的安全生产许可证");     //--具体描述
                    writerMain.WriteAttributeString("PSYSType", "2");     //--这个属性就是区分大条目的
                    writerMain.WriteEndElement();   //写入通过性的东东

                    writerMain.WriteStartElement("ZGPSBZ");
                    writerMain.WriteAttributeString("PSYS", "信用手册");     //--所属大条目
                    writerMain.WriteAttributeString("PSBZ", "具备有效的信用手册");     //--具体描述
                    writerMain.WriteAttributeString("PSYSType", "3");     //--这个属性就是区分大条目的
                    writerMain.WriteEndElement();   //写入通过性的东东

                    writerMain.WriteStartElement("ZGPSBZ");
                    writerMain.WriteAttributeString("PSYS", "资质等级");     //--所属大条目
                    // Criteria 4 and 5 take their description from the inp01023 and inp01024 page
                    // values.
                    writerMain.WriteAttributeString("PSBZ", ValiData.GetHTMLValue("inp01023"));     //--具体描述
                    writerMain.WriteAttributeString("PSYSType", "4");     //--这个属性就是区分大条目的
                    writerMain.WriteEndElement();   //写入通过性的东东

                    writerMain.WriteStartElement("ZGPSBZ");
                    writerMain.WriteAttributeString("PSYS", "项目负责人");     //--所属大条目
                    writerMain.WriteAttributeString("PSBZ", ValiData.GetHTMLValue("inp01024"));     //--具体描述
                    writerMain.WriteAttributeString("PSYSType", "5");     //--这个属性就是区分大条目的
                    writerMain.WriteEndElement();   //写入通过性的东东

                    writerMain.WriteStartElement("ZGPSBZ");
                    writerMain.WriteAttributeString("PSYS", "资格审查可选条件");     //--所属大条目
                    // Criteria 6, 10 and 11 use the InnerText of page elements. A missing element
                    // writes an empty description.
                    writerMain.WriteAttributeString("PSBZ", webBrowserMain.Document.All["inp1801014A"] == null ? "" : webBrowserMain.Document.All["inp1801014A"].InnerText);     //--具体描述
                    writerMain.WriteAttributeString("PSYSType", "6");     //--这个属性就是区分大条目的
                    writerMain.WriteEndElement();   //写入通过性的东东

                    writerMain.WriteStartElement("ZGPSBZ");
                    writerMain.WriteAttributeString("PSYS", "企业或项目负责人红牌警示");     //--所属大条目
                    writerMain.WriteAttributeString("PSBZ", "投标截止前没有受到红牌警示");     //--具体描述
                    writerMain.WriteAttributeString("PSYSType", "7");     //--这个属性就是区分大条目的
                    writerMain.WriteEndElement();   //写入通过性的东东

                    writerMain.WriteStartElement("ZGPSBZ");
                    writerMain.WriteAttributeString("PSYS", "企业或项目负责人黄牌警示");     //--所属大条目
                    writerMain.WriteAttributeString("PSBZ", "投标截止前没有受到黄牌警示（以南京市公共资源交易中心网站公示信息为准）");     //--具体描述
                    writerMain.WriteAttributeString("PSYSType", "8");     //--这个属性就是区分大条目的
                    writerMain.WriteEndElement();   //写入通过性的东东

                    writerMain.WriteStartElement("ZGPSBZ");
                    writerMain.WriteAttributeString("PSYS", "项目负责人的其他要求");     //--所属大条目
                    writerMain.WriteAttributeString("PSBZ", "详见招标文件第一章投标人须知前附表3.5.2要求");     //--具体描述
                    writerMain.WriteAttributeString("PSYSType", "9");     //--这个属性就是区分大条目的
                    writerMain.WriteEndElement();   //写入通过性的东东

                    writerMain.WriteStartElement("ZGPSBZ");
                    writerMain.WriteAttributeString("PSYS", "符合法律、法规规定的其他条件");     //--所属大条目
                    writerMain.WriteAttributeString("PSBZ", webBrowserMain.Document.All["inp0900009"] == null ? "" : webBrowserMain.Document.All["inp0900009"].InnerText);     //--具体描述
                    writerMain.WriteAttributeString("PSYSType", "10");     //--这个属性就是区分大条目的
                    writerMain.WriteEndElement();   //写入通过性的东东

                    writerMain.WriteStartElement("ZGPSBZ");
                    writerMain.WriteAttributeString("PSYS", "联合体投标人");     //--所属大条目
                    writerMain.WriteAttributeString("PSBZ", webBrowserMain.Document.All["inp0900010"] == null ? "" : webBrowserMain.Document.All["inp0900010"].InnerText);     //--具体描述
                    writerMain.WriteAttributeString("PSYSType", "11");     //--这个属性就是区分大条目的
                    writerMain.WriteEndElement();   //写入通过性的东东

                    writerMain.WriteStartElement("ZGPSBZ");
                    writerMain.WriteAttributeString("PSYS", "投标人资格其他条件审查");     //--所属大条目
                    writerMain.WriteAttributeString("PSBZ", "不存在第一章“投标人须知”第1.4.3第（六）项规定的任一项情形");     //--具体描述
                    writerMain.WriteAttributeString("PSYSType", "12");     //--这个属性就是区分大条目的
                    writerMain.WriteEndElement();   //写入通过性的东东

                    writerMain.WriteEndElement();   //写入通过性的东东
                }

                // The performance review entry is always written with fixed empty values, whatever
                // ZiGeShenChaFS is.
                writerMain.WriteStartElement("YJYQPS");
                writerMain.WriteStartElement("YeJi");
                writerMain.WriteAttributeString("LSXMYQ", "");
                writerMain.WriteAttributeString("NFYQ", "");  //--其他
                writerMain.WriteAttributeString("ZXKCL", "0");
                writerMain.WriteAttributeString("TBRKCL", "0");
                writerMain.WriteAttributeString("QTCLMC", "");
                writerMain.WriteEndElement();
                writerMain.WriteEndElement();
                //除了以上的其他要求在这个节点中
                writerMain.WriteStartElement("YYXPS");
                // Five response items with PSYSType 11 to 15 are read by GetElementById. Each
                // element must exist, or the lookup throws.
                writerMain.WriteAttributeString("PSYS", "投标内容");
                el = webBrowserMain.Document.GetElementById("inp01018");
                writerMain.WriteAttributeString("PSBZ", el.GetAttribute("value").ToString());
                writerMain.WriteAttributeString("PSYSType", "11");
                writerMain.WriteEndElement();
                writerMain.WriteStartElement("YYXPS");
                writerMain.WriteAttributeString("PSYS", "工期");
                el = webBrowserMain.Document.GetElementById("inp01019");
                writerMain.WriteAttributeString("PSBZ", el.GetAttribute("value").ToString());
                writerMain.WriteAttributeString("PSYSType", "12");
                writerMain.WriteEndElement();

                writerMain.WriteStartElement("YYXPS");
                writerMain.WriteAttributeString("PSYS", "工程质量");
                el = webBrowserMain.Document.GetElementById("inp01022");
                writerMain.WriteAttributeString("PSBZ", el.GetAttribute("value").ToString());
                writerMain.WriteAttributeString("PSYSType", "13");
                writerMain.WriteEndElement();

                writerMain.WriteStartElement("YYXPS");
                writerMain.WriteAttributeString("PSYS", "投标有效期");
                el = webBrowserMain.Document.GetElementById("inp01049");
                writerMain.WriteAttributeString("PSBZ", el.GetAttribute("value").ToString());
                writerMain.WriteAttributeString("PSYSType", "14");
                writerMain.WriteEndElement();

                writerMain.WriteStartElement("YYXPS");
                writerMain.WriteAttributeString("PSYS", "投标保证金");
                el = webBrowserMain.Document.GetElementById("inp01050");
                writerMain.WriteAttributeString("PSBZ", el.GetAttribute("value").ToString());
                writerMain.WriteAttributeString("PSYSType", "15");
                writerMain.WriteEndElement();
                //--10  承诺书
                int num1 = 300; int num2 = 0;
                num2++;
                // The commitment letter PDF is embedded only if it exists. When it is absent, no
                // CNS element is written.
                string strCNS = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, Global_ZB._Project._ChengNuoShu.PDFFilePath);
                if (File.Exists(strCNS))  //--承诺书
                {
                    writerMain.WriteStartElement("CNS");
                    writerMain.WriteAttributeString("NO", num2.ToString());
                    writerMain.WriteAttributeString("CNSFileName", "承诺书.pdf");
                    writerMain.WriteStartElement("CNSContent");
                    // The PDF is read in 300-byte chunks. 300 is a multiple of 3, so each full
                    // chunk encodes to 400 base64 characters with no padding, and the pieces join
                    // into one valid base64 text.
                    FileStream FsStream = new FileStream(strCNS, FileMode.Open);
                    FsStream.Seek(0, SeekOrigin.Begin);
                    BinaryReader Br = new BinaryReader(FsStream);
                    int Rcount = 0;
                    byte[] buffer = new byte[num1];
                    do
                    {
                        // A 700-byte file is read as 300, 300 and 100 bytes, and the loop stops
                        // after the short read. A 600-byte file ends with a zero-byte read that
                        // writes nothing.
                        Rcount = Br.Read(buffer, 0, num1);
                        writerMain.WriteBase64(buffer, 0, Rcount);
                    } while (Rcount >= num1);
                    // Closing the BinaryReader also closes the FileStream it wraps.
                    Br.Close();
                    writerMain.WriteEndElement();
                    writerMain.WriteEndElement();
                }


                // This closes BiaoShu, and the next call closes the XiangMuInfo root.
                writerMain.WriteEndElement();


                writerMain.WriteEndElement();//--关闭全信息段
                writerMain.WriteEndDocument();

                writerMain.Close();
            }
            finally
            {
            }

            // Returns false when PFMethod or a required attachment was missing, even though the
            // XML file was fully written.
            return create;
        }
        #endregion 创建ZBContent.xml
        #region 创建四种电子文件
        /// <summary>
        /// Writes the tender container XML at strNZF. It holds a new ID, the lock ID, the archive
        /// strrar in base64, both certificates, the signature passed in and project details. It
        /// returns true whenever no exception escapes.
        /// </summary>
        public static bool CreateNZF(string strNZF, string strrar, string outBstrCert, string str加密证书, string outBstrSignData, string outBstrCertOU, EntityZB.BasicInfo _baseInfo)
        {
            XmlTextWriter writer = new XmlTextWriter(strNZF, Encoding.UTF8);
            writer.WriteStartDocument();

            writer.WriteStartElement("ZBFile");
            //定义这个电子文件的UUID
            writer.WriteStartElement("ZBGuid");
            // The new GUID has its hyphens removed, leaving 32 hexadecimal characters.
            writer.WriteString(System.Guid.NewGuid().ToString().Replace("-", ""));
            writer.WriteEndElement();
            string deviceID = NJCA.HDGetIDCommon.GetDeviceID();
            // An empty lock ID throws after the writer has been created, so the file at strNZF has
            // already been started.
            if (string.IsNullOrEmpty(deviceID)) throw new Exception("生成招标电子文件！加密锁的锁号为空");
            writer.WriteStartElement("UserIdentifier");
            writer.WriteString(deviceID);
            writer.WriteEndElement();
            writer.WriteStartElement("ZBFileContent");
            string strFilePath = strrar;
            FileInfo info1 = new FileInfo(strFilePath);
            // The threshold is 50 × 1024 × 1024 = 52,428,800 bytes. Files above it are encoded in
            // chunks; smaller ones are read whole.
            if (info1.Length > Convert.ToInt64(1024.0 * 1024 * 50))
            {
                FileStream fs = null;
                int RcvCount = 0;
                int Tcount = 0;
                // Chunks are 3 × 1024 × 1024 = 3,145,728 bytes, a multiple of 3, so the base64
                // strings of full chunks join without padding.
                byte[] FileBuffer = new byte[1024 * 1024 * 3];
                try
                {
                    fs = new FileStream(strFilePath, FileMode.Open, FileAccess.Read);
                    while (Tcount < fs.Length)
                    {
                        // The last partial chunk gets a buffer of exactly the remaining size. For
                        // example, a 55 MB file is sent as 18 full chunks and one 1,048,576-byte
                        // chunk.
                        if ((fs.Length - Tcount) < FileBuffer.Length)
                        {
                            int Lefts = Convert.ToInt32(fs.Length - Tcount);
                            FileBuffer = new byte[Lefts];
                            RcvCount = fs.Read(FileBuffer, 0, Lefts);
                        }
                        else
                        {
                            RcvCount = fs.Read(FileBuffer, 0, FileBuffer.Length);
                        }
                        if (RcvCount > 0)
                            writer.WriteString(Convert.ToBase64String(FileBuffer));
                        Tcount = Tcount + FileBuffer.Length;
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    if (fs != null)
                    {
                        fs.Flush();
                        fs.Close();
                        fs.Dispose();
                    }

                }
            }
            else
            {
                // For files up to 50 MB the whole file is loaded into memory and encoded in one
                // call.
                writer.WriteString(Convert.ToBase64String(File.ReadAllBytes(strFilePath)));
            }
            writer.WriteEndElement();

            // The signing certificate, the encryption certificate and the signature are written as
            // text passed in by the caller. CreateFile supplies them after signing ZB.rar.
            writer.WriteStartElement("ZBRPublicKey");
            writer.WriteString(outBstrCert);    //--公钥  签名证书
            writer.WriteEndElement();

            writer.WriteStartElement("ZBREncryptPublicKey");
            writer.WriteString(str加密证书); //加密证书
            writer.WriteEndElement();

            writer.WriteStartElement("ZBFileDigitalSignal");
            writer.WriteString(outBstrSignData);    //--第三步数字签名
            writer.WriteEndElement();

            writer.WriteStartElement("BiaoDuanNo");
            writer.WriteString(_baseInfo.BiaoDuanBianHao);
            writer.WriteEndElement();

            writer.WriteStartElement("BiaoDuanName");
            writer.WriteString(_baseInfo.ProjectName);
            writer.WriteEndElement();

            writer.WriteStartElement("UnitName");
            writer.WriteString(outBstrCertOU); //签章中单位名称
            writer.WriteEndElement();

            writer.WriteStartElement("SoftName");
            writer.WriteString("皓盘");
            writer.WriteEndElement();

            writer.WriteStartElement("CreateData");
            writer.WriteString(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            writer.WriteEndElement();

            writer.WriteStartElement("MachineKey");
            writer.WriteString(CommonUtils.GetMacAddress());
            writer.WriteEndElement();

            writer.WriteStartElement("Version");
            // The version is fixed at 4.2. The Q&A and control price containers use 3.3.
            writer.WriteString("4.2");
            writer.WriteEndElement();


            writer.WriteEndElement();

            writer.WriteEndDocument();
            writer.Flush();
            writer.Close();

            return true;
        }
        /// <summary>
        /// Writes the Q&amp;A container. It matches CreateNZF in layout apart from a DY root and
        /// element names, a dashed GUID, the signature written before the keys, and an extra
        /// AllowUpLoad element.
        /// </summary>
        public static bool CreateDYF(string strNZF, string strrar, string outBstrCert, string str加密证书, string outBstrSignData, string outBstrCertOU, EntityZB.BasicInfo _baseInfo)
        {
            XmlTextWriter writer = new XmlTextWriter(strNZF, Encoding.UTF8);
            writer.WriteStartDocument();
            writer.WriteStartElement("DYFile");
            //定义这个电子文件的UUID
            writer.WriteStartElement("DYGuid");
            // Guid.ToString() gives the 36-character form with hyphens, unlike the 32-character
            // form used by the other two containers.
            string dyguidstr = System.Guid.NewGuid().ToString();
            if (string.IsNullOrEmpty(dyguidstr) || dyguidstr.Length == 0)
            {
                CommonMessageBox.ShowWarning("获取到的32位唯一标识不符合要求：" + dyguidstr);
                // On this early exit the writer is closed before false is returned, so the partly
                // written file is released.
                writer.Close();
                return false;
            }
            writer.WriteString(dyguidstr);
            writer.WriteEndElement();

            writer.WriteStartElement("UserIdentifier");
            string deviceID = NJCA.HDGetIDCommon.GetDeviceID();
            if (string.IsNullOrEmpty(deviceID)) throw new Exception("生成招标电子文件！加密锁的锁号为空");
            writer.WriteString(deviceID);
            writer.WriteEndElement();

            writer.WriteStartElement("DYFileContent");
            string strFilePath = strrar;
            FileInfo info1 = new FileInfo(strFilePath);
            // The archive is encoded with the same 50 MB threshold and 3 MB chunks as in
            // CreateNZF.
            if (info1.Length > Convert.ToInt64(1024.0 * 1024 * 50))
            {
                FileStream fs = null;
                int RcvCount = 0;
                int Tcount = 0;
                byte[] FileBuffer = new byte[1024 * 1024 * 3];
                try
                {
                    fs = new FileStream(strFilePath, FileMode.Open, FileAccess.Read);
                    while (Tcount < fs.Length)
                    {
                        if ((fs.Length - Tcount) < FileBuffer.Length)
                        {
                            int Lefts = Convert.ToInt32(fs.Length - Tcount);
                            FileBuffer = new byte[Lefts];
                            RcvCount = fs.Read(FileBuffer, 0, Lefts);
                        }
                        else
                        {
                            RcvCount = fs.Read(FileBuffer, 0, FileBuffer.Length);
                        }
                        if (RcvCount > 0)
                            writer.WriteString(Convert.ToBase64String(FileBuffer));
                        Tcount = Tcount + FileBuffer.Length;
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    if (fs != null)
                    {
                        fs.Flush();
                        fs.Close();
                        fs.Dispose();
                    }

                }
            }
            else
            {
                writer.WriteString(Convert.ToBase64String(File.ReadAllBytes(strFilePath)));
            }
            writer.WriteEndElement();

            writer.WriteStartElement("DYFileDigitalSignal");
            writer.WriteString(outBstrSignData);
            writer.WriteEndElement();

            writer.WriteStartElement("ZBRPublicKey");
            writer.WriteString(outBstrCert);
            writer.WriteEndElement();

            writer.WriteStartElement("ZBREncryptPublicKey");
            writer.WriteString(str加密证书);
            writer.WriteEndElement();

            writer.WriteStartElement("BiaoDuanNo");
            writer.WriteString(_baseInfo.BiaoDuanBianHao);
            writer.WriteEndElement();

            writer.WriteStartElement("BiaoDuanName");
            writer.WriteString(_baseInfo.ProjectName);
            writer.WriteEndElement();

            writer.WriteStartElement("UnitName");
            writer.WriteString(outBstrCertOU); //签章中单位名称
            writer.WriteEndElement();

            writer.WriteStartElement("SoftName");
            writer.WriteString("皓盘");
            writer.WriteEndElement();

            // AllowUpLoad is always 1.
            writer.WriteStartElement("AllowUpLoad");
            writer.WriteString("1");
            writer.WriteEndElement();

            writer.WriteStartElement("CreateData");
            writer.WriteString(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            writer.WriteEndElement();

            writer.WriteStartElement("MachineKey");
            writer.WriteString(CommonUtils.GetMacAddress());
            writer.WriteEndElement();

            writer.WriteStartElement("Version");
            writer.WriteString("3.3");
            writer.WriteEndElement();


            writer.WriteEndElement();

            writer.WriteEndDocument();
            writer.Flush();
            writer.Close();
            return true;
        }

        /// <summary>
        /// Builds the control price container. It fills a Kzj.xml template with project data and a
        /// RAR of the control price PDF, signs that XML with signSC, and wraps it as base64 with
        /// the new signature. The outBstrSignData passed in is not written.
        /// </summary>
        public static bool CreateNBF(string strNBF, string outBstrCert, string str加密证书, string outBstrSignData, string outBstrCertOU, EntityZB.BasicInfo _baseInfo, CryptoKitLib.CryptoAgent signSC)
        {
            string kzjExcelFileName = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, Global_ZB._Project._ZhaoBiaoKongZhiJia.XmlKZJFilePath);
            string kzjPdfFilename = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, Global_ZB._Project._ZhaoBiaoKongZhiJia.PDFKZJFilePath);

            // Kzj.xml is a fixed-name temp file that is overwritten on each call.
            string kzjXmlFile = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, "Kzj.xml");
            //--创建临时表格xml
            XmlTextWriter writerMain = new XmlTextWriter(kzjXmlFile, Encoding.UTF8);
            writerMain.WriteStartDocument();
            writerMain.WriteStartElement("XiangMuInfo");
            // The empty attributes are placeholders. The XmlDocument step below assigns them
            // through rootnode.Attributes, which would return null for any attribute not already
            // present.
            writerMain.WriteAttributeString("Version", "");
            writerMain.WriteAttributeString("MachineKey", "");
            writerMain.WriteAttributeString("JianSheDW", "");
            writerMain.WriteAttributeString("ZhaoBiaoDL", "");
            writerMain.WriteAttributeString("BiaoDuanBM", "");
            writerMain.WriteAttributeString("BiaoDuanMC", "");
            writerMain.WriteAttributeString("CreateStartTime", "");
            writerMain.WriteAttributeString("CreateEndTime", "");

            string str2011字段 = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, Global_ZB._Project._ZhaoBiaoKongZhiJia.XmlKZJFilePath);
            bool isblJing = false;
            if (File.Exists(str2011字段))
            {

                XmlTextReader reader = null;
                reader = new XmlTextReader(str2011字段);

                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "JingJiBiao")
                    {
                        isblJing = true;
                        break;
                    }
                }
                // As in CreateZBXml, the first JingJiBiao element of the control price XML and its
                // subtree are copied under the root.
                if (isblJing) writerMain.WriteNode(reader, false);
                reader.Close();
            }

            writerMain.WriteEndElement();
            writerMain.WriteEndDocument();
            writerMain.Flush();
            writerMain.Close();


            // The file is reloaded as a DOM so attributes can be filled in and the KongZhiJia
            // subtree built after the streaming writer has closed.
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(kzjXmlFile);
            XmlNode rootnode = xmldoc.SelectSingleNode("/XiangMuInfo");
            rootnode.Attributes["BiaoDuanBM"].InnerText = Global_ZB._Project._BasicInfo.BiaoDuanBianHao;
            rootnode.Attributes["BiaoDuanMC"].InnerText = Global_ZB._Project._BasicInfo.ProjectName;
            rootnode.Attributes["ZhaoBiaoDL"].InnerText = Global_ZB._Project._BasicInfo.DL_DanWeiName;
            rootnode.Attributes["JianSheDW"].InnerText = Global_ZB._Project._BasicInfo.ZB_DanWeiName;
            rootnode.Attributes["MachineKey"].InnerText = CommonUtils.GetMacAddress();
            rootnode.Attributes["Version"].InnerText = "3.3";
            // The two creation times are written as dates only, without a time part.
            rootnode.Attributes["CreateStartTime"].InnerText = DateTime.Now.ToString("yyyy-MM-dd");
            rootnode.Attributes["CreateEndTime"].InnerText = DateTime.Now.ToString("yyyy-MM-dd");
            //--给招标控制价添加
            XmlNode oldKzjNode = xmldoc.SelectSingleNode("/XiangMuInfo/KongZhiJia");
            // Any KongZhiJia directly under the root is removed first, so only one exists after
            // the append.
            if (oldKzjNode != null) rootnode.RemoveChild(oldKzjNode);
            XmlNode KzjNode = xmldoc.CreateElement("KongZhiJia");

            XmlElement eleEconFile = xmldoc.CreateElement("EconFile");
            string rarfile = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, "EconFile.rar");
            string pdffile2 = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, "EconFile.pdf");
            Common_File.FileCopy(kzjPdfFilename, pdffile2, true);
            // The PDF is copied to a fixed name, compressed into EconFile.rar, and the copy is
            // deleted. The archive then holds the PDF under the name EconFile.pdf.
            Common_Compress.CompressFileRAR("", pdffile2, rarfile);
            Common_File.FileDelete(pdffile2, true);
            eleEconFile.SetAttribute("FileType", "1");
            XmlNode econPdfNode = xmldoc.CreateElement("EconPDFFile");
            // The whole RAR is read into memory and stored as base64 text. FileType 1 is set on
            // the EconFile element.
            econPdfNode.InnerText = Convert.ToBase64String(File.ReadAllBytes(rarfile));
            eleEconFile.AppendChild(econPdfNode);
            KzjNode.AppendChild(eleEconFile);

            rootnode.AppendChild(KzjNode);
            xmldoc.Save(kzjXmlFile);
            //- 计算数据文件的数字签名
            string ret = "";
            // The signature covers Kzj.xml as saved just above. An empty result throws, and no NBF
            // file has been started at that point.
            NJCA.DigitalSignCommon.SignFile2(kzjXmlFile, signSC, out ret);
            if (string.IsNullOrEmpty(ret))//--数字签名为空
            {
                throw new Exception("生成招标控制价文件失败！数字签名为空");
            }
            //- 生成招标文件控制价电子版
            //--分别把所有数据转化成base64格式的字符串然后再写入xml中

            XmlTextWriter writer = new XmlTextWriter(strNBF, Encoding.UTF8);
            writer.WriteStartDocument();
            writer.WriteStartElement("BDFile");

            //--招标控制价GUID 
            writer.WriteStartElement("BDGuid");
            // The container ID is a new GUID without hyphens, 32 hex characters.
            writer.WriteString(System.Guid.NewGuid().ToString().Replace("-", ""));
            writer.WriteEndElement();

            //--用户加密锁唯一标识
            string deviceID = NJCA.HDGetIDCommon.GetDeviceID();
            if (string.IsNullOrEmpty(deviceID)) throw new Exception("生成招标控制价文件失败！加密锁的锁号为空");
            writer.WriteStartElement("UserIdentifier");
            writer.WriteString(deviceID);
            writer.WriteEndElement();


            writer.WriteStartElement("BDFileContent");
            // The signed Kzj.xml bytes are embedded as base64, so the content can be checked
            // against BDFileDigitalSignal.
            writer.WriteString(Convert.ToBase64String(File.ReadAllBytes(kzjXmlFile)));
            writer.WriteEndElement();


            writer.WriteStartElement("ZBRPublicKey");
            writer.WriteString(outBstrCert);    //--公钥  签名证书
            writer.WriteEndElement();

            writer.WriteStartElement("BDFileDigitalSignal");
            // This writes ret, the signature just computed for Kzj.xml, not the archive signature
            // CreateFile passed in.
            writer.WriteString(ret);    //--数字签名
            writer.WriteEndElement();

            writer.WriteStartElement("BiaoDuanNo");
            writer.WriteString(Global_ZB._Project._BasicInfo.BiaoDuanBianHao);
            writer.WriteEndElement();

            writer.WriteStartElement("BiaoDuanName");
            writer.WriteString(Global_ZB._Project._BasicInfo.ProjectName);
            writer.WriteEndElement();

            writer.WriteStartElement("UnitName");
            writer.WriteString(outBstrCertOU); //签章中单位名称
            writer.WriteEndElement();

            writer.WriteStartElement("SoftName");
            writer.WriteString("皓盘");
            writer.WriteEndElement();

            writer.WriteStartElement("CreateData");
            writer.WriteString(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            writer.WriteEndElement();

            writer.WriteStartElement("MachineKey");
            writer.WriteString(CommonUtils.GetMacAddress());
            writer.WriteEndElement();

            writer.WriteStartElement("Version");
            writer.WriteString("3.3");
            writer.WriteEndElement();

            writer.WriteEndElement();

            writer.WriteEndDocument();
            writer.Flush();
            writer.Close();

            return true;
        }

        #endregion 创建四种电子文件
        #region 生成正式文件
        /// <summary>
        /// Runs the full generation. It builds the content XML, asks for an output folder, packs
        /// and signs ZB.rar, checks the certificates and signature, then writes the tender or
        /// Q&amp;A container and, if available, the control price container. SaveFolderPath
        /// receives the output folder on success.
        /// </summary>
        public static bool CreateFile(WebBrowser webBrowserMain, ref string SaveFolderPath, Int64 handle)
        {

            // Both crypto agents come from the same handle: signSC signs and verifies, and enSC
            // supplies the encryption certificate.
            CryptoKitLib.CryptoAgent signSC = NJCA.DigitalSignCommon.GetSignSC(handle);
            CryptoKitLib.CryptoAgent enSC = NJCA.DigitalSignCommon.GetEnCryptSC(handle);

            string strRarFile = "PBZB";

            string strGUID = System.Guid.NewGuid().ToString();

            string str = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, strRarFile);
            // PBZB in the temp folder is the staging area for the archive. CreateZBXml copies its
            // attachment PDFs into it.
            if (!Directory.Exists(str)) { Directory.CreateDirectory(str); }

            // Drawings are copied into PBZB so the CAD files named in ZBFileCAD travel inside the
            // archive.
            if (Directory.Exists(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, "Drawings")) == true)
                Common_File.Copy_Folder(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, "Drawings"), str, true);

            // A short GUID in the file name keeps each run's content XML separate from earlier
            // ones.
            string sXMLZBfilePath = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, "ZBContent_" + CommonUtils.NewGuid_Short() + ".xml");
            if (!CreateZBXml(sXMLZBfilePath, webBrowserMain))
            {
                CommonMessageBox.ShowWarning("招标文件内容不完整，无法生成招标文件！");
                return false;
            }
            // The content XML is also kept as PBZB.xml in the temp folder. A missing file here
            // stops generation.
            if (File.Exists(sXMLZBfilePath))
            {
                Common_File.FileCopy(sXMLZBfilePath, CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, "PBZB.xml"), true);
            }
            else
            {
                CommonMessageBox.ShowWarning("招标方法文件还没有生成！");
                return false;
            }

            string strvalidwithSchemaFilePath = CommonUtils.FilePathCombine_Src("ZB", "pbzb2013.xsd");

            // The splash screen is closed before the folder dialog opens.
            PrileRia.Model.Splash.SplashScreen.EndDisplay();
            // SaveFolderPath is cleared only from this point on. The earlier returns leave the
            // caller's value unchanged.
            SaveFolderPath = "";
            FolderBrowserDialog folder = new FolderBrowserDialog();
            folder.Description = "请选择正式招标文件生成的路径";
            folder.ShowNewFolderButton = true;

            if (folder.ShowDialog() == DialogResult.OK)
            {
                // The content XML goes into PBZB as pbzb.xml, so it is packed with the PDFs and
                // drawings.
                Common_File.FileCopy(sXMLZBfilePath, str + "\\pbzb.xml", true);
                // The PBZB folder is packed into the temp folder under the name ZB. The later
                // steps expect the result at ZB.rar.
                Common_Compress.CompressRAR_ZB("", str, CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, ""), "ZB");
                //--计算满足要求的证书
                string outBstrCert = "";
                string str签名值 = "";
                string outBstrCert2 = "";
                // The signature value comes back through out. An empty value throws rather than
                // returning false.
                NJCA.DigitalSignCommon.SignFile2(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, "ZB.rar"), signSC, out str签名值);
                if (string.IsNullOrEmpty(str签名值))
                {
                    throw new Exception("生成文件数字签名DS失败！");
                }
                NJCA.DigitalSignCommon.GetCertConext2(signSC, out outBstrCert);
                NJCA.DigitalSignCommon.GetSelCertEncrypt2(enSC, out outBstrCert2);
                // The signing and encryption certificates must differ. Identical texts throw.
                if (outBstrCert.Equals(outBstrCert2))
                {
                    throw new Exception("加密证书与签名证书相同！");
                }

                string outBstrCertOU = "";
                NJCA.DigitalSignCommon.GetSelCertUnitName2(signSC, out outBstrCertOU);

                // The new signature is checked against ZB.rar with the signing certificate before
                // any output file is written.
                bool IsFileVerified = NJCA.DSVerifyCommon.FileVerify2(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, "ZB.rar"), signSC, outBstrCert, str签名值);
                if (!IsFileVerified)
                {
                    CommonMessageBox.ShowWarning("招标文件验证失败，无法生成招标文件！");
                    return false;
                }

                // The output folder name is the project name, then the section number, then a
                // yyyyMMddHHmmss timestamp, so each run gets a new folder.
                SaveFolderPath = CommonUtils.FilePathCombineFolderFullPath(folder.SelectedPath, Global_ZB._Project._BasicInfo.ProjectName + Global_ZB._Project._BasicInfo.BiaoDuanBianHao + DateTime.Now.ToString("yyyyMMddHHmmss"));
                if (!Directory.Exists(SaveFolderPath)) Directory.CreateDirectory(SaveFolderPath);

                //--创建电子文件
                if (Global_ZB._Project._IsDY)
                {
                    // A Q&A project gets an .NCF file and other projects get an .NZF file. Both
                    // names start with the section number in square brackets.
                    string strDY = SaveFolderPath + "\\[" + Global_ZB._Project._BasicInfo.BiaoDuanBianHao + "]答疑文件.NCF";
                    CreateDYF(strDY, CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, "ZB.rar"), outBstrCert, outBstrCert2, str签名值, outBstrCertOU, Global_ZB._Project._BasicInfo);
                }
                else
                {
                    string strNZF = SaveFolderPath + "\\[" + Global_ZB._Project._BasicInfo.BiaoDuanBianHao + "]招标文件电子版.NZF";
                    CreateNZF(strNZF, CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, "ZB.rar"), outBstrCert, outBstrCert2, str签名值, outBstrCertOU, Global_ZB._Project._BasicInfo);

                }
                // The control price file is produced only when its XML path is set and the file
                // exists in the temp folder.
                if (!string.IsNullOrEmpty(Global_ZB._Project._ZhaoBiaoKongZhiJia.XmlKZJFilePath))
                {
                    if (File.Exists(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, Global_ZB._Project._ZhaoBiaoKongZhiJia.XmlKZJFilePath)))
                    {

                        string strNBF = SaveFolderPath + "\\[" + Global_ZB._Project._BasicInfo.BiaoDuanBianHao + "]招标控制价电子版上传文件.NBF";
                        CreateNBF(strNBF, outBstrCert, outBstrCert2, str签名值, outBstrCertOU, Global_ZB._Project._BasicInfo, signSC);
                    }
                }

                // Success is reported once the files are written. The return values of the
                // container methods are not checked.
                CommonMessageBox.ShowInformation("招标文件生成成功！");
                return true;
            }
            else
            {
                // Cancelling the dialog returns false after ZB.rar has been prepared but before
                // anything is signed or saved.
                CommonMessageBox.ShowInformation("未选择生成文件路径");
                return false;
            }

        }
        #endregion 生成正式文件


    }
}
