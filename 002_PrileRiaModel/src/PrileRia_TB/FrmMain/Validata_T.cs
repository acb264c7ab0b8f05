/*
 * Runs the pre-submission checks on a construction bid and records each problem found as a
 * CheckMessage in the project's error list or warning list. The driver 检测施工所有页面 swaps in empty
 * lists and, when a device ID is present, reads the bidder's unit name from the signing
 * certificate. It then points the static XmlDocument fields at the bid's working XML and at the
 * downloaded company-library XML. Next it calls the page checks in a fixed order while updating a
 * splash screen. Each page check reads form values through File_TBTemp.LstVal_Get or XPath queries
 * on those shared documents and reports through 添加错误的信息 or 添加警告的信息, so the individual checks
 * depend on the driver having set that shared state first. 保存标书检查内容 is separate: it rebuilds a
 * CheckContent node in the working XML from per-page error text already stored there.
 */
using PrileRia.Model;
using PrileRia.Model.EntityCommon;
using PrileRia.Model.EntityTB;
using PrileRia.Model.NJCA;
using PrileRia.Model.Splash;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Text;
using System.Web.Security;
using System.Windows.Forms;
using System.Xml;

namespace PrileRia.Model.TB
{
    /// <summary>
    /// Every check here is static and returns nothing; results accumulate in
    /// Global_TB._Project._CheckMessage_Error and _CheckMessage_Warring, and only the driver turns
    /// them into a bool.
    /// </summary>
    public class Validata_T
    {
        /// <summary>
        /// The bid's working XML. The driver assigns Global_TB._Project.xmld_Temp to it, and
        /// XmlDocument is a reference type, so queries here run against the same object the project
        /// holds, not a separate copy.
        /// </summary>
        public static XmlDocument xmlDoc投标临时文件 = new XmlDocument();
        /// <summary>
        /// The company-library XML. The driver resets it to an empty document on each run and fills
        /// it only when the file at Str网上资料的路径 exists under the temp folder. Every cross-check
        /// against it below sits behind that same File.Exists test, so the empty document is not
        /// queried when the file is absent.
        /// </summary>
        public static XmlDocument xmlDoc网上资料 = new XmlDocument();
        /// <summary>
        /// Unit name taken from the signing certificate. While it is empty, the name-match checks
        /// in the cover, bid-letter and ID-proof pages are skipped, so a failed certificate read
        /// disables those comparisons instead of reporting mismatches.
        /// </summary>
        private static string str单位名称 = string.Empty;
        public static TreeNodeCollection TBWJTreeNodes { get; set; }
        /// <summary>
        /// Root folder for downloaded material images, set by the driver to TempFileName combined
        /// with ImageDir. The image checks look for &lt;folder combined with the first two
        /// characters of the type code&gt;\&lt;Row_ID&gt;.jpg beneath it. A check that runs before
        /// the driver sets it sees an empty string.
        /// </summary>
        public static string _strImageFolderFullPath = string.Empty;
        public int intCheckErrorCount;

