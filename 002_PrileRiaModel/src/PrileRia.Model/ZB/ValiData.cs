/*
 * Checks a tender document before it is finished. The document is split between an HTML form shown
 * in a WinForms WebBrowser and the project state held in Global_ZB._Project. checkZBWJ is the main
 * pass: it runs a long fixed sequence of field checks. Each failure appends a line ending in a
 * vertical bar and line break to the caller's StringBuilder and adds a message-to-field-key entry
 * to a dictionary, which is stored in Dic_ErrorDatas when the pass ends. Along the way it calls
 * SG_Analysis to reload the scoring-standard list and rebuilds the economic-bid scoring table.
 * checkZYTK separately checks the contract-specific clause inputs and can fill blanks with "/".
 * GetHTMLValue and GetHTMLChecked read through the static webBrowser field, which checkZBWJ sets
 * on first use, and fall back to saved page values when no page is loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using PrileRia.Model.EntityZB;
using System.Data;
using System.Xml;
using PrileRia.Model.Splash;
using System.Text.RegularExpressions;
using PrileRia.Model.EntityCommon;
using System.Globalization;
using Newtonsoft.Json;

namespace PrileRia.Model.ZB
{
    /// <summary>
    /// All members are static, so the class keeps no per-instance state. Its shared state is the
    /// static webBrowser field plus whatever it reads from and writes to Global_ZB._Project.
    /// </summary>
    public class ValiData
    {
        /// <summary>
        /// 校验合同专用条款空项
        /// </summary>
        /// <param name="_errorMessage"></param>
        /// <param name="webBrowserMain"></param>
        /// <returns></returns>
        public static bool checkZYTK(ref StringBuilder _errorMessage, WebBrowser webBrowserMain)
        {
            // isValid turns false as soon as one blank input is found and is never reset. A run
            // that finds blanks therefore returns false even when the user lets the program fill
            // them.
            bool isValid = true;
            int i = 1;
            HtmlElement element;
            BasicInfo basicInfo = Global_ZB._Project._BasicInfo; 

            // Holds the ids of blank inputs in document order, so the first one can receive focus
            // when the user declines auto-fill.
            List<string> idlist = new List<string>();
            // Gathers every input element nested under the element with id "m4-3". The page must
            // contain that container for this check to run.
            HtmlElementCollection list = webBrowserMain.Document.GetElementById("m4-3").GetElementsByTagName("input");
            for (int j = 0; j < list.Count; j++)
            {
                // Each input is fetched again from Document.All by its id, so the inputs are
                // expected to carry ids.
                element = webBrowserMain.Document.All[list[j].Id.ToString()];
                // Only an exactly empty value attribute counts as blank. A value of a single space
                // passes.
                if (element.GetAttribute("value") == "")
                {
                    // The input's title attribute becomes one line of the message, so the titles
                    // are the text the user sees in the list.
                    _errorMessage.Append(element.GetAttribute("title").ToString() + "\r\n");
                    i++;
                    isValid = false;
                    idlist.Add(list[j].Id);
                }
            }
            // The test is on the whole builder, which arrives by ref and is not cleared here. Text
            // the caller already placed in it also triggers the prompt.
            if (_errorMessage.ToString() != string.Empty)
            {
         
                // Extra text appended under the list. It tells the user that Yes lets the program
                // fill the blanks and No leaves them to be filled by hand.
                string tishistr = "\r\n\r\n如果选择［是］，程序自动填充，如果选择［否］，手工填充。";

                if (MessageBox.Show("合同专用条款空项检查： \r\n" + _errorMessage.ToString() + tishistr, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    // Runs a second pass over the same collection and writes "/" into each input
                    // that is still empty, so every formerly blank field ends up non-empty.
                    for (int j = 0; j < list.Count; j++)
                    {
                        element = webBrowserMain.Document.All[list[j].Id.ToString()];
                        if (element.GetAttribute("value") == "")
                            element.SetAttribute("value", "/");
                    }
                    // Returns the isValid computed before filling, which is false when any blanks
                    // existed. A later call would then find the filled inputs non-empty.
                    return isValid;
                }
                // When the user declines, focus moves to the first blank input so it can be filled
                // by hand.
                webBrowserMain.Document.All[idlist[0]].Focus();
            }

            // Reached when no prompt was shown, or after the user chose No.
            return isValid;
        }
        /// <summary>
        /// Shared browser used by GetHTMLValue and GetHTMLChecked. checkZBWJ assigns it only while
        /// it is null, so the first browser passed in stays in use for later calls. While it is
        /// null, or has no document, those helpers read saved values through WebBrow_Handle
        /// instead.
        /// </summary>
        public static WebBrowser webBrowser;


        /// <summary>
        /// 判断该元素的属性Checked是否选中
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static bool Check_CheckBoxIsChecked(HtmlElement element)
        {
            // bool.Parse accepts "True" or "False" in any letter case and throws FormatException
            // for anything else, including an empty string. The element's checked attribute must
            // therefore come back as one of those two words.
            return bool.Parse(element.GetAttribute("checked").ToString());
        }

        /// <summary>
        /// 判断页面元素是否为空值
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        public static bool Check_InputHasValue(HtmlElement element)
        {
            // The result is true when the value attribute is null or empty, and false when the
            // field holds text.
            bool hasValue = false;
            hasValue = string.IsNullOrEmpty(element.GetAttribute("value").ToString());
            return hasValue;
        }

        /// <summary>
        /// 判断用户选择的清单文件编号是否与招标人的清单文件编号有变化
        /// </summary>
        /// <param name="SelectQDLst">用户选择的清单文件编号</param>
        /// <param name="QDBianHaoLst">招标人选择的清单文件编号</param>
        /// <returns>始终返回true</returns>
        public static bool CheckSelectQDInFiles(string SelectQDLst, ref string QDBianHaoLst)
        {
            // Returns true for every input and leaves both arguments untouched.
            return true;
        }

        #region  施工方案招标评审评分标准 修改原因2015-12-23 经济标评分比重一直为0

        /// <summary>
        /// 施工方案招标评审评分标准 修改原因2015-12-23 经济标评分比重一直为0
        /// </summary>
        public static void SG_Analysis()
        {
            // The whole parse sits in the try. If JSON deserialization throws, the catch shows a
            // message and the assignment to _Lst_SG_PingShenBiaoZhun is skipped, so the project
            // keeps its previous list.
            try
            {
                // Starts as an empty list. When the branch below finds no saved value, an empty
                // list rather than null is stored.
                List<SG_PingShenBiaoZhun> lst = new List<SG_PingShenBiaoZhun>();
                // PBFF selects the source. For 2, the JSON comes from the saved value with Html_Id
                // "inp2_2_4_2"; for every other value it comes from "SGActions". Both are saved
                // page values in List_HtmlEVal, not live DOM reads.
                if (Global_ZB._Project._BasicInfo.PBFF == 2)
                {
                    // List.Find returns null when no entry matches, which the next line treats the
                    // same as an empty value.
                    HtmlEVal _eval = Global_ZB._Project.List_HtmlEVal.Find(o => o.Html_Id == "inp2_2_4_2");
                    if (_eval != null && !string.IsNullOrEmpty(_eval.Html_Value))
                        lst = JsonConvert.DeserializeObject<List<SG_PingShenBiaoZhun>>(_eval.Html_Value);
                    else
                        lst = new List<SG_PingShenBiaoZhun>();
                }
                else
                {
                    HtmlEVal _eval = Global_ZB._Project.List_HtmlEVal.Find(o => o.Html_Id == "SGActions");
                    if (_eval != null && !string.IsNullOrEmpty(_eval.Html_Value))
                    {
                        lst = JsonConvert.DeserializeObject<List<SG_PingShenBiaoZhun>>(_eval.Html_Value);
                    }
                }
                // JsonConvert.DeserializeObject returns null for the JSON text null. This guard
                // makes sure the project always receives a non-null list.
                if (lst == null) lst = new List<SG_PingShenBiaoZhun>();
                Global_ZB._Project._Lst_SG_PingShenBiaoZhun = lst;
            }
            catch (Exception ex)
            {
                // The error is shown and then swallowed. Callers such as checkZBWJ carry on, and
                // isValid is not affected.
                CommonMessageBox.ShowMessage("解析施工组织设计错误", ex);
            }
        }
        #endregion
                

        /// <summary>
        /// 检查招标文件
        /// </summary>
        /// <param name="type"></param> 1展览搭建
        /// <param name="_errorMessage"></param>
        /// <param name="webBrowserMain"></param>
        /// <returns></returns>
        public static bool checkZBWJ(int type, ref StringBuilder _errorMessage,WebBrowser webBrowserMain )
        {
            #region 变量初始化

            // Caches the browser for GetHTMLValue and GetHTMLChecked, which are used throughout
            // the later checks. The direct lookups in this method use webBrowserMain instead. The
            // two refer to the same browser unless a different one was passed on an earlier call.
            if (webBrowser == null)
            {
                webBrowser = webBrowserMain;
            }
            BasicInfo basicInfo = Global_ZB._Project._BasicInfo;
            // The splash-screen percentage strings are fixed texts set at a few points in the
            // pass. They are not computed from the amount of work done.
            SplashScreen.SetTitleString("正在检查文件");
            SplashScreen.SetCommentaryString("12%");
            // Maps each message text to the field id or key it concerns, and becomes
            // Dic_ErrorDatas at the end. Dictionary.Add throws ArgumentException if the same key
            // is added twice, so any message text can be added at most once per run.
            Dictionary<string, string> dtList = new Dictionary<string, string>();
            // Starts true and is only ever set to false. Every check runs regardless of earlier
            // failures, so one call reports all problems it can find.
            bool isValid = true;
            // Counts recorded problems starting from 1. Only the two deduction messages under
            // clause 2.3.3(1) put its current value into the text, as a numbered prefix.
            int i = 1;
            HtmlElement element;
            HtmlElement optionA;
            HtmlElement optionB;
            HtmlElement check1, check2, check3, check4;
            // Only the out target for the two date parses further down.
            DateTime parsedTime;
            #endregion

            #region  检查项目基本信息

            // A missing BasicInfo ends the pass at once. The single error is recorded and
            // Dic_ErrorDatas is set before returning, so no other check runs and the splash screen
            // stays at 12%.
            if (basicInfo == null)
            {
                dtList.Add("项目基本信息填写错误！", "_BasicInfo");
                _errorMessage.Append("项目基本信息填写错误！| \r\n");
                i++;
                isValid = false;
                Global_ZB._Project.Dic_ErrorDatas = dtList;
                return isValid;
            }
            else
            {
                // Each required basic field is checked on its own and reported separately.
                // IsNullOrEmpty lets whitespace-only text pass.
                if (string.IsNullOrEmpty(basicInfo.ProjectName))
                {
                    dtList.Add("项目基本信息-项目名称填写错误！", "ProjectName");
                    _errorMessage.Append("项目基本信息-项目名称填写错误！| \r\n");
                    i++;
                    isValid = false;
                }
                if (string.IsNullOrEmpty(basicInfo.BiaoDuanBianHao))
                {
                    dtList.Add("项目基本信息-标段编号填写错误！", "BiaoDuanBianHao");
                    _errorMessage.Append("项目基本信息-标段编号填写错误！| \r\n");
                    i++;
                    isValid = false;
                }
                if (string.IsNullOrEmpty(basicInfo.JianSheDiDian))
                {
                    dtList.Add("项目基本信息-建设地点填写错误！", "JianSheDiDian");
                    _errorMessage.Append("项目基本信息-建设地点填写错误！| \r\n");
                    i++;
                    isValid = false;
                }
                if (string.IsNullOrEmpty(basicInfo.ZB_DanWeiName))
                {
                    dtList.Add("招标人信息-单位名称填写错误！", "ZB_DanWeiName");
                    _errorMessage.Append("招标人信息-单位名称填写错误！| \r\n");
                    i++;
                    isValid = false;
                }
                if (string.IsNullOrEmpty(basicInfo.ZB_DanWeiDiZhi))
                {
                    dtList.Add("招标人信息-单位地址填写错误！", "ZB_DanWeiName");
                    _errorMessage.Append("招标人信息-单位地址填写错误！| \r\n");
                    i++;
                    isValid = false;
                }
                if (string.IsNullOrEmpty(basicInfo.ZB_LianXiRen))
                {
                    dtList.Add("招标人信息-联系人填写错误！", "ZB_LianXiRen");
                    _errorMessage.Append("招标人信息-联系人填写错误！| \r\n");
                    i++;
                    isValid = false;
                }
                if (string.IsNullOrEmpty(basicInfo.ZB_LianXiMobile))
                {
                    dtList.Add("招标人信息-联系电话填写错误！", "ZB_LianXiMobile");
                    _errorMessage.Append("招标人信息-联系电话填写错误！| \r\n");
                    i++;
                    isValid = false;
                }
                if (string.IsNullOrEmpty(basicInfo.DL_DanWeiName))
                {
                    dtList.Add("招标代理-单位名称填写错误！", "DL_DanWeiName");
                    _errorMessage.Append("招标代理-单位名称填写错误！| \r\n");
                    i++;
                    isValid = false;
                }
                if (string.IsNullOrEmpty(basicInfo.DL_DanWeiDiZhi))
                {
                    dtList.Add("招标代理-单位地址填写错误！", "DL_DanWeiDiZhi");
                    _errorMessage.Append("招标代理-单位地址填写错误！| \r\n");
                    i++;
                    isValid = false;
                }
                if (string.IsNullOrEmpty(basicInfo.DL_LianXiRen))
                {
                    dtList.Add("招标代理-联系人填写错误！", "DL_LianXiRen");
                    _errorMessage.Append("招标代理-联系人填写错误！| \r\n");
                    i++;
                    isValid = false;
                }
                if (string.IsNullOrEmpty(basicInfo.DL_LianXiMobile))
                {
                    dtList.Add("招标代理-联系电话填写错误！", "DL_LianXiMobile");
                    _errorMessage.Append("招标代理-联系电话填写错误！| \r\n");
                    i++;
                    isValid = false;
                }
                // Empty and too-long are exclusive branches. A 51-character name gives only the
                // too-long message; an empty name gives only the missing message.
                if (Global_ZB._Project._BasicInfo.BZR_Name == null || Global_ZB._Project._BasicInfo.BZR_Name == "")
                {
                    dtList.Add("编制人信息-招标文件的编制人姓名未填写！", "BZR_Name");
                    _errorMessage.Append("编制人信息-招标文件的编制人姓名未填写！| \r\n");
                    i++;
                    isValid = false;
                }
                else
                {
                    if (Global_ZB._Project._BasicInfo.BZR_Name.Length > 50)
                    {
                        dtList.Add("编制人信息-招标文件的编制人姓名填写内容过长！", "BZR_Name");
                        _errorMessage.Append("编制人信息-招标文件的编制人姓名填写内容过长！| \r\n");
                        i++;
                        isValid = false;
                    }
                }
                // Same two-step rule as the name: the certificate number must be present and at
                // most 50 characters.
                if (Global_ZB._Project._BasicInfo.BZR_ShangGangZhengShu == null || Global_ZB._Project._BasicInfo.BZR_ShangGangZhengShu == "")
                {
                    dtList.Add("编制人信息-招标文件的编制人的上岗证号未填写！", "BZR_ShangGangZhengShu");
                    _errorMessage.Append("编制人信息-招标文件的编制人的上岗证号未填写！| \r\n");
                    i++;
                    isValid = false;
                }
                else
                {
                    if (Global_ZB._Project._BasicInfo.BZR_ShangGangZhengShu.Length > 50)
                    {
                        dtList.Add("编制人信息-招标文件的编制人的上岗证号填写内容过长！", "BZR_ShangGangZhengShu");
                        _errorMessage.Append("编制人信息-招标文件的编制人的上岗证号填写内容过长！ |\r\n");
                        i++;
                        isValid = false;
                    }
                }
                // Only a null fee fails. A fee of zero passes this check.
                if (Global_ZB._Project._BasicInfo.ZhaoBiaoFileFeiYong == null)
                {
                    dtList.Add("招标文件费用填写错误，请重新填写！", "ZhaoBiaoFileFeiYong");
                    _errorMessage.Append("招标文件费用填写错误，请重新填写！| \r\n");
                    i++;
                    isValid = false;
                }
            }

            #endregion

            #region 自拟合同和清单
            // Refreshes _Lst_SG_PingShenBiaoZhun from the saved JSON before any other check. Its
            // errors are shown in its own message box and do not change isValid.
            SG_Analysis();
            SplashScreen.SetTitleString("正在检查文件");
            SplashScreen.SetCommentaryString("15%");
            // Makes sure the scoring table exists and has its four columns.
            // DataColumnCollection.Add with just a name creates a string column.
            if (Global_ZB._Project.DT经济标评分办法 == null)
                Global_ZB._Project.DT经济标评分办法 = new DataTable();
            if (!Global_ZB._Project.DT经济标评分办法.Columns.Contains("JiZJMethod"))
                Global_ZB._Project.DT经济标评分办法.Columns.Add("JiZJMethod");
            if (!Global_ZB._Project.DT经济标评分办法.Columns.Contains("JZZGS"))
                Global_ZB._Project.DT经济标评分办法.Columns.Add("JZZGS");
            if (!Global_ZB._Project.DT经济标评分办法.Columns.Contains("JZZGSParams"))
                Global_ZB._Project.DT经济标评分办法.Columns.Add("JZZGSParams");
            if (!Global_ZB._Project.DT经济标评分办法.Columns.Contains("Psbz"))
                Global_ZB._Project.DT经济标评分办法.Columns.Add("Psbz");
 
            // All rows are cleared, so after the chain below the table holds zero rows or exactly
            // one.
            Global_ZB._Project.DT经济标评分办法.Clear();
            DataRow dr = null;

            // FangFaLst is searched for digit characters in the order 1 to 5, and the else-if
            // chain stops at the first hit. For example, "3,4" contains no "1" or "2", so only the
            // "3" branch runs: JiZJMethod "2" and formula "cd". An empty or null list leaves the
            // table empty.
            if (!string.IsNullOrEmpty(Global_ZB._Project.JJB_PingFenBanFa_FangFaLst))
            {
                if (Global_ZB._Project.JJB_PingFenBanFa_FangFaLst.Contains("1"))
                {
                    dr = Global_ZB._Project.DT经济标评分办法.NewRow();
                    dr["JiZJMethod"] = "0";
                    // The formula text names six bracketed placeholders, and JZZGSParams lists six
                    // bracketed values beside it. Both are stored as plain text for later
                    // evaluation.
                    dr["JZZGS"] = "avg3([num1],[RemoveMin1],[RemoveMax1],[num2],[RemoveMin2],[RemoveMax2])";
                    dr["JZZGSParams"] = "[10],[2],[2],[7],[1],[1]";
                    // string.Format receives no arguments and the text has no braces, so it
                    // returns the text unchanged. Adding a brace to this text would make Format
                    // throw.
                    dr["Psbz"] = string.Format("以有效投标文件（有效投标文件是指初步评审合格的投标文件，下同）的评标价（评标价是指经澄清、补正和修正算术计算错误的投标报价，下同）算术平均值为A〔当有效投标文件" + "≥" + "7家时，去掉最高和最低20%（四舍五入取整）后进行平均；当有效投标文件4" + "-" + "6家时，剔除最高报价后进行算术平均；当有效投标文件" + "＜" + "4时，"
             + "则次低报价作为投标平均价A〕。评标基准价" + " = " + "A×K，K 值在开标时由投标人推选的代表随机抽取确定，K 值的取值范围为 95%" + " -" + "98%。");
                    Global_ZB._Project.DT经济标评分办法.Rows.Add(dr);
                    // AcceptChanges marks the new row Unchanged, so its RowState no longer reads
                    // Added.
                    Global_ZB._Project.DT经济标评分办法.AcceptChanges();
                }
                else if (Global_ZB._Project.JJB_PingFenBanFa_FangFaLst.Contains("2"))
                {
                    dr = Global_ZB._Project.DT经济标评分办法.NewRow();
                    dr["JiZJMethod"] = "1";
                    dr["JZZGS"] = "avg4([num1],[RemoveMin1],[RemoveMax1],[num2],[RemoveMin2],[RemoveMax2],[K2])";
                    // The K2 value is appended as a seventh bracket. For example, a K2 of 95 gives
                    // "[10],[2],[2],[7],[1],[1],[95]".
                    dr["JZZGSParams"] = string.Format("[10],[2],[2],[7],[1],[1],[{0}]", Global_ZB._Project.JJB_PingFenBanFa_FangFa2_K2);
                    dr["Psbz"] = "以有效投标文件的评标价算术平均值为A〔当有效投标文件" + "≥" + "7家时，去掉最高和最低20%（四舍五入取整）后进行平均；当有效投标文件4" + "-" +
                        "6家时，剔除最高报价后进行算术平均；当有效投标文件" + "＜" + "4时，则次低报价作为投标平均价A〕，招标控制价为B，则:评标基准价 = A×K1×Q1 + B×K2×Q2Q2 = 1 - Q1, Q1取值范围为65 %～85 %；K1 的取值范围为 95 %～98 %；Q1、K1 值在开标时由投标人推选的代表随机抽取确定。K2 的取值范围，建筑工程为90 %～100 %，装饰、安装为88 %～100 %，市政工程为86 %～100 %，园林绿化工程为84 %～100 %，其他工程 88 %～100 %。K2由招标人在招标文件中明确。";
                    Global_ZB._Project.DT经济标评分办法.Rows.Add(dr);
                    Global_ZB._Project.DT经济标评分办法.AcceptChanges();
                }
                else if (Global_ZB._Project.JJB_PingFenBanFa_FangFaLst.Contains("3"))
                {
                    dr = Global_ZB._Project.DT经济标评分办法.NewRow();
                    dr["JiZJMethod"] = "2";
                    // Methods 3 to 5 set no JZZGSParams, so that cell stays DBNull.
                    dr["JZZGS"] = "cd";
                    dr["Psbz"] = "以有效投标文件的次低评标价为评标基准价。";
                    Global_ZB._Project.DT经济标评分办法.Rows.Add(dr);
                    Global_ZB._Project.DT经济标评分办法.AcceptChanges();
                }
                else if (Global_ZB._Project.JJB_PingFenBanFa_FangFaLst.Contains("4"))
                {
                    dr = Global_ZB._Project.DT经济标评分办法.NewRow();
                    dr["JiZJMethod"] = "3";
                    dr["JZZGS"] = "least";
                    dr["Psbz"] = "以合理最低价作为评标基准价。";
                    Global_ZB._Project.DT经济标评分办法.Rows.Add(dr);
                    Global_ZB._Project.DT经济标评分办法.AcceptChanges();
                }
                else if (Global_ZB._Project.JJB_PingFenBanFa_FangFaLst.Contains("5"))
                {
                    dr = Global_ZB._Project.DT经济标评分办法.NewRow();
                    // Digits "4" and "5" store the same JiZJMethod "3" and formula "least" and
                    // differ only in the Psbz description.
                    dr["JiZJMethod"] = "3";
                    dr["JZZGS"] = "least";
                    dr["Psbz"] = "ABC合成法。";
                    Global_ZB._Project.DT经济标评分办法.Rows.Add(dr);
                    Global_ZB._Project.DT经济标评分办法.AcceptChanges();
                }
            }
            // Collects the page ids of many failed fields, in the order they were checked.
            List<string> partsfirst = new List<string>();
            // Only when a deposit letter is required. The heading is taken from the saved value of
            // "inp010007" via CommonUtils.GetBankValue, and a missing entry counts as blank.
            if (Global_ZB._Project._BaoZhengJinWeiTuoShu.IsNeedWTS)
            {
                string inpvalue = "";
                HtmlEVal bzhh = Global_ZB._Project.List_HtmlEVal.Find(o => o.Html_Id == "inp010007");
                if (bzhh != null)
                    inpvalue = CommonUtils.GetBankValue(bzhh.Html_Value);
                if (string.IsNullOrEmpty(inpvalue))
                {
                    dtList.Add("保证金委托书台头必须填写！", "inp010007");
                    _errorMessage.Append("保证金委托书台头必须填写！| \r\n");
                    i++;
                    isValid = false;
                }
            }

            // When txtHeTong is 2, a custom contract Word file must be recorded and must exist on
            // disk. Its stored path is first combined with the project's TempFileName.
            if (Global_ZB._Project._BasicInfo.txtHeTong == 2)
            {
                if (Global_ZB._Project._ZhengWen.HeTong_ZiNi_Word_FileFullPath == null
                    || Global_ZB._Project._ZhengWen.HeTong_ZiNi_Word_FileFullPath == ""
                    || !File.Exists(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, Global_ZB._Project._ZhengWen.HeTong_ZiNi_Word_FileFullPath)))
                {
                    dtList.Add("当前文件选择了自拟合同，但未上传自拟合同文件！", "ZNHT");
                    _errorMessage.Append("当前文件选择了自拟合同，但未上传自拟合同文件！| \r\n");
                    i++;
                    isValid = false;
                }
            }

            //其他条款
            string strOtherContent;
            // Other clauses are held as a JSON array in the value of "inp1_10_7". If that element
            // is absent the check is skipped. A JSON null becomes an empty list through the ??
            // operator.
            HtmlElement htmlOtherContent = webBrowserMain.Document.GetElementById("inp1_10_7");
            List<B_QtTk> b_QtTkList = new List<B_QtTk>();
            if (htmlOtherContent != null)
            {
                strOtherContent = htmlOtherContent.GetAttribute("value");
                b_QtTkList = JsonConvert.DeserializeObject<List<B_QtTk>>(strOtherContent) ?? new List<B_QtTk>();
                foreach (var item in b_QtTkList)
                {
                    // A clause fails when its content, its name or its row id is empty.
                    if (string.IsNullOrEmpty(item.BLNR) || string.IsNullOrEmpty(item.TKMC) || string.IsNullOrEmpty(item.trID))
                    {
                        // Uses the indexer rather than Add. Two failing items with the same trID
                        // share one key and the later one overwrites it, while the message builder
                        // still gets both lines.
                        dtList["投标人须知" + item.trID + "其他条款填写错误！"] = "otherContent";
                        _errorMessage.Append("投标人须知" + item.trID + "其他条款填写错误！| \r\n");
                        i++;
                        isValid = false;
                    }
                }
            }
            #endregion
            SplashScreen.SetTitleString("正在检查文件");
            SplashScreen.SetCommentaryString("20%");

            //共计分值统计
            decimal sumScore = 0m;
            //分值设置开始
            string jzv = "";
            decimal jzvdec = 0;

            //项目概况
            if (basicInfo.BiaoDuanBianHao == null || basicInfo.BiaoDuanBianHao == "")
            {
                dtList.Add("项目概况中的标段编号必须填写！", "BiaoDuanBianHao");
                _errorMessage.Append("项目概况中的标段编号必须填写！| \r\n");
                i++;
                isValid = false;
            }
            else if (basicInfo.BiaoDuanBianHao.Length > 50)
            {
                dtList.Add("项目概况中的标段编号长度超过50！", "BiaoDuanBianHao");
                _errorMessage.Append("项目概况中的标段编号长度超过50！| \r\n");
                i++;
                isValid = false;
            }
            // The project name is limited to 255 characters, checked after the emptiness test.
            if (basicInfo.ProjectName == null || basicInfo.ProjectName == "")
            {
                dtList.Add("项目概况中的项目名称必须填写！", "ProjectName");
                _errorMessage.Append("项目概况中的项目名称必须填写！| \r\n");
                i++;
                isValid = false;
            }
            else if (basicInfo.ProjectName.Length > 255)
            {
                dtList.Add("项目概况中的项目名称长度超过255！", "ProjectName");
                _errorMessage.Append("项目概况中的项目名称长度超过255！| \r\n");
                i++;
                isValid = false;
            }

            //网卡Mac地址
            string macAddress = "";
            // Any exception from GetMacAddress is swallowed and treated the same as an empty
            // result, which is then reported as an error.
            try
            {
                macAddress = CommonUtils.GetMacAddress();
            }
            catch (Exception)
            {
            }
            if (macAddress == null || macAddress == "")
            {
                dtList.Add("无法获取当前机器的网卡的Mac地址！", "macAddress");
                _errorMessage.Append("无法获取当前机器的网卡的Mac地址！|\r\n");
                i++;
                isValid = false;
            }

            //检查工程量清单
            string qdFilePath = Global_ZB._Project._GongChengLiangQD != null ? Global_ZB._Project._GongChengLiangQD.Xml_FilePath : null;
            // The bill-of-quantities file must be recorded and exist under TempFileName before it
            // is read. Otherwise the "not imported" error is recorded and parsing is skipped.
            if (string.IsNullOrEmpty(qdFilePath) || !File.Exists(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, qdFilePath)))
            {
                dtList.Add("招标工程量清单未导入 ！", "_GongChengLiangQD");
                _errorMessage.Append("招标工程量清单未导入！| \r\n");
                i++;
                isValid = false;
            }
            else
            {
                string qdBiaoDuanNO = "";
                XmlTextReader reader = null;
                try
                {
                    // Reads as a stream and stops at the first JingJiBiao element. DTD processing
                    // is ignored and XmlResolver is null, so no external DTD or entity is fetched.
                    reader = new XmlTextReader(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, qdFilePath));
                    reader.DtdProcessing = DtdProcessing.Ignore;
                    reader.XmlResolver = null;
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "JingJiBiao")
                        {
                            // GetAttribute returns null when the attribute is absent, and that
                            // never equals a non-empty section number.
                            qdBiaoDuanNO = reader.GetAttribute("BiaoDuanNO");
                            break;
                        }
                    }
                    // If no JingJiBiao element is found, qdBiaoDuanNO stays "". That mismatches
                    // any filled-in section number, so the file is reported as inconsistent.
                    if (qdBiaoDuanNO != Global_ZB._Project._BasicInfo.BiaoDuanBianHao)
                    {
                        dtList.Add("工程量清单中标段编号与项目概况中填写的不一致！", "_GongChengLiangQD");
                        _errorMessage.Append("工程量清单中标段编号与项目概况中填写的不一致！| \r\n");
                        i++;
                        isValid = false;
                    }
                }
                catch
                {
                    // Any failure while opening or reading the XML is reported as a parse error
                    // instead of leaving the method.
                    dtList.Add("招标工程量清单文件解析错误！", "_GongChengLiangQD");
                    _errorMessage.Append("招标工程量清单文件解析错误！| \r\n");
                    i++;
                    isValid = false;
                }
            }

            //封面
            element = webBrowserMain.Document.All["inp00004"];
            if (element != null && string.IsNullOrEmpty(element.GetAttribute("value").ToString()))
            {
                dtList.Add("【封面】招标文件日期未填写！", "inp00004");
                _errorMessage.Append("【封面】招标文件日期未填写！| \r\n");
                i++;
                isValid = false;
                partsfirst.Add("inp00004");
            }

            //资金来源
            check1 = webBrowserMain.Document.GetElementById("inp010001");
            check2 = webBrowserMain.Document.GetElementById("inp010002");
            check3 = webBrowserMain.Document.GetElementById("inp010003");
            check4 = webBrowserMain.Document.GetElementById("inp010004");
            HtmlElement checkOther = webBrowserMain.Document.GetElementById("inpother");
            // Fails only when all five funding checkboxes exist and none is checked. If any of
            // them is missing from the page, nothing is reported.
            if (check1 != null && check2 != null && check3 != null && check4 != null && checkOther != null
                && !Check_CheckBoxIsChecked(check1) && !Check_CheckBoxIsChecked(check2) && !Check_CheckBoxIsChecked(check3)
                && !Check_CheckBoxIsChecked(check4) && !Check_CheckBoxIsChecked(checkOther))
            {
                dtList.Add("【1.2.1 资金来源】未选择！", "inp010001");
                _errorMessage.Append("【1.2.1 资金来源】未选择！| \r\n");
                i++;
                isValid = false;
                partsfirst.Add("inp010001");
            }

            //招标范围
            element = webBrowserMain.Document.All["inp01018"];
            if (element != null && string.IsNullOrEmpty(element.GetAttribute("value").ToString()))
            {
                dtList.Add("【1.3.1 招标范围】未填写！", "inp01018");
                _errorMessage.Append("【1.3.1 招标范围】未填写！| \r\n");
                i++;
                isValid = false;
                partsfirst.Add("inp01018");
            }

            //计划工期
            element = webBrowserMain.Document.All["inp01019"];
            if (element != null)
            {
                int gongQi = 0;
                // The duration must parse as a whole number above zero. For example, "90" passes,
                // "90.5" and "abc" fail the parse, and "0" fails the second branch. Both failures
                // share one message text, and the branches exclude each other.
                if (!int.TryParse(element.GetAttribute("value").ToString(), out gongQi))
                {
                    dtList.Add("【1.3.2】计划工期填写错误，请重新填写！", "inp01019");
                    _errorMessage.Append("【1.3.2】计划工期填写错误，请重新填写！| \r\n");
                    i++;
                    isValid = false;
                    partsfirst.Add("inp01019");
                }
                else if (gongQi <= 0)
                {
                    dtList.Add("【1.3.2】计划工期填写错误，请重新填写！", "inp01019");
                    _errorMessage.Append("【1.3.2】计划工期填写错误，请重新填写！| \r\n");
                    i++;
                    isValid = false;
                    partsfirst.Add("inp01019");
                }
            }
            else
            {
                dtList.Add("【1.3.2】计划工期不存在！", "inp01019");
                _errorMessage.Append("【1.3.2】计划工期不存在！| \r\n");
                i++;
                isValid = false;
                partsfirst.Add("inp01019");
            }
            // The start and finish dates are read through GetHTMLValue and only tested for
            // emptiness, not for format.
            if (string.IsNullOrEmpty(GetHTMLValue("inp01020")))
            {
                dtList.Add("【1.3.2】计划开工日期填未填写！", "inp01020");
                _errorMessage.Append("【1.3.2】计划开工日期填未填写！| \r\n");
                i++;
                isValid = false;
            }
            if (string.IsNullOrEmpty(GetHTMLValue("inp01021")))
            {
                dtList.Add("【1.3.2】计划竣工日期填未填写！", "inp01021");
                _errorMessage.Append("【1.3.2】计划竣工日期填未填写！| \r\n");
                i++;
                isValid = false;
            }

            //质量要求
            element = webBrowserMain.Document.All["inp01022"];
            if (element != null)
            {
                // The quality requirement must be present, non-empty and at most 50 characters.
                // The missing-element case is reported separately.
                if (element.GetAttribute("value").ToString() == "")
                {
                    dtList.Add("【1.3.3】质量要求未填写！", "inp01022");
                    _errorMessage.Append("【1.3.3】质量要求未填写！| \r\n");
                    i++;
                    isValid = false;
                    partsfirst.Add("inp01022");
                }
                else if (element.GetAttribute("value").ToString().Length > 50)
                {
                    dtList.Add("【1.3.3】质量要求填写内容过长！", "inp01022");
                    _errorMessage.Append("【1.3.3】质量要求填写内容过长！| \r\n");
                    i++;
                    isValid = false;
                    partsfirst.Add("inp01022");
                }
            }
            else
            {
                dtList.Add("【1.3.3】质量要求不存在！", "inp01022");
                _errorMessage.Append("【1.3.3】质量要求不存在！| \r\n");
                i++;
                isValid = false;
                partsfirst.Add("inp01022");
            }

            //投标人资格要求
            if (Global_ZB._Project._BasicInfo.ZiGeShenChaFS == 2)
            {
                if (string.IsNullOrEmpty(GetHTMLValue("inp01023")))
                {
                    dtList.Add("【1.4.1】【投标人资格要求-资质条件】未填写！", "inp01023");
                    _errorMessage.Append("【1.4.1】【投标人资格要求-资质条件】未填！| \r\n");
                    i++;
                    isValid = false;
                }
                if (string.IsNullOrEmpty(GetHTMLValue("inp01024")))
                {
                    dtList.Add("【1.4.1】【投标人资格要求-项目负责人资格】未填写！", "inp01024");
                    _errorMessage.Append("【1.4.1】【投标人资格要求-项目负责人资格】未填！| \r\n");
                    i++;
                    isValid = false;
                }
            }
            element = webBrowserMain.Document.GetElementById("inp01028");
            // This field is measured by InnerText rather than value, with a 250-character limit.
            // An absent element is skipped.
            if (element != null && !string.IsNullOrEmpty(element.InnerText) && element.InnerText.Length > 250)
            {
                dtList.Add("1.4.1 投标人资格要求 符合法律、法规规定的其他条件的字符数不能超过250！", "inp01028");
                _errorMessage.Append("1.4.1 投标人资格要求 符合法律、法规规定的其他条件的字符数不能超过250！| \r\n");
                i++;
                isValid = false;
                partsfirst.Add("inp01028");
            }
            SplashScreen.SetTitleString("正在检查文件");
            SplashScreen.SetCommentaryString("13%");

            //是否接受联合体投标
            optionA = webBrowserMain.Document.All["inp01029"];
            optionB = webBrowserMain.Document.All["inp01030"];
            if (optionA != null && optionB != null)
            {
                // Yes/no pair pattern: the checked strings of the two options are compared, and
                // equal strings mean neither or both are chosen. Exactly one must be checked, and
                // a missing option is reported as not existing.
                if (optionA.GetAttribute("checked").ToString() == optionB.GetAttribute("checked").ToString())
                {
                    dtList.Add("【1.4.2】是否接受联合体投标填写错误！", "inp01029");
                    _errorMessage.Append("【1.4.2】是否接受联合体投标填写错误！| \r\n");
                    i++;
                    isValid = false;
                    partsfirst.Add("inp01029");
                }
            }
            else
            {
                dtList.Add("【1.4.2】是否接受联合体投标不存在！", "inp01029");
                _errorMessage.Append("【1.4.2】是否接受联合体投标不存在！| \r\n");
                i++;
                isValid = false;
                partsfirst.Add("inp01029");
            }

            //是否允许分包
            optionA = webBrowserMain.Document.All["inp01036"];
            optionB = webBrowserMain.Document.All["inp01037"];
            if (optionA != null && optionB != null)
            {
                if (optionA.GetAttribute("checked").ToString() == optionB.GetAttribute("checked").ToString())
                {
                    dtList.Add("【1.10】是否允许分包填写错误！", "inp01036");
                    _errorMessage.Append("【1.10】是否允许分包填写错误！| \r\n");
                    i++;
                    isValid = false;
                    partsfirst.Add("inp01036");
                }
            }
            else
            {
                dtList.Add("【1.10】是否允许分包不存在！", "inp01036");
                _errorMessage.Append("【1.10】是否允许分包不存在！| \r\n");
                i++;
                isValid = false;
                partsfirst.Add("inp01036");
            }

            //是否允许偏离
            optionA = webBrowserMain.Document.All["inp01041"];
            optionB = webBrowserMain.Document.All["inp01042"];
            if (optionA != null && optionB != null)
            {
                if (optionA.GetAttribute("checked").ToString() == optionB.GetAttribute("checked").ToString())
                {
                    dtList.Add("【1.11】是否允许偏离填写错误！", "inp01041");
                    _errorMessage.Append("【1.11】是否允许偏离填写错误！| \r\n");
                    i++;
                    isValid = false;
                    partsfirst.Add("inp01041");
                }
            }
            else
            {
                dtList.Add("【1.11】是否允许偏离不存在！", "inp01041");
                _errorMessage.Append("【1.11】是否允许偏离不存在！| \r\n");
                i++;
                isValid = false;
                partsfirst.Add("inp01041");
            }

            //投标有效期
            element = webBrowserMain.Document.All["inp01049"];
            if (element != null)
            {
                int youXiaoQi = 0;
                // The validity period must parse as an integer, be above zero and be at least 60.
                // For example, 59 reaches the third branch and 60 passes.
                if (!int.TryParse(element.GetAttribute("value").ToString(), out youXiaoQi))
                {
                    dtList.Add("【3.3.1（10）】投标有效期填写错误，请重新填写！", "inp01049");
                    _errorMessage.Append("【3.3.1（10）】投标有效期填写错误，请重新填写！|\r\n");
                    i++;
                    isValid = false;
                    partsfirst.Add("inp01049");
                }
                else if (youXiaoQi <= 0)
                {
                    dtList.Add("3.3.1（10）】投标有效期填写错误，请重新填写！", "inp01049");
                    _errorMessage.Append("3.3.1（10）】投标有效期填写错误，请重新填写！|\r\n");
                    i++;
                    isValid = false;
                    partsfirst.Add("inp01049");
                }
                else if (youXiaoQi < 60)
                {
                    dtList.Add("3.3.1（10）】投标有效期最短不得少于60天！", "inp01049");
                    _errorMessage.Append("3.3.1（10）】投标有效期最短不得少于60天！|\r\n");
                    i++;
                    isValid = false;
                    partsfirst.Add("inp01049");
                }
            }
            else
            {
                dtList.Add("3.3.1（10）】投标有效期不存在！", "inp01049");
                _errorMessage.Append("3.3.1（10）】投标有效期不存在！|\r\n");
                i++;
                isValid = false;
                partsfirst.Add("inp01049");
            }

            //保证金是否委托中心收取
            optionA = webBrowserMain.Document.All["inp01052"];
            optionB = webBrowserMain.Document.All["inp01051"];
            if (optionA != null && optionB != null)
            {
                // Same yes/no pair rule for whether the centre collects the deposit. Note that
                // inp01052 is option A here.
                if (optionA.GetAttribute("checked").ToString() == optionB.GetAttribute("checked").ToString())
                {
                    dtList.Add("【3.4.1】保证金是否委托中心收取填写错误！", "inp01052");
                    _errorMessage.Append("【3.4.1】保证金是否委托中心收取填写错误！| \r\n");
                    i++;
                    isValid = false;
                    partsfirst.Add("inp01052");
                }
            }
            else
            {
                dtList.Add("【3.4.1】保证金是否委托中心收取不存在！", "inp01052");
                _errorMessage.Append("【3.4.1】保证金是否委托中心收取不存在！| \r\n");
                i++;
                isValid = false;
                partsfirst.Add("inp01052");
            }

            //投标保证金
            element = webBrowserMain.Document.All["inp01050"];
            if (element != null)
            {
                double baoZhengJin = 0d;
                // The deposit amount must parse as a double. The payment-method checks below run
                // only for amounts above 100 whose value divided by 100 prints as digits only.
                if (!double.TryParse(element.GetAttribute("value").ToString(), out baoZhengJin))
                {
                    dtList.Add("【3.4.1】投标保证金的金额填写错误，请重新填写！", "inp01050");
                    _errorMessage.Append("【3.4.1】投标保证金的金额填写错误，请重新填写！| \r\n");
                    i++;
                    isValid = false;
                    partsfirst.Add("inp01050");
                }
                else if (baoZhengJin > 100d && Regex.IsMatch((baoZhengJin / 100d).ToString(), "^[0-9]+$"))
                {
                    optionA = webBrowserMain.Document.All["inp01052"];
                    optionB = webBrowserMain.Document.All["inp01051"];
                    // If the centre collects the deposit, at least one of six payment-method
                    // checkboxes must be ticked. Otherwise, when inp01051 is checked, the other
                    // group applies. bool.Parse requires the checked attribute to read True or
                    // False.
                    if (bool.Parse(optionA.GetAttribute("checked").ToString()))
                    {
                        check1 = webBrowserMain.Document.All["inp010017"];
                        check2 = webBrowserMain.Document.All["inp010018"];
                        check3 = webBrowserMain.Document.All["inp010019"];
                        check4 = webBrowserMain.Document.All["inp010020"];
                        HtmlElement check5 = webBrowserMain.Document.All["inp010021"];
                        HtmlElement check6 = webBrowserMain.Document.All["inp010022"];
                        if (!Check_CheckBoxIsChecked(check1) && !Check_CheckBoxIsChecked(check2) && !Check_CheckBoxIsChecked(check3)
                            && !Check_CheckBoxIsChecked(check4) && !Check_CheckBoxIsChecked(check5) && !Check_CheckBoxIsChecked(check6))
                        {
                            dtList.Add("【3.4.1】保证金允许缴纳的方式填写错误！", "inp010017");
                            _errorMessage.Append("【3.4.1】保证金允许缴纳的方式填写错误！| \r\n");
                            i++;
                            isValid = false;
                            partsfirst.Add("inp010017");
                        }
                    }
                    else if (bool.Parse(optionB.GetAttribute("checked").ToString()))
                    {
                        check1 = webBrowserMain.Document.All["inp010009"];
                        check2 = webBrowserMain.Document.All["inp010010"];
                        check3 = webBrowserMain.Document.All["inp010011"];
                        check4 = webBrowserMain.Document.All["inp010008"];
                        // When the first method of the second group is disabled it is left out,
                        // and one of the remaining three must be ticked instead.
                        if (check1.GetAttribute("disabled").ToString().ToLower() == "true")
                        {
                            if (!Check_CheckBoxIsChecked(check2) && !Check_CheckBoxIsChecked(check3) && !Check_CheckBoxIsChecked(check4))
                            {
                                dtList.Add("【3.4.1】保证金允许缴纳的方式填写错误！", "inp010008");
                                _errorMessage.Append("【3.4.1】保证金允许缴纳的方式填写错误！| \r\n");
                                i++;
                                isValid = false;
                                partsfirst.Add("inp010008");
                            }
                        }
                        else if (!Check_CheckBoxIsChecked(check1) && !Check_CheckBoxIsChecked(check2) && !Check_CheckBoxIsChecked(check3) && !Check_CheckBoxIsChecked(check4))
                        {
                            dtList.Add("【3.4.1】保证金允许缴纳的方式填写错误！", "inp010008");
                            _errorMessage.Append("【3.4.1】保证金允许缴纳的方式填写错误！| \r\n");
                            i++;
                            isValid = false;
                            partsfirst.Add("inp010008");
                        }
                    }
                }
            }
            else
            {
                dtList.Add("【3.4.1】投标保证金的金额不存在！", "inp01050");
                _errorMessage.Append("【3.4.1】投标保证金的金额不存在！| \r\n");
                i++;
                isValid = false;
                partsfirst.Add("inp01050");
            }

            //是否允许递交备选投标方案
            optionA = webBrowserMain.Document.All["inp010053"];
            optionB = webBrowserMain.Document.All["inp010054"];
            if (optionA != null && optionB != null)
            {
                if (optionA.GetAttribute("checked").ToString() == optionB.GetAttribute("checked").ToString())
                {
                    dtList.Add("【3.6】是否允许递交备选投标方案填写错误！", "inp010053");
                    _errorMessage.Append("【3.6】是否允许递交备选投标方案填写错误！| \r\n");
                    i++;
                    isValid = false;
                    partsfirst.Add("inp010053");
                }
            }
            else
            {
                dtList.Add("【3.6】是否允许递交备选投标方案不存在！", "inp010053");
                _errorMessage.Append("【3.6】是否允许递交备选投标方案不存在！| \r\n");
                i++;
                isValid = false;
                partsfirst.Add("inp010053");
            }

            //是否退还投标文件
            optionA = webBrowserMain.Document.All["inp010056"];
            optionB = webBrowserMain.Document.All["inp010057"];
            if (optionA != null && optionB != null)
            {
                if (optionA.GetAttribute("checked").ToString() == optionB.GetAttribute("checked").ToString())
                {
                    dtList.Add("【4.2.3】是否退还投标文件填写错误！", "inp010056");
                    _errorMessage.Append("【4.2.3】是否退还投标文件填写错误！| \r\n");
                    i++;
                    isValid = false;
                    partsfirst.Add("inp010056");
                }
            }
            else
            {
                dtList.Add("【4.2.3】是否退还投标文件不存在！", "inp010056");
                _errorMessage.Append("【4.2.3】是否退还投标文件不存在！| \r\n");
                i++;
                isValid = false;
                partsfirst.Add("inp010056");
            }

            //是否授权评标委员会确定中标人
            optionA = webBrowserMain.Document.All["inp010073"];
            optionB = webBrowserMain.Document.All["inp010072"];
            if (optionA != null && optionB != null)
            {
                if (optionA.GetAttribute("checked").ToString() == optionB.GetAttribute("checked").ToString())
                {
                    dtList.Add("【7.1】是否授权评标委员会确定中标人填写错误！", "inp010072");
                    _errorMessage.Append("【7.1】是否授权评标委员会确定中标人填写错误！| \r\n");
                    i++;
                    isValid = false;
                    partsfirst.Add("inp010072");
                }
            }
            else
            {
                dtList.Add("【7.1】是否授权评标委员会确定中标人不存在！", "inp010072");
                _errorMessage.Append("【7.1】是否授权评标委员会确定中标人不存在！| \r\n");
                i++;
                isValid = false;
                partsfirst.Add("inp010072");
            }
            SplashScreen.SetTitleString("正在检查文件");
            SplashScreen.SetCommentaryString("25%");

            //履约担保
            optionB = webBrowserMain.Document.All["isLvYue"];
            optionA = webBrowserMain.Document.All["noLvYue"];
            if (optionA != null && optionB != null)
            {
                // Here GetAttribute strings are compared directly without ToString, with the same
                // meaning as the other pairs: both equal means no choice was made.
                if (optionA.GetAttribute("checked") == optionB.GetAttribute("checked"))
                {
                    dtList.Add("【 7.3.1】是否要求提供履约担保未选择！", "isLvYue");
                    _errorMessage.Append("【 7.3.1】是否要求提供履约担保未选择！| \r\n");
                    i++;
                    isValid = false;
                    partsfirst.Add("isLvYue");
                }
                // When performance security is required (isLvYue checked), its form and amount
                // fields must both be non-empty.
                if (Convert.ToBoolean(optionB.GetAttribute("checked")))
                {
                    if (string.IsNullOrEmpty(webBrowserMain.Document.All["inp010075"].GetAttribute("value")))
                    {
                        dtList.Add("【 7.3.1】履约担保形式未填写！", "inp010075");
                        _errorMessage.Append("【 7.3.1】履约担保形式未填写！| \r\n");
                        i++;
                        isValid = false;
                        partsfirst.Add("inp010075");
                    }
                    if (string.IsNullOrEmpty(webBrowserMain.Document.All["inp010076"].GetAttribute("value")))
                    {
                        dtList.Add("【 7.3.1】履约担保的金额未填写！", "inp010076");
                        _errorMessage.Append("【 7.3.1】履约担保的金额未填写！| \r\n");
                        i++;
                        isValid = false;
                        partsfirst.Add("inp010076");
                    }
                }
            }

            //支付担保
            optionB = webBrowserMain.Document.All["inp010081"];
            optionA = webBrowserMain.Document.All["inp010080"];
            if (optionA != null && optionB != null)
            {
                if (optionA.GetAttribute("checked") == optionB.GetAttribute("checked"))
                {
                    dtList.Add("【 7.3.1】发包人是否提供支付担保未选择！", "inp010081");
                    _errorMessage.Append("【 7.3.1】发包人是否提供支付担保未选择！| \r\n");
                    i++;
                    isValid = false;
                    partsfirst.Add("inp010081");
                }
                // When the employer provides payment security (inp010081 checked), its form and
                // amount fields must both be filled in.
                if (Convert.ToBoolean(optionB.GetAttribute("checked")))
                {
                    if (string.IsNullOrEmpty(webBrowserMain.Document.All["inp010082"].GetAttribute("value")))
                    {
                        dtList.Add("【 7.3.1】支付担保的形式未填写！", "inp010082");
                        _errorMessage.Append("【 7.3.1】支付担保的形式未填写！| \r\n");
                        i++;
                        isValid = false;
                        partsfirst.Add("inp010082");
                    }
                    if (string.IsNullOrEmpty(webBrowserMain.Document.All["inp0100821"].GetAttribute("value")))
                    {
                        dtList.Add("【 7.3.1】支付担保的金额未填写！", "inp0100821");
                        _errorMessage.Append("【 7.3.1】支付担保的金额未填写！| \r\n");
                        i++;
                        isValid = false;
                        partsfirst.Add("inp0100821");
                    }
                }
            }

            //差额担保
            optionA = webBrowserMain.Document.All["inp010077"];
            optionB = webBrowserMain.Document.All["inp010078"];
            if (optionA != null && optionB != null)
            {
                if (optionA.GetAttribute("checked").ToString() == optionB.GetAttribute("checked").ToString())
                {
                    dtList.Add("【 7.3.1】是否采用差额担保未选择！", "inp010077");
                    _errorMessage.Append("【 7.3.1】是否采用差额担保未选择！| \r\n");
                    i++;
                    isValid = false;
                    partsfirst.Add("inp010077");
                }
            }
            else
            {
                dtList.Add("【 7.3.1】是否采用差额担保不存在！", "inp010077");
                _errorMessage.Append("【 7.3.1】是否采用差额担保不存在！| \r\n");
                i++;
                isValid = false;
                partsfirst.Add("inp010077");
            }

            //招标文件发售时间
            try
            {
                // Joins the sale date, formatted yyyy-MM-dd, with the stored time text and lets
                // Convert.ToDateTime parse the result using the current culture. Any exception,
                // such as badly formed time text, is recorded as an error.
                Convert.ToDateTime(basicInfo.ZBWJ_FaShouRiQi.ToString("yyyy-MM-dd") + " " + basicInfo.ZBWJ_FaShouZBFileTime);
            }
            catch
            {
                dtList.Add("招标文件发售时间填写错误！", "ZBWJ_FaShouRiQi");
                _errorMessage.Append("招标文件发售时间填写错误！| \r\n");
                i++;
                isValid = false;
            }

            //答疑截止时间
            try
            {
                // Same combine-and-parse test for the Q&A deadline date and time.
                Convert.ToDateTime(basicInfo.DaYi_EndRiQi.ToString("yyyy-MM-dd") + " " + basicInfo.DaYi_EndOverTime);
            }
            catch
            {
                dtList.Add("答疑截止时间填写错误！", "DaYi_EndRiQi");
                _errorMessage.Append("答疑截止时间填写错误！| \r\n");
                i++;
                isValid = false;
            }

            if (Global_ZB._Project._BasicInfo.ZiGeShenChaFS == 2)
            {
                // Under ZiGeShenChaFS 2, at least one of the three similar-project options must be
                // checked.
                if (!GetHTMLChecked("inp010045") && !GetHTMLChecked("inp010046") && !GetHTMLChecked("inp010047"))
                {
                    dtList.Add("【3.5.3】近年完成的类似项目及获奖情况表未选择！", "inp010045");
                    _errorMessage.Append("【3.5.3】近年完成的类似项目及获奖情况表未选择！| \r\n");
                    i++;
                    isValid = false;
                }
            }

            //投标截止时间
            element = webBrowserMain.Document.All["inp01046"];
            // The date text uses the characters for year, month and day and for hour and minute.
            // The year and month characters become dashes and the hour character a colon; the day
            // and minute characters are dropped. The result is parsed with the invariant culture,
            // and any text that still fails to parse is an error.
            if (!DateTime.TryParse(element.GetAttribute("value").ToString().Replace("年", "-").Replace("月", "-").Replace("日", "").Replace("时", ":").Replace("分", ""),
                DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out parsedTime))
            {
                dtList.Add("【2.2.2】投标截止时间填写错误！", "inp01046");
                _errorMessage.Append("【2.2.2】投标截止时间填写错误！| \r\n");
                i++;
                isValid = false;
                partsfirst.Add("inp01046");
            }

            //开标地点
            element = webBrowserMain.Document.GetElementById("inp010060");
            // Looked up with GetElementById, and an absent element is treated the same as an empty
            // address.
            if (element == null || string.IsNullOrEmpty(element.GetAttribute("value").ToString()))
            {
                dtList.Add("5.1.1 开标地点未填写！", "inp010060");
                _errorMessage.Append("5.1.1 开标地点未填写！| \r\n");
                i++;
                isValid = false;
                partsfirst.Add("inp010060");
            }

            //答疑时间
            element = webBrowserMain.Document.All["inp01045"];
            if (!DateTime.TryParse(element.GetAttribute("value").ToString().Replace("年", "-").Replace("月", "-").Replace("日", "").Replace("时", ":").Replace("分", ""),
                DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out parsedTime))
            {
                dtList.Add("【2.2.1】答疑时间填写错误！", "inp01045");
                _errorMessage.Append("【2.2.1】答疑时间填写错误！| \r\n");
                i++;
                isValid = false;
                partsfirst.Add("inp01045");
            }

            //投标人解密的截止时间
            element = webBrowserMain.Document.All["inp010070"];
            if (element != null)
            {
                int jieMiTime = 0;
                // The decryption deadline only has to parse as an integer. No range is applied, so
                // "0" passes.
                if (!int.TryParse(element.GetAttribute("value").ToString(), out jieMiTime))
                {
                    dtList.Add("【5.2】投标人解密的截止时间填写错误，请重新填写！", "inp010070");
                    _errorMessage.Append("【5.2】投标人解密的截止时间填写错误，请重新填写！| \r\n");
                    i++;
                    isValid = false;
                    partsfirst.Add("inp010070");
                }
            }
            else
            {
                dtList.Add("【5.2】投标人解密的截止时间不存在！", "inp010070");
                _errorMessage.Append("【5.2】投标人解密的截止时间不存在！|\r\n");
                i++;
                isValid = false;
                partsfirst.Add("inp010070");
            }

            if (Global_ZB._Project._BasicInfo.ZiGeShenChaFS == 1)
            {
                // Under prequalification (ZiGeShenChaFS 1), the re-review choice uses the same
                // equal-checked rule on cp951 and cp952.
                if (webBrowserMain.Document.All["cp951"].GetAttribute("checked") == webBrowserMain.Document.All["cp952"].GetAttribute("checked"))
                {
                    dtList.Add("【9.5】资格预审结果的重新评审未选择！", "cp951");
                    _errorMessage.Append("【9.5】资格预审结果的重新评审未选择！| \r\n");
                    i++;
                    isValid = false;
                }
            }

            //本标段最高限价
            element = webBrowserMain.Document.All["inp010085"];
            if (element != null)
            {
                double zuiGaoXianJia = 0d;
                // The maximum price is optional. An empty value passes, and a non-empty value must
                // parse as a double.
                if (element.GetAttribute("value").ToString() != "" && !double.TryParse(element.GetAttribute("value").ToString(), out zuiGaoXianJia))
                {
                    dtList.Add("【10.2】本标段最高限价填写错误，请重新填写！", "inp010085");
                    _errorMessage.Append("【10.2】本标段最高限价填写错误，请重新填写！|\r\n");
                    i++;
                    isValid = false;
                    partsfirst.Add("inp010085");
                }
            }
            else
            {
                dtList.Add("【10.2】本标段最高限价不存在！", "inp010085");
                _errorMessage.Append("【10.2】本标段最高限价不存在！|\r\n");
                i++;
                isValid = false;
                partsfirst.Add("inp010085");
            }

            //施工组织设计是否要求提供
            if (Global_ZB._Project._BasicInfo.PBFF == 3 || Global_ZB._Project._BasicInfo.PBFF == 1)
            {
                optionA = webBrowserMain.Document.All["inp010088"];
                optionB = webBrowserMain.Document.All["inp010089"];
                if (optionA != null && optionB != null)
                {
                    if (optionA.GetAttribute("checked").ToString() == optionB.GetAttribute("checked").ToString())
                    {
                        dtList.Add("【10.3】施工组织设计是否要求提供没有选择！", "inp010088");
                        _errorMessage.Append("【10.3】施工组织设计是否要求提供没有选择！|\r\n");
                        i++;
                        isValid = false;
                        partsfirst.Add("inp010088");
                    }
                }
                else
                {
                    dtList.Add("【10.3】施工组织设计是否要求提供不存在！", "inp010088");
                    _errorMessage.Append("【10.3】施工组织设计是否要求提供不存在！|\r\n");
                    i++;
                    isValid = false;
                    partsfirst.Add("inp010088");
                }
            }

            //暂估价
            if (!GetHTMLChecked("inp010090") && !GetHTMLChecked("inp010091"))
            {
                dtList.Add("【10.4】招标文件暂估价没有选择！", "inp010090");
                _errorMessage.Append("【10.4】招标文件暂估价没有选择！|\r\n");
                i++;
                isValid = false;
            }
            else if (GetHTMLChecked("inp010091"))
            {
                if (!GetHTMLChecked("inp0100921") && !GetHTMLChecked("inp0100922") && !GetHTMLChecked("inp0100923"))
                {
                    dtList.Add("【10.4】招标主体未选择！", "inp0100921");
                    _errorMessage.Append("【10.4】招标主体未选择！|\r\n");
                    i++;
                    isValid = false;
                }
                if (!GetHTMLChecked("inp0100931") && !GetHTMLChecked("inp0100932"))
                {
                    dtList.Add("【10.4】招标方式未填写！", "inp0100931");
                    _errorMessage.Append("【10.4】招标方式未填写！|\r\n");
                    i++;
                    isValid = false;
                }
                if (!GetHTMLChecked("inp0100941") && !GetHTMLChecked("inp0100942"))
                {
                    dtList.Add("【10.4】招标组织方式未填写！", "inp0100941");
                    _errorMessage.Append("【10.4】招标组织方式未填写！|\r\n");
                    i++;
                    isValid = false;
                }
            }

            //两阶段评标
            if (Global_ZB._Project._BasicInfo != null && Global_ZB._Project._BasicInfo.PBFF == 2)
            {
                optionA = webBrowserMain.Document.All["inp010095"];
                optionB = webBrowserMain.Document.All["inp010096"];
                if (optionA != null && optionB != null)
                {
                    if (optionA.GetAttribute("checked").ToString() == optionB.GetAttribute("checked").ToString())
                    {
                        dtList.Add("【10.5】两阶段评标没有选择！", "inp010095");
                        _errorMessage.Append("【10.5】两阶段评标没有选择！|\r\n");
                        i++;
                        isValid = false;
                        partsfirst.Add("inp010095");
                    }
                    if (optionB.GetAttribute("checked").ToLower() == "true")
                    {
                        element = webBrowserMain.Document.All["inp010097"];
                        if (element != null)
                        {
                            if (element.GetAttribute("value").ToString() != "" && element.GetAttribute("value").ToString().Length > 50)
                            {
                                dtList.Add("【10.5】评标技术标投标文件份数要求填写内容过长！", "inp010097");
                                _errorMessage.Append("【10.5】评标技术标投标文件份数要求填写内容过长！|\r\n");
                                i++;
                                isValid = false;
                                partsfirst.Add("inp010097");
                            }
                        }
                        else
                        {
                            dtList.Add("【10.5】评标技术标投标文件份数要求不存在！", "inp010097");
                            _errorMessage.Append("【10.5】评标技术标投标文件份数要求不存在！|\r\n");
                            i++;
                            isValid = false;
                            partsfirst.Add("inp010097");
                        }
                    }
                }
                else
                {
                    dtList.Add("【10.5】两阶段评标不存在！", "inp010095");
                    _errorMessage.Append("【10.5】两阶段评标不存在！|\r\n");
                    i++;
                    isValid = false;
                    partsfirst.Add("inp010095");
                }
            }

            //评标入围
            if (!GetHTMLChecked("inp1801001") && !GetHTMLChecked("inp1801002"))
            {
                dtList.Add("条款号10.6： 【评标入围】-是否采用未选择！", "inp1801001");
                _errorMessage.Append("条款号10.6： 【评标入围】-是否采用未选择！|\r\n");
                i++;
                isValid = false;
            }
            // Under prequalification, the project-manager change choice is required.
            // manegerChange1 and manegerChange2 are compared like the other pairs.
            if (Global_ZB._Project._BasicInfo.ZiGeShenChaFS == 1)
            {
                element = webBrowserMain.Document.All["manegerChange1"];
                optionB = webBrowserMain.Document.All["manegerChange2"];
                if (element.GetAttribute("checked") == optionB.GetAttribute("checked"))
                {
                    dtList.Add("条款号10.7： 【资格预审后项目经理变更】-是否允许未选择！", "manegerChange1");
                    _errorMessage.Append("条款号10.7： 【资格预审后项目经理变更】-是否允许未选择！|\r\n");
                    i++;
                    isValid = false;
                }
            }
            if (GetHTMLChecked("inp1801002"))
            {
                string kongZhiJiaXiShu = GetHTMLValue("inp1801003");
                if (kongZhiJiaXiShu == "")
                {
                    dtList.Add("条款号2.1.1： 【评标入围条件】-招标控制价系数未填写！", "inp1801003");
                    _errorMessage.Append("条款号2.1.1： 【评标入围条件】-招标控制价系数未填写！|\r\n");
                    i++;
                    isValid = false;
                }
                else if (Convert.ToDecimal(kongZhiJiaXiShu) > 100 || Convert.ToDecimal(kongZhiJiaXiShu) < 95)
                {
                    dtList.Add("条款号2.1.1： 【评标入围条件】-招标控制价系数应在95-100之间！", "inp1801003");
                    _errorMessage.Append("条款号2.1.1： 【评标入围条件】-招标控制价系数应在95-100之间！|\r\n");
                    i++;
                    isValid = false;
                }
                if (!GetHTMLChecked("inp1801004") && !GetHTMLChecked("inp1801005"))
                {
                    dtList.Add("条款号2.1.2： 【评标入围方法和数量】-【评标入围方法】未选择！", "inp1801004");
                    _errorMessage.Append("条款号2.1.2： 【评标入围方法和数量】-【评标入围方法】未选择！|\r\n");
                    i++;
                    isValid = false;
                }
                else if (GetHTMLChecked("inp1801004"))
                {
                    // Direct selection needs at least one of its five methods. Random selection
                    // needs at least two of its three, so a single ticked method gives
                    // checkedCount 1 and fails.
                    if (!GetHTMLChecked("inp18010041") && !GetHTMLChecked("inp18010042") && !GetHTMLChecked("inp18010043") && !GetHTMLChecked("inp18010044") && !GetHTMLChecked("inp18010045"))
                    {
                        dtList.Add("条款号2.1.2： 【评标入围方法和数量】-【评标入围方法-直接确定】未选择具体方法！", "inp18010041");
                        _errorMessage.Append("条款号2.1.2： 【评标入围方法和数量】-【评标入围方法-直接确定】未选择具体方法！|\r\n");
                        i++;
                        isValid = false;
                    }
                }
                else
                {
                    if (!GetHTMLChecked("inp18010051") && !GetHTMLChecked("inp18010052") && !GetHTMLChecked("inp18010053"))
                    {
                        dtList.Add("条款号2.1.2： 【评标入围方法和数量】-【评标入围方法-随机抽取】未选择具体方法！", "inp18010051");
                        _errorMessage.Append("条款号2.1.2： 【评标入围方法和数量】-【评标入围方法-随机抽取】未选择具体方法！|\r\n");
                        i++;
                        isValid = false;
                    }
                    else
                    {
                        int checkedCount = 0;
                        if (GetHTMLChecked("inp18010051"))
                            checkedCount++;
                        if (GetHTMLChecked("inp18010052"))
                            checkedCount++;
                        if (GetHTMLChecked("inp18010053"))
                            checkedCount++;
                        if (checkedCount <= 1)
                        {
                            dtList.Add("条款号2.1.2： 【评标入围方法和数量】-【评标入围方法-随机抽取】至少选择两个！", "inp18010051");
                            _errorMessage.Append("条款号2.1.2： 【评标入围方法和数量】-【评标入围方法-随机抽取】至少选择两个！|\r\n");
                            i++;
                            isValid = false;
                        }
                    }
                }
                // The R value is needed when method 2 is ticked under either selection mode. It
                // must be at least 15, so 14.9 fails.
                if ((GetHTMLChecked("inp1801004") && GetHTMLChecked("inp18010042")) || (GetHTMLChecked("inp1801005") && GetHTMLChecked("inp18010052")))
                {
                    if (GetHTMLValue("inp1801006") == "")
                    {
                        dtList.Add("条款号2.1.2： 【评标入围方法和数量】-【方法2中的R值】未填写！", "inp1801006");
                        _errorMessage.Append("条款号2.1.2： 【评标入围方法和数量】-【方法2中的R值】未填写！|\r\n");
                        i++;
                        isValid = false;
                    }
                    else if (Convert.ToDecimal(GetHTMLValue("inp1801006")) < 15)
                    {
                        dtList.Add("条款号2.1.2： 【评标入围方法和数量】-【方法2中的R值】必须大于等于15！", "inp1801006");
                        _errorMessage.Append("条款号2.1.2： 【评标入围方法和数量】-【方法2中的R值】必须大于等于15！|\r\n");
                        i++;
                        isValid = false;
                    }
                }
                // Method 3 in either mode needs both the above-average and the below-average
                // values. Each is only tested for emptiness.
                if ((GetHTMLChecked("inp1801004") && GetHTMLChecked("inp18010043")) || (GetHTMLChecked("inp1801005") && GetHTMLChecked("inp18010053")))
                {
                    if (GetHTMLValue("inp1801008") == "")
                    {
                        dtList.Add("条款号2.1.2： 【评标入围方法和数量】-【各方法中的平均值以上数值】未填写！", "inp1801008");
                        _errorMessage.Append("条款号2.1.2： 【评标入围方法和数量】-【各方法中的平均值以上数值】未填写！|\r\n");
                        i++;
                        isValid = false;
                    }
                    if (GetHTMLValue("inp1801009") == "")
                    {
                        dtList.Add("条款号2.1.2： 【评标入围方法和数量】-【方法3中的平均值以下数值】未填写！", "inp1801009");
                        _errorMessage.Append("条款号2.1.2： 【评标入围方法和数量】-【方法3中的平均值以下数值】未填写！|\r\n");
                        i++;
                        isValid = false;
                    }
                }
                if (!GetHTMLChecked("inp1801010") && !GetHTMLChecked("inp1801011") && !GetHTMLChecked("inp1801012") && !GetHTMLChecked("inp1801013"))
                {
                    dtList.Add("条款号2.1.2： 【评标入围方法和数量】-【评标入围结果的重新确定】未选择！", "inp1801010");
                    _errorMessage.Append("条款号2.1.2： 【评标入围方法和数量】-【评标入围结果的重新确定】未选择！|\r\n");
                    i++;
                    isValid = false;
                }
            }

            //评标价
            if (basicInfo.PBFF == 3)
            {
                // Evaluation method 3 requires a review-factor choice and a tie-break ordering
                // choice.
                if (!GetHTMLChecked("sByTB3") && !GetHTMLChecked("sByTBAndXY3"))
                {
                    dtList.Add("条款号2.3.1： 【评标价】-【评审因素】未选择！", "sByTB3");
                    _errorMessage.Append("条款号2.3.1： 【评标价】-【评审因素】未选择！|\r\n");
                    i++;
                    isValid = false;
                }
                if (!GetHTMLChecked("sByTBLess") && !GetHTMLChecked("sByXYMore") && !GetHTMLChecked("sBySortilege"))
                {
                    dtList.Add("条款号2.3.2： 【评标价相同的排序方法】未选择！", "sByTBLess");
                    _errorMessage.Append("条款号2.3.2： 【评标价相同的排序方法】未选择！|\r\n");
                    i++;
                    isValid = false;
                }
            }

            // Score composition for method 2. Each item's range is checked, and only values in
            // range are added to sumScore, so a rejected item also makes the total fail. For
            // example, 80 + 18 + 1 + 0 + 1 gives 100 and passes, while the same with 0.5 for the
            // last item gives 99.5 and fails.
            if (basicInfo.PBFF == 2)
            {
                //投标报价
                jzv = GetHTMLValue("inp020003");
                if (string.IsNullOrEmpty(GetHTMLValue("inp020003")))
                {
                    dtList.Add("【2.2.1 分值构成】的【投标报价】必须填写！", "inp020003");
                    _errorMessage.Append("【2.2.1 分值构成】的【投标报价】必须填写！|\r\n");
                    i++;
                    isValid = false;
                }
                else
                {
                    jzvdec = Convert.ToDecimal(jzv);
                    if (jzvdec < 72)
                    {
                        dtList.Add("【2.3.1 分值构成】的【投标报价】必须≥72！", "inp020003");
                        _errorMessage.Append("【2.3.1 分值构成】的【投标报价】必须≥72！|\r\n");
                        i++;
                        isValid = false;
                    }
                    else
                        sumScore += jzvdec;
                }
                //施工组织设计项
                jzv = GetHTMLValue("inp020001");
                if (string.IsNullOrEmpty(GetHTMLValue("inp020001")))
                {
                    dtList.Add("【2.2.1 分值构成】的【施工组织设计】必须填写！", "inp020001");
                    _errorMessage.Append("【2.2.1 分值构成】的【投标报价】必须填写！|\r\n");
                    i++;
                    isValid = false;
                }
                else
                {
                    jzvdec = Convert.ToDecimal(jzv);
                    if (jzvdec > 18)
                    {
                        dtList.Add("【2.3.1 分值构成】的【施工组织设计】必须≤18！", "inp020001");
                        _errorMessage.Append("【2.3.1 分值构成】的【施工组织设计】必须≤18！|\r\n");
                        i++;
                        isValid = false;
                    }
                    else
                        sumScore += jzvdec;
                }
                // At this point jzv still holds the construction-design text, which is compared as
                // a string with ScoreSum, so "18" and "18.0" count as different. A mismatch is an
                // error only when SG_PingFenBiaoZhunFangShi is 2 or 6.
                if (jzv != GetHTMLValue("ScoreSum"))
                {
                    if (basicInfo.SG_PingFenBiaoZhunFangShi == 2)
                    {
                        dtList.Add("【2.3.1 分值构成】的【施工组织设计】分值不等于上区间分总和！", "inp020001");
                        _errorMessage.Append("【2.3.1 分值构成】的【施工组织设计】分值不等于上区间分总和！|\r\n");
                        i++;
                        isValid = false;
                    }
                    else if (basicInfo.SG_PingFenBiaoZhunFangShi == 6)
                    {
                        dtList.Add("【2.3.1 分值构成】的【施工组织设计】分值不等于优等分总和！", "inp020001");
                        _errorMessage.Append("【2.3.1 分值构成】的【施工组织设计】分值不等于优等分总和！|\r\n");
                        i++;
                        isValid = false;
                    }
                }
                //投标人业绩
                jzv = GetHTMLValue("inp020002");
                if (string.IsNullOrEmpty(jzv))
                {
                    dtList.Add("【2.3.1 分值构成】的【投标人业绩】必须填写！", "inp020002");
                    _errorMessage.Append("【2.3.1 分值构成】的【投标人业绩】必须填写！|\r\n");
                    i++;
                    isValid = false;
                }
                else
                {
                    jzvdec = Convert.ToDecimal(jzv);
                    if (jzvdec < 0 || jzvdec > 1)
                    {
                        dtList.Add("【2.3.1 分值构成】的【投标人业绩分】必须在0~1之间！", "inp020002");
                        _errorMessage.Append("【2.3.1 分值构成】的【投标人业绩分】必须在0~1之间！|\r\n");
                        i++;
                        isValid = false;
                    }
                    else
                        sumScore += jzvdec;
                }
                //投标人市场信用分
                jzv = GetHTMLValue("inp020004");
                if (string.IsNullOrEmpty(jzv))
                {
                    dtList.Add("【2.3.1 分值构成】的【投标人市场信用评价】必须填写！", "inp020004");
                    _errorMessage.Append("【2.3.1 分值构成】的【投标人市场信用评价】必须填写！|\r\n");
                    i++;
                    isValid = false;
                }
                else
                {
                    // The credit score has no range check and is always added when present.
                    jzvdec = Convert.ToDecimal(jzv);
                    sumScore += jzvdec;
                }
                //报价合理性
                jzv = GetHTMLValue("inp020005");
                if (string.IsNullOrEmpty(jzv))
                {
                    dtList.Add("【2.3.1 分值构成】的【投标报价合理性】必须填写！", "inp020005");
                    _errorMessage.Append("【2.3.1 分值构成】的【投标报价合理性】必须填写！|\r\n");
                    i++;
                    isValid = false;
                }
                else
                {
                    jzvdec = Convert.ToDecimal(jzv);
                    if (jzvdec < 0 || jzvdec > 1)
                    {
                        dtList.Add("【2.3.1 分值构成】的【投标报价合理性】必须在0~1之间！", "inp020005");
                        _errorMessage.Append("【2.3.1 分值构成】的【投标报价合理性】必须在0~1之间！|\r\n");
                        i++;
                        isValid = false;
                    }
                    else
                        sumScore += jzvdec;
                }

                //总分检查
                if (sumScore != 100)
                {
                    dtList.Add("【2.3.1 分值构成】的总分必须为100分！", "inp020005");
                    _errorMessage.Append("【2.3.1 分值构成】的总分必须为100分！|\r\n");
                    i++;
                    isValid = false;
                }
            }

            //分值构成
            if (basicInfo.PBFF == 1 && basicInfo.ZiGeShenChaFS == 1)
            {
                if (!GetHTMLChecked("sByTB1") && !GetHTMLChecked("sByTBAndXY1"))
                {
                    dtList.Add("条款号2.3.1： 【分值构成】未选择！", "sByTB1");
                    _errorMessage.Append("条款号2.3.1： 【分值构成】未选择！|\r\n");
                    i++;
                    isValid = false;
                }
                else if (GetHTMLChecked("sByTBAndXY1"))
                {
                    decimal fenZhiSum = 0m;
                    string baoJia = GetHTMLValue("TBBaoJia");
                    if (baoJia == "")
                    {
                        dtList.Add("条款号2.3.1： 【分值构成】投标报价未填写！", "TBBaoJia");
                        _errorMessage.Append("条款号2.3.1： 【分值构成】投标报价未填写！|\r\n");
                        i++;
                        isValid = false;
                    }
                    else if (Convert.ToDecimal(baoJia) > 98 || Convert.ToDecimal(baoJia) < 94)
                    {
                        dtList.Add("条款号2.3.1： 【分值构成】投标报价取值范围为94-98！", "TBBaoJia");
                        _errorMessage.Append("条款号2.3.1： 【分值构成】投标报价取值范围为94-98！|\r\n");
                        i++;
                        isValid = false;
                    }
                    else
                        fenZhiSum += Convert.ToDecimal(baoJia);
                    string xinYongFen = GetHTMLValue("TBXinYongFen");
                    if (xinYongFen == "")
                    {
                        dtList.Add("条款号2.3.1： 【分值构成】投标人市场信用评价未填写！", "TBXinYongFen");
                        _errorMessage.Append("条款号2.3.1： 【分值构成】投标人市场信用评价未填写！|\r\n");
                        i++;
                        isValid = false;
                    }
                    else if (Convert.ToDecimal(xinYongFen) > 6 || Convert.ToDecimal(xinYongFen) < 2)
                    {
                        dtList.Add("条款号2.3.1： 【分值构成】投标人市场信用评价取值范围为2-6！", "TBXinYongFen");
                        _errorMessage.Append("条款号2.3.1： 【分值构成】投标人市场信用评价取值范围为2-6！|\r\n");
                        i++;
                        isValid = false;
                    }
                    else
                        fenZhiSum += Convert.ToDecimal(xinYongFen);
                    if (fenZhiSum != 100)
                    {
                        dtList.Add("条款号2.3.1： 【分值构成】投标报价+投标人市场信用评价≠100分！", "TBBaoJia");
                        _errorMessage.Append("条款号2.3.1： 【分值构成】投标报价+投标人市场信用评价≠100分！|\r\n");
                        i++;
                        isValid = false;
                    }
                }
            }

            //评标基准价计算方法
            if (basicInfo.PBFF == 2 || basicInfo.PBFF == 1)
            {
                if (!GetHTMLChecked("PBMethodSelect1") && !GetHTMLChecked("PBMethodSelect2"))
                {
                    dtList.Add("条款号2.3.2： 【评标基准价计算方法】-【评标基准值计算方法的确定】未选择！", "PBMethodSelect1");
                    _errorMessage.Append("条款号2.3.2： 【评标基准价计算方法】-【评标基准值计算方法的确定】未选择！|\r\n");
                    i++;
                    isValid = false;
                }
                else if (GetHTMLChecked("PBMethodSelect2"))
                {
                    if (!GetHTMLChecked("PBBFmethod1") && !GetHTMLChecked("PBBFmethod2") && !GetHTMLChecked("PBBFmethod3") && !GetHTMLChecked("PBBFmethod4"))
                    {
                        dtList.Add("条款号2.3.2： 【评标基准价计算方法】-【开标时从以下方法中随机抽取确定】未选择具体方法！", "PBBFmethod1");
                        _errorMessage.Append("条款号2.3.2： 【评标基准价计算方法】-【开标时从以下方法中随机抽取确定】未选择具体方法！|\r\n");
                        i++;
                        isValid = false;
                    }
                    if (GetHTMLChecked("PBBFmethod2"))
                    {
                        if (string.IsNullOrEmpty(GetHTMLValue("m2K22")))
                        {
                            dtList.Add("条款号2.1.2： 【评标基准价计算方法】-【方法二】K2的值必填！", "m2K22");
                            _errorMessage.Append("条款号2.1.2： 【评标基准价计算方法】-【方法二】K2的值必填！|\r\n");
                            i++;
                            isValid = false;
                        }
                    }
                    if (GetHTMLChecked("PBBFmethod4"))
                    {
                        if (!GetHTMLChecked("m4K1") && !GetHTMLChecked("m4KFW"))
                        {
                            dtList.Add("条款号2.3.2： 【评标基准价计算方法】-【方法四】k的取值方式未选择！", "m4K1");
                            _errorMessage.Append("条款号2.3.2： 【评标基准价计算方法】-【方法四】k的取值方式未选择！|\r\n");
                            i++;
                            isValid = false;
                        }
                    }
                }
                if (Global_ZB._Project.Int评标基准价修正方式 == "")
                {
                    dtList.Add("条款号2.3.2： 【评标基准价计算方法】-【评标后评标基准价调整方式】未选择！", "inp1801010B");
                    _errorMessage.Append("条款号2.3.2： 【评标基准价计算方法】-【评标后评标基准价调整方式】未选择！|\r\n");
                    i++;
                    isValid = false;
                }
            }
            SplashScreen.SetTitleString("正在检查文件");
            SplashScreen.SetCommentaryString("35%");

            //投标报价扣分
            if (basicInfo.PBFF == 2 || basicInfo.PBFF == 1)
            {
                decimal lowDeduct = 0m;
                element = webBrowserMain.Document.All["inp0200019"];
                if (element != null)
                {
                    jzv = element.GetAttribute("value").ToString();
                    if (jzv == "")
                    {
                        dtList.Add("条款号2.3.3(1)： 每低1%扣分未填写！", "inp0200019");
                        _errorMessage.Append("条款号2.3.3(1)： 每低1%扣分未填写！|\r\n");
                        i++;
                        isValid = false;
                    }
                    else
                    {
                        jzvdec = 0;
                        // The deduction per 1% below must parse as a decimal and be at least 0.6.
                        // A negative value fails both tests and records two messages. Only a valid
                        // value is kept in lowDeduct for the next check.
                        if (decimal.TryParse(jzv, out jzvdec))
                        {
                            if (jzvdec < 0)
                            {
                                dtList.Add("条款号2.3.3(1)： 每低1%扣分不能小于0，请重新填写！", "inp0200019");
                                _errorMessage.Append("条款号2.3.3(1)： 每低1%扣分不能小于0，请重新填写！|\r\n");
                                i++;
                                isValid = false;
                                partsfirst.Add("inp0200019");
                            }
                            if (jzvdec < 0.6m)
                            {
                                // Prefixes the running problem count, so this message text varies
                                // with how many errors came before it.
                                dtList.Add(i.ToString() + ".条款号2.3.3(1)： 每低1%扣分必须大于等于0.6，请重新填写！", "inp0200019");
                                _errorMessage.Append(i.ToString() + ".条款号2.3.3(1)： 每低1%扣分必须大于等于0.6，请重新填写！|\r\n");
                                i++;
                                isValid = false;
                                partsfirst.Add("inp0200019");
                            }
                            else
                                lowDeduct = jzvdec;
                        }
                        else
                        {
                            dtList.Add("条款号2.3.3(1)： 每低1%扣分必须是有效的数字！", "inp0200019");
                            _errorMessage.Append("条款号2.3.3(1)： 每低1%扣分必须是有效的数字！|\r\n");
                            i++;
                            isValid = false;
                            partsfirst.Add("inp0200019");
                        }
                    }
                }
                else
                {
                    dtList.Add("条款号2.3.3(1)： 每低1%扣分不存在！", "inp0200019");
                    _errorMessage.Append("条款号2.3.3(1)： 每低1%扣分不存在！|\r\n");
                    i++;
                    isValid = false;
                    partsfirst.Add("inp0200019");
                }
                element = webBrowserMain.Document.All["inp0200018"];
                if (element != null)
                {
                    jzv = element.GetAttribute("value").ToString();
                    if (jzv == "")
                    {
                        dtList.Add("条款号2.3.3(1)： 每高1%扣分未填写！", "inp0200018");
                        _errorMessage.Append("条款号2.3.3(1)： 每高1%扣分未填写！|\r\n");
                        i++;
                        isValid = false;
                        partsfirst.Add("inp0200018");
                    }
                    else
                    {
                        jzvdec = 0;
                        if (decimal.TryParse(jzv, out jzvdec))
                        {
                            if (jzvdec < 0)
                            {
                                dtList.Add("条款号2.3.3(1)： 每高1%扣分不能小于0，请重新填写！", "inp0200018");
                                _errorMessage.Append("条款号2.3.3(1)： 每高1%扣分不能小于0，请重新填写！|\r\n");
                                i++;
                                isValid = false;
                                partsfirst.Add("inp0200018");
                            }
                            // The deduction per 1% above must be at least 1.5 times the valid
                            // lower deduction. For example, a lower deduction of 0.8 needs at
                            // least 1.2, so 1.0 fails. When the lower value was invalid, lowDeduct
                            // stays 0 and this test is skipped.
                            if (lowDeduct > 0 && jzvdec < lowDeduct * 1.5m)
                            {
                                dtList.Add(i.ToString() + ".条款号2.3.3(1)： 每高1%扣分必须大于等于下浮扣分值的1.5倍，请重新填写！", "inp0200018");
                                _errorMessage.Append(i.ToString() + ".条款号2.3.3(1)： 每高1%扣分必须大于等于下浮扣分值的1.5倍，请重新填写！|\r\n");
                                i++;
                                isValid = false;
                                partsfirst.Add("inp0200018");
                            }
                        }
                        else
                        {
                            dtList.Add("条款号2.3.3(1)： 每高1%扣分必须是有效的数字！", "inp0200018");
                            _errorMessage.Append("条款号2.3.3(1)： 每高1%扣分必须是有效的数字！|\r\n");
                            i++;
                            isValid = false;
                            partsfirst.Add("inp0200018");
                        }
                    }
                }
                else
                {
                    dtList.Add("条款号2.3.3(1)： 每高1%扣分不存在！", "inp0200018");
                    _errorMessage.Append("条款号2.3.3(1)： 每高1%扣分不存在！|\r\n");
                    i++;
                    isValid = false;
                    partsfirst.Add("inp0200018");
                }
            }

            //评分标准
            if (basicInfo.PBFF == 2)
            {
                // For method 2 the credit score must be filled in, and the construction-design and
                // performance standards need a choice. The similar-project standard text is
                // required when TBYJScore2 is checked.
                if (string.IsNullOrEmpty(webBrowserMain.Document.All["creditScores"].GetAttribute("value")))
                {
                    dtList.Add("条款号2.3.3(3)： 【投标人市场信用评价评分标准】-【信用评分】未填写！", "creditScores");
                    _errorMessage.Append("条款号2.3.3(3)： 【投标人市场信用评价评分标准】-【信用评分】未填写！|\r\n");
                    i++;
                    isValid = false;
                }
                if (!GetHTMLChecked("sgkoufen1") && !GetHTMLChecked("sgkoufen2"))
                {
                    dtList.Add("条款号2.3.3(2)： 【施工组织设计评分标准】-【各评分点篇幅要求扣分值】未选择！", "sgkoufen1");
                    _errorMessage.Append("条款号2.3.3(2)： 【施工组织设计评分标准】-【各评分点篇幅要求扣分值】未选择！|\r\n");
                    i++;
                    isValid = false;
                }
                if (!GetHTMLChecked("TBYJScore1") && !GetHTMLChecked("TBYJScore2"))
                {
                    dtList.Add("条款号2.3.3(3)： 【投标人业绩评分标准】-【承担过类似工程的人员】未选择！", "TBYJScore1");
                    _errorMessage.Append("条款号2.3.3(3)： 【投标人业绩评分标准】-【承担过类似工程的人员】未选择！|\r\n");
                    i++;
                    isValid = false;
                }
                else if (GetHTMLChecked("TBYJScore2"))
                {
                    if (string.IsNullOrEmpty(GetHTMLValue("LikeStandard")))
                    {
                        dtList.Add("条款号2.3.3(3)： 【投标人业绩评分标准】-【类似工程认定标准】未填写！", "LikeStandard");
                        _errorMessage.Append("条款号2.3.3(3)： 【投标人业绩评分标准】-【类似工程认定标准】未填写！|\r\n");
                        i++;
                        isValid = false;
                    }
                }
                // The bid-price reasonableness fields are required only when
                // SG_ShiFouCaiYongJinJiBiao is 1.
                if (Global_ZB._Project._BasicInfo.SG_ShiFouCaiYongJinJiBiao == 1)
                {
                    if (string.IsNullOrEmpty(webBrowserMain.Document.All["xiafulv2335"].GetAttribute("value")))
                    {
                        dtList.Add("条款号2.3.3(5)： 【报价合理性得分标准】-【招标控制价各子目综合单价下浮比率】未填写！", "xiafulv2335");
                        _errorMessage.Append("条款号2.3.3(5)： 【报价合理性得分标准】-【招标控制价各子目综合单价下浮比率】未填写！|\r\n");
                        i++;
                        isValid = false;
                    }
                    if (string.IsNullOrEmpty(webBrowserMain.Document.All["quanzhongxishu1"].GetAttribute("value")))
                    {
                        dtList.Add("条款号2.3.3(5)： 【报价合理性得分标准】-【权重系数(50%及以上)】未填写！", "quanzhongxishu");
                        _errorMessage.Append("条款号2.3.3(5)： 【报价合理性得分标准】-【权重系数(50%及以上)】未填写！|\r\n");
                        i++;
                        isValid = false;
                    }
                    if (string.IsNullOrEmpty(webBrowserMain.Document.All["quanzhongxishu2"].GetAttribute("value")))
                    {
                        dtList.Add("条款号2.3.3(5)： 【报价合理性得分标准】-【权重系数(50%及以下)】未填写！", "quanzhongxishu2");
                        _errorMessage.Append("条款号2.3.3(5)： 【报价合理性得分标准】-【权重系数(50%及以下)】未填写！|\r\n");
                        i++;
                        isValid = false;
                    }
                    if (string.IsNullOrEmpty(GetHTMLValue("overlvHL")))
                    {
                        dtList.Add("条款号2.3.3(5)： 【报价合理性得分标准】-【超过该投标文件的评标价百分比】未填写！", "overlvHL");
                        _errorMessage.Append("条款号2.3.3(5)： 【报价合理性得分标准】-【超过该投标文件的评标价百分比】未填写！|\r\n");
                        i++;
                        isValid = false;
                    }
                }
            }

            // The way bidders name manufacturers or brands must be chosen in every evaluation
            // method.
            if (!GetHTMLChecked("titleChoose1") && !GetHTMLChecked("titleChoose2"))
            {
                dtList.Add("投标人明确厂家或品牌方式未选择！", "titleChoose1");
                _errorMessage.Append("投标人明确厂家或品牌方式未选择！|\r\n");
                i++;
                isValid = false;
            }

            // type 1 suppresses only this "not read" message. The later bill-of-quantities checks
            // still run for every type.
            if (type != 1 && (Global_ZB._Project._GongChengLiangQD == null || Global_ZB._Project._GongChengLiangQD.Xml_FilePath == null
                || Global_ZB._Project._GongChengLiangQD.Xml_FilePath == ""))
            {
                dtList.Add("招标清单文件未读取！", "_GongChengLiangQD");
                _errorMessage.Append("招标清单文件未读取！|\r\n");
                i++;
                isValid = false;
            }

            //元素校验
            HtmlElement inp0500013_ksddf = webBrowserMain.Document.All["inp0500013"];
            HtmlElement inp0500014_jsddf = webBrowserMain.Document.All["inp0500014"];

            // Same yes/no pair rule for whether electronic drawings are provided. A missing option
            // is reported as not existing.
            if (inp0500013_ksddf != null && inp0500014_jsddf != null)
            {
                if (
                  inp0500013_ksddf.GetAttribute("checked").ToString() == inp0500014_jsddf.GetAttribute("checked").ToString()
                  )
                {
                    dtList.Add("【第五章】是否提供图纸的电子版填写错误！", "inp0500013");
                    _errorMessage.Append("【第五章】是否提供图纸的电子版填写错误！|\r\n");
                    i++;
                    isValid = false;
                    partsfirst.Add("inp0500013");
                }
            }
            else
            {
                dtList.Add("【第五章】是否提供图纸的电子版不存在！", "inp0500013");
                _errorMessage.Append("【第五章】是否提供图纸的电子版不存在！|\r\n");
                i++;
                isValid = false;
                partsfirst.Add("inp0500013");
            }


            //工程量清单以及工程量数据 
            if (Global_ZB._Project._GongChengLiangQD == null ||  Global_ZB._Project._GongChengLiangQD.Xml_FilePath == null 
                || Global_ZB._Project._GongChengLiangQD.Xml_FilePath == "")
            {
                dtList.Add("清单文件不存在，请重新导入 ！", "_GongChengLiangQD");
                _errorMessage.Append("清单文件不存在，请重新导入！|\r\n");
                i++;
                isValid = false;
            }

            // Cross-checking runs only when both the bill-of-quantities and the control-price XML
            // paths are recorded. Both files are loaded with XmlResolver set to null.
            if (Global_ZB._Project._GongChengLiangQD != null && Global_ZB._Project._GongChengLiangQD.Xml_FilePath != null
                && Global_ZB._Project._GongChengLiangQD.Xml_FilePath != "" && Global_ZB._Project._ZhaoBiaoKongZhiJia != null 
                && Global_ZB._Project._ZhaoBiaoKongZhiJia.XmlKZJFilePath != null && Global_ZB._Project._ZhaoBiaoKongZhiJia.XmlKZJFilePath != "")
            {
                XmlDocument xmlqd_dt = new XmlDocument();
                xmlqd_dt.XmlResolver = null;
                xmlqd_dt.Load(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, Global_ZB._Project._GongChengLiangQD.Xml_FilePath));

                XmlDocument xmlkzj_dt = new XmlDocument();
                xmlkzj_dt.XmlResolver = null;
                xmlkzj_dt.Load(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, Global_ZB._Project._ZhaoBiaoKongZhiJia.XmlKZJFilePath));

                bool first = true;
                List<XmlError> xmlErrorList = new List<XmlError>();
                // The check fills xmlErrorList and may set first to false. Either outcome marks
                // the pass invalid.
                new ValiData_Xml().验证工程量清单2013(xmlkzj_dt, xmlqd_dt, ref xmlErrorList, ref first);
                xmlqd_dt = null;
                xmlkzj_dt = null;
                if (first == false || xmlErrorList.Count > 0)
                {
                    foreach (var item in xmlErrorList)
                    {
                        // Each error becomes one line built from its DWName, Catalog, Item and
                        // Prompt joined by spaces. Two identical errors would produce the same
                        // dictionary key.
                        dtList.Add(item.DWName + " " + item.Catalog + " " + item.Item + " " + item.Prompt + "！", "QDKZJCompare");
                        _errorMessage.Append(item.DWName + " " + item.Catalog + " " + item.Item + " " + item.Prompt + "！|\r\n");
                        i++;
                    }
                    isValid = false;
                }
            }
            //标段号是否正确
            if (Global_ZB._Project._GongChengLiangQD != null)
            {
                if (Global_ZB._Project._GongChengLiangQD.Xml_FilePath != null && Global_ZB._Project._GongChengLiangQD.Xml_FilePath != "")
                {
                    XmlDocument xmlqd_db = new XmlDocument();
                    xmlqd_db.XmlResolver = null;
                    xmlqd_db.Load(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, Global_ZB._Project._GongChengLiangQD.Xml_FilePath));
                    // A second section-number check on the root element by XPath, with a message
                    // text different from the streaming check. A file with a different number
                    // therefore records both messages.
                    if (xmlqd_db.SelectSingleNode("/JingJiBiao") == null || (xmlqd_db.SelectSingleNode("/JingJiBiao") != null && xmlqd_db.SelectSingleNode("/JingJiBiao").Attributes["BiaoDuanNO"].Value != basicInfo.BiaoDuanBianHao ))
                    {
                        dtList.Add("招标清单中的标段编号与项目概况中的标段编号不一致！", "QDKZJCompare");
                        _errorMessage.Append("招标清单中的标段编号与项目概况中的标段编号不一致！|\r\n");
                        i++;
                        isValid = false;
                    }
                }
                else
                {
                    dtList.Add("招标清单文件必须上传！", "QDKZJCompare");
                    _errorMessage.Append("招标清单文件必须上传 ！|\r\n");
                    i++;
                    isValid = false;
                }
            }
            else
            {
                dtList.Add("招标清单文件必须上传！", "QDKZJCompare");
                _errorMessage.Append("招标清单文件必须上传 ！|\r\n");
                i++;
                isValid = false;
            }


            // The PDF of the practitioner-seal page must be recorded and exist under TempFileName.
            if (Global_ZB._Project._ZhiYeYingZhang == null || Global_ZB._Project._ZhiYeYingZhang.FilePath_PDF == null
                || Global_ZB._Project._ZhiYeYingZhang.FilePath_PDF == "" || !File.Exists(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, Global_ZB._Project._ZhiYeYingZhang.FilePath_PDF))
                )
            {
                dtList.Add("招标附件-编制人及复核人加盖执业印章页必须导入！", "_ZhiYeYingZhang");
                _errorMessage.Append("招标附件-编制人及复核人加盖执业印章页必须导入 ！|\r\n");
                i++;
                isValid = false;
            }



            SplashScreen.SetTitleString("正在检查文件");
            SplashScreen.SetCommentaryString("50%");
            // The dictionary is published only here or at the early exit. A call that stops with
            // an exception midway leaves the previous Dic_ErrorDatas in place.
            Global_ZB._Project.Dic_ErrorDatas = dtList;
            return isValid;
        }

        /// <summary>
        /// Reads a field's value by id. With a loaded page it returns the element's value
        /// attribute, or "" when no element matches. With no browser or document it returns the
        /// saved value from WebBrow_Handle.LstVal_Get, or "" when that is null.
        /// </summary>
        public static string GetHTMLValue(string ID)
        {
            if (webBrowser == null || webBrowser.Document == null) return WebBrow_Handle.LstVal_Get(ID) ?? "";   //无页面时取保存的页面值
            HtmlElement e = webBrowser.Document.All[ID];
            if (e != null)
                return e.GetAttribute("value");
            return "";
        }

        /// <summary>
        /// On a loaded page an element counts as checked only when it exists and its checked
        /// attribute is non-empty and converts to true. Convert.ToBoolean throws for text other
        /// than true or false. Without a page, the saved value must equal "1" to count as checked.
        /// </summary>
        public static bool GetHTMLChecked(string ID)
        {
            if (webBrowser == null || webBrowser.Document == null) return WebBrow_Handle.LstVal_Get(ID) == "1";
            HtmlElement e = webBrowser.Document.All[ID];

            return e != null&&e.GetAttribute("checked").ToString()!= "" && Convert.ToBoolean(e.GetAttribute("checked"));
        }
    }
}
