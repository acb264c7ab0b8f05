/*
 * Moves bid-form values between an embedded WebBrowser page and the program's stores.
 * Save_WebBrowserToLst walks the element ids listed in the TBHtmlToWord.xml config, reads each
 * matching element's text, value or checked state, and stores it in File_TBTemp under that id. The
 * Save* instance methods then read those keys back, most holding JSON arrays or delimited id
 * strings, turn them into row-id lists and entity lists, and hand them to NetInfo classes for temp
 * files. InitHtmlVal runs the other way: it writes each entry of Global_TB._Project.List_HtmlEVal
 * into the page element with the same id and calls page scripts for composite inputs. The Save*
 * methods never touch the page, so page edits reach them only through File_TBTemp.
 */
using PrileRia.Model.EntityTB.NetBaseZiLiao;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace PrileRia.Model.TB
{
    /// <summary>
    /// Has no fields; every method works only on its argument, File_TBTemp, Global_TB._Project and
    /// NetInfo objects created fresh for each call, so a method keeps nothing from one call to the
    /// next.
    /// </summary>
    public class WebBrowserHelper
    {
        /// <summary>
        /// 把webbrowser中的数据存到lst中
        /// </summary>
        /// <param name="WebBrowserMain"></param>
        public static void Save_WebBrowserToLst(WebBrowser WebBrowserMain)
        {
            if (WebBrowserMain.Document == null) return;   //页面未载入（如 Mono 的 WebBrowser）
            //获取要保存的数据
            XmlDocument doc = new XmlDocument();
            // Each config node names a page element through its id attribute, and that id is also
            // the File_TBTemp key the value is stored under; for INPUT elements the node's type
            // attribute picks checkbox handling.
            doc.Load(CommonUtils.FilePathCombine_Src("TB", "TBHtmlToWord.xml"));
            HtmlElement ele = null;
            string tagName = "";

            foreach (XmlNode xn in doc.DocumentElement.ChildNodes)
            {
                // Comment and text nodes have null Attributes and are skipped here; any element
                // node that gets past this check must carry an id attribute, since a missing one
                // makes the Value access below throw.
                if (xn == null || xn.Attributes == null)
                {
                    continue;
                }

                //获取对应的webbrowser控件对象的Text;Checked等值
                ele = WebBrowserMain.Document.GetElementById(xn.Attributes["id"].Value);
                // Config ids that the current page lacks are skipped without a call to LstVal_Set,
                // so any value already stored under that key stays as it was.
                if (ele == null)
                {
                    continue;
                }

                tagName = ele.TagName;

                // Tag names are matched in upper case; elements with any other tag reach the
                // default branch and store nothing.
                switch (tagName)
                {
                    // TEXTAREA, DIV, SPAN and a whole TBODY are stored as rendered InnerText, so
                    // markup inside them is not kept.
                    case "TEXTAREA":
                        File_TBTemp.LstVal_Set(xn.Attributes["id"].Value, ele.InnerText);
                        break;
                    case "DIV":
                        File_TBTemp.LstVal_Set(xn.Attributes["id"].Value, ele.InnerText);
                        break;
                    case "SPAN":
                        File_TBTemp.LstVal_Set(xn.Attributes["id"].Value, ele.InnerText);
                        break;
                    // SELECT stores the element's value attribute rather than any text shown to
                    // the user.
                    case "SELECT":
                        File_TBTemp.LstVal_Set(xn.Attributes["id"].Value, ele.GetAttribute("value").ToString());
                        break;
                    case "TBODY":
                        File_TBTemp.LstVal_Set(xn.Attributes["id"].Value, ele.InnerText);
                        break;
                    case "INPUT":
                        // The type is read from the config node, not from the element, so an INPUT
                        // node in the config without a type attribute throws here.
                        switch (xn.Attributes["type"].Value)
                        {
                            case "checkbox":                                
                                // The checked attribute is lower-cased and parsed, so it must read
                                // true or false in some letter case, since bool.Parse accepts
                                // nothing else; checked stores "1" and unchecked stores "0".
                                File_TBTemp.LstVal_Set(xn.Attributes["id"].Value, bool.Parse(ele.GetAttribute("checked").ToLower()) == false ? "0" : "1");
                                break;
                            default:
                                // Non-checkbox inputs store their value attribute; this is how
                                // keys such as GLZCEditJson, CaiWuEdit and QYWCEdit10, which
                                // InitHtmlVal also writes into INPUT values, reach the Save
                                // methods below.
                                File_TBTemp.LstVal_Set(xn.Attributes["id"].Value, ele.GetAttribute("value").ToString());
                                break;
                        }

                        break;
                    default:

                        break;
                }

            }
        }

        #region 保存标书页面数据以及专业力量数据为json文件

        /// <summary>
        /// 保存管理机构
        /// </summary>
        public void SaveXMGZC()
        {
            // A missing, empty or "[]" value ends the method at once, so neither the role lists
            // nor the staff records are saved.
            string strRYListInfo = File_TBTemp.LstVal_Get("GLZCEditJson");
            if(string.IsNullOrEmpty(strRYListInfo) || strRYListInfo=="[]") { return; }
            List<PrileRia.Model.EntityTB.NetBaseZiLiao.RyListInfo_Table> lstRys = JsonConvert.DeserializeObject<List<PrileRia.Model.EntityTB.NetBaseZiLiao.RyListInfo_Table>>(strRYListInfo);
            // The list is passed to BindNetTreeView before any lookup; the loop below matches each
            // selected person by Tree_ShowID against whatever entries it holds after that call.
            List<PrileRia.Model.EntityTB.NetBaseZiLiao.RyListInfo> RyListInfoOfRes = new List<PrileRia.Model.EntityTB.NetBaseZiLiao.RyListInfo>();
            new TB.NetInfo.Net_XMGLJG().BindNetTreeView(RyListInfoOfRes);

            // One list per ZW code, each entry formatted as "PeopleGuid|certificate ids";
            // SaveToTmpFile takes the six lists in the fixed order declared here, so swapping
            // arguments would file people under the wrong role.
            List<string> lst质检员 = new List<string>();
            List<string> lst材料员 = new List<string>();
            List<string> lst安全员 = new List<string>();
            List<string> lst预算员 = new List<string>();
            List<string> lst施工员 = new List<string>();
            List<string> lst其他人员 = new List<string>();
            PrileRia.Model.EntityTB.NetBaseZiLiao.RyListInfo ryListInfor = new PrileRia.Model.EntityTB.NetBaseZiLiao.RyListInfo();
            string strZhengshu = "";
            foreach (PrileRia.Model.EntityTB.NetBaseZiLiao.RyListInfo_Table _ent_tab in lstRys)
            {
                // People with no matching entry are left out of all six lists, yet they still
                // reach 保存项目管理机构人员信息, because that call receives the full lstRys.
                ryListInfor = RyListInfoOfRes.Find(o => o.Tree_ShowID == _ent_tab.PeopleGuid);
                if(ryListInfor!=null)

                {
                    //组织要存储的证书
                    strZhengshu = "";                   
                    // strZhengshu is reset just above for each person, so certificate ids never
                    // carry over; when Lst_Attach is null it stays empty.
                    if (ryListInfor.Lst_Attach != null)
                    {
                        foreach (PrileRia.Model.EntityTB.NetBaseZiLiao.RyAttach attach in ryListInfor.Lst_Attach)
                        {
                            // Row_IDs are joined with ';': ids A1 and B2 give "A1;B2;", trimmed
                            // below to "A1;B2", so the entry becomes "PeopleGuid|A1;B2"; a person
                            // without attachments gives "PeopleGuid|".
                            strZhengshu += attach.Row_ID + ";";
                        }
                        
	                }                    
                    strZhengshu = strZhengshu.TrimEnd(';');
                    
                    // Codes "01" to "05" go to lst质检员, lst材料员, lst安全员, lst预算员 and lst施工员 in that
                    // order; any other code, null included, goes to lst其他人员.
                    if (_ent_tab.ZW == "01")
                    {
                        lst质检员.Add(_ent_tab.PeopleGuid + "|" + strZhengshu);
                    }
                    else if (_ent_tab.ZW == "02")
                    {
                        lst材料员.Add(_ent_tab.PeopleGuid + "|" + strZhengshu);
                    }
                    else if (_ent_tab.ZW == "03")
                    {
                        lst安全员.Add(_ent_tab.PeopleGuid + "|" + strZhengshu);
                    }
                    else if (_ent_tab.ZW == "04")
                    {
                        lst预算员.Add(_ent_tab.PeopleGuid + "|" + strZhengshu);
                    }
                    else if (_ent_tab.ZW == "05")
                    {
                        lst施工员.Add(_ent_tab.PeopleGuid + "|" + strZhengshu);
                    }
                    else // 其他
                    {
                        lst其他人员.Add(_ent_tab.PeopleGuid + "|" + strZhengshu);
                    }
                }
                

            }

            new TB.NetInfo.Net_XMGLJG().SaveToTmpFile(lst质检员,
                                                      lst材料员,
                                                      lst安全员,
                                                      lst预算员,
                                                      lst施工员,
                                                      lst其他人员);
            // Runs after the role lists are saved and receives every deserialized row with its ZW
            // code, matched or not.
            new PrileRia.Model.TB.NetInfo.Net_XMGLJG().保存项目管理机构人员信息(lstRys);
        }

        /// <summary>
        /// 保存项目负责人信息(备注：此方法是把在控件中取到的信息保存到文档中指定的标签处，并未存储到数据库中)
        /// </summary>
        public void SaveXMFZR()
        {
            // Every value starts as "", and each File_TBTemp read that returns null is reset to
            // "", so 保存项目负责人信息 always receives non-null strings.
            string strPMGuid = "";
            string PMZhengNO = ""; 
            string strZSBH = "";
            string strZYDJ = "";
            string strQYZZDJ = "";
            string strBZZZ = "";
            string strBZZZBH = "";
            strPMGuid = File_TBTemp.LstVal_Get("PeoID");
            if (strPMGuid == null) strPMGuid = "";            

            strZYDJ = File_TBTemp.LstVal_Get("ZYDJ");
            if (strZYDJ == null) strZYDJ = "";

            PMZhengNO = File_TBTemp.LstVal_Get("PMZhengNO");
            if (PMZhengNO == null) PMZhengNO = "";

            strZSBH = File_TBTemp.LstVal_Get("ZSBH");
            if (strZSBH == null) strZSBH = "";

            strQYZZDJ = File_TBTemp.LstVal_Get("QYZZDJ");
            if (strQYZZDJ == null) strQYZZDJ = "";
                        
            // Str是否零提供 is tested as a bool: when true, the certificate text comes from
            // TBSYZZ_Name, otherwise from TBSYZZ; SaveBasicInfo makes the same choice, and
            // InitHtmlVal treats TBSYZZ as a linked span only when the flag is false.
            if (Global_TB._Project._XiangMuInfo._BiaoShu.Str是否零提供)
            {
                strBZZZ = File_TBTemp.LstVal_Get("TBSYZZ_Name");
            }
            else
            {
                strBZZZ = File_TBTemp.LstVal_Get("TBSYZZ");
            }

            if (strBZZZ == null) strBZZZ = "";

            // The certificate code comes from TBSYZZ_Code in both modes.
            strBZZZBH = File_TBTemp.LstVal_Get("TBSYZZ_Code");
            if (strBZZZBH == null) strBZZZBH = "";

            // With no selected person, meaning PeoID is missing or empty, no save call is made.
            if (strPMGuid!="")
            {

                new PrileRia.Model.TB.NetInfo.Net_PMListInfo().保存项目负责人信息(strPMGuid,
                                                                              PMZhengNO,
                                                                              strZSBH,
                                                                              strZYDJ,
                                                                              strQYZZDJ,
                                                                              strBZZZ,
                                                                              strBZZZBH);
            }

        }

        /// <summary>
        /// 保存基本信息
        /// </summary>
        public void SaveBasicInfo()
        {
            List<string> lstRowID = new List<string>();
            // inputBasicInfoEdit holds row ids joined by '|'; a missing or empty value leaves
            // lstRowID empty, and the save below still runs with it.
            string strQyListJson = File_TBTemp.LstVal_Get("inputBasicInfoEdit");
            if (!string.IsNullOrEmpty(strQyListJson))
            {
                // Split keeps empty pieces, so "a||b" yields three ids with "" in the middle, and
                // a trailing '|' adds a final "" as well.
                string[] lstQyGuid = strQyListJson.Split('|');
                foreach (string qyguid in lstQyGuid)
                {
                    lstRowID.Add(qyguid);
                }
            }
            
            string strZZDJ = "";                        
            // Same certificate-source choice as SaveXMFZR, but if File_TBTemp returns null for
            // either key, that null is passed on unchanged instead of being turned into "".
            if (Global_TB._Project._XiangMuInfo._BiaoShu.Str是否零提供)
            {
                strZZDJ = File_TBTemp.LstVal_Get("TBSYZZ_Name");
            }
            else
            {
                strZZDJ = File_TBTemp.LstVal_Get("TBSYZZ");
            }
            string strZZDJBH = File_TBTemp.LstVal_Get("TBSYZZ_Code");
            
            new TB.NetInfo.Net_QyXinYong().保存投标人情况数据(lstRowID, strZZDJBH, strZZDJ);           
        }

        /// <summary>
        /// 保存企业业绩表
        /// </summary>
        public void SaveQYWC()
        {
            // Saves two row sets: enterprise results from QYWCEdit and leader results from
            // FZRWCEdit. Each set gets its own temp-file list of RowGuid values, and both full
            // lists go into dicRows for one combined save tagged "YJQK".
            List<string> lstRowGuid = new List<string>();
            Dictionary<string, List<EntityTB.NetBaseZiLiao.QyYejiList_Table>> dicRows = new Dictionary<string, List<EntityTB.NetBaseZiLiao.QyYejiList_Table>>();

            string strQYYeJiJson = File_TBTemp.LstVal_Get("QYWCEdit");
            List<EntityTB.NetBaseZiLiao.QyYejiList_Table> lst_qyyj_tab = new List<EntityTB.NetBaseZiLiao.QyYejiList_Table>();
            // Missing, empty or "[]" JSON leaves the list empty; that empty list is still added to
            // dicRows and saved with no ids, so the section is not skipped.
            if (!string.IsNullOrEmpty(strQYYeJiJson) && strQYYeJiJson != "[]")
            {
                lst_qyyj_tab = JsonConvert.DeserializeObject<List<PrileRia.Model.EntityTB.NetBaseZiLiao.QyYejiList_Table>>(strQYYeJiJson);

                foreach (EntityTB.NetBaseZiLiao.QyYejiList_Table qyyj_tab in lst_qyyj_tab)
                {
                    lstRowGuid.Add(qyyj_tab.RowGuid);
                }
            }

            // Dictionary.Add throws on a repeated key, so the two section names used here must
            // stay distinct.
            dicRows.Add("QyYejiList", lst_qyyj_tab);

            new TB.NetInfo.Net_QyYejiList().SaveToTmpFile("QyYejiList", lstRowGuid);
            // lstRowGuid is reused for the leader section; clearing it here keeps enterprise guids
            // out of the second save's list.
            lstRowGuid.Clear();

            string strXMJLYeJiJson = File_TBTemp.LstVal_Get("FZRWCEdit");
            List<EntityTB.NetBaseZiLiao.QyYejiList_Table> lst_xmjlyj_tab = new List<EntityTB.NetBaseZiLiao.QyYejiList_Table>();
            if (!string.IsNullOrEmpty(strXMJLYeJiJson) && strXMJLYeJiJson != "[]")
            {
                lst_xmjlyj_tab = JsonConvert.DeserializeObject<List<PrileRia.Model.EntityTB.NetBaseZiLiao.QyYejiList_Table>>(strXMJLYeJiJson);

                foreach (EntityTB.NetBaseZiLiao.QyYejiList_Table xmjlyj_tab in lst_xmjlyj_tab)
                {
                    lstRowGuid.Add(xmjlyj_tab.RowGuid);
                }
            }

            dicRows.Add("XmjlYejiList", lst_xmjlyj_tab);

            new TB.NetInfo.Net_QyYejiList().SaveToTmpFile("XmjlYejiList", lstRowGuid);
            // Runs only after both per-section saves and receives both entity lists together under
            // their section names.
            new TB.NetInfo.Net_QyYejiList().保存业绩数据到临时文件(dicRows,"YJQK");
        }


        /// <summary>
        /// 保存企业荣誉表
        /// </summary>
        public void SaveQYHJ()
        {
            // Same two-section flow as SaveQYWC, for awards: enterprise awards come from QYHJEdit
            // and leader awards from FZRHJEdit, and the combined save is tagged "HJQK". The id
            // lists are built from FileGuid rather than RowGuid.
            List<string> lstRowGuid = new List<string>();
            Dictionary<string, List<EntityTB.NetBaseZiLiao.QYHuoJiangList_Table>> dicRows = new Dictionary<string, List<EntityTB.NetBaseZiLiao.QYHuoJiangList_Table>>();

            string strQYHuoJiangJson = File_TBTemp.LstVal_Get("QYHJEdit");
            List<EntityTB.NetBaseZiLiao.QYHuoJiangList_Table> lst_qyhuojiang_tab = new List<EntityTB.NetBaseZiLiao.QYHuoJiangList_Table>();
            if (!string.IsNullOrEmpty(strQYHuoJiangJson) && strQYHuoJiangJson != "[]")
            {
                lst_qyhuojiang_tab = JsonConvert.DeserializeObject<List<PrileRia.Model.EntityTB.NetBaseZiLiao.QYHuoJiangList_Table>>(strQYHuoJiangJson);

                foreach (EntityTB.NetBaseZiLiao.QYHuoJiangList_Table qyhj_tab in lst_qyhuojiang_tab)
                {
                    lstRowGuid.Add(qyhj_tab.FileGuid);
                }
            }

            dicRows.Add("QYHuoJiangList", lst_qyhuojiang_tab);

            new TB.NetInfo.Net_QYHuoJiangList().SaveToTmpFile("QYHuoJiangList", lstRowGuid);
            // Cleared so the leader save receives only leader FileGuid values.
            lstRowGuid.Clear();

            string strXMJLHuoJiangJson = File_TBTemp.LstVal_Get("FZRHJEdit");
            List<EntityTB.NetBaseZiLiao.QYHuoJiangList_Table> lst_xmjlhuojiang_tab = new List<EntityTB.NetBaseZiLiao.QYHuoJiangList_Table>();
            if (!string.IsNullOrEmpty(strXMJLHuoJiangJson) && strXMJLHuoJiangJson != "[]")
            {
                lst_xmjlhuojiang_tab = JsonConvert.DeserializeObject<List<PrileRia.Model.EntityTB.NetBaseZiLiao.QYHuoJiangList_Table>>(strXMJLHuoJiangJson);

                foreach (EntityTB.NetBaseZiLiao.QYHuoJiangList_Table xmjlhj_tab in lst_xmjlhuojiang_tab)
                {
                    lstRowGuid.Add(xmjlhj_tab.FileGuid);
                }
            }

            dicRows.Add("XmjlHuoJiangList", lst_xmjlhuojiang_tab);

            new TB.NetInfo.Net_QYHuoJiangList().SaveToTmpFile("XmjlHuoJiangList", lstRowGuid);
            new TB.NetInfo.Net_QYHuoJiangList().保存获奖情况到临时文件(dicRows, "HJQK");
        }

        /// <summary>
        /// 保存正在施工和新承接项目
        /// </summary>
        public void SaveZaiJian()
        {
            // One entry per ongoing project from DoingProEdit; unlike the results lists, each id
            // ends with '|', so XMGuid P1 becomes "P1|".
            List<string> lstRowGuid = new List<string>();

            string strZhengZaiJson = File_TBTemp.LstVal_Get("DoingProEdit");
            List<PrileRia.Model.EntityTB.NetBaseZiLiao.QyZaiJian_Table> lst_zz_tab = new List<PrileRia.Model.EntityTB.NetBaseZiLiao.QyZaiJian_Table>();
            if(!string.IsNullOrEmpty(strZhengZaiJson) && strZhengZaiJson != "[]")
            {
                lst_zz_tab = JsonConvert.DeserializeObject<List<PrileRia.Model.EntityTB.NetBaseZiLiao.QyZaiJian_Table>>(strZhengZaiJson);

                foreach (EntityTB.NetBaseZiLiao.QyZaiJian_Table zj_tab in lst_zz_tab)
                {
                    lstRowGuid.Add(zj_tab.XMGuid + "|");
                }
            }
            
            // Both saves run even when the JSON was missing, empty or "[]"; in that case they
            // receive empty lists.
            new PrileRia.Model.TB.NetInfo.Net_QyZaiJian().SaveToTmpFile(lstRowGuid);
            new PrileRia.Model.TB.NetInfo.Net_QyZaiJian().保存正在施工和新承接项目数据到临时文件(lst_zz_tab);
        }

        /// <summary>
        /// 保存财务状况
        /// </summary>
        public void SaveCaiWu()
        {
            string strCaiWuYear = File_TBTemp.LstVal_Get("CaiWuEdit");

            // Starts empty, so the loop below runs zero times when CaiWuEdit is missing, empty or
            // "[]".
            List<EntityTB.NetBaseZiLiao.QyCaiWuYear_Table> lstCwnd = new List<PrileRia.Model.EntityTB.NetBaseZiLiao.QyCaiWuYear_Table>();
            if (!string.IsNullOrEmpty(strCaiWuYear) && strCaiWuYear != "[]")
            {
                lstCwnd = JsonConvert.DeserializeObject<List<PrileRia.Model.EntityTB.NetBaseZiLiao.QyCaiWuYear_Table>>(strCaiWuYear);
            }

            List<string> lstRowYear = new List<string>();
            foreach (PrileRia.Model.EntityTB.NetBaseZiLiao.QyCaiWuYear_Table cwnd_tab in lstCwnd)
            {
                // Each year id is YearGuid plus '|', e.g. Y1 becomes "Y1|", the same shape
                // SaveZaiJian builds.
                lstRowYear.Add(cwnd_tab.YearGuid + "|");
            }

            new PrileRia.Model.TB.NetInfo.Net_CaiWuYear().SaveToTmpFile(lstRowYear);
            // Receives the deserialized year rows themselves, after the id list has been saved.
            new TB.NetInfo.Net_CaiWuYear().保存网上资料中近年账务状况数据到临时文件(lstCwnd);
        }

        /// <summary>
        /// 保存诉讼仲裁情况
        /// </summary>
        public void SaveSSZC()
        {
            string strSSZCOther = File_TBTemp.LstVal_Get("SSZCOtherEdit");
            List<string> lstXyczRowID = new List<string>();
            // Null is treated as "", which splits into one empty piece; empty pieces are dropped,
            // so "a;;b;" gives the ids a and b, and null gives none.
            string[] lstid = (strSSZCOther ?? "").Split(';');
            foreach(string strid in lstid)
            {
                if(strid!="")
                lstXyczRowID.Add(strid);
            }

            new TB.NetInfo.Net_QyXinYu().SaveToTmpFile(lstXyczRowID);
        }

        /// <summary>
        /// 保存其他
        /// </summary>
        public void SaveOther()
        {
            string strOther = File_TBTemp.LstVal_Get("OtherEdit");
            List<string> Lst_RowID = new List<string>();
            // Splits on ';' as SaveSSZC does, but also drops pieces equal to "[]", so a bare "[]"
            // saves an empty list and "[];x" saves only x.
            string[] lstid = (strOther ?? "").Split(';');
            foreach (string strid in lstid)
            {
                if (strid != "[]" && strid != "")
                    Lst_RowID.Add(strid);
            }

            // Uses SaveToTmpFile_QT rather than SaveToTmpFile.
            new TB.NetInfo.Net_QyQiTaYaoQiu().SaveToTmpFile_QT(Lst_RowID);
        }

        /// <summary>
        /// 10.10 保存企业业绩表
        /// </summary>
        public void SaveQYWC10()
        {
            // Same two-section flow as SaveQYWC, but reads QYWCEdit10 and FZRWCEdit10, saves under
            // YJYQPSYeJi and XmjlYJYQPSYeJi, and tags the combined save "YJZL", so its data sits
            // under names apart from the "YJQK" set.
            List<string> lstRowGuid = new List<string>();
            Dictionary<string, List<EntityTB.NetBaseZiLiao.QyYejiList_Table>> dicRows = new Dictionary<string, List<EntityTB.NetBaseZiLiao.QyYejiList_Table>>();

            string strQYYeJiJson = File_TBTemp.LstVal_Get("QYWCEdit10");
            List<EntityTB.NetBaseZiLiao.QyYejiList_Table> lst_qyyj_tab = new List<EntityTB.NetBaseZiLiao.QyYejiList_Table>();
            if (!string.IsNullOrEmpty(strQYYeJiJson) && strQYYeJiJson != "[]")
            {
                lst_qyyj_tab = JsonConvert.DeserializeObject<List<PrileRia.Model.EntityTB.NetBaseZiLiao.QyYejiList_Table>>(strQYYeJiJson);

                foreach (EntityTB.NetBaseZiLiao.QyYejiList_Table qyyj_tab in lst_qyyj_tab)
                {
                    lstRowGuid.Add(qyyj_tab.RowGuid);
                }
            }

            dicRows.Add("YJYQPSYeJi", lst_qyyj_tab);

            new TB.NetInfo.Net_QyYejiList().SaveToTmpFile("YJYQPSYeJi", lstRowGuid);
            // Cleared so the leader section receives only its own RowGuid values.
            lstRowGuid.Clear();

            string strXMJLYeJiJson = File_TBTemp.LstVal_Get("FZRWCEdit10");
            List<EntityTB.NetBaseZiLiao.QyYejiList_Table> lst_xmjlyj_tab = new List<EntityTB.NetBaseZiLiao.QyYejiList_Table>();
            if (!string.IsNullOrEmpty(strXMJLYeJiJson) && strXMJLYeJiJson != "[]")
            {
                lst_xmjlyj_tab = JsonConvert.DeserializeObject<List<PrileRia.Model.EntityTB.NetBaseZiLiao.QyYejiList_Table>>(strXMJLYeJiJson);

                foreach (EntityTB.NetBaseZiLiao.QyYejiList_Table xmjlyj_tab in lst_xmjlyj_tab)
                {
                    lstRowGuid.Add(xmjlyj_tab.RowGuid);
                }
            }

            dicRows.Add("XmjlYJYQPSYeJi", lst_xmjlyj_tab);

            new TB.NetInfo.Net_QyYejiList().SaveToTmpFile("XmjlYJYQPSYeJi", lstRowGuid);
            new TB.NetInfo.Net_QyYejiList().保存业绩数据到临时文件(dicRows, "YJZL");
        }

        /// <summary>
        /// 10.10 保存企业荣誉表
        /// </summary>
        public void SaveQYHJ10()
        {
            // Award counterpart of SaveQYWC10: reads QYHJEdit10 and FZRHJEdit10, collects FileGuid
            // values, saves under QYHuoJiangYeji and XmjlHuoJiangYeji, and tags the combined save
            // "HJZL".
            List<string> lstRowGuid = new List<string>();
            Dictionary<string, List<EntityTB.NetBaseZiLiao.QYHuoJiangList_Table>> dicRows = new Dictionary<string, List<EntityTB.NetBaseZiLiao.QYHuoJiangList_Table>>();

            string strQYHuoJiangJson = File_TBTemp.LstVal_Get("QYHJEdit10");
            List<EntityTB.NetBaseZiLiao.QYHuoJiangList_Table> lst_qyhuojiang_tab = new List<EntityTB.NetBaseZiLiao.QYHuoJiangList_Table>();
            if (!string.IsNullOrEmpty(strQYHuoJiangJson) && strQYHuoJiangJson != "[]")
            {
                lst_qyhuojiang_tab = JsonConvert.DeserializeObject<List<PrileRia.Model.EntityTB.NetBaseZiLiao.QYHuoJiangList_Table>>(strQYHuoJiangJson);

                foreach (EntityTB.NetBaseZiLiao.QYHuoJiangList_Table qyhj_tab in lst_qyhuojiang_tab)
                {
                    lstRowGuid.Add(qyhj_tab.FileGuid);
                }
            }

            dicRows.Add("QYHuoJiangYeji", lst_qyhuojiang_tab);

            new TB.NetInfo.Net_QYHuoJiangList().SaveToTmpFile("QYHuoJiangYeji", lstRowGuid);
            // Cleared so the leader section receives only its own FileGuid values.
            lstRowGuid.Clear();

            string strXMJLHuoJiangJson = File_TBTemp.LstVal_Get("FZRHJEdit10");
            List<EntityTB.NetBaseZiLiao.QYHuoJiangList_Table> lst_xmjlhuojiang_tab = new List<EntityTB.NetBaseZiLiao.QYHuoJiangList_Table>();
            if (!string.IsNullOrEmpty(strXMJLHuoJiangJson) && strXMJLHuoJiangJson != "[]")
            {
                lst_xmjlhuojiang_tab = JsonConvert.DeserializeObject<List<PrileRia.Model.EntityTB.NetBaseZiLiao.QYHuoJiangList_Table>>(strXMJLHuoJiangJson);

                foreach (EntityTB.NetBaseZiLiao.QYHuoJiangList_Table xmjlhj_tab in lst_xmjlhuojiang_tab)
                {
                    lstRowGuid.Add(xmjlhj_tab.FileGuid);
                }
            }

            dicRows.Add("XmjlHuoJiangYeji", lst_xmjlhuojiang_tab);

            new TB.NetInfo.Net_QYHuoJiangList().SaveToTmpFile("XmjlHuoJiangYeji", lstRowGuid);
            new TB.NetInfo.Net_QYHuoJiangList().保存获奖情况到临时文件(dicRows, "HJZL");
        }
        #endregion

        /// <summary>
        /// 将表格中的DIV，TEXTAREA,INPUT,SELECT,SPAN控件赋值
        /// </summary>
        /// <param name="WebBrowserMain"></param>
        public static void InitHtmlVal(WebBrowser WebBrowserMain)
        {
            if (WebBrowserMain.Document == null) return;   //页面未载入（如 Mono 的 WebBrowser）
            string strTextareaEditor = CommonUtils.DataTable2Json(Global_TB._Project.List_HtmlEVal);

            // Span ids that may be filled through the SetSpanAURL page script instead of plain
            // text; TBSYZZ and XYSC are added only when Str是否零提供 is false, so in the other mode
            // they are written as ordinary spans.
            List<string> Lst_SpanHtmlID = new List<string>();
            Lst_SpanHtmlID.Add("QYZZDJ");
            if (!Global_TB._Project._XiangMuInfo._BiaoShu.Str是否零提供)
            {
                Lst_SpanHtmlID.Add("TBSYZZ");
                Lst_SpanHtmlID.Add("XYSC");
            }
            Lst_SpanHtmlID.Add("YYZZ");
            Lst_SpanHtmlID.Add("SCXKZH");
            Lst_SpanHtmlID.Add("KHYH");

            HtmlElement Eletag;
            string strval = "";
            // Walks the stored values in list order; each Html_Id is looked up in the page, and
            // entries with no matching element are skipped.
            foreach (EntityZB.HtmlEVal tabEval in Global_TB._Project.List_HtmlEVal)
            {
                strval = tabEval.Html_Value;
                // The literal text "undefined" is turned into "", so that word never reaches the
                // page.
                if (strval == "undefined") strval = "";

                Eletag = WebBrowserMain.Document.GetElementById(tabEval.Html_Id);
                if (Eletag == null) continue;

                switch (Eletag.TagName)
                {
                    case "TEXTAREA":
                    case "DIV":
                        // TEXTAREA and DIV receive plain InnerText, so any markup in the value
                        // appears as literal text.
                        Eletag.InnerText = strval;
                        break;
                    case "SPAN":
                        if (Lst_SpanHtmlID.Contains(Eletag.Id))
                        {
                            // tabDoc starts as a new non-null object. Only TBSYZZ, SCXKZH, XYSC
                            // and KHYH replace it with their "_Url" entry, which Find returns as
                            // null when absent. QYZZDJ and YYZZ keep the new object and so also
                            // take the script path below.
                            EntityZB.HtmlEVal tabDoc = new EntityZB.HtmlEVal();
                            switch (Eletag.Id)
                            {
                                case "TBSYZZ":
                                    tabDoc = Global_TB._Project.List_HtmlEVal.Find(s => s.Html_Id == "TBSYZZ_Url");
                                    break;
                                case "SCXKZH":
                                    tabDoc = Global_TB._Project.List_HtmlEVal.Find(s => s.Html_Id == "SCXKZH_Url");
                                    break;
                                case "XYSC":
                                    tabDoc = Global_TB._Project.List_HtmlEVal.Find(s => s.Html_Id == "XYSC_Url");
                                    break;
                                case "KHYH":
                                    tabDoc = Global_TB._Project.List_HtmlEVal.Find(s => s.Html_Id == "KHYH_Url");
                                    break;
                            }

                            // When tabDoc is non-null and the text is non-empty, SetSpanAURL
                            // receives the span id, tabDoc's Html_Value and the text; when the
                            // text is empty, nothing is written and the span keeps its current
                            // content.
                            if (tabDoc != null)
                            {
                                if (string.IsNullOrEmpty(strval) == false)
                                {
                                    WebBrowserMain.Document.InvokeScript("SetSpanAURL", new object[] { Eletag.Id, tabDoc.Html_Value, strval });
                                }
                            }
                            else
                            {
                                // No "_Url" entry was found for this span, so the text is written
                                // directly.
                                Eletag.InnerText = strval;
                            }
                        }
                        else
                        {
                            // Spans outside Lst_SpanHtmlID always receive plain text.
                            Eletag.InnerText = strval;
                        }
                        break;
                    case "SELECT":
                        Eletag.SetAttribute("value", strval);
                        break;
                    case "INPUT":
                        // The value attribute is set for every INPUT; for the ids listed below,
                        // the same non-empty text is then passed to the page function named in
                        // each branch, e.g. CaiWuEdit to InitHtmlCaiWu.
                        Eletag.SetAttribute("value", strval);
                        //绑定多个控件
                        if (!string.IsNullOrEmpty(strval))
                        {
                            // These ids include the keys SaveCaiWu, SaveXMGZC, SaveQYWC, SaveQYHJ,
                            // SaveZaiJian and their 10 variants read from File_TBTemp; an empty
                            // value skips every script call, so no page function is invoked with
                            // "".
                            if (Eletag.Id == "CaiWuEdit")//财务状况
                            {
                                WebBrowserMain.Document.InvokeScript("InitHtmlCaiWu", new object[] { strval });
                            }
                            else if (Eletag.Id== "GLZCEditJson")//管理机构
                            {
                                WebBrowserMain.Document.InvokeScript("InitXMGLZC", new object[] { strval });
                            }
                            else if (Eletag.Id == "PMSeledList")//项目经理
                            {
                                WebBrowserMain.Document.InvokeScript("InitPM", new object[] { strval });
                            }
                            else if (Eletag.Id == "QYWCEdit10")//企业业绩10.10
                            {
                                WebBrowserMain.Document.InvokeScript("InitQYWC10", new object[] { strval });
                            }
                            else if (Eletag.Id == "FZRWCEdit10")//业绩10.10
                            {
                                WebBrowserMain.Document.InvokeScript("InitFZRWC10", new object[] { strval });
                            }
                            else if (Eletag.Id == "QYHJEdit10")//企业荣誉10.10
                            {
                                WebBrowserMain.Document.InvokeScript("InitQYHJ10", new object[] { strval });
                            }
                            else if (Eletag.Id == "FZRHJEdit10")//荣誉10.10
                            {
                                WebBrowserMain.Document.InvokeScript("InitFZRHJ10", new object[] { strval });
                            }
                            else if (Eletag.Id == "QYWCEdit")//企业业绩9.6
                            {
                                WebBrowserMain.Document.InvokeScript("InitQYWC", new object[] { strval });
                            }
                            else if (Eletag.Id == "FZRWCEdit")//业绩9.6
                            {
                                WebBrowserMain.Document.InvokeScript("InitFZRWC", new object[] { strval });
                            }
                            else if (Eletag.Id == "QYHJEdit")//企业荣誉9.6
                            {
                                WebBrowserMain.Document.InvokeScript("InitQYHJTbble", new object[] { strval });
                            }
                            else if (Eletag.Id == "FZRHJEdit")//荣誉9.6
                            {
                                WebBrowserMain.Document.InvokeScript("InitFZRHJ", new object[] { strval });
                            }
                            else if (Eletag.Id == "DoingProEdit")//正在施工
                            {
                                WebBrowserMain.Document.InvokeScript("InitDoing", new object[] { strval });
                            }
                            else if (Eletag.Id == "SSZCOtherEditJSON")//诉讼仲裁情况其他
                            {
                                WebBrowserMain.Document.InvokeScript("InitSSZCTable", new object[] { strval });
                            }
                            else if(Eletag.Id == "OtherEditJSON")
                            {
                                WebBrowserMain.Document.InvokeScript("InitOtherTable", new object[] { strval });//其他
                            }

                        }
                         
                        break;
                    // Elements with any other tag are left untouched.
                    default:
                        break;
                }

            }
        }

    }
}