        /// <summary>
        /// 施工标书的检测规则
        /// </summary>
        /// <returns></returns>
        public static bool 检测施工所有页面()
        {
            /*清空错误信息*/
            Global_TB._Project._CheckMessage_Error = new List<CheckMessage>();
            // A run starts from new, empty error and warning lists. A caller that kept a reference
            // to the previous lists still sees the old messages, and every check below appends
            // only to these new ones.
            Global_TB._Project._CheckMessage_Warring = new List<CheckMessage>();
            Global_TB._Project._CheckMessage_Error.Clear();
            Global_TB._Project._CheckMessage_Warring.Clear();

            #region 获取加密锁
            // TBR_Info.ConnectToWebService(true) is skipped only when the IsDebug app setting is
            // exactly "1". A missing setting reads as null, which is not "1", so the call happens
            // in that case too.
            if (ConfigurationManager.AppSettings["IsDebug"] != "1")
            {
                TBR_Info.ConnectToWebService(true);
            }

            // The certificate is read only when HDGetIDCommon returns a non-empty device ID. When
            // the ID is empty this block does not touch str单位名称, so it keeps whatever value an
            // earlier run left in the static field.
            if (!string.IsNullOrEmpty(HDGetIDCommon.GetDeviceID()))
            {
                try
                {
                    // Selecting the signing certificate and reading its unit name may throw. Any
                    // exception just sets the name to empty, which switches off the name
                    // comparisons instead of stopping validation.
                    DigitalSignCommon.SelectCert(Enum证书用途.签名);
                    str单位名称 = DigitalSignCommon.GetCertUnitName();
                }
                catch (Exception)
                {
                    // Reached on any exception from the certificate calls; after this the
                    // bidder-name checks only test that the fields are filled in.
                    str单位名称 = string.Empty;
                }
            }
            #endregion

            // The title and percentage text are fixed labels shown between stages; they are not
            // computed from how much work is done.
            SplashScreen.SetTitleString("正在进行文件检查");
            SplashScreen.SetCommentaryString("20%");
            SplashScreen.BeginDisplay();

            // Recreating the library document here means nothing from a previously checked bid can
            // leak into this run's cross-checks.
            xmlDoc网上资料 = new XmlDocument();
            // This must be assigned before any page check runs, because those checks query
            // xmlDoc投标临时文件 directly instead of reading the project field.
            xmlDoc投标临时文件 = Global_TB._Project.xmld_Temp;
            if (File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._BasicInfo.Str网上资料的路径))) 
            {
                // XmlDocument.Load throws on malformed XML, and nothing in this method catches it,
                // so a corrupt library file stops the whole run before any page is checked.
                xmlDoc网上资料.Load(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName,Global_TB._Project._BasicInfo.Str网上资料的路径));
            }

            // The cover check compares against str单位名称, so it has to come after the certificate
            // block above.
            验证施工投标文件封面();

            SplashScreen.SetTitleString("正在进行验证工程量清单");
            SplashScreen.SetCommentaryString("25%");
            SplashScreen.BeginDisplay();
            // The bill-of-quantities comparison runs only for bids flagged Is是否2013清单; for other
            // bids this stage adds nothing.
            if (Global_TB._Project._XiangMuInfo._BiaoShu.Is是否2013清单)
            {
                验证工程量清单2013();
            }

            SplashScreen.SetTitleString("正在进行文件检查");
            SplashScreen.SetCommentaryString("30%");
            SplashScreen.BeginDisplay();

            // These four page checks run unconditionally. 验证施工投标信息页面的内容 also resets and fills two
            // name fields in _BasicInfo as a side effect, so code that reads those fields relies
            // on this call.
            验证施工投标信息页面的内容();
            验证施工投标函及投标函附录();
            验证施工法定代表人身份证明及授权委托书();
            验证联合体协议书();

            SplashScreen.SetTitleString("正在进行文件检查");
            SplashScreen.SetCommentaryString("40%");
            SplashScreen.BeginDisplay();

            // The guarantee check only looks for an uploaded file; the amount itself is checked on
            // the basic-info page above.
            验证施工投标保证金();

            // This is set before the construction-organization, personnel and qualification
            // checks, which build image paths under it. The cover, bill and bid-letter checks run
            // earlier and never use it.
            _strImageFolderFullPath = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "ImageDir");

            // The construction-organization section is checked only when the tender says it must
            // be prepared.
            if (Global_TB._Project._XiangMuInfo._BiaoShu.Is施工组织设计是否要求编制)
            {
                验证施工组织设计();
            }

            SplashScreen.SetTitleString("正在进行文件检查");
            SplashScreen.SetCommentaryString("50%");
            SplashScreen.BeginDisplay();

            // The personnel check runs for every bid. It reads the working XML and, when the
            // library file exists, the library XML as well.
            验证项目管理机构组成();

                              
                // Str资格审查方式 "1" selects the qualification-material check and, when Str招标方式 is also
                // "Q", the post-qualification performance check. "0" together with "Q" selects
                // only the pre-qualification performance check. Every other combination runs
                // neither block; for example "0" with any method other than "Q" skips both.
                if (Global_TB._Project._XiangMuInfo._BiaoShu.Str资格审查方式 == "1")//资格后审
                {
                    验证资格审查资料();
                    if (Global_TB._Project._XiangMuInfo._BiaoShu.Str招标方式 == "Q")
                    {
                        验证资格后审业绩资料();
                    }
                }
                else if (Global_TB._Project._XiangMuInfo._BiaoShu.Str资格审查方式 == "0" && Global_TB._Project._XiangMuInfo._BiaoShu.Str招标方式 == "Q")//资格预审
                {
                    // This check reads both the working XML and, when present, the library XML,
                    // using the _strImageFolderFullPath set above.
                    验证资格预审业绩资料();
                }

                // The award-material upload is checked independently of the qualification mode
                // whenever the tender sets Str是否评定分离.
                if (Global_TB._Project._XiangMuInfo._BiaoShu.Str是否评定分离)
                {
                    验证定标材料();
                }
         

            SplashScreen.SetTitleString("正在进行文件检查");
            SplashScreen.SetCommentaryString("70%");
            SplashScreen.BeginDisplay();

            // Returns false when anything was recorded, warnings included, so a bid with only
            // warnings still reports failure. True means both lists ended empty.
            if (Global_TB._Project._CheckMessage_Error.Count > 0 || Global_TB._Project._CheckMessage_Warring.Count > 0)
                return false;
            else
                return true;
        }


        #region 施工通用方法
        /// <summary>
        /// 清空错误信息
        /// </summary>
        public static void 清空错误信息()
        {
            // Empties the existing lists in place, unlike the driver, which swaps in new lists. It
            // needs both lists to be non-null already.
            Global_TB._Project._CheckMessage_Error.Clear();
            Global_TB._Project._CheckMessage_Warring.Clear();
        }

        /// <summary>
        /// Builds one CheckMessage from page ID, page name, text and optional control ID and
        /// appends it to the error list. Nothing is deduplicated, so the same problem found by two
        /// checks appears twice.
        /// </summary>
        public static void 添加错误的信息(string str页面ID, string str页面名称, string str错误信息, string str控件ID = null)
        {
            CheckMessage v_cm = new CheckMessage()
            {
                Str页面ID = str页面ID,
                PageName = str页面名称,
                ErrorDetail = str错误信息,
                Str控件ID = str控件ID
            };

            // The control ID lets the message point at a specific input. Callers that pass none
            // leave it null.
            Global_TB._Project._CheckMessage_Error.Add(v_cm);
        }

        /// <summary>
        /// Same shape as 添加错误的信息 but appends to the warning list. The driver still counts warnings
        /// as a failed check.
        /// </summary>
        public static void 添加警告的信息(string str页面ID, string str页面名称, string str警告信息, string str控件ID = null)
        {
            CheckMessage v_cm = new CheckMessage()
            {

                Str页面ID = str页面ID,
                PageName = str页面名称,
                ErrorDetail = str警告信息,
                Str控件ID = str控件ID,

            };
            // Several callers omit the control ID for warnings, so those entries carry a null
            // Str控件ID.
            Global_TB._Project._CheckMessage_Warring.Add(v_cm);
        }
        #endregion

        #region 01投标文件封面
        /// <summary>
        /// 验证投标文件封面
        /// </summary>
        public static void 验证施工投标文件封面()
        {
            //投标文件封面
            string str_Value = File_TBTemp.LstVal_Get("input01001ProjectName");

            // A cover field counts as missing when LstVal_Get returns null, an empty string or
            // only whitespace. Each missing field adds one error on page "01", tagged with that
            // field's own control ID.
            if (string.IsNullOrEmpty(str_Value) || str_Value.Trim() == "")
            {
                添加错误的信息("01", "投标文件封面", "项目名称没有填写！", "input01001ProjectName");
            }

            // Each field is checked on its own, so a cover with three blank fields yields three
            // separate errors.
            str_Value = File_TBTemp.LstVal_Get("input01002ProjectNo");
            if (string.IsNullOrEmpty(str_Value) || str_Value.Trim() == "")
            {
                添加错误的信息("01", "投标文件封面", "项目编号没有填写！", "input01002ProjectNo");
            }

            // The bidder name is the only cover field with a second rule: the certificate-name
            // comparison below.
            str_Value = File_TBTemp.LstVal_Get("input01003TouBiaoRen");
            if (string.IsNullOrEmpty(str_Value) || str_Value.Trim() == "")
            {
                添加错误的信息("01", "投标文件封面", "投标人没有填写！", "input01003TouBiaoRen");
            }
            else
            {
                // Compared exactly and without trimming, and only when a unit name was read from
                // the certificate. Example: with the certificate name "ABC", the entry "ABC " with
                // a trailing space gives a mismatch error, while "ABC" passes.
                if (!string.IsNullOrEmpty(str单位名称) && str_Value != str单位名称)
                {
                    添加错误的信息("01", "投标文件封面", "投标人名称与加密锁内的企业名称不一致！", "input01003TouBiaoRen");
                }
            }

            // A blank value adds an error; any non-blank text is accepted here without further
            // checks.
            str_Value = File_TBTemp.LstVal_Get("input01004FaDingRen");
            if (string.IsNullOrEmpty(str_Value) || str_Value.Trim() == "")
            {
                添加错误的信息("01", "投标文件封面", "法定代表人或其委托代理人没有填写！", "input01004FaDingRen");
            }

            // The date is only tested for presence; its format is not parsed here.
            str_Value = File_TBTemp.LstVal_Get("input01005TouBiaoDate");
            if (string.IsNullOrEmpty(str_Value) || str_Value.Trim() == "")
            {
                添加错误的信息("01", "投标文件封面", "日期没有填写！", "input01005TouBiaoDate");
            }
        }
        #endregion

        #region 05工程量清单
        /// <summary>
        /// 验证工程量清单（2013版）
        /// </summary>
        public static void 验证工程量清单2013()
        {
            // Path of the priced bill-of-quantities XML under the project's temp folder. If no
            // file is there, this is the only case that returns early with a specific error.
            string str文件路径 = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._ComBidGclQdFile.Xml_FileFullPath);
            // Passed by ref to the checker, which may change it. Nothing in this method reads it
            // afterwards.
            bool v是否使用现行验证 = true;
            
            try
            {
                // A missing bill file adds the not-uploaded error and returns; the finally block
                // still runs GC.Collect on the way out.
                if (!File.Exists(str文件路径))
                {
                    添加错误的信息("5", "已标价工程量清单", "工程量清单未上传！", "GongChengLiangQD");
                    return;
                }
                else
                {
                    // The comparison needs the tender's evaluation XML under 招标文件. When that file
                    // is absent the method finishes without adding any message, so the bill passes
                    // this stage.
                    if (File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "招标文件\\" + Global_TB._Project._ZBFile.PBZB_FileFullPath)))
                    {
                        CheckQdImpl v_CheckQD = new CheckQdImpl();
                        XmlDocument docZb = new XmlDocument();
                        // Both the tender XML and the bid bill are loaded whole. Malformed XML
                        // throws and is reported by the catch below as a single generic error.
                        docZb.Load(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "招标文件\\" + Global_TB._Project._ZBFile.PBZB_FileFullPath));
                        XmlDocument docTb = new XmlDocument();
                        docTb.Load(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._ComBidGclQdFile.Xml_FileFullPath));

                        // Takes the first Dwgcxx under Dxgcxx. If that node or its SoftName
                        // attribute is absent, the access throws and the catch records the generic
                        // validation error.
                        XmlNode docNode = docTb.SelectSingleNode("/JingJiBiao/Dxgcxx/Dwgcxx");
                        string strType = "";
                        // Maps the pricing software's name to a code from "1" to "6"; a name not
                        // in the list leaves strType empty.
                        switch (docNode.Attributes["SoftName"].Value)
                        {
                            case "南京未来高新技术有限公司":
                                strType = "1";
                                break;
                            case "无锡艾思博科技有限公司":
                                strType = "2";
                                break;
                            case "江苏国泰新点软件有限公司":
                                strType = "3";
                                break;
                            case "广联达软件股份有限公司":
                                strType = "4";
                                break;
                            case "日新月":
                                strType = "5";
                                break;
                            case "南京成标软件有限公司":
                                strType = "6";
                                break;
                            default:
                                break;
                        }

                        // Filled by the checker with one XmlError per problem it finds; an empty
                        // list means the bill matched the tender.
                        List<XmlError> lstRes = new List<XmlError>();
                        // CheckQdImpl.验证工程量清单2013 compares the bid bill against the tender XML and
                        // reports through lstRes and the ref flag.
                        v_CheckQD.验证工程量清单2013(docTb,docZb,ref lstRes,ref v是否使用现行验证);

                        if (lstRes.Count > 0)
                        {
                            // Each XmlError becomes its own error on page "5", with unit name,
                            // cause, item and prompt joined into one line in that order.
                            foreach (var re in lstRes)
                            {
                                添加错误的信息("5", "已标价工程量清单", "工程：" + re.DWName + " 原因：" + re.Cause + " 事项：" + re.Item + " 错误：" + re.Prompt, "GongChengLiangQD");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception shows a warning dialog and also records one error, so a crash
                // during the comparison still makes the driver return false.
                CommonMessageBox.ShowWarning("工程量清单验证出错", ex);
                添加错误的信息("5", "已标价工程量清单", "工程量清单验证出错！", "GongChengLiangQD");
            }
            finally
            {
                // Runs on every exit path, after the early return and after exceptions alike.
                GC.Collect();
            }
        }

        /// <summary>
        /// 工程量清单的版本验证
        /// </summary>
        /// <param name="xmlDoc投标清单"></param>
        /// <param name="str标段编号"></param>
        /// <returns></returns>
        public static bool 工程量清单的版本验证(XmlDocument xmlDoc投标清单, string str标段编号, ref StringBuilder errorInfo)
        {
            // Collects problems in errorInfo, one line ending in \n each, and returns false if any
            // test fails. Most failures do not stop the checks, so the caller sees all of them; a
            // mismatched section number is the one case that returns at once.
            bool v_IsCorrect = true;
            try
            {
                //核对清单版本、项目编号和标段编号
                XmlNode xnJingJiBiao = xmlDoc投标清单.SelectSingleNode("/XiangMuInfo/JingJiBiao");
                #region 旧版投标清单
                // A missing BiaoDuanNO attribute is noted and checking continues. When present, it
                // must equal str标段编号 after trimming both, so " 001" and "001 " match.
                if (xnJingJiBiao.Attributes["BiaoDuanNO"] == null)
                {
                    v_IsCorrect = false;
                    errorInfo.Append("项目编号节点不存在！\n");
                }
                else
                {
                    // A mismatch returns immediately, so no further attribute or unit checks are
                    // made for a bill that belongs to another section.
                    if (!str标段编号.Trim().Equals(xnJingJiBiao.Attributes["BiaoDuanNO"].InnerText.Trim()))
                    {
                        v_IsCorrect = false;
                        errorInfo.Append("清单项目编号与招标文件项目编号不一致！\n");
                        return v_IsCorrect;
                    }
                }
                #endregion

                // The current project's Is是否2013清单 flag, not anything in the bill itself, decides
                // which of the two layouts is checked.
                if (Global_TB._Project._XiangMuInfo._BiaoShu.Is是否2013清单)
                {
                    #region 新版投标清单

                    // In the 2013 layout the bidder attributes sit on the TouBiaoXx child. If that
                    // child is missing, the attribute access throws and the catch turns it into
                    // false with the exception message appended.
                    XmlNode xnTouBiaoXx = xnJingJiBiao.SelectSingleNode("TouBiaoXx");

                    if (xnTouBiaoXx.Attributes["TbrDb"] == null)
                    {
                        v_IsCorrect = false;
                        errorInfo.Append("投标人法定代表或其授权人节点不存在！\n");
                    }

                    // Only the presence of a Dxgcxx child is tested here; its units are checked in
                    // the loop below.
                    if (xnJingJiBiao.SelectSingleNode("Dxgcxx") == null)
                    {
                        v_IsCorrect = false;
                        errorInfo.Append("单项工程节点不存在！\n");
                    }

                    if (xnTouBiaoXx.Attributes["Tbr"] == null)
                    {
                        v_IsCorrect = false;
                        errorInfo.Append("投标人节点不存在！\n");
                    }


                    if (xnTouBiaoXx.Attributes["Zbdlf"] == null)
                    {
                        errorInfo.Append("招标代理费节点不存在！\n");
                        v_IsCorrect = false;
                    }

                    // Each Dwgcxx under Dxgcxx is one unit project. Both DogNum and MachineKey
                    // must exist, be non-blank after trimming, and differ from the fixed
                    // not-detected texts compared below.
                    XmlNodeList xnlDxgcxx = xnJingJiBiao.SelectNodes("Dxgcxx/Dwgcxx");
                    foreach (XmlNode xn单位工程 in xnlDxgcxx)
                    {

                        // The three DogNum outcomes are attribute missing, blank after trimming,
                        // or equal to the fixed not-detected text. Each adds one line naming the
                        // unit from its Dwgcmc attribute, which must also exist, otherwise the
                        // catch ends the method.
                        if (xn单位工程.Attributes["DogNum"] == null)
                        {
                            errorInfo.Append("单位工程名称[" + xn单位工程.Attributes["Dwgcmc"].Value.ToString()
                                + "]DogNum节点不存在！\n");
                            v_IsCorrect = false;
                        }
                        else if (string.IsNullOrEmpty(xn单位工程.Attributes["DogNum"].Value.Trim()))
                        {
                            errorInfo.Append("单位工程名称[" + xn单位工程.Attributes["Dwgcmc"].Value.ToString()
                               + "]未检测到加密锁号码！\n");
                            v_IsCorrect = false;
                        }
                        else
                        {
                            if (xn单位工程.Attributes["DogNum"].Value.Trim() == "未检测到加密锁号码")
                            {
                                errorInfo.Append("单位工程名称[" + xn单位工程.Attributes["Dwgcmc"].Value.ToString()
                               + "]未检测到加密锁号码！\n");
                                v_IsCorrect = false;
                            }
                        }

                        // MachineKey goes through the same three-way test as DogNum. A unit
                        // failing both gets two lines.
                        if (xn单位工程.Attributes["MachineKey"] == null)
                        {
                            errorInfo.Append("单位工程名称[" + xn单位工程.Attributes["Dwgcmc"].Value.ToString()
                              + "]MachineKey节点不存在！\n");
                            v_IsCorrect = false;
                        }
                        else if (string.IsNullOrEmpty(xn单位工程.Attributes["MachineKey"].Value.Trim()))
                        {
                            errorInfo.Append("单位工程名称[" + xn单位工程.Attributes["Dwgcmc"].Value.ToString()
                              + "]未检测到Mac地址的！\n");
                            v_IsCorrect = false;
                        }
                        else
                        {
                            if (xn单位工程.Attributes["MachineKey"].Value.Trim() == "未检测到Mac地址")
                            {
                                errorInfo.Append("单位工程名称[" + xn单位工程.Attributes["Dwgcmc"].Value.ToString()
                              + "]未检测到Mac地址的！\n");
                                v_IsCorrect = false;
                            }
                        }
                    }

                    #endregion
                }
                else 
                {
                    #region 旧版投标清单
                    // The older layout keeps these attributes directly on JingJiBiao and lists
                    // units as Gcxx children instead of Dxgcxx/Dwgcxx.
                    if (xnJingJiBiao.Attributes["TbrDb"] == null)
                    {
                        v_IsCorrect = false;
                        errorInfo.Append("投标人法定代表或其授权人节点不存在！\n");
                    }

                    if (xnJingJiBiao.Attributes["Dxgcmc"] == null)
                    {
                        v_IsCorrect = false;
                        errorInfo.Append("单项工程名称节点不存在！\n");
                    }

                    if (xnJingJiBiao.Attributes["Tbr"] == null)
                    {
                        v_IsCorrect = false;
                        errorInfo.Append("投标人节点不存在！\n");
                    }
                    // TouBiaoXx is looked up by absolute path here. If the node is missing, the
                    // attribute access throws and the catch below handles it.
                    XmlNode xnTouBiaoXx = xmlDoc投标清单.SelectSingleNode("/XiangMuInfo/JingJiBiao/TouBiaoXx");
                    if (xnTouBiaoXx.Attributes["Zbdlf"] == null)
                    {
                        errorInfo.Append("招标代理费节点不存在！\n");
                        v_IsCorrect = false;
                    }
                    // Units in the older layout are JingJiBiao/Gcxx nodes, checked with the same
                    // DogNum and MachineKey rules as the 2013 layout.
                    XmlNodeList xnlDxgcxx = xmlDoc投标清单.SelectNodes("/XiangMuInfo/JingJiBiao/Gcxx");
                    foreach (XmlNode xn单位工程 in xnlDxgcxx)
                    {

                        if (xn单位工程.Attributes["DogNum"] == null)
                        {
                            errorInfo.Append("单位工程名称[" + xn单位工程.Attributes["Dwgcmc"].Value.ToString()
                                + "]DogNum节点不存在！\n");
                            v_IsCorrect = false;
                        }
                        else if (string.IsNullOrEmpty(xn单位工程.Attributes["DogNum"].Value.Trim()))
                        {
                            errorInfo.Append("单位工程名称[" + xn单位工程.Attributes["Dwgcmc"].Value.ToString()
                               + "]未检测到加密锁号码！\n");
                            v_IsCorrect = false;
                        }
                        else
                        {
                            if (xn单位工程.Attributes["DogNum"].Value.Trim() == "未检测到加密锁号码")
                            {
                                errorInfo.Append("单位工程名称[" + xn单位工程.Attributes["Dwgcmc"].Value.ToString()
                               + "]未检测到加密锁号码！\n");
                                v_IsCorrect = false;
                            }
                        }

                        if (xn单位工程.Attributes["MachineKey"] == null)
                        {
                            errorInfo.Append("单位工程名称[" + xn单位工程.Attributes["Dwgcmc"].Value.ToString()
                              + "]MachineKey节点不存在！\n");
                            v_IsCorrect = false;
                        }
                        else if (string.IsNullOrEmpty(xn单位工程.Attributes["MachineKey"].Value.Trim()))
                        {
                            errorInfo.Append("单位工程名称[" + xn单位工程.Attributes["Dwgcmc"].Value.ToString()
                              + "]未检测到Mac地址的！\n");
                            v_IsCorrect = false;
                        }
                        else
                        {
                            if (xn单位工程.Attributes["MachineKey"].Value.Trim() == "未检测到Mac地址")
                            {
                                errorInfo.Append("单位工程名称[" + xn单位工程.Attributes["Dwgcmc"].Value.ToString()
                              + "]未检测到Mac地址的！\n");
                                v_IsCorrect = false;
                            }
                        }
                    }
                    #endregion
                }
            }
            catch (Exception e)
            {
                // Any exception, including a missing node, gives false with the exception message
                // appended without a trailing newline.
                v_IsCorrect = false;
                errorInfo.Append(e.Message);
            }

            // True only when none of the tests above appended a line.
            return v_IsCorrect;
        }

        public static void 判断造价锁号是否存在(string str加密锁锁号,string str加密锁类型)
        {
            // Sends the lock type, the raw lock number and a hashed form of it to the service. The
            // only output is informational dialogs; nothing is added to the check lists.
            string str_神州租车加密机0 = str加密锁锁号;
            // FormsAuthentication.HashPasswordForStoringInConfigFile with "MD5" returns the MD5
            // digest of the lock number with a fixed suffix appended, as an uppercase hex string.
            string str_神州租车加密机1 = FormsAuthentication.HashPasswordForStoringInConfigFile(str加密锁锁号 + "YOUR_SALT", "MD5");

            // The service URL comes from the DogServiceUrl app setting.
            string url = System.Configuration.ConfigurationManager.AppSettings["DogServiceUrl"];
            object[] param = new object[] { str加密锁类型, str_神州租车加密机0, str_神州租车加密机1 };
            // WebServiceHelper.InvokeWebService calls GetDogNum_Exist with the three parameters in
            // the order type, raw number, hash.
            object obj = WebServiceHelper.InvokeWebService(url, "GetDogNum_Exist", param);

            // A null reply is treated as "could not verify": the user is told the check was not
            // possible and that bid preparation is unaffected.
            if (obj == null)
            {
                CommonMessageBox.ShowMessage("无法核验你单位所使用的计价软件是否经该软件供应商授权许可，目前标书制作暂不受授权许可影响，可正常参加投标活动。");
            }
            else
            {
                bool v_IsTrue = false;
                // A non-null reply is cast to bool, so a reply of any other type throws
                // InvalidCastException here.
                if (obj != null)
                    v_IsTrue = (bool)obj;

                // A false reply gives the not-authorized message; that text also says bidding can
                // continue.
                if (!v_IsTrue)
                    CommonMessageBox.ShowMessage("经核验，你单位所使用的计价软件未经该软件供应商授权许可，请及时与有关计价软件供应商进行联系解决，目前标书制作暂不受授权许可影响，可正常参加投标活动");
            }

        }

        #endregion

        #region 06投标文件格式
        #region 06-1施工组织设计
        /// <summary>
        /// 施工投标信息页面
        /// </summary>
        public static void 验证施工投标信息页面的内容()
        {
            // Page "0" holds the basic bid info. Besides adding messages, this method resets and
            // then fills Str法定代表人或其授权委托人 and Str技术负责人 in _BasicInfo, so later code that reads
            // those fields depends on it having run.
            string str_pageID = "0"; //页面ID
            string str_PageName = "投标基本信息"; //页面名称
            string str_ErrorDetail;//错误的细节
            string str_Value; //临时变量

            //工期
            str_Value = File_TBTemp.LstVal_Get("GongQi");

            // The duration must be present and a non-negative whole number.
            if (string.IsNullOrEmpty(str_Value) || str_Value.Trim() == "")
            {
                str_ErrorDetail = "工期（日历天）没有填写！";
                添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "GongQi");
            }
            else
            {
                int v_Value = 0;

                // A non-integer value gives one error. A failed TryParse leaves v_Value at 0, so
                // the negative test below cannot also fire. Example: "12.5" gives only the
                // must-be-integer error, and "-3" gives only the negative error.
                if (!int.TryParse(str_Value.Trim(), out v_Value))
                {
                    str_ErrorDetail = "工期（日历天）必须是整数！";
                    添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "GongQi");
                }

                if (v_Value < 0)
                {
                    str_ErrorDetail = "工期（日历天）不能小于0！";
                    添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "GongQi");
                }
            }

            // The guarantee amount follows the same present, numeric, non-negative pattern, parsed
            // as decimal.
            str_Value = File_TBTemp.LstVal_Get("TBBZJ");

            if (string.IsNullOrEmpty(str_Value) || str_Value.Trim() == "")
            {
                str_ErrorDetail = "投标保证金（元）没有填写！";
                添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "TBBZJ");
            }
            else
            {
                decimal v_Value = 0;

                // Commas are removed first, so "1,000,000" parses as 1000000. As with the
                // duration, a failed parse leaves 0 and skips the negative test.
                if (!decimal.TryParse(str_Value.Trim().Replace(",", ""), out v_Value))
                {
                    str_ErrorDetail = "投标保证金（元）必须是数值！";
                    添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "TBBZJ");
                }

                if (v_Value < 0)
                {
                    str_ErrorDetail = "投标保证金（元）不能小于0！";
                    添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "TBBZJ");
                }
            }

            // The guarantee type is a selection whose unselected state is "0".
            str_Value = File_TBTemp.LstVal_Get("DBLX");

            // Unselected means empty or exactly "0" after trimming. A whitespace-only value is not
            // caught: "  " is not empty, and its trimmed form "" is not "0".
            if (string.IsNullOrEmpty(str_Value) || str_Value.Trim() == "0")
            {
                str_ErrorDetail = "担保类型没有选择！";
                添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "DBLX");
            }

            // The project lead must be filled in, and a filled value is then compared with two
            // other sources.
            str_Value = File_TBTemp.LstVal_Get("XMJL");

            if (string.IsNullOrEmpty(str_Value) || str_Value.Trim() == "")
            {
                str_ErrorDetail = "项目负责人没有填写！";
                添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "XMJL");
            }
            else
            {
                // The lead must match the name in the bid letter (input378XMFZR), with both sides
                // trimmed. A null bid-letter value counts as a mismatch.
                string v_xmfzr = File_TBTemp.LstVal_Get("input378XMFZR");

                if (v_xmfzr == null || !str_Value.Trim().Equals(v_xmfzr.Trim()))
                {
                    str_ErrorDetail = "项目负责人名称与投标函中的项目负责人名称不一致！";
                    添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "XMJL");
                }

                // The lead must also match the first PMName under NetBaseZiLiao/PMListInfo in the
                // working XML. If that node does not exist, this is reported as a mismatch too.
                XmlNode v_xml_xmfzr = xmlDoc投标临时文件.SelectSingleNode("/XiangMuInfo/NetBaseZiLiao/PMListInfo/PMName");
                if (v_xml_xmfzr == null || !str_Value.Trim().Equals(v_xml_xmfzr.InnerText.Trim()))
                {
                    str_ErrorDetail = "项目负责人名称与项目管理机构中【项目负责人资料】的项目负责人名称不一致！";
                    添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "XMJL");
                }

            }



            // Cleared first, so a name from an earlier run cannot remain when neither branch below
            // assigns one.
            Global_TB._Project._BasicInfo.Str法定代表人或其授权委托人 = string.Empty;
            // The representative name, the agent name and the on-site-type setting together decide
            // which name ends up in Str法定代表人或其授权委托人.
            str_Value = File_TBTemp.LstVal_Get("FaDingDBR");

            if (string.IsNullOrEmpty(str_Value) || str_Value.Trim() == "")
            {
                str_ErrorDetail = "法定代表人没有填写！";
                添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "FaDingDBR");
            }
            else
            {
                // When Str需要人员到场类型 is "1", the legal representative's name is stored. When the
                // type is null, empty or "0", the agent's name below is stored instead, and any
                // other value stores neither.
                if (!string.IsNullOrEmpty(Global_TB._Project._XiangMuInfo._BiaoShu.Str需要人员到场类型) && Global_TB._Project._XiangMuInfo._BiaoShu.Str需要人员到场类型 == "1")
                {
                    Global_TB._Project._BasicInfo.Str法定代表人或其授权委托人 = str_Value.Trim();
                }
            }

            // The agent name is required on its own, regardless of which name the on-site type
            // picks.
            str_Value = File_TBTemp.LstVal_Get("ShouQuWeiTuoRen");
            if (string.IsNullOrEmpty(str_Value) || str_Value.Trim() == "")
            {
                str_ErrorDetail = "授权委托人没有填写！";
                添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "ShouQuWeiTuoRen");
            }
            else
            {
                // For a null, empty or "0" type the agent's trimmed name replaces the field
                // cleared above.
                if (string.IsNullOrEmpty(Global_TB._Project._XiangMuInfo._BiaoShu.Str需要人员到场类型) || Global_TB._Project._XiangMuInfo._BiaoShu.Str需要人员到场类型 == "0")
                {
                    Global_TB._Project._BasicInfo.Str法定代表人或其授权委托人 = str_Value.Trim();
                }
            }

            // The technical lead is not required. It is copied, trimmed, when LstVal_Get returns a
            // value, and stays empty when it returns null.
            Global_TB._Project._BasicInfo.Str技术负责人 = string.Empty;
            str_Value = File_TBTemp.LstVal_Get("JiShuFuZeRen");
            if (str_Value != null)
            {
                Global_TB._Project._BasicInfo.Str技术负责人 = str_Value.Trim();
            }
        }

        /// <summary>
        /// 验证投标函及投标函附录
        /// </summary>
        public static void 验证施工投标函及投标函附录()
        {
            CheckMessage v_cm = new CheckMessage("1", "投标函及投标函附录");
            string str_Value;
            #region 投标总价
            try
            {
                // Both totals have commas stripped and go through Convert.ToDecimal. A null field,
                // empty text or unparsable text throws, and the catch reports the same mismatch
                // error, so a blank total reads as "not equal". decimal equality ignores scale, so
                // "100.0" and "100" match.
                decimal v_1 = Convert.ToDecimal(File_TBTemp.LstVal_Get("TBZJ").Replace(",", ""));
                
                decimal v_2 = Convert.ToDecimal(File_TBTemp.LstVal_Get("input373BaoJia").Replace(",", ""));
                if (!v_1.Equals(v_2))
                {
                    添加错误的信息("1", "投标函及投标函附录", "投标函及投标函附录中的投标总价与投标信息中的投标总价不一致！", "input373BaoJia");
                }
            }
            catch
            {
                添加错误的信息("1", "投标函及投标函附录", "投标函及投标函附录中的投标总价与投标信息中的投标总价不一致！", "input373BaoJia");
            }

            #endregion

            #region 投标人
            // The bidder name here is trimmed before the comparison with the certificate name, so
            // "ABC " passes on this page but fails on the cover.
            str_Value = File_TBTemp.LstVal_Get("input380TBR");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                添加错误的信息("1", "投标函及投标函附录", "投标人没有填写！", "input380TBR");
            }
            else
            {
                // The comparison is skipped while no certificate name is available, leaving only
                // the presence check.
                if (!string.IsNullOrEmpty(str单位名称) && str_Value.Trim() != str单位名称)
                {
                    添加错误的信息("1", "投标函及投标函附录", "投标人名称与加密锁内的企业名称不一致！", "input380TBR");
                }
            }
            #endregion

            #region 项目负责人
            // Unlike the basic-info page, this lead is compared only with the project-management
            // XML and not with the basic-info value.
            str_Value = File_TBTemp.LstVal_Get("input378XMFZR");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                添加错误的信息("1", "投标函及投标函附录", "项目负责人名称没有填写！", "input378XMFZR");
            }

            else
            {
                // Only the entered name is trimmed; PMName's InnerText is compared as it is
                // stored. A missing PMName node counts as a mismatch.
                XmlNode v_xml_xmfzr = xmlDoc投标临时文件.SelectSingleNode("/XiangMuInfo/NetBaseZiLiao/PMListInfo/PMName");
                if (v_xml_xmfzr == null || !str_Value.Trim().Equals(v_xml_xmfzr.InnerText.ToString()))
                {
                    添加错误的信息("1", "投标函及投标函附录", "项目负责人名称与项目管理机构中【项目负责人资料】的项目负责人名称不一致！", "input378XMFZR");
                }

            }
            #endregion


            #region 法人
            // Required: a blank or missing value is an error on page "1".
            str_Value = File_TBTemp.LstVal_Get("input381FaRen");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                添加错误的信息("1", "投标函及投标函附录", "法定代表人或其委托代理人没有填写！", "input381FaRen");
            }
            #endregion


            #region 地址
            str_Value = File_TBTemp.LstVal_Get("input382Address");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                添加错误的信息("1", "投标函及投标函附录", "地址没有填写！", "input382Address");
            }
            #endregion

            #region 网址
            // Web address, phone, fax, postcode and letter date give warnings, not errors, when
            // blank; the driver still returns false when any warning exists.
            str_Value = File_TBTemp.LstVal_Get("input383Web");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                添加警告的信息("1", "投标函及投标函附录", "网址没有填写！", "input383Web");
            }
            #endregion

            #region 电话
            // Like the web address, a missing phone number only produces a warning.
            str_Value = File_TBTemp.LstVal_Get("input384Tel");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                添加警告的信息("1", "投标函及投标函附录", "电话没有填写！", "input384Tel");
            }
            #endregion

            #region 传真
            str_Value = File_TBTemp.LstVal_Get("input385Fax");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                添加警告的信息("1", "投标函及投标函附录", "传真没有填写！", "input385Fax");
            }
            #endregion

            #region 邮编
            str_Value = File_TBTemp.LstVal_Get("input386YB");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                添加警告的信息("1", "投标函及投标函附录", "邮政编码没有填写！", "input386YB");
            }
            #endregion

            #region 日期
            // The letter date is tested for presence only, as a warning.
            str_Value = File_TBTemp.LstVal_Get("input387Date");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                添加警告的信息("1", "投标函及投标函附录", "投标函日期没有填写！", "input387Date");
            }
            #endregion

            #region 承诺日期
            // This warning is filed under page ID "2" while its page name is the bid-letter page,
            // so it groups with page "2" wherever entries are grouped by ID.
            str_Value = File_TBTemp.LstVal_Get("input201113Date");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                添加警告的信息("2", "投标函及投标函附录", "施工现场大气污染防治措施承诺书-承诺日期没有填写！", "input201113Date");
            }
            #endregion

        }

        /// <summary>
        /// 验证施工法定代表人身份证明及授权委托书
        /// </summary>
        public static void 验证施工法定代表人身份证明及授权委托书()
        {
            CheckMessage v_cm = new CheckMessage("2", "法人身份证明和授权委托书");
            string str_Value;

            #region 投标人
            // The three name fields are checked only when LstVal_Get returns non-null, so a field
            // absent from the form is skipped. A present but blank value is an error. A trimmed
            // value that differs from a non-empty certificate name is a mismatch error.
            str_Value = File_TBTemp.LstVal_Get("input390TBRName");
            if (str_Value != null)
            {
                if (string.IsNullOrEmpty(str_Value.Trim()))
                {
                    添加错误的信息("2", "法人身份证明和授权委托书", "投标人名称没有填写！", "input390TBRName");
                }
                else
                {
                    if (!string.IsNullOrEmpty(str单位名称) && str单位名称 != str_Value.Trim())
                    {
                        添加错误的信息("2", "法人身份证明和授权委托书", "投标人名称与加密锁内的企业名称不一致！", "input390TBRName");
                    }
                }
            }

            #endregion

            #region 法人
            // input397FaRen goes through the same blank and certificate-name comparison as the two
            // bidder-name fields, with the same messages.
            str_Value = File_TBTemp.LstVal_Get("input397FaRen");
            if (str_Value != null)
            {
                if (string.IsNullOrEmpty(str_Value.Trim()))
                {
                    添加错误的信息("2", "法人身份证明和授权委托书", "投标人名称没有填写！", "input397FaRen");
                }
                else
                {
                    if (!string.IsNullOrEmpty(str单位名称) && str单位名称 != str_Value.Trim())
                    {
                        添加错误的信息("2", "法人身份证明和授权委托书", "投标人名称与加密锁内的企业名称不一致！", "input397FaRen");
                    }
                }

            }
            #endregion

            #region 投标人
            // This third name field follows the same rules; a form that has all three present can
            // get three mismatch errors for one wrong name.
            str_Value = File_TBTemp.LstVal_Get("input399UnitName");
            if (str_Value != null)
            {
                if (string.IsNullOrEmpty(str_Value.Trim()))
                {
                    添加错误的信息("2", "法人身份证明和授权委托书", "投标人名称没有填写！", "input399UnitName");
                }
                else
                {
                    if (!string.IsNullOrEmpty(str单位名称) && str单位名称 != str_Value.Trim())
                    {
                        添加错误的信息("2", "法人身份证明和授权委托书", "投标人名称与加密锁内的企业名称不一致！", "input399UnitName");
                    }
                }
            }
            #endregion

            #region 投标人地址
            // From here on, null and blank values are treated alike, and each adds an error on
            // page "2".
            str_Value = File_TBTemp.LstVal_Get("input391Address");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                添加错误的信息("2", "法人身份证明和授权委托书", "投标人地址没有填写！", "input391Address");
            }
            #endregion

            #region 投标人姓名
            str_Value = File_TBTemp.LstVal_Get("input392Name");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                添加错误的信息("2", "法人身份证明和授权委托书", "投标人姓名没有填写！", "input392Name");
            }
            #endregion

            #region 性别
            str_Value = File_TBTemp.LstVal_Get("input393Sex");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                添加错误的信息("2", "法人身份证明和授权委托书", "投标人性别没有填写！", "input393Sex");
            }
            #endregion

            #region 年龄
            str_Value = File_TBTemp.LstVal_Get("input394Age");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                添加错误的信息("2", "法人身份证明和授权委托书", "投标人年龄没有填写！", "input394Age");
            }
            #endregion

            #region 职务
            str_Value = File_TBTemp.LstVal_Get("input395Post");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                添加错误的信息("2", "法人身份证明和授权委托书", "投标人职务没有填写！", "input395Post");
            }
            #endregion

            #region 身份证号码
            str_Value = File_TBTemp.LstVal_Get("input396ID");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                添加错误的信息("2", "法人身份证明和授权委托书", "投标人身份证号码没有填写！", "input396ID");
            }
            #endregion

            #region 姓名（授权）
            // The remaining fields are only tested for presence; no ID-number format or date
            // format is checked.
            str_Value = File_TBTemp.LstVal_Get("input398SelfName");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                添加错误的信息("2", "法人身份证明和授权委托书", "投标人姓名没有填写！", "input398SelfName");
            }
            #endregion

            #region 委托人姓名（委托）
            // The delegation fields are required in every case; the on-site-type setting is not
            // consulted on this page.
            str_Value = File_TBTemp.LstVal_Get("input400WTRName");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                添加错误的信息("2", "法人身份证明和授权委托书", "委托人姓名没有填写！", "input400WTRName");
            }
            #endregion

            #region 委托人身份证号码（委托）
            str_Value = File_TBTemp.LstVal_Get("input401ID");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                添加错误的信息("2", "法人身份证明和授权委托书", "委托人身份证号码没有填写！", "input401ID");
            }
            #endregion

            #region 委托期限（委托）
            str_Value = File_TBTemp.LstVal_Get("input404QiXian");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                添加错误的信息("2", "法人身份证明和授权委托书", "委托人委托期限没有填写！", "input404QiXian");
            }
            #endregion

            #region （委托）年月日
            str_Value = File_TBTemp.LstVal_Get("input406Date");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                添加错误的信息("2", "法人身份证明和授权委托书", "委托年月日没有填写！", "input406Date");
            }
            #endregion
        }

        /// <summary>
        /// 验证联合体协议书
        /// </summary>
        public static void 验证联合体协议书()
        {
            CheckMessage v_cm = new CheckMessage("3", "联合体协议书");

            // A missing agreement is reported only when all three hold: the tender's setting is
            // exactly "接受", this bid uses a consortium, and no file exists at the stored path
            // under the temp folder.
            if (Global_TB._Project._XiangMuInfo._BiaoShu.Str是否允许联合体投标 == "接受"
            && Global_TB._Project._BasicInfo.Is是否使用联合体投标
            && !File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.联合体协议书_FileFullPath)))
            {
                添加错误的信息("3", "联合体协议书", "未上传经联合体各方盖章的联合体协议书！", "LianHeXieYiShu");
            }
        }
        #endregion

        #region 07投标保证金
        /// <summary>
        /// 验证施工投标保证金
        /// </summary>
        public static void 验证施工投标保证金()
        {
            CheckMessage v_cm = new CheckMessage("4", "投标保证金");
            // The upload counts as missing when the stored path is null or empty, or when no file
            // exists at that path under the temp folder. The empty test comes first, so the path
            // is combined only when there is one.
            if (string.IsNullOrEmpty(Global_TB._Project._QianZhangFiles.投标保证金_PDFFileFullPath) || !File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.投标保证金_PDFFileFullPath)))
            {
                添加错误的信息("4", "投标保证金", "未上传投标保证金图片！", "TBBZJ");
            }

        }
        #endregion

        #region 11定标材料
        /// <summary>
        /// 验证定标材料
        /// </summary>
        public static void 验证定标材料()
        {
            CheckMessage v_cm = new CheckMessage("11", "定标材料");

            // Same rule as the guarantee upload: an empty stored path or a missing file gives one
            // error on page "11".
            if (string.IsNullOrEmpty(Global_TB._Project._QianZhangFiles.定标材料_FileFullPath)
            || !File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.定标材料_FileFullPath)))
            {
                添加错误的信息("11", "定标材料", "未上传定标材料！", "DBCL");
            }
        }
        #endregion

        #region 08施工组织设计
        /// <summary>
        /// 验证施工组织设计
        /// </summary>
        public static void 验证施工组织设计()
        {
            // An empty 编制说明 path adds an error, but the evaluation-factor files are still checked
            // afterwards.
            if (string.IsNullOrEmpty(Global_TB._Project.编制说明_FileFullPath))
            {
                添加错误的信息("6.1", "施工组织设计-正文", "编制说明文件没有导入！", "编制说明");
            }


            // Lst_SGFiles holds the imported sections, looked up by title below.
            List<SGZZSJ_ZW> objLst = Global_TB._Project.Lst_SGFiles;  //施工组织设计
            SGZZSJ_ZW objSGZZSJ = new SGZZSJ_ZW();

            // Every title in List评审因素列表 needs an entry in Lst_SGFiles with the same TitleName and
            // a non-empty input path; the error's control ID is the title itself. Example: factors
            // ["X","Y"] with only "X" imported give one error, for "Y".
            foreach (string v_str in Global_TB._Project._XiangMuInfo._BiaoShu.List评审因素列表)
            {
                // List.Find returns the first entry with that title, so when titles repeat only
                // the first one's path is checked.
                objSGZZSJ = objLst.Find(o => o.TitleName == v_str);

                if (objSGZZSJ == null || string.IsNullOrEmpty(objSGZZSJ.Input_FileFullPath))
                {
                    添加错误的信息("6.1", "施工组织设计-正文", v_str + "文件没有导入！", v_str);
                }

            }

        }
        #endregion
        #endregion

        #region 09项目管理机构
        #region 09-1项目负责人
        /// <summary>
        /// 验证项目管理机构组成
        /// </summary>
        public static void 验证项目管理机构组成()
        {
            // Two independent stages. First the role roster in the working XML is checked per
            // role, then, if the library file exists, each selected person's certificates are
            // matched against the library.
            string str_pageID = "7"; //页面ID
            string str_PageName = "项目管理机构组成"; //页面名称
            string str_ErrorDetail;//错误的细节

            #region 资料库检查
            // With no RyListInfo nodes, one error is added and none of the per-role checks run.
            if (xmlDoc投标临时文件.SelectNodes("/XiangMuInfo/NetBaseZiLiao/RyListInfo") == null
                || xmlDoc投标临时文件.SelectNodes("/XiangMuInfo/NetBaseZiLiao/RyListInfo").Count == 0)
            {
                str_ErrorDetail = "项目管理机构组成的内容未填写！";
                添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "XiangMuGuanLiJG");
            }
            else
            {
                // Only the first RyListInfo is tested for an RYLX attribute. Without it, one "no
                // roles selected" error stands in for all five role checks.
                if (xmlDoc投标临时文件.SelectNodes("/XiangMuInfo/NetBaseZiLiao/RyListInfo")[0].Attributes["RYLX"] == null)
                {
                    添加错误的信息(str_pageID, str_PageName, "项目管理机构组成的五大员没有选择！", "XiangMuGuanLiJG");
                }
                else
                {
                    #region 质检员
                    // The five roles, RYLX '01' to '05', are handled identically. No node for a
                    // role gives an error; otherwise each person is checked for the attachment
                    // type that the tender's material flags demand.
                    XmlNodeList xnlZJY = xmlDoc投标临时文件.SelectNodes("/XiangMuInfo/NetBaseZiLiao/RyListInfo[@RYLX='01']");
                    if (xnlZJY == null || xnlZJY.Count == 0)
                    {
                        添加错误的信息(str_pageID, str_PageName, "项目管理机构组成的质检员没有选择！", "XiangMuGuanLiJG");
                    }
                    else
                    {
                        // The tender's required-material value is converted to an integer, written
                        // in base 2 and left-padded to two digits, then passed through
                        // CommonUtils.GetBinaryNumber. Characters 0 and 1 of the result select the
                        // attachment type. Padding step: 1 becomes "01", 2 becomes "10", 3 stays
                        // "11".
                        string str_材料位串 = CommonUtils.GetBinaryNumber(Convert.ToString(CommonUtils.ConvertToInt(Global_TB._Project._XiangMuInfo._BiaoShu.Str项目管理机构组成所需投标人企业资料库材料), 2).PadLeft(2, '0'));
                        // The two flags are handled as alternatives. If character 0 is '1', only
                        // the B802 attachment is checked and character 1 is not looked at, even
                        // when both are set.
                        if (str_材料位串.Substring(0, 1) == "1")
                        {
                            foreach (XmlNode v_xmln in xnlZJY)
                            {
                                string strPeopleGuid = UICommon.GetChildNodeInnerTextByName(v_xmln, "PeopleGuid");

                                // A person fails when they have no RyAttach child with
                                // JSGC_FileType B802; each failing person gets their own error,
                                // named by PeopleName.
                                if (v_xmln["PeopleGuid"].InnerText == strPeopleGuid && v_xmln.SelectNodes("RyAttach[JSGC_FileType='B802']").Count == 0)
                                {
                                    添加错误的信息(str_pageID, str_PageName, "质检员【" + UICommon.GetChildNodeInnerTextByName(v_xmln, "PeopleName")
                                        + "】的养老保险材料未选择！", "XiangMuGuanLiJG");
                                }
                            }
                        }
                        else if (str_材料位串.Substring(1, 1) == "1")
                        {
                            // Reached only when character 0 is not '1'; each person then needs a
                            // B801 attachment instead.
                            foreach (XmlNode v_xmln in xnlZJY)
                            {
                                string strPeopleGuid = UICommon.GetChildNodeInnerTextByName(v_xmln, "PeopleGuid");

                                // Same per-person test as above with B801, producing a
                                // certificate-missing error for each person without one.
                                if (v_xmln["PeopleGuid"].InnerText == UICommon.GetChildNodeInnerTextByName(v_xmln, "PeopleGuid") && v_xmln.SelectNodes("RyAttach[JSGC_FileType='B801']").Count == 0)
                                {
                                    添加错误的信息(str_pageID, str_PageName, "质检员【" + UICommon.GetChildNodeInnerTextByName(v_xmln, "PeopleName")
                                        + "】的职称证（执业证或上岗证书）材料未选择！", "XiangMuGuanLiJG");
                                }
                            }
                        }
                    }
                    #endregion

                    #region 材料员
                    // RYLX '02' repeats the '01' logic, including the either-or choice between
                    // B802 and B801.
                    XmlNodeList xnlCLY = xmlDoc投标临时文件.SelectNodes("/XiangMuInfo/NetBaseZiLiao/RyListInfo[@RYLX='02']");
                    if (xnlCLY == null || xnlCLY.Count == 0)
                    {
                        添加错误的信息(str_pageID, str_PageName, "项目管理机构组成的材料员没有选择！", "XiangMuGuanLiJG");

                    }
                    else
                    {
                        // The flag string is recomputed for each role from the same tender value,
                        // so all five roles see the same flags.
                        string str_材料位串 = CommonUtils.GetBinaryNumber(Convert.ToString(CommonUtils.ConvertToInt(Global_TB._Project._XiangMuInfo._BiaoShu.Str项目管理机构组成所需投标人企业资料库材料), 2).PadLeft(2, '0'));
                        if (str_材料位串.Substring(0, 1) == "1")
                        {
                            foreach (XmlNode v_xmln in xnlCLY)
                            {
                                if (v_xmln["PeopleGuid"].InnerText == UICommon.GetChildNodeInnerTextByName(v_xmln, "PeopleGuid") && v_xmln.SelectNodes("RyAttach[JSGC_FileType='B802']").Count == 0)
                                {
                                    添加错误的信息(str_pageID, str_PageName, "材料员【" + UICommon.GetChildNodeInnerTextByName(v_xmln, "PeopleName")
                                        + "】的养老保险材料未选择！", "XiangMuGuanLiJG");
                                }
                            }
                        }
                        else if (str_材料位串.Substring(1, 1) == "1")
                        {
                            foreach (XmlNode v_xmln in xnlCLY)
                            {
                                if (v_xmln["PeopleGuid"].InnerText == UICommon.GetChildNodeInnerTextByName(v_xmln, "PeopleGuid") && v_xmln.SelectNodes("RyAttach[JSGC_FileType='B801']").Count == 0)
                                {
                                    添加错误的信息(str_pageID, str_PageName, "材料员【" + UICommon.GetChildNodeInnerTextByName(v_xmln, "PeopleName")
                                        + "】的职称证（执业证或上岗证书）材料未选择！", "XiangMuGuanLiJG");
                                }
                            }
                        }
                    }
                    #endregion

                    #region 安全员
                    // RYLX '03', same logic and messages apart from the role name.
                    XmlNodeList xnlAQY = xmlDoc投标临时文件.SelectNodes("/XiangMuInfo/NetBaseZiLiao/RyListInfo[@RYLX='03']");
                    if (xnlAQY == null || xnlAQY.Count == 0)
                    {
                        添加错误的信息(str_pageID, str_PageName, "项目管理机构组成的安全员没有选择！", "XiangMuGuanLiJG");
                    }
                    else
                    {
                        string str_材料位串 = CommonUtils.GetBinaryNumber(Convert.ToString(CommonUtils.ConvertToInt(Global_TB._Project._XiangMuInfo._BiaoShu.Str项目管理机构组成所需投标人企业资料库材料), 2).PadLeft(2, '0'));
                        if (str_材料位串.Substring(0, 1) == "1")
                        {
                            foreach (XmlNode v_xmln in xnlAQY)
                            {
                                if (v_xmln["PeopleGuid"].InnerText == UICommon.GetChildNodeInnerTextByName(v_xmln, "PeopleGuid") && v_xmln.SelectNodes("RyAttach[JSGC_FileType='B802']").Count == 0)
                                {
                                    添加错误的信息(str_pageID, str_PageName, "安全员【" + UICommon.GetChildNodeInnerTextByName(v_xmln, "PeopleName")
                                        + "】的养老保险材料未选择！", "XiangMuGuanLiJG");
                                }
                            }
                        }
                        else if (str_材料位串.Substring(1, 1) == "1")
                        {
                            foreach (XmlNode v_xmln in xnlAQY)
                            {
                                if (v_xmln["PeopleGuid"].InnerText == UICommon.GetChildNodeInnerTextByName(v_xmln, "PeopleGuid") && v_xmln.SelectNodes("RyAttach[JSGC_FileType='B801']").Count == 0)
                                {
                                    添加错误的信息(str_pageID, str_PageName, "安全员【" + UICommon.GetChildNodeInnerTextByName(v_xmln, "PeopleName")
                                        + "】的职称证（执业证或上岗证书）材料未选择！", "XiangMuGuanLiJG");
                                }
                            }
                        }
                    }

                    #endregion

                    #region 预算员
                    // RYLX '04', same logic and messages apart from the role name.
                    XmlNodeList xnlYSY = xmlDoc投标临时文件.SelectNodes("/XiangMuInfo/NetBaseZiLiao/RyListInfo[@RYLX='04']");
                    if (xnlYSY == null || xnlYSY.Count == 0)
                    {
                        添加错误的信息(str_pageID, str_PageName, "项目管理机构组成的预算员没有选择！", "XiangMuGuanLiJG");
                    }
                    else
                    {
                        string str_材料位串 = CommonUtils.GetBinaryNumber(Convert.ToString(CommonUtils.ConvertToInt(Global_TB._Project._XiangMuInfo._BiaoShu.Str项目管理机构组成所需投标人企业资料库材料), 2).PadLeft(2, '0'));
                        if (str_材料位串.Substring(0, 1) == "1")
                        {
                            foreach (XmlNode v_xmln in xnlYSY)
                            {
                                if (v_xmln["PeopleGuid"].InnerText == UICommon.GetChildNodeInnerTextByName(v_xmln, "PeopleGuid") && v_xmln.SelectNodes("RyAttach[JSGC_FileType='B802']").Count == 0)
                                {
                                    添加错误的信息(str_pageID, str_PageName, "预算员【" + UICommon.GetChildNodeInnerTextByName(v_xmln, "PeopleName")
                                        + "】的养老保险材料未选择！", "XiangMuGuanLiJG");
                                }
                            }
                        }
                        else if (str_材料位串.Substring(1, 1) == "1")
                        {
                            foreach (XmlNode v_xmln in xnlYSY)
                            {
                                if (v_xmln["PeopleGuid"].InnerText == UICommon.GetChildNodeInnerTextByName(v_xmln, "PeopleGuid") && v_xmln.SelectNodes("RyAttach[JSGC_FileType='B801']").Count == 0)
                                {
                                    添加错误的信息(str_pageID, str_PageName, "预算员【" + UICommon.GetChildNodeInnerTextByName(v_xmln, "PeopleName")
                                        + "】的职称证（执业证或上岗证书）材料未选择！", "XiangMuGuanLiJG");
                                }
                            }
                        }
                    }

                    #endregion

                    #region 施工员
                    // RYLX '05', the last role; a roster missing several roles gets one error per
                    // missing role.
                    XmlNodeList xnlSGY = xmlDoc投标临时文件.SelectNodes("/XiangMuInfo/NetBaseZiLiao/RyListInfo[@RYLX='05']");
                    if (xnlSGY == null || xnlSGY.Count == 0)
                    {
                        添加错误的信息(str_pageID, str_PageName, "项目管理机构组成的施工员没有选择！", "XiangMuGuanLiJG");
                    }
                    else
                    {
                        string str_材料位串 = CommonUtils.GetBinaryNumber(Convert.ToString(CommonUtils.ConvertToInt(Global_TB._Project._XiangMuInfo._BiaoShu.Str项目管理机构组成所需投标人企业资料库材料), 2).PadLeft(2, '0'));
                        if (str_材料位串.Substring(0, 1) == "1")
                        {
                            foreach (XmlNode v_xmln in xnlSGY)
                            {
                                if (v_xmln["PeopleGuid"].InnerText == UICommon.GetChildNodeInnerTextByName(v_xmln, "PeopleGuid") && v_xmln.SelectNodes("RyAttach[JSGC_FileType='B802']").Count == 0)
                                {
                                    添加错误的信息(str_pageID, str_PageName, "施工员【" + UICommon.GetChildNodeInnerTextByName(v_xmln, "PeopleName")
                                        + "】的养老保险材料未选择！", "XiangMuGuanLiJG");
                                }
                            }
                        }
                        else if (str_材料位串.Substring(1, 1) == "1")
                        {
                            foreach (XmlNode v_xmln in xnlSGY)
                            {
                                if (v_xmln["PeopleGuid"].InnerText == UICommon.GetChildNodeInnerTextByName(v_xmln, "PeopleGuid") && v_xmln.SelectNodes("RyAttach[JSGC_FileType='B801']").Count == 0)
                                {
                                    添加错误的信息(str_pageID, str_PageName, "施工员【" + UICommon.GetChildNodeInnerTextByName(v_xmln, "PeopleName")
                                        + "】的职称证（执业证或上岗证书）材料未选择！", "XiangMuGuanLiJG");
                                }
                            }
                        }
                    }

                    #endregion
                }
            }
            #endregion

            #region 投标企业库检查

            // The library stage runs only when the library file exists, which is also the only
            // case in which the driver loaded xmlDoc网上资料.
            if (File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._BasicInfo.Str网上资料的路径)))
            {
                // Selected staff are read from BiaoShu/NetBaseZiLiao/XMGLJGZC, a different path
                // from the RyListInfo roster above. With none selected, one error is added and the
                // method returns.
                XmlNodeList v_TB_Employee = xmlDoc投标临时文件.SelectNodes("/XiangMuInfo/BiaoShu/NetBaseZiLiao/XMGLJGZC");
                if (v_TB_Employee == null || v_TB_Employee.Count == 0)
                {
                    str_ErrorDetail = "没有选择项目管理机构组成人员！";
                    添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "XiangMuGuanLiJG");
                    return;
                }
                else
                {

                    // Every selected person is checked on their own; problems with one person do
                    // not stop checks on the others.
                    foreach (XmlNode v_TB_Employee_Node in v_TB_Employee)
                    {
                        // PeopleGuid and XM are attributes on this side, while the library keeps
                        // PeopleGuid as a child element, hence the predicate form in the library
                        // XPath.
                        string str_tem_peopleguid = v_TB_Employee_Node.Attributes["PeopleGuid"].Value.Trim();
                        string str_tem_peopleName = v_TB_Employee_Node.Attributes["XM"].Value.Trim();

                        //通过rylist guid 获取rylistinfo标签
                        XmlNode v_net_Employee_Node = xmlDoc网上资料.SelectSingleNode("/NewDataSet/RyListInfo[PeopleGuid=\"" + str_tem_peopleguid + "\"]");
                        //判断是否存在，如果不存在，则直接添加错误信息
                        if (v_net_Employee_Node == null)
                        {
                            // A person whose GUID has no RyListInfo in the library gets one error,
                            // and none of their certificates are examined.
                            str_ErrorDetail = "项目管理机构人员【" + str_tem_peopleName + "】在投标人企业资料库中不存在！";
                            添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "XiangMuGuanLiJG");
                            continue;
                        }

                        //获取人员的资格证明
                        XmlNodeList v_TB_Employee_Certification = v_TB_Employee_Node.SelectNodes("ZGZM");
                        //获取资料库中人员的证明材料
                        XmlNodeList v_net_Employee_Certification = v_net_Employee_Node.SelectNodes("RyAttach");

                        // A person with no ZGZM children, or whose library entry has no RyAttach,
                        // gets one error, and the loop moves on to the next person.
                        if (v_TB_Employee_Certification.Count == 0)
                        {
                            str_ErrorDetail = "项目管理机构人员【" + str_tem_peopleName + "】没有资格证明材料！";
                            添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "XiangMuGuanLiJG");
                            continue;
                        }
                        else if (v_net_Employee_Certification.Count == 0)
                        {
                            // This branch is reached only when the person did submit certificates
                            // but the library holds none for them.
                            str_ErrorDetail = "项目管理机构人员【" + str_tem_peopleName + "】在投标人企业资料库的证明材料不存在！";
                            添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "XiangMuGuanLiJG");
                            continue;
                        }
                        else
                        {
                            // str_FileID is shared across certificates but is set on every match
                            // and read only after a match, so each image path uses its own
                            // certificate's Row_ID.
                            string str_tem_name = string.Empty, str_tem_youxiaoqi = string.Empty, str_FileID = string.Empty;

                            // Each submitted certificate is matched on its own, so one person can
                            // collect several errors and warnings.
                            foreach (XmlNode v_TB_Employee_Certification_Sub in v_TB_Employee_Certification)
                            {
                                // ZLMC is compared with the library's JSGC_FileType, so it holds a
                                // type code. Substring(0, 2) further down needs it to be at least
                                // two characters long.
                                str_tem_name = v_TB_Employee_Certification_Sub.Attributes["ZLMC"].Value.Trim();
                                // A missing ZLYXQ attribute becomes an empty string, which fails
                                // DateTime.TryParse and so skips the expiry test.
                                str_tem_youxiaoqi = v_TB_Employee_Certification_Sub.Attributes["ZLYXQ"] != null ? v_TB_Employee_Certification_Sub.Attributes["ZLYXQ"].Value : string.Empty;


                                //获取提交的人员资料的FileGuid
                                string str_tem_FileGuid = Common_Xml.GetXmlChildNodeGuidValue(v_TB_Employee_Certification_Sub);
                                // Set to true only when a library attachment matches on both type
                                // code and file GUID.
                                bool v_IsProper = false;

                                //验证人员类型和文件guid是否匹配
                                foreach (XmlNode v_xmln in v_net_Employee_Certification)
                                {
                                    // The first library attachment matching both values ends the
                                    // scan and supplies Row_ID for the image file name.
                                    if (str_tem_name.Equals(UICommon.GetChildNodeInnerTextByName(v_xmln, "JSGC_FileType"))
                                        && str_tem_FileGuid.Equals(UICommon.GetChildNodeInnerTextByName(v_xmln, "FileGuid")))
                                    {
                                        v_IsProper = true;
                                        str_FileID = UICommon.GetChildNodeInnerTextByName(v_xmln, "Row_ID");
                                        break;
                                    }
                                }

                                // No match is an error. A match can still produce warnings for
                                // expiry and for a missing image.
                                if (!v_IsProper)
                                {
                                    str_ErrorDetail = "项目管理机构人员【" + str_tem_peopleName +
                                        "】的【" + 替换材料名称(str_tem_name) + "】材料有误，请重新选择！";
                                    添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "XiangMuGuanLiJG");
                                }
                                else
                                {
                                    //验证有效期是否大于当前
                                    DateTime v_Dts = DateTime.Now;
                                    // Expiry is compared with the current local time, time of day
                                    // included. A date without a time parses to midnight, so a
                                    // certificate expiring today already warns.
                                    if (DateTime.TryParse(str_tem_youxiaoqi, out v_Dts))
                                    {
                                        // An expired certificate is only a warning, not an error,
                                        // and the image check still runs for it.
                                        if (v_Dts.CompareTo(DateTime.Now) < 0)
                                        {
                                            str_ErrorDetail = "项目管理机构人员【" + str_tem_peopleName + "】的【" + 替换材料名称(str_tem_name) + "】材料已过期,"
                                           + " 有效期：" + str_tem_youxiaoqi + "，请重新选择！";
                                            添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);
                                        }
                                    }

                                    //验证图片是否存在
                                    string str_img_path = CommonUtils.FilePathCombineFolderFullPath(_strImageFolderFullPath, 
                                        str_tem_name.Substring(0, 2));
                                    // Example: type "A101" and Row_ID "57" give <folder combined
                                    // with "A1">\57.jpg. A missing image is a warning.
                                    string str_img_fullpath = string.Format("{0}\\{1}.jpg", str_img_path, str_FileID);

                                    // Only the file's existence is tested; its contents are not
                                    // opened.
                                    if (!File.Exists(str_img_fullpath))
                                    {
                                        str_ErrorDetail = "项目管理机构人员【" + str_tem_peopleName + "】的【" + 替换材料名称(str_tem_name) + "】材料图片未下载，请重新选择！";

                                        添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);
                                    }

                                }
                            }



                        }

                    }



                }



            }
            #endregion



        }

        /// <summary>
        /// 验证施工资格审查资料
        /// </summary>
        public static void 验证资格审查资料()
        {
            // Page "9". Sections run in order: bidder basic info, project lead, similar projects,
            // ongoing projects, finances, litigation, other materials, then plain field checks.
            // Most sections first check the working XML for required attachments, then match each
            // chosen attachment against the library when the library file exists.
            string str_pageID = "9"; //页面ID
            string str_PageName = "资格审查资料"; //页面名称
            string str_ErrorDetail;//错误的细节
            string str_Value; //临时变量

            #region 资料库检查
            XmlDocument v_xmlTBTemp = new XmlDocument();
            // The new XmlDocument from the line above is replaced at once. v_xmlTBTemp refers to
            // the project's working XML, the same object the driver put in xmlDoc投标临时文件.
            v_xmlTBTemp = Global_TB._Project.xmld_Temp;


            #region  投标人基本情况
            // v_xmlnl and v_Guid are reused section by section, so each section recomputes them
            // before use.
            XmlNodeList v_xmlnl = null;
            string v_Guid = string.Empty;
            v_xmlnl = v_xmlTBTemp.SelectNodes("/XiangMuInfo/NetBaseZiLiao/QyXinYongAttach");
            // With no QyXinYongAttach at all, one error is added and every per-type rule in this
            // section is skipped.
            if (v_xmlnl == null || v_xmlnl.Count == 0)
            {
                str_ErrorDetail = "投标人基本情况中资质情况、信用手册等内容未填写！";
                添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "btnBasicinfo");
            }
            else
            {
                // Required-material flags: the tender value is converted to an integer, written in
                // base 2, left-padded to eight digits, then passed through
                // CommonUtils.GetBinaryNumber. Padding step: 13 becomes "1101", then "00001101".
                // Characters 0 to 4 of the result each switch one requirement below.
                v_Guid = Convert.ToString(CommonUtils.ConvertToInt(Global_TB._Project._XiangMuInfo._BiaoShu.Str资格后审评审资质条件所需中心库材料), 2).PadLeft(8, '0');
                // Everything below reads positions of this transformed string, not of the padded
                // binary text itself.
                v_Guid = CommonUtils.GetBinaryNumber(v_Guid);
                // When Str是否零提供 is set, the licence, qualification and credit items are checked as
                // selected form values (YYZZ, TBSYZZ, XYSC) instead of attachment nodes, and flags
                // 0, 1 and 3 are not consulted.
                if (Global_TB._Project._XiangMuInfo._BiaoShu.Str是否零提供)
                {
                    if (string.IsNullOrEmpty(File_TBTemp.LstVal_Get("YYZZ")))
                    {
                        str_ErrorDetail = "投标人基本情况的营业执照未选择！如果可选信息错误，请点击“数据有误自行上传”按钮";
                        添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "btnBasicinfo");
                    }
                    if (string.IsNullOrEmpty(File_TBTemp.LstVal_Get("TBSYZZ")))
                    {
                        str_ErrorDetail = "投标人基本情况的投标所用资质未选择！如果可选信息错误，请点击“数据有误自行上传”按钮";
                        添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "btnBasicinfo");
                    }
                    if (string.IsNullOrEmpty(File_TBTemp.LstVal_Get("XYSC")))
                    {
                        str_ErrorDetail = "投标人基本情况的南京市建筑业企业信用管理档案未选择";
                        添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "btnBasicinfo");
                    }
                }
                else
                {
                    // Flags 0, 1 and 3 each require an attachment of the type in the filter; a
                    // missing one is an error.
                    if (v_Guid.Substring(0, 1) == "1" && v_xmlTBTemp.SelectNodes("/XiangMuInfo/NetBaseZiLiao/QyXinYongAttach[JSGC_FileType=\"A002\"]").Count == 0)
                    {
                        str_ErrorDetail = "投标人基本情况的营业执照及其年检合格的证明材料未填写！";
                        添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "btnBasicinfo");
                    }

                    // Flag 1 maps to A004 here, while flag 3 maps to A003 below, so the flag order
                    // does not follow the code order.
                    if (v_Guid.Substring(1, 1) == "1" && v_xmlTBTemp.SelectNodes("/XiangMuInfo/NetBaseZiLiao/QyXinYongAttach[JSGC_FileType=\"A004\"]").Count == 0)
                    {
                        str_ErrorDetail = "投标人基本情况的资质证书未填写！";
                        添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "btnBasicinfo");
                    }

                    // Flag 3 is checked before flag 2 because flag 2 belongs to the rules shared
                    // by both modes below.
                    if (v_Guid.Substring(3, 1) == "1" && v_xmlTBTemp.SelectNodes("/XiangMuInfo/NetBaseZiLiao/QyXinYongAttach[JSGC_FileType=\"A003\"]").Count == 0)
                    {
                        str_ErrorDetail = "投标人基本情况的南京市建筑业企业信用管理档案未填写！";
                        添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "btnBasicinfo");
                    }
                }

                // Flags 2 and 4 apply in both modes, and a missing attachment for either is only a
                // warning.
                if (v_Guid.Substring(2, 1) == "1" && v_xmlTBTemp.SelectNodes("/XiangMuInfo/NetBaseZiLiao/QyXinYongAttach[JSGC_FileType=\"A005\"]").Count == 0)
                {
                    str_ErrorDetail = "投标人基本情况的安全生产许可证未填写！(非园林项目必须填写，否则会导致废标！)";
                    添加警告的信息(str_pageID, str_PageName, str_ErrorDetail, "btnBasicinfo");
                }

                // Flag 4 is also a warning, so a bid missing it still reports failure only through
                // the warning list.
                if (v_Guid.Substring(4, 1) == "1" && v_xmlTBTemp.SelectNodes("/XiangMuInfo/NetBaseZiLiao/QyXinYongAttach[JSGC_FileType=\"A007\"]").Count == 0)
                {
                    str_ErrorDetail = "投标人基本情况的开户银行资料未填写！";
                    添加警告的信息(str_pageID, str_PageName, str_ErrorDetail, "btnBasicinfo");
                }
            }

            // Library cross-check for basic-info attachments, run whenever the library file
            // exists, whatever the flags say.
            if (File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._BasicInfo.Str网上资料的路径)))
            {
                XmlNodeList v_xmlTemp = xmlDoc投标临时文件.SelectNodes("/XiangMuInfo/NetBaseZiLiao/QyXinYongAttach");
                XmlNodeList v_xmlNet = xmlDoc网上资料.SelectNodes("/NewDataSet/QyXinYongAttach");
                // Each chosen attachment must match a library QyXinYongAttach on both type code
                // and file GUID. No match is an error; a match leads only to the image check,
                // since this section has no expiry test.
                foreach (XmlNode vl in v_xmlTemp)
                {
                    string str_tem_jsgc = UICommon.GetChildNodeInnerTextByName(vl, "JSGC_FileType");
                    string str_tem_FileGuid = UICommon.GetChildNodeInnerTextByName(vl, "FileGuid");
                    string str_tem_youxiaoqi = UICommon.GetChildNodeInnerTextByName(vl, "YouXiaoQi");
                    string str_tem_FileID = UICommon.GetChildNodeInnerTextByName(vl, "Row_ID");
                    bool v_IsExist = false;
                    // The scan stops at the first library entry that matches.
                    foreach (XmlNode cc in v_xmlNet)
                    {
                        string str_tem_net_jsgc = UICommon.GetChildNodeInnerTextByName(cc, "JSGC_FileType");
                        string str_tem_net_FileGuid = UICommon.GetChildNodeInnerTextByName(cc, "FileGuid");

                        // Both values must match; the same GUID filed under a different type code
                        // does not count as found.
                        if (str_tem_jsgc.Equals(str_tem_net_jsgc) && str_tem_FileGuid.Equals(str_tem_net_FileGuid))
                        {
                            v_IsExist = true;
                            break;
                        }
                    }

                    // The message shows the material's display name from 替换材料名称, not the raw type
                    // code.
                    if (!v_IsExist)
                    {
                        str_ErrorDetail = "投标人基本情况表【" + 替换材料名称(str_tem_jsgc) + "】材料有误，请重新选择！";
                        添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "btnBasicinfo");
                    }
                    else
                    {
                        //验证图片是否存在
                        string str_img_path = CommonUtils.FilePathCombineFolderFullPath(_strImageFolderFullPath, 
                            str_tem_jsgc.Substring(0, 2));
                        // The image is named by the working XML's Row_ID, not by anything read
                        // from the library entry.
                        string str_img_fullpath = string.Format("{0}\\{1}.jpg", str_img_path, str_tem_FileID);

                        if (!File.Exists(str_img_fullpath))
                        {
                            str_ErrorDetail = "投标人基本情况表【" + 替换材料名称(str_tem_jsgc) + "】材料图片未下载，请重新选择！";
                            添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);
                        }

                    }

                }
            }
            #endregion

            #region 项目负责人


            // Project-lead section. No PMListInfo gives one error. Otherwise two tender values
            // drive the checks, one for centre-library and one for company-library materials, each
            // turned into flags the same way as for basic info.
            v_xmlnl = v_xmlTBTemp.SelectNodes("/XiangMuInfo/NetBaseZiLiao/PMListInfo");
            if (v_xmlnl == null || v_xmlnl.Count == 0)
            {
                str_ErrorDetail = "项目负责人的内容未填写！";
                添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "errorXMFZR");
            }
            else
            {
                // Padded to eight digits like the other flag values, even though only positions 0
                // to 4 are read.
                v_Guid = Convert.ToString(CommonUtils.ConvertToInt(Global_TB._Project._XiangMuInfo._BiaoShu.Str项目负责人资格所需中心库材料), 2).PadLeft(8, '0');
                v_Guid = CommonUtils.GetBinaryNumber(v_Guid);
                // A101 is required when flag 0 is set, or whenever the qualification mode is "1",
                // which holds every time the driver calls this method.
                if (v_Guid.Substring(0, 1) == "1" || Global_TB._Project._XiangMuInfo._BiaoShu.Str资格审查方式 == "1")
                {
                    XmlNodeList pmlst = v_xmlTBTemp.SelectNodes("/XiangMuInfo/NetBaseZiLiao/PMListInfo/PMAttach[JSGC_FileType=\"A101\"]");
                    if (pmlst == null || pmlst.Count == 0)
                    {
                        str_ErrorDetail = "项目负责人的建造师证书材料未填写！";
                        添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "errorXMFZR");
                    }
                }

                // A102 depends on flag 0 alone, so with the flag clear a missing A102 is never
                // reported.
                if (v_Guid.Substring(0, 1) == "1" && v_xmlTBTemp.SelectNodes("/XiangMuInfo/NetBaseZiLiao/PMListInfo/PMAttach[JSGC_FileType=\"A102\"]").Count == 0)
                {
                    str_ErrorDetail = "项目负责人的安全生产许可证材料未选择！";
                    添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "errorXMFZR");
                }


                #region 获取人员是否投标人类
                // v_Guid now holds the company-library flags; positions 0 to 4 map to B101, B102,
                // B103, B104 and B199.
                v_Guid = Convert.ToString(CommonUtils.ConvertToInt(Global_TB._Project._XiangMuInfo._BiaoShu.Str项目负责人资格所需投标人企业资料库材料), 2).PadLeft(8, '0');
                v_Guid = CommonUtils.GetBinaryNumber(v_Guid);
                if (v_Guid.Substring(0, 1) == "1" && v_xmlTBTemp.SelectNodes("/XiangMuInfo/NetBaseZiLiao/PMListInfo/PMAttach[JSGC_FileType=\"B101\"]").Count == 0)
                {
                    str_ErrorDetail = "项目负责人的养老保险材料未选择！";
                    添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "errorXMFZR");
                }
                if (v_Guid.Substring(1, 1) == "1" && v_xmlTBTemp.SelectNodes("/XiangMuInfo/NetBaseZiLiao/PMListInfo/PMAttach[JSGC_FileType=\"B102\"]").Count == 0)
                {
                    str_ErrorDetail = "项目负责人的身份证材料未选择！";
                    添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "errorXMFZR");
                }
                if (v_Guid.Substring(2, 1) == "1" && v_xmlTBTemp.SelectNodes("/XiangMuInfo/NetBaseZiLiao/PMListInfo/PMAttach[JSGC_FileType=\"B103\"]").Count == 0)
                {
                    str_ErrorDetail = "项目负责人的职称证书材料未选择！";
                    添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "errorXMFZR");
                }
                if (v_Guid.Substring(3, 1) == "1" && v_xmlTBTemp.SelectNodes("/XiangMuInfo/NetBaseZiLiao/PMListInfo/PMAttach[JSGC_FileType=\"B104\"]").Count == 0)
                {
                    str_ErrorDetail = "项目负责人的学历证书材料未选择！";
                    添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "errorXMFZR");
                }
                // The last flag's message names the item from the QTCLMC attribute of XMJLZG in
                // the tender XML, with newlines turned into spaces. The message is added only when
                // that node exists.
                if (v_Guid.Substring(4, 1) == "1" && v_xmlTBTemp.SelectNodes("/XiangMuInfo/NetBaseZiLiao/PMListInfo/PMAttach[JSGC_FileType=\"B199\"]").Count == 0)
                {
                    // The tender file is read from disk again here, separately from the bill
                    // check.
                    XmlDocument docRead = new XmlDocument();
                    docRead.Load(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "招标文件\\" + Global_TB._Project._ZBFile.PBZB_FileFullPath));
                    // The XPath targets one fixed node in the tender's project-management section.
                    XmlNode xnd = docRead.SelectSingleNode("/XiangMuInfo/BiaoShu/XMGLJG/XMJLZG");
                    if (xnd != null)
                    {
                        str_ErrorDetail = "项目负责人的其他材料【" + xnd.Attributes["QTCLMC"].Value.Replace("\n", " ") + "】未选择！";
                        添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "errorXMFZR");
                    }
                }

                #endregion
            }

            if (File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._BasicInfo.Str网上资料的路径)))
            {
                // Only the first PMListInfo in the working XML is matched against the library, by
                // PMGuid.
                XmlNode pm = xmlDoc投标临时文件.SelectSingleNode("/XiangMuInfo/NetBaseZiLiao/PMListInfo");
                if (pm != null)
                {
                    string str_tem_PMGuid = UICommon.GetChildNodeInnerTextByName(pm, "PMGuid");
                    string str_tem_PMName = UICommon.GetChildNodeInnerTextByName(pm, "PMName");
                    // A lead missing from the library gets one error, and their attachments are
                    // not examined.
                    XmlNode xnd = xmlDoc网上资料.SelectSingleNode("/NewDataSet/PMListInfo[PMGuid=\"" + str_tem_PMGuid + "\"]");
                    //判断是否存在，如果不存在，则直接添加错误信息
                    if (xnd == null)
                    {
                        str_ErrorDetail = "项目负责人人员【" + str_tem_PMName + "】在投标人企业资料库中不存在！";
                        添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "errorXMFZR");
                    }
                    else
                    {
                        // Attachments on both sides are PMAttach children of the matched lead
                        // records.
                        XmlNodeList v_TB_PJY_Nodes = pm.SelectNodes("PMAttach");
                        XmlNodeList v_net_PJY_Nodes = xnd.SelectNodes("PMAttach");

                        foreach (XmlNode vl in v_TB_PJY_Nodes)
                        {
                            string str_tem_jsgc = UICommon.GetChildNodeInnerTextByName(vl, "JSGC_FileType");
                            string str_tem_FileGuid = UICommon.GetChildNodeInnerTextByName(vl, "FileGuid");
                            string str_tem_youxiaoqi = UICommon.GetChildNodeInnerTextByName(vl, "YouXiaoQi");
                            string str_tem_FileID = UICommon.GetChildNodeInnerTextByName(vl, "Row_ID");
                            bool v_IsExist = false;
                            // All library attachments are scanned, and v_IsExist becomes true if
                            // any of them matches type and GUID.
                            foreach (XmlNode cc in v_net_PJY_Nodes)
                            {
                                string str_tem_net_jsgc = UICommon.GetChildNodeInnerTextByName(cc, "JSGC_FileType");
                                string str_tem_net_FileGuid = UICommon.GetChildNodeInnerTextByName(cc, "FileGuid");

                                if (str_tem_jsgc.Equals(str_tem_net_jsgc) && str_tem_FileGuid.Equals(str_tem_net_FileGuid))
                                {
                                    v_IsExist = true;
                                }
                            }

                            // No match is an error; a match can still add expiry and image
                            // warnings.
                            if (!v_IsExist)
                            {
                                str_ErrorDetail = "项目负责人人员【" + str_tem_PMName + "】的【" + 替换材料名称(str_tem_jsgc) + "】材料有误，请重新选择！";
                                添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "errorXMFZR");
                            }
                            else
                            {
                                //验证有效期是否大于当前
                                DateTime v_Dts = DateTime.Now;
                                // The same local-time expiry rule applies: a date-only value
                                // parses to midnight and already counts as expired on its own day.
                                if (DateTime.TryParse(str_tem_youxiaoqi, out v_Dts))
                                {
                                    if (v_Dts.CompareTo(DateTime.Now) < 0)
                                    {
                                        str_ErrorDetail = "项目负责人人员【" + str_tem_PMName + "】的【" + 替换材料名称(str_tem_jsgc) + "】材料已过期，"
                                       + "有效期：" + str_tem_youxiaoqi + "！";
                                        添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);
                                    }
                                }

                                //验证图片是否存在
                                string str_img_path = CommonUtils.FilePathCombineFolderFullPath(_strImageFolderFullPath, 
                                    str_tem_jsgc.Substring(0, 2));

                                // The image path uses the working XML's Row_ID under the folder
                                // for the type code's first two characters.
                                string str_img_fullpath = string.Format("{0}\\{1}.jpg", str_img_path, str_tem_FileID);

                                if (!File.Exists(str_img_fullpath))
                                {
                                    str_ErrorDetail = "项目负责人人员【" + str_tem_PMName + "】的【" + 替换材料名称(str_tem_jsgc) + "】材料图片未下载，请重新选择！";
                                    添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);
                                }

                            }

                        }

                    }


                }



            }

            // These résumé fields are required on this page, and each blank one is an error. The
            // same fields are checked again near the end of this method as warnings on page "7",
            // so one blank field yields both an error and a warning.
            str_Value = File_TBTemp.LstVal_Get("NL");

            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "项目负责人简历的年龄没有填写！";
                添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "NL1");
            }

            str_Value = File_TBTemp.LstVal_Get("SFZHM");

            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "项目负责人简历的身份证号码没有填写！";
                添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "SFZH1");
            }

            str_Value = File_TBTemp.LstVal_Get("ZC");

            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "项目负责人简历的职称没有填写！";
                添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "ZC1");
            }

            str_Value = File_TBTemp.LstVal_Get("ZW");

            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "项目负责人简历的职务没有填写！";
                添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "ZW1");
            }

            str_Value = File_TBTemp.LstVal_Get("YLBX");

            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "项目负责人简历的养老保险没有填写！";
                添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "YLBX1");
            }

            str_Value = File_TBTemp.LstVal_Get("ZYDJ");

            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "项目负责人简历的建造师专业等级没有填写！";
                添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "ZJSDJ1");
            }

            str_Value = File_TBTemp.LstVal_Get("XL");

            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "项目负责人简历的学历没有填写！";
                添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "XL1");
            }

            str_Value = File_TBTemp.LstVal_Get("ZY");

            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "项目负责人简历的所学专业没有填写！";
                添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "ZY1");
            }

            str_Value = File_TBTemp.LstVal_Get("GZNX");

            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "项目负责人简历的参加工作年限没有填写！";
                添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "CJGZNX1");
            }

            str_Value = File_TBTemp.LstVal_Get("XMJLNX");

            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "项目负责人简历的从事项目负责人年限没有填写！";
                添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "FZRGZNX1");
            }

            #endregion
            #region 近年完成的类似工程
            // Similar-project records come from QyYejiList. Flags 0, 1 and 2 each require one
            // attachment type per record, and if any of them is set while there are no records, a
            // warning is added.
            v_xmlnl = v_xmlTBTemp.SelectNodes("/XiangMuInfo/NetBaseZiLiao/QyYejiList");
            v_Guid = Convert.ToString(CommonUtils.ConvertToInt(
            Global_TB._Project._XiangMuInfo._BiaoShu.Str资格后审评审类似工程所需中心库材料), 2).PadLeft(8, '0');
            v_Guid = CommonUtils.GetBinaryNumber(v_Guid);
            // The no-records warning needs at least one of the three flags; with all three clear,
            // an empty table is accepted.
            if (((v_Guid.Substring(0, 1) == "1") || (v_Guid.Substring(1, 1) == "1"))
            || (v_Guid.Substring(2, 1) == "1"))
            {
                if (v_xmlnl == null || v_xmlnl.Count == 0)
                {
                    str_ErrorDetail = "近年完成的类似情况表内容未填写！";
                    添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);
                }
            }
            // Each flag loops over the records on its own, so a record missing all three
            // attachment types gets three warnings.
            if (v_Guid.Substring(0, 1) == "1")
            {
                if (v_xmlnl != null && v_xmlnl.Count > 0)
                {
                    foreach (XmlNode v_xmln in v_xmlnl)
                    {
                        string str_Rowguid = UICommon.GetChildNodeInnerTextByName(v_xmln, "RowGuid");
                        string str_biaoduanname = UICommon.GetChildNodeInnerTextByName(v_xmln, "BiaoDuanName");
                        // The record is found again by RowGuid, so only attachments under that
                        // record count. Each missing type is a warning naming the section by
                        // BiaoDuanName.
                        if (v_xmlTBTemp.SelectNodes("/XiangMuInfo/NetBaseZiLiao/QyYejiList[RowGuid=\"" + str_Rowguid + "\"]/QyYeJiAttach[JSGC_FileType=\"A301\"]").Count == 0)
                        {
                            str_ErrorDetail = "近年完成的类似情况表中" + str_biaoduanname + "的中标通知书（或进场交易证明书）材料未选择！";
                            添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);
                        }
                    }
                }

            }
            if (v_Guid.Substring(1, 1) == "1")
            {
                if (v_xmlnl != null && v_xmlnl.Count > 0)
                {
                    foreach (XmlNode v_xmln in v_xmlnl)
                    {
                        string str_Rowguid = UICommon.GetChildNodeInnerTextByName(v_xmln, "RowGuid");
                        string str_biaoduanname = UICommon.GetChildNodeInnerTextByName(v_xmln, "BiaoDuanName");
                        if (v_xmlTBTemp.SelectNodes("/XiangMuInfo/NetBaseZiLiao/QyYejiList[RowGuid=\"" + str_Rowguid + "\"]/QyYeJiAttach[JSGC_FileType=\"A401\"]").Count == 0)
                        {
                            str_ErrorDetail = "近年完成的类似情况表中" + str_biaoduanname + "的合同协议书材料未选择！";
                            添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);
                        }
                    }
                }
            }

            if (v_Guid.Substring(2, 1) == "1")
            {
                if (v_xmlnl != null && v_xmlnl.Count > 0)
                {
                    foreach (XmlNode v_xmln in v_xmlnl)
                    {
                        string str_Rowguid = UICommon.GetChildNodeInnerTextByName(v_xmln, "RowGuid");
                        string str_biaoduanname = UICommon.GetChildNodeInnerTextByName(v_xmln, "BiaoDuanName");
                        if (v_xmlTBTemp.SelectNodes("/XiangMuInfo/NetBaseZiLiao/QyYejiList[RowGuid=\"" + str_Rowguid + "\"]/QyYeJiAttach[JSGC_FileType=\"A501\"]").Count == 0)
                        {
                            str_ErrorDetail = "近年完成的类似情况表中" + str_biaoduanname + "的工程接收证书（工程竣工验收证书）材料未选择！";
                            添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);
                        }
                    }
                }
            }

            // Library cross-check for similar projects. A record whose RowGuid is not in the
            // library is an error; otherwise each attachment is matched on type and GUID, and
            // expiry and missing images give warnings.
            if (File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._BasicInfo.Str网上资料的路径)))
            {
                XmlNodeList v_xmlTemp = xmlDoc投标临时文件.SelectNodes("/XiangMuInfo/NetBaseZiLiao/QyYejiList");
                foreach (XmlNode v in v_xmlTemp)
                {
                    string str_Rowguid = UICommon.GetChildNodeInnerTextByName(v, "RowGuid");
                    string str_biaoduanname = UICommon.GetChildNodeInnerTextByName(v, "BiaoDuanName");
                    // RowGuid is the join key between a working-XML record and its library copy.
                    XmlNode v_Net = xmlDoc网上资料.SelectSingleNode("/NewDataSet/QyYejiList[RowGuid=\"" + str_Rowguid + "\"]");
                    if (v_Net == null)
                    {
                        str_ErrorDetail = "近年完成的类似情况表中" + str_biaoduanname + "的资料在投标人企业库中不存在！";
                        添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "errorReccentYJ");
                    }
                    else
                    {
                        // Attachments are compared only within the matched record, not across all
                        // library records.
                        XmlNodeList v_xmlTempSub = v.SelectNodes("QyYeJiAttach");
                        XmlNodeList v_NetSub = v_Net.SelectNodes("QyYeJiAttach");
                        foreach (XmlNode cc in v_xmlTempSub)
                        {
                            string str_tem_jsgc = UICommon.GetChildNodeInnerTextByName(cc, "JSGC_FileType");
                            string str_tem_FileGuid = UICommon.GetChildNodeInnerTextByName(cc, "FileGuid");
                            string str_tem_youxiaoqi = UICommon.GetChildNodeInnerTextByName(cc, "YouXiaoQi");
                            string str_tem_FileID = UICommon.GetChildNodeInnerTextByName(cc, "Row_ID");
                            bool v_IsExist = false;
                            foreach (XmlNode m in v_NetSub)
                            {
                                string str_tem_net_jsgc = UICommon.GetChildNodeInnerTextByName(m, "JSGC_FileType");
                                string str_tem_net_FileGuid = UICommon.GetChildNodeInnerTextByName(m, "FileGuid");

                                if (str_tem_jsgc.Equals(str_tem_net_jsgc) && str_tem_FileGuid.Equals(str_tem_net_FileGuid))
                                {
                                    v_IsExist = true;
                                    break;
                                }
                            }

                            // A missing attachment here is an error even though the requirement
                            // checks above only warn.
                            if (!v_IsExist)
                            {
                                str_ErrorDetail = "近年完成的类似情况表中" + str_biaoduanname + "的资料【" + 替换材料名称(str_tem_jsgc) + "】在企业库中不存在！";
                                添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "errorReccentYJ");
                            }
                            else
                            {
                                //验证有效期是否大于当前
                                DateTime v_Dts = DateTime.Now;
                                if (DateTime.TryParse(str_tem_youxiaoqi, out v_Dts))
                                {
                                    if (v_Dts.CompareTo(DateTime.Now) < 0)
                                    {
                                        str_ErrorDetail = "近年完成的类似情况表中【" + str_biaoduanname + "】的资料【" + 替换材料名称(str_tem_jsgc) + "】已过期，"
                                        + "有效期：" + str_tem_youxiaoqi + "！";
                                        添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);
                                    }
                                }

                                //验证图片是否存在
                                string str_img_path = CommonUtils.FilePathCombineFolderFullPath(_strImageFolderFullPath, 
                                    str_tem_jsgc.Substring(0, 2));

                                string str_img_fullpath = string.Format("{0}\\{1}.jpg", str_img_path, str_tem_FileID);

                                if (!File.Exists(str_img_fullpath))
                                {
                                    str_ErrorDetail = "近年完成的类似情况表中【" + str_biaoduanname + "】的【" + 替换材料名称(str_tem_jsgc) + "】资料图片未下载，请重新选择！";

                                    添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);
                                }

                            }
                        }
                    }
                }
            }
            #endregion
            #region 正在施工的和新承接的项目情况
            // Ongoing projects are cross-checked only for tender method "Q" and only when the
            // library file exists; records are matched by XMGuid.
            if (File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._BasicInfo.Str网上资料的路径)) &&
                Global_TB._Project._XiangMuInfo._BiaoShu.Str招标方式 == "Q")
            {
                XmlNodeList v_xmlTemp = xmlDoc投标临时文件.SelectNodes("/XiangMuInfo/NetBaseZiLiao/QyZaiJianList");
                foreach (XmlNode v in v_xmlTemp)
                {
                    // XMGuid and XMName play the roles that RowGuid and BiaoDuanName play in the
                    // similar-project section.
                    string str_TBGuid = UICommon.GetChildNodeInnerTextByName(v, "XMGuid");
                    string str_TBName = UICommon.GetChildNodeInnerTextByName(v, "XMName");
                    XmlNode v_Net = xmlDoc网上资料.SelectSingleNode("/NewDataSet/QyZaiJianList[XMGuid=\"" + str_TBGuid + "\"]");
                    if (v_Net == null)
                    {
                        str_ErrorDetail = "正在施工的和新承接的项目情况表中" + str_TBName + "的资料在投标人企业库中不存在！";
                        添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "errorCurrentProject");
                    }
                    else
                    {
                        XmlNodeList v_xmlTempSub = v.SelectNodes("QyZaiJianAttach");
                        XmlNodeList v_NetSub = v_Net.SelectNodes("QyZaiJianAttach");
                        foreach (XmlNode cc in v_xmlTempSub)
                        {
                            string str_tem_jsgc = UICommon.GetChildNodeInnerTextByName(cc, "JSGC_FileType");//材料类别
                            string str_tem_FileGuid = UICommon.GetChildNodeInnerTextByName(cc, "FileGuid");//材料GUID
                            string str_tem_youxiaoqi = UICommon.GetChildNodeInnerTextByName(cc, "YouXiaoQi");//材料有效期
                            string str_tem_FileID = UICommon.GetChildNodeInnerTextByName(cc, "Row_ID");//材料ID
                            bool v_IsExist = false;
                            foreach (XmlNode m in v_NetSub)
                            {
                                string str_tem_net_jsgc = UICommon.GetChildNodeInnerTextByName(m, "JSGC_FileType");
                                string str_tem_net_FileGuid = UICommon.GetChildNodeInnerTextByName(m, "FileGuid");

                                if (str_tem_jsgc.Equals(str_tem_net_jsgc) && str_tem_FileGuid.Equals(str_tem_net_FileGuid))
                                {
                                    v_IsExist = true;
                                    break;
                                }
                            }

                            if (!v_IsExist)
                            {
                                str_ErrorDetail = "正在施工的和新承接的项目情况表中" + str_TBName + "的资料【" + 替换材料名称(str_tem_jsgc) + "】在企业库中不存在！";
                                添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "errorCurrentProject");
                            }
                            else
                            {
                                //验证有效期是否大于当前
                                DateTime v_Dts = DateTime.Now;
                                if (DateTime.TryParse(str_tem_youxiaoqi, out v_Dts))
                                {
                                    if (v_Dts.CompareTo(DateTime.Now) < 0)
                                    {
                                        str_ErrorDetail = "正在施工的和新承接的项目情况表中【" + str_TBName + "】的资料【" + 替换材料名称(str_tem_jsgc) + "】已过期，"
                                        + "有效期：" + str_tem_youxiaoqi + "！";
                                        添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);
                                    }
                                }

                                //验证图片是否存在
                                string str_img_path = CommonUtils.FilePathCombineFolderFullPath(_strImageFolderFullPath, 
                                    str_tem_jsgc.Substring(0, 2));

                                string str_img_fullpath = string.Format("{0}\\{1}.jpg", str_img_path, str_tem_FileID);

                                if (!File.Exists(str_img_fullpath))
                                {
                                    str_ErrorDetail = "正在施工的和新承接的项目情况表中【" + str_TBName + "】的【" + 替换材料名称(str_tem_jsgc) + "】资料图片未下载，请重新选择！";

                                    添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);
                                }
                            }
                        }
                    }
                }
            }
            #endregion
            #region 近年财务状况
            // The requirement check reads finance records from GridView/QyCaiWuYearList, while the
            // library cross-check below reads them from NetBaseZiLiao/QyCaiWuYearList.
            v_xmlnl = v_xmlTBTemp.SelectNodes("/XiangMuInfo/GridView/QyCaiWuYearList");

            // The per-year audited-report rule applies only when the method is "Q" and the finance
            // setting is exactly "1"; each year without a B901 attachment is an error.
            if (Global_TB._Project._XiangMuInfo._BiaoShu.Str招标方式 == "Q" &&
                Global_TB._Project._XiangMuInfo._BiaoShu.Str资格后审评审财务要求所需投标人企业资料库材料 == "1")
            {
                if (v_xmlnl == null || v_xmlnl.Count == 0)
                {
                    str_ErrorDetail = "近年财务状况表内容未填写！";
                    添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "errorCaiWu");
                }
                else
                {
                    foreach (XmlNode v_xmln in v_xmlnl)
                    {
                        string str_YearGuid = UICommon.GetChildNodeInnerTextByName(v_xmln, "YearGuid");
                        string str_Year = UICommon.GetChildNodeInnerTextByName(v_xmln, "Year");
                        // The year is located again by YearGuid, and the message names it by its
                        // Year text.
                        if (v_xmlTBTemp.SelectNodes("/XiangMuInfo/GridView/QyCaiWuYearList[YearGuid=\"" + str_YearGuid + "\"]/QyCaiWuAttach[JSGC_FileType=\"B901\"]").Count == 0)
                        {
                            str_ErrorDetail = "近年财务状况表中" + str_Year + "年度的经会计师事务所或审计机构审计的财务会计报表材料未选择！";
                            添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "errorCaiWu");
                        }
                    }
                }
            }

            // The finance library cross-check needs method "Q" and the library file, but not the
            // finance setting above.
            if (File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._BasicInfo.Str网上资料的路径)) &&
                Global_TB._Project._XiangMuInfo._BiaoShu.Str招标方式 == "Q")
            {
                // Finance attachments get the existence and image checks but no expiry check.
                XmlNodeList v_xmlTemp = xmlDoc投标临时文件.SelectNodes("/XiangMuInfo/NetBaseZiLiao/QyCaiWuYearList");
                foreach (XmlNode v in v_xmlTemp)
                {
                    string str_Year = UICommon.GetChildNodeInnerTextByName(v, "Year");
                    string str_YearGuid = UICommon.GetChildNodeInnerTextByName(v, "YearGuid");
                    XmlNode v_Net = xmlDoc网上资料.SelectSingleNode("/NewDataSet/QyCaiWuYearList[YearGuid=\"" + str_YearGuid + "\"]");
                    if (v_Net == null)
                    {
                        str_ErrorDetail = "近年财务状况表中" + str_Year + "年度的财务资料在投标人企业库中不存在！";
                        添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "errorCaiWu");
                    }
                    else
                    {
                        XmlNodeList v_xmlTempSub = v.SelectNodes("QyCaiWuAttach");
                        XmlNodeList v_NetSub = v_Net.SelectNodes("QyCaiWuAttach");
                        foreach (XmlNode cc in v_xmlTempSub)
                        {
                            string str_tem_jsgc = UICommon.GetChildNodeInnerTextByName(cc, "JSGC_FileType");
                            string str_tem_FileGuid = UICommon.GetChildNodeInnerTextByName(cc, "FileGuid");
                            // No validity date is read for finance attachments, which is why this
                            // section has no expiry warning.
                            string str_tem_FileID = UICommon.GetChildNodeInnerTextByName(cc, "Row_ID");
                            bool v_IsExist = false;
                            foreach (XmlNode m in v_NetSub)
                            {
                                string str_tem_net_jsgc = UICommon.GetChildNodeInnerTextByName(m, "JSGC_FileType");
                                string str_tem_net_FileGuid = UICommon.GetChildNodeInnerTextByName(m, "FileGuid");

                                if (str_tem_jsgc.Equals(str_tem_net_jsgc) && str_tem_FileGuid.Equals(str_tem_net_FileGuid))
                                {
                                    v_IsExist = true;
                                    break;
                                }
                            }

                            if (!v_IsExist)
                            {
                                str_ErrorDetail = "近年财务状况表中" + str_Year + "年度的财务资料【" + 替换材料名称(str_tem_jsgc) + "】在企业库中不存在！";
                                添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "errorCaiWu");
                            }
                            else
                            {
                                //验证图片是否存在
                                string str_img_path = CommonUtils.FilePathCombineFolderFullPath(_strImageFolderFullPath, 
                                    str_tem_jsgc.Substring(0, 2));

                                string str_img_fullpath = string.Format("{0}\\{1}.jpg", str_img_path, str_tem_FileID);

                                if (!File.Exists(str_img_fullpath))
                                {
                                    str_ErrorDetail = "近年财务状况表中" + str_Year + "年度的财务资料【" + 替换材料名称(str_tem_jsgc) + "】图片未下载，请重新选择！";
                                    添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);
                                }
                            }

                        }
                    }
                }
            }
            #endregion
            #region 近年诉讼仲裁材料
            // Litigation attachments are cross-checked only for method "Q", against the library's
            // QyXinYuAttach list.
            if (File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._BasicInfo.Str网上资料的路径)) &&
                Global_TB._Project._XiangMuInfo._BiaoShu.Str招标方式 == "Q")
            {
                // All chosen litigation attachments are compared with the whole library list,
                // since they are not grouped under parent records.
                XmlNodeList v_xmlTemp = xmlDoc投标临时文件.SelectNodes("/XiangMuInfo/NetBaseZiLiao/QyXinYuAttach");
                XmlNodeList v_xmlNet = xmlDoc网上资料.SelectNodes("/NewDataSet/QyXinYuAttach");
                foreach (XmlNode vl in v_xmlTemp)
                {
                    string str_tem_jsgc = UICommon.GetChildNodeInnerTextByName(vl, "JSGC_FileType");
                    string str_tem_FileGuid = UICommon.GetChildNodeInnerTextByName(vl, "FileGuid");
                    string str_tem_youxiaoqi = UICommon.GetChildNodeInnerTextByName(vl, "YouXiaoQi");
                    string str_tem_FileID = UICommon.GetChildNodeInnerTextByName(vl, "Row_ID");
                    bool v_IsExist = false;
                    foreach (XmlNode cc in v_xmlNet)
                    {
                        string str_tem_net_jsgc = UICommon.GetChildNodeInnerTextByName(cc, "JSGC_FileType");
                        string str_tem_net_FileGuid = UICommon.GetChildNodeInnerTextByName(cc, "FileGuid");

                        if (str_tem_jsgc.Equals(str_tem_net_jsgc) && str_tem_FileGuid.Equals(str_tem_net_FileGuid))
                        {
                            v_IsExist = true;
                            break;
                        }
                    }

                    if (!v_IsExist)
                    {
                        str_ErrorDetail = "近年发生的诉讼及仲裁情况表中的【" + 替换材料名称(str_tem_jsgc) + "】资料在企业库中不存在！";
                        添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "errorSuSong");
                    }
                    else
                    {
                        //验证有效期是否大于当前
                        DateTime v_Dts = DateTime.Now;
                        if (DateTime.TryParse(str_tem_youxiaoqi, out v_Dts))
                        {
                            if (v_Dts.CompareTo(DateTime.Now) < 0)
                            {
                                str_ErrorDetail = "近年发生的诉讼及仲裁情况表中的【" + 替换材料名称(str_tem_jsgc) + "】资料已过期，" + "有效期："
                                    + str_tem_youxiaoqi + "！";
                                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);
                            }
                        }

                        //验证图片是否存在
                        string str_img_path = CommonUtils.FilePathCombineFolderFullPath(_strImageFolderFullPath, 
                            str_tem_jsgc.Substring(0, 2));

                        string str_img_fullpath = string.Format("{0}\\{1}.jpg", str_img_path, str_tem_FileID);

                        if (!File.Exists(str_img_fullpath))
                        {
                            str_ErrorDetail = "近年发生的诉讼及仲裁情况表中的【" + 替换材料名称(str_tem_jsgc) + "】材料图片未下载，请重新选择！";

                            添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);
                        }
                    }
                }

            }
            #endregion
            #region 其他要求资料
            // Other required materials are cross-checked against the library's QyQiTaYaoQiuAttach
            // whenever the library file exists, whatever the tender method.
            if (File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._BasicInfo.Str网上资料的路径)))
            {
                XmlNodeList v_xmlTemp = xmlDoc投标临时文件.SelectNodes("/XiangMuInfo/NetBaseZiLiao/QyQiTaYaoQiuAttach");
                XmlNodeList v_xmlNet = xmlDoc网上资料.SelectNodes("/NewDataSet/QyQiTaYaoQiuAttach");
                foreach (XmlNode vl in v_xmlTemp)
                {
                    string str_tem_jsgc = UICommon.GetChildNodeInnerTextByName(vl, "JSGC_FileType");
                    string str_tem_FileGuid = UICommon.GetChildNodeInnerTextByName(vl, "FileGuid");
                    string str_tem_youxiaoqi = UICommon.GetChildNodeInnerTextByName(vl, "YouXiaoQi");
                    string str_tem_FileID = UICommon.GetChildNodeInnerTextByName(vl, "Row_ID");
                    bool v_IsExist = false;
                    foreach (XmlNode cc in v_xmlNet)
                    {
                        string str_tem_net_jsgc = UICommon.GetChildNodeInnerTextByName(cc, "JSGC_FileType");
                        string str_tem_net_FileGuid = UICommon.GetChildNodeInnerTextByName(cc, "FileGuid");

                        if (str_tem_jsgc.Equals(str_tem_net_jsgc) && str_tem_FileGuid.Equals(str_tem_net_FileGuid))
                        {
                            v_IsExist = true;
                            break;
                        }
                    }

                    if (!v_IsExist)
                    {
                        str_ErrorDetail = "资格审查其他资料中的【" + 替换材料名称(str_tem_jsgc) + "】资料在企业库中不存在！";
                        添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "tbody008_div");
                    }
                    else
                    {
                        //验证有效期是否大于当前
                        DateTime v_Dts = DateTime.Now;
                        if (DateTime.TryParse(str_tem_youxiaoqi, out v_Dts))
                        {
                            if (v_Dts.CompareTo(DateTime.Now) < 0)
                            {
                                str_ErrorDetail = "资格审查其他资料中的【" + 替换材料名称(str_tem_jsgc) + "】资料已过期，"
                                    + "有效期：" + str_tem_youxiaoqi + "！";
                                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);
                            }
                        }

                        //验证图片是否存在
                        string str_img_path = CommonUtils.FilePathCombineFolderFullPath(_strImageFolderFullPath, 
                            str_tem_jsgc.Substring(0, 2));

                        string str_img_fullpath = string.Format("{0}\\{1}.jpg", str_img_path, str_tem_FileID);

                        if (!File.Exists(str_img_fullpath))
                        {
                            str_ErrorDetail = "资格审查其他资料中的【" + 替换材料名称(str_tem_jsgc) + "】资料图片未下载，请重新选择！";

                            添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);
                        }
                    }
                }

                // This requirement sits inside the library-file test, so without the library file
                // it is not checked. When it applies, at least one QyChaXunZhengMingAttach must be
                // chosen.
                if (Global_TB._Project._XiangMuInfo._BiaoShu.Is是否需要提供行贿犯罪档案查询证明)
                {
                    XmlNodeList v_xmlTemp_1 = xmlDoc投标临时文件.SelectNodes("/XiangMuInfo/NetBaseZiLiao/QyChaXunZhengMingAttach");
                    // Chosen certificates are matched against the list loaded into v_xmlNet_1 by
                    // type and GUID, using the same rule as the other sections.
                    XmlNodeList v_xmlNet_1 = xmlDoc网上资料.SelectNodes("/NewDataSet/QyQiTaYaoQiuAttach");
                    // No chosen certificate at all is an error; otherwise each one gets the usual
                    // existence, expiry and image checks.
                    if (v_xmlTemp_1 == null || v_xmlTemp_1.Count == 0)
                    {
                        str_ErrorDetail = "其他材料中行贿犯罪档案查询证明未选择！";
                        添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "tbody008_div");
                    }
                    else
                    {
                        foreach (XmlNode vl in v_xmlTemp_1)
                        {
                            string str_tem_jsgc = UICommon.GetChildNodeInnerTextByName(vl, "JSGC_FileType");
                            string str_tem_FileGuid = UICommon.GetChildNodeInnerTextByName(vl, "FileGuid");
                            string str_tem_youxiaoqi = UICommon.GetChildNodeInnerTextByName(vl, "YouXiaoQi");
                            string str_tem_FileID = UICommon.GetChildNodeInnerTextByName(vl, "Row_ID");
                            bool v_IsExist = false;
                            foreach (XmlNode cc in v_xmlNet_1)
                            {
                                string str_tem_net_jsgc = UICommon.GetChildNodeInnerTextByName(cc, "JSGC_FileType");
                                string str_tem_net_FileGuid = UICommon.GetChildNodeInnerTextByName(cc, "FileGuid");

                                if (str_tem_jsgc.Equals(str_tem_net_jsgc) && str_tem_FileGuid.Equals(str_tem_net_FileGuid))
                                {
                                    v_IsExist = true;
                                    break;
                                }
                            }

                            if (!v_IsExist)
                            {
                                str_ErrorDetail = "资格审查其他资料中行贿犯罪档案查询证明资料的【" + 替换材料名称(str_tem_jsgc) + "】资料在企业库中不存在！";
                                添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "tbody008_div");
                            }
                            else
                            {
                                //验证有效期是否大于当前
                                DateTime v_Dts = DateTime.Now;
                                if (DateTime.TryParse(str_tem_youxiaoqi, out v_Dts))
                                {
                                    if (v_Dts.CompareTo(DateTime.Now) < 0)
                                    {
                                        str_ErrorDetail = "资格审查其他资料中行贿犯罪档案查询证明资料的【" + 替换材料名称(str_tem_jsgc) + "】资料已过期，"
                                            + "有效期：" + str_tem_youxiaoqi + "！";
                                        添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);
                                    }
                                }

                                //验证图片是否存在
                                string str_img_path = CommonUtils.FilePathCombineFolderFullPath(_strImageFolderFullPath, 
                                    str_tem_jsgc.Substring(0, 2));

                                string str_img_fullpath = string.Format("{0}\\{1}.jpg", str_img_path, str_tem_FileID);

                                if (!File.Exists(str_img_fullpath))
                                {
                                    str_ErrorDetail = "资格审查其他资料中行贿犯罪档案查询证明资料的【" + 替换材料名称(str_tem_jsgc) + "】资料图片未下载，请重新选择！";

                                    添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);
                                }
                            }
                        }
                    }
                }
            }
            #endregion

            #region 以上资料都来源于南京市建筑市场,不需要验证，判断是否填写
            //投标人基本情况
            str_Value = File_TBTemp.LstVal_Get("input901TBRName");
            // Basic-info table fields. Each null or blank value adds a warning with no control ID.
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "投标人基本情况表的投标人名称没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);
            }

            str_Value = File_TBTemp.LstVal_Get("input902Address");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "投标人基本情况表的注册地址没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);

            }

            str_Value = File_TBTemp.LstVal_Get("input903YB");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "投标人基本情况表的邮政编码没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);

            }

            str_Value = File_TBTemp.LstVal_Get("input904LXR");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "投标人基本情况表的联系方式-联系人没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);

            }
            str_Value = File_TBTemp.LstVal_Get("input905Tel");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "投标人基本情况表的联系方式-电话没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);

            }
            str_Value = File_TBTemp.LstVal_Get("input906Fax");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "投标人基本情况表的联系方式-传真没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);

            }
            str_Value = File_TBTemp.LstVal_Get("input907Web");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "投标人基本情况表的联系方式-网址没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);

            }
            str_Value = File_TBTemp.LstVal_Get("input908Unit");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "投标人基本情况表的组织结构没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);

            }
            str_Value = File_TBTemp.LstVal_Get("input909FaRen");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "投标人基本情况表的法定代表人-姓名没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);

            }
            str_Value = File_TBTemp.LstVal_Get("input910Post");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "投标人基本情况表的法定代表人-技术职称没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);

            }
            str_Value = File_TBTemp.LstVal_Get("input911Tel");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "投标人基本情况表的法定代表人-电话没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);

            }
            str_Value = File_TBTemp.LstVal_Get("input912JiShuRen");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "投标人基本情况表的技术负责人-姓名没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);

            }
            str_Value = File_TBTemp.LstVal_Get("input913Post");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "投标人基本情况表的技术负责人-技术职称没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);

            }
            str_Value = File_TBTemp.LstVal_Get("input914Tel");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "投标人基本情况表的技术负责人-电话没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);

            }
            str_Value = File_TBTemp.LstVal_Get("input915CLDate");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "投标人基本情况表的成立时间没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);

            }
            str_Value = File_TBTemp.LstVal_Get("input991TotalNum");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "投标人基本情况表的员工总人数没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);

            }
            str_Value = File_TBTemp.LstVal_Get("input916FZR");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "投标人基本情况表的项目负责人没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);

            }
            str_Value = File_TBTemp.LstVal_Get("input917GZ");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "投标人基本情况表的高级职称人员没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);

            }
            str_Value = File_TBTemp.LstVal_Get("input918ZZ");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "投标人基本情况表的中级职称人员没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);

            }
            str_Value = File_TBTemp.LstVal_Get("input920CZ");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "投标人基本情况表的初级职称人员没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);

            }
            str_Value = File_TBTemp.LstVal_Get("input922JG");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "投标人基本情况表的技工没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);

            }
            str_Value = File_TBTemp.LstVal_Get("input921Account");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "投标人基本情况表的账号没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);

            }
            str_Value = File_TBTemp.LstVal_Get("textarea901Arrange");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "投标人基本情况表的经营范围没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);

            }

            #region 项目负责人简历
            // Page ID and name switch to the project-management page for these résumé warnings.
            // They repeat the field checks made earlier as errors on page "9", now as warnings
            // with different control IDs.
            str_pageID = "7";//页面ID
            str_PageName = "项目管理机构";//页面名称
            str_Value = File_TBTemp.LstVal_Get("NL");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "项目负责人简历的年龄没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail, "NL");

            }
            str_Value = File_TBTemp.LstVal_Get("SFZHM");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "项目负责人简历的身份证号码没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail, "SFZHM");

            }
            str_Value = File_TBTemp.LstVal_Get("ZC");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "项目负责人简历的职称没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail, "ZC");

            }
            str_Value = File_TBTemp.LstVal_Get("ZW");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "项目负责人简历的职务没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail, "ZW");

            }
            str_Value = File_TBTemp.LstVal_Get("YLBX");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "项目负责人简历的养老保险没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail, "YLBX");

            }
            str_Value = File_TBTemp.LstVal_Get("ZYDJ");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "项目负责人简历的建造师专业等级没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail, "ZYDJ");

            }
            str_Value = File_TBTemp.LstVal_Get("XL");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "项目负责人简历的学历没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail, "XL");

            }
            str_Value = File_TBTemp.LstVal_Get("ZY");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "项目负责人简历的所学专业没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail, "ZY");

            }
            str_Value = File_TBTemp.LstVal_Get("GZNX");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "项目负责人简历的参加工作年限没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail, "GZNX");

            }
            str_Value = File_TBTemp.LstVal_Get("XMJLNX");
            if (str_Value == null || string.IsNullOrEmpty(str_Value.Trim()))
            {
                str_ErrorDetail = "项目负责人简历的从事项目负责人年限没有填写！";
                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail, "XMJLNX");

            }
            #endregion
            #endregion



            #endregion


        }

        /// <summary>
        /// 验证施工资格后审业绩资料
        /// </summary>
        public static void 验证资格后审业绩资料()
        {
            // Page "10". Everything sits inside the library-file test, so without the library file
            // this method checks nothing.
            string str_pageID = "10"; //页面ID
            string str_PageName = "业绩资料"; //页面名称
            string str_ErrorDetail;//错误的细节
            // Each YJYQPSYeJi record is looked up in the library's QyYejiList by RowGuid. A
            // missing record is one error; otherwise each attachment is matched on type and GUID,
            // with expiry and image warnings for matches.
            if (File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._BasicInfo.Str网上资料的路径)))
            {
                XmlDocument v_xmlTBTemp = new XmlDocument();
                v_xmlTBTemp = Global_TB._Project.xmld_Temp;

                // The records come from the working XML's YJYQPSYeJi nodes; the library stores the
                // same records under QyYejiList.
                XmlNodeList xnlYeJi = v_xmlTBTemp.SelectNodes("/XiangMuInfo/NetBaseZiLiao/YJYQPSYeJi");

                foreach (XmlNode v in xnlYeJi)
                {
                    string str_Rowguid = UICommon.GetChildNodeInnerTextByName(v, "RowGuid");
                    string str_biaoduanname = UICommon.GetChildNodeInnerTextByName(v, "BiaoDuanName");

                    // A record missing from the library skips its attachment checks.
                    XmlNode v_Net = xmlDoc网上资料.SelectSingleNode("/NewDataSet/QyYejiList[RowGuid=\"" + str_Rowguid + "\"]");
                    if (v_Net == null)
                    {
                        str_ErrorDetail = "业绩资料表中" + str_biaoduanname + "的资料在投标人企业库中不存在！";
                        添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "YeJiZiLiao_ZiGgeShenCha10");
                    }
                    else
                    {
                        XmlNodeList xmlnTendenSub = v.SelectNodes("QyYeJiAttach");
                        XmlNodeList xmlnNetSub = v_Net.SelectNodes("QyYeJiAttach");
                        // Attachments are compared only against the matched record's QyYeJiAttach
                        // children.
                        foreach (XmlNode cc in xmlnTendenSub)
                        {
                            string str_tem_jsgc = UICommon.GetChildNodeInnerTextByName(cc, "JSGC_FileType");
                            string str_tem_FileGuid = UICommon.GetChildNodeInnerTextByName(cc, "FileGuid");
                            string str_tem_youxiaoqi = UICommon.GetChildNodeInnerTextByName(cc, "YouXiaoQi");
                            string str_tem_FileID = UICommon.GetChildNodeInnerTextByName(cc, "Row_ID");
                            bool v_IsExist = false;
                            foreach (XmlNode m in xmlnNetSub)
                            {
                                string str_tem_net_jsgc = UICommon.GetChildNodeInnerTextByName(m, "JSGC_FileType");
                                string str_tem_net_FileGuid = UICommon.GetChildNodeInnerTextByName(m, "FileGuid");

                                if (str_tem_jsgc.Equals(str_tem_net_jsgc) && str_tem_FileGuid.Equals(str_tem_net_FileGuid))
                                {
                                    v_IsExist = true;
                                    break;
                                }
                            }

                            if (!v_IsExist)
                            {
                                str_ErrorDetail = "业绩资料表中" + str_biaoduanname + "的资料【" + 替换材料名称(str_tem_jsgc) + "】在企业库中不存在！";
                                添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "YeJiZiLiao_ZiGgeShenCha10");
                            }
                            else
                            {
                                //验证有效期是否大于当前
                                DateTime v_Dts = DateTime.Now;
                                if (DateTime.TryParse(str_tem_youxiaoqi, out v_Dts))
                                {
                                    if (v_Dts.CompareTo(DateTime.Now) < 0)
                                    {
                                        str_ErrorDetail = "业绩资料表中【" + str_biaoduanname + "】的资料【" + 替换材料名称(str_tem_jsgc) + "】已过期，"
                                           + "有效期：" + str_tem_youxiaoqi + "！";
                                        添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);
                                    }
                                }

                                //验证图片是否存在
                                string str_img_path = CommonUtils.FilePathCombineFolderFullPath(_strImageFolderFullPath, 
                                    str_tem_jsgc.Substring(0, 2));

                                string str_img_fullpath = string.Format("{0}\\{1}.jpg", str_img_path, str_tem_FileID);

                                if (!File.Exists(str_img_fullpath))
                                {
                                    str_ErrorDetail = "业绩资料表中【" + str_biaoduanname + "】的【" + 替换材料名称(str_tem_jsgc) + "】材料图片未下载，请重新选择！";

                                    添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);
                                }

                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 验证施工资格预审业绩资料
        /// </summary>
        public static void 验证资格预审业绩资料()
        {
            // Page "10", the pre-qualification variant. Requirement checks give warnings; the
            // library cross-check after them gives errors for missing items.
            string str_pageID = "10"; //页面ID
            string str_PageName = "业绩资料"; //页面名称
            string str_ErrorDetail;//错误的细节
            XmlDocument v_xmlTBTemp = new XmlDocument();
            v_xmlTBTemp = Global_TB._Project.xmld_Temp;

            // The record list is fetched once and shared by the requirement checks and the library
            // cross-check.
            XmlNodeList xnlYeJi = null;
            xnlYeJi = v_xmlTBTemp.SelectNodes("/XiangMuInfo/NetBaseZiLiao/YJYQPSYeJi");

            // Requirement checks run only when the setting is non-empty and
            // CommonUtils.ConvertToDouble gives more than zero. With no YJYQPSYeJi records that is
            // a warning; otherwise flags 0 to 2 each require one attachment type per record, also
            // as warnings.
            double v_GuoLu = CommonUtils.ConvertToDouble(Global_TB._Project._XiangMuInfo._BiaoShu.Str资格后审评审类似工程所需中心库材料);
            if (!string.IsNullOrEmpty(Global_TB._Project._XiangMuInfo._BiaoShu.Str资格后审评审类似工程所需中心库材料) && v_GuoLu > 0)
            {
                if (xnlYeJi == null || xnlYeJi.Count == 0)
                {
                    str_ErrorDetail = "业绩资料内容未填写！";
                    添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);

                }
                else
                {
                    // The flag string is built like the others: integer, base 2, padded to eight,
                    // then CommonUtils.GetBinaryNumber.
                    string str_u8 = Convert.ToString(CommonUtils.ConvertToInt(Global_TB._Project._XiangMuInfo._BiaoShu.Str资格后审评审类似工程所需中心库材料), 2).PadLeft(8, '0');
                    str_u8 = CommonUtils.GetBinaryNumber(str_u8);
                    // Each flag loops over all records, so one record can collect up to three
                    // warnings.
                    if (str_u8.Substring(0, 1) == "1")
                    {
                        foreach (XmlNode v in xnlYeJi)
                        {
                            string str_Rowguid = UICommon.GetChildNodeInnerTextByName(v, "RowGuid");
                            string str_biaoduanname = UICommon.GetChildNodeInnerTextByName(v, "BiaoDuanName");
                            if (v_xmlTBTemp.SelectNodes("/XiangMuInfo/NetBaseZiLiao/YJYQPSYeJi[RowGuid=\"" + str_Rowguid + "\"]/QyYeJiAttach[JSGC_FileType=\"A301\"]").Count == 0)
                            {
                                str_ErrorDetail = "业绩资料中" + str_biaoduanname + "的中标通知书（或进场交易证明书）材料未选择！";
                                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);
                            }
                        }
                    }
                    if (str_u8.Substring(1, 1) == "1")
                    {
                        foreach (XmlNode v in xnlYeJi)
                        {
                            string str_Rowguid = UICommon.GetChildNodeInnerTextByName(v, "RowGuid");
                            string str_biaoduanname = UICommon.GetChildNodeInnerTextByName(v, "BiaoDuanName");
                            if (v_xmlTBTemp.SelectNodes("/XiangMuInfo/NetBaseZiLiao/YJYQPSYeJi[RowGuid=\"" + str_Rowguid + "\"]/QyYeJiAttach[JSGC_FileType=\"A401\"]").Count == 0)
                            {
                                str_ErrorDetail = "业绩资料中" + str_biaoduanname + "的合同协议书材料未选择！";
                                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);
                            }
                        }
                    }
                    if (str_u8.Substring(2, 1) == "1")
                    {
                        foreach (XmlNode v in xnlYeJi)
                        {
                            string str_Rowguid = UICommon.GetChildNodeInnerTextByName(v, "RowGuid");
                            string str_biaoduanname = UICommon.GetChildNodeInnerTextByName(v, "BiaoDuanName");
                            if (v_xmlTBTemp.SelectNodes("/XiangMuInfo/NetBaseZiLiao/YJYQPSYeJi[RowGuid=\"" + str_Rowguid + "\"]/QyYeJiAttach[JSGC_FileType=\"A501\"]").Count == 0)
                            {
                                str_ErrorDetail = "业绩资料中" + str_biaoduanname + "的工程接收证书（工程竣工验收证书）材料未选择！";
                                添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);
                            }
                        }
                    }

                }
            }
            #region 网上资料
            // The library cross-check is the same as in 验证资格后审业绩资料 and runs whether or not the
            // requirement checks above ran.
            if (File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._BasicInfo.Str网上资料的路径)))
            {
                foreach (XmlNode v in xnlYeJi)
                {
                    string str_Rowguid = UICommon.GetChildNodeInnerTextByName(v, "RowGuid");
                    string str_biaoduanname = UICommon.GetChildNodeInnerTextByName(v, "BiaoDuanName");
                    XmlNode v_Net = xmlDoc网上资料.SelectSingleNode("/NewDataSet/QyYejiList[RowGuid=\"" + str_Rowguid + "\"]");
                    if (v_Net == null)
                    {
                        str_ErrorDetail = "业绩资料表中" + str_biaoduanname + "的资料在投标人企业库中不存在！";
                        添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "YeJiZiLiao_ZiGgeShenCha10");
                    }
                    else
                    {
                        XmlNodeList xmlnTendenSub = v.SelectNodes("QyYeJiAttach");
                        XmlNodeList xmlnNetSub = v_Net.SelectNodes("QyYeJiAttach");
                        foreach (XmlNode cc in xmlnTendenSub)
                        {
                            string str_tem_jsgc = UICommon.GetChildNodeInnerTextByName(cc, "JSGC_FileType");
                            string str_tem_FileGuid = UICommon.GetChildNodeInnerTextByName(cc, "FileGuid");
                            string str_tem_youxiaoqi = UICommon.GetChildNodeInnerTextByName(cc, "YouXiaoQi");
                            string str_tem_FileID = UICommon.GetChildNodeInnerTextByName(cc, "Row_ID");
                            bool v_IsExist = false;
                            foreach (XmlNode m in xmlnNetSub)
                            {
                                string str_tem_net_jsgc = UICommon.GetChildNodeInnerTextByName(m, "JSGC_FileType");
                                string str_tem_net_FileGuid = UICommon.GetChildNodeInnerTextByName(m, "FileGuid");

                                if (str_tem_jsgc.Equals(str_tem_net_jsgc) && str_tem_FileGuid.Equals(str_tem_net_FileGuid))
                                {
                                    v_IsExist = true;
                                    break;
                                }
                            }

                            if (!v_IsExist)
                            {
                                str_ErrorDetail = "业绩资料表中" + str_biaoduanname + "的资料【" + 替换材料名称(str_tem_jsgc) + "】在企业库中不存在！";
                                添加错误的信息(str_pageID, str_PageName, str_ErrorDetail, "YeJiZiLiao_ZiGgeShenCha10");
                            }
                            else
                            {
                                //验证有效期是否大于当前
                                DateTime v_Dts = DateTime.Now;
                                if (DateTime.TryParse(str_tem_youxiaoqi, out v_Dts))
                                {
                                    if (v_Dts.CompareTo(DateTime.Now) < 0)
                                    {
                                        str_ErrorDetail = "业绩资料表中【" + str_biaoduanname + "】的资料【" + 替换材料名称(str_tem_jsgc) + "】已过期，"
                                           + "有效期：" + str_tem_youxiaoqi + "！";
                                        添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);
                                    }
                                }

                                //验证图片是否存在
                                string str_img_path = CommonUtils.FilePathCombineFolderFullPath(_strImageFolderFullPath, 
                                    str_tem_jsgc.Substring(0, 2));

                                string str_img_fullpath = string.Format("{0}\\{1}.jpg", str_img_path, str_tem_FileID);

                                if (!File.Exists(str_img_fullpath))
                                {
                                    str_ErrorDetail = "业绩资料表中【" + str_biaoduanname + "】的【" + 替换材料名称(str_tem_jsgc) + "】材料图片未下载，请重新选择！";

                                    添加警告的信息(str_pageID, str_PageName, str_ErrorDetail);
                                }

                            }
                        }
                    }
                }
            }
            #endregion
        }

        #endregion
        #endregion

        #region 保存标书检查内容
        public static void 保存标书检查内容()
        {
            // Rebuilds the CheckContent node of the working XML from the per-page ErrorInfo
            // entries. It reads nothing from the CheckMessage lists that the checks above fill.
            XmlDocument v_xmlTBTemp = new XmlDocument();
            v_xmlTBTemp = Global_TB._Project.xmld_Temp;

            // The total only decides whether CheckContent is rebuilt; it is not written anywhere.
            int intAllErrorCount = 0;

            // The same node list is walked twice, once to sum the counts and once to copy the
            // text.
            XmlNodeList v_xmlTBPages = v_xmlTBTemp.SelectNodes("/XiangMuInfo/PageErrorInfo/ErrorInfo");
            foreach (XmlNode v_xml in v_xmlTBPages)
            {
                // Every ErrorInfo needs an ErrCount child whose text is an integer for this sum to
                // work. Example: counts 2, 0 and 3 total 5.
                intAllErrorCount = intAllErrorCount + Convert.ToInt32(v_xml.SelectSingleNode("ErrCount").InnerText);
            }

            // Xh numbering starts at 1 and runs across every page without restarting.
            int intXh = 1;
            // When the total is zero, CheckContent is left as it was, including items from an
            // earlier save.
            if (intAllErrorCount > 0)
            {
                XmlNode v_xmlnCheckContent = v_xmlTBTemp.SelectSingleNode("/XiangMuInfo/CheckContent");
                if (v_xmlnCheckContent != null)
                {
                    // XmlNode.RemoveAll clears the existing node's children and its attributes. If
                    // no such node exists, a new one is created and appended under the document
                    // element.
                    v_xmlnCheckContent.RemoveAll();
                }
                else
                {
                    // The new node is created by the working document itself, so it can be
                    // appended to it directly.
                    v_xmlnCheckContent = v_xmlTBTemp.CreateElement("CheckContent");
                    v_xmlTBTemp.DocumentElement.AppendChild(v_xmlnCheckContent);
                }

                string str_Errctx = string.Empty;
                string str_Infoctx = string.Empty;
                foreach (XmlNode v_xml in v_xmlTBPages)
                {
                    str_Errctx = v_xml.SelectSingleNode("ErrContext").InnerText;
                    str_Infoctx = v_xml.SelectSingleNode("InfoContext").InnerText;

                    if (!string.IsNullOrEmpty(str_Errctx))
                    {
                        // ErrContext is split on '\n' and empty pieces are skipped, so blank lines
                        // and a trailing newline add nothing. Each remaining line becomes an Item
                        // element with the next Xh.
                        string[] zf_array = str_Errctx.Split('\n');

                        foreach (string v_row in zf_array)
                        {
                            if (!string.IsNullOrEmpty(v_row))
                            {
                                XmlElement v_xmle = v_xmlTBTemp.CreateElement("Item");
                                XmlAttribute v_xmla = v_xmlTBTemp.CreateAttribute("Xh");
                                v_xmla.Value = intXh.ToString();
                                v_xmle.Attributes.Append(v_xmla);

                                v_xmla = v_xmlTBTemp.CreateAttribute("CheckContent");
                                // If the line contains '、', only the text between the first and
                                // second '、' is kept. Example: "1、abc" stores "abc", and "1、a、b"
                                // stores "a"; a line without '、' is stored whole.
                                v_xmla.Value = v_row.IndexOf('、') != -1 ? v_row.Split('、')[1] : v_row;
                                v_xmle.Attributes.Append(v_xmla);

                                v_xmlnCheckContent.AppendChild(v_xmle);

                                intXh++;
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(str_Infoctx))
                    {
                        // InfoContext lines become child elements named CheckContent, numbered
                        // with the same counter, so Xh continues past the error lines of the same
                        // page.
                        string[] zf_array = str_Infoctx.Split('\n');

                        foreach (string v_row in zf_array)
                        {
                            if (!string.IsNullOrEmpty(v_row))
                            {
                                XmlElement v_xmle = v_xmlTBTemp.CreateElement("CheckContent");
                                XmlAttribute v_xmla = v_xmlTBTemp.CreateAttribute("Xh");
                                v_xmla.Value = intXh.ToString();
                                v_xmle.Attributes.Append(v_xmla);

                                v_xmla = v_xmlTBTemp.CreateAttribute("CheckContent");
                                // The same '、' rule as for error lines picks the stored text.
                                v_xmla.Value = v_row.IndexOf('、') != -1 ? v_row.Split('、')[1] : v_row;
                                v_xmle.Attributes.Append(v_xmla);

                                v_xmlnCheckContent.AppendChild(v_xmle);

                                intXh++;
                            }
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// 替换材料名称
        /// </summary>
        /// <param name="str材料类别"></param>
        /// <returns></returns>
        private static string 替换材料名称(string str材料类别)
        {
            // Looks up the display name for a material type code through UICommon.获取材料名称, then
            // strips the three library prefixes; a returned "企业库-X" becomes "X". Replace removes
            // every occurrence, not just a leading one.
            return UICommon.获取材料名称(str材料类别).Replace("中心库-", string.Empty)
                .Replace("企业库-", string.Empty).Replace("信用库-", string.Empty);
        }
    }
}
