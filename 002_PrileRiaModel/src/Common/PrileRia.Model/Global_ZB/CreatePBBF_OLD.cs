/*
 * Writes an XML description of a bid evaluation setup to a file, combining the project's basic
 * settings in Global_ZB._Project with values read from named elements of the page loaded in the
 * given WebBrowser. CreatePBBFxml builds a PFMethod root that holds one PBBFSet element. It first
 * writes every scalar setting as an attribute of PBBFSet, then appends child rows for the review
 * sections, the construction organization design criteria, the other review items and the price
 * scoring methods. The nested PBBF_Info type supplies the price scoring rows, picking them from
 * the digits in the project's JJB_PingFenBanFa_FangFaLst string, and the caller's counter grows by
 * one for each such row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using PrileRia.Model.EntityZB;
using Newtonsoft.Json;

namespace PrileRia.Model.ZB
{
    /// <summary>
    /// Holds one static builder plus the nested PBBF_Info type and keeps no state of its own
    /// between calls.
    /// </summary>
    public class CreatePBBF
    {
        /// <summary>
        /// stroutput is the target path, which XmlTextWriter creates or overwrites. The result is
        /// true whenever the method returns; a page element that cannot be read or a number field
        /// that cannot be parsed ends it with an exception instead. EconomicCS_Count is added to,
        /// not reset, so a caller that wants the count for this file alone must pass in zero.
        /// </summary>
        public static bool CreatePBBFxml(string stroutput, WebBrowser webBrowserMain, ref int EconomicCS_Count)
        {
            // Never set to false below, so every normal return yields true.
            bool blnIsSuccess = true;
            // Scratch references that each section reassigns; the control one of them holds
            // depends on the last assignment above its use.
            HtmlElement obj;
            HtmlElement obj1;
            HtmlElement obj2;
            try
            {
                // The document is written as a forward-only stream, so elements and attributes
                // must be emitted in their final order.
                XmlTextWriter xmlWriter = new XmlTextWriter(stroutput, System.Text.Encoding.UTF8);
                xmlWriter.WriteStartDocument();
                xmlWriter.WriteStartElement("PFMethod");
                // Everything written from here until the first child element (Techps or XingShiPS)
                // becomes an attribute of PBBFSet. XmlTextWriter rejects an attribute once element
                // content has started, so any new PBBFSet attribute must be placed before the
                // design review rows.
                xmlWriter.WriteStartElement("PBBFSet");
                #region 基本信息： 评标办法，准备阶段综合评分表是否允许专家手工填写
                // All project-level choices below come from this one shared object; PBFF, ZBFS and
                // ZiGeShenChaFS decide which attributes and rows are written.
                BasicInfo _page1BasicInfoMsg = Global_ZB._Project._BasicInfo;
                // The PBBF code is looked up from the stage count, the qualification mode and
                // PBFF. A combination not listed here, such as ZBFS 1 with ZiGeShenChaFS 3, or a
                // single stage with PBFF 1, writes no PBBF attribute at all.
                if (_page1BasicInfoMsg.ZBFS == 1) //两阶段
                {
                    if (_page1BasicInfoMsg.ZiGeShenChaFS == 2) //合格制
                    {
                        // Example: ZBFS 1, ZiGeShenChaFS 2 and PBFF 3 give PBBF "3".
                        if (_page1BasicInfoMsg.PBFF == 1)
                            xmlWriter.WriteAttributeString("PBBF", "2");  //两阶段合格制要素评分法
                        else if (_page1BasicInfoMsg.PBFF == 2)
                            xmlWriter.WriteAttributeString("PBBF", "4");  //两阶段合格制暗标评分法
                        else if (_page1BasicInfoMsg.PBFF == 3)
                            xmlWriter.WriteAttributeString("PBBF", "3"); // 两阶段合格制合理低价法
                    }
                    else if (_page1BasicInfoMsg.ZiGeShenChaFS == 1) //有限数量制
                    {
                        if (_page1BasicInfoMsg.PBFF == 1)
                            xmlWriter.WriteAttributeString("PBBF", "5"); //两阶段正常评标要素评分法
                        else if (_page1BasicInfoMsg.PBFF == 2)
                            xmlWriter.WriteAttributeString("PBBF", "7");  //两阶段正常评标暗标评分法
                        else if (_page1BasicInfoMsg.PBFF == 3)
                            xmlWriter.WriteAttributeString("PBBF", "6"); // 两阶段正常评标合理低价法
                    }
                }
                else //一阶段
                {
                    // Any ZBFS other than 1 lands in this branch.
                    if (_page1BasicInfoMsg.PBFF == 2)
                        xmlWriter.WriteAttributeString("PBBF", "1");  //暗标评分法
                    else if (_page1BasicInfoMsg.PBFF == 3)
                        xmlWriter.WriteAttributeString("PBBF", "0");//合理低价法
                }
                //合格制评标是否允许专家手工填写
                if (_page1BasicInfoMsg.ZiGeShenChaFS == 2)
                    xmlWriter.WriteAttributeString("IsAllowZGYS", "1");
                else
                    xmlWriter.WriteAttributeString("IsAllowZGYS", "0");
                //暗标还是明标
                if (_page1BasicInfoMsg.PBFF == 1 || _page1BasicInfoMsg.PBFF == 3)//要素评分法，合理低价法
                    xmlWriter.WriteAttributeString("TechAB", "0");
                else if (_page1BasicInfoMsg.PBFF == 2)//暗标评分法
                    xmlWriter.WriteAttributeString("TechAB", "1");
                #endregion
                #region 技术部分
                #region 技术评分类型
                // The checked state of inp010095 and inp010096 decides whether PBFF 2 takes its
                // TechPFLX from the project's scoring standard mode.
                obj = webBrowserMain.Document.All["inp010095"]; //是否采用二阶段开标
                obj1 = webBrowserMain.Document.All["inp010096"]; //是否采用设计评审
                obj2 = webBrowserMain.Document.All["inp0200016"]; //技术标总分是否固定选项： 公章审查制

                string sValue = "3";
                // TechPFLX starts at "3" and only the PBFF 2 branch can change it; a PBFF outside
                // 1 to 3 writes no TechPFLX. The same sValue later chooses how each construction
                // organization design row is scored, so this value and that section must stay in
                // step.
                if (_page1BasicInfoMsg.PBFF == 1 || _page1BasicInfoMsg.PBFF == 3) //要素评分法，合理低价法
                {
                    xmlWriter.WriteAttributeString("TechPFLX", sValue);
                }
                else if (_page1BasicInfoMsg.PBFF == 2) //暗标评分法
                {
                    // The override needs the two-stage opening box checked, or the design review
                    // box checked together with SG_SheJiPingShenBF equal to 1; otherwise PBFF 2
                    // still writes "3". The checked text is lower-cased before comparing, so
                    // "True" and "true" both count.
                    if (obj.GetAttribute("checked").ToLower() == "true" ||
                        (obj1.GetAttribute("checked").ToLower() == "true" && Global_ZB._Project._BasicInfo.SG_SheJiPingShenBF == 1))
                    {
                        // Whatever number the mode holds becomes TechPFLX, so a mode of 4 gives
                        // "4". Only "2", "3" and "6" get extra attributes in the design rows
                        // below.
                        sValue = _page1BasicInfoMsg.SG_PingFenBiaoZhunFangShi.ToString();
                        if (_page1BasicInfoMsg.SG_PingFenBiaoZhunFangShi == 2)
                            sValue = "2";
                        else if (_page1BasicInfoMsg.SG_PingFenBiaoZhunFangShi == 6)
                            sValue = "6";
                    }
                    xmlWriter.WriteAttributeString("TechPFLX", sValue);
                }

                #endregion
                // Written as the same constant for every project.
                xmlWriter.WriteAttributeString("TechPWLimit", "0"); //最低得分限制
                #region 最终技术分数（存储技术满分）
                obj = webBrowserMain.Document.All["inp010095"]; //是否采用二阶段开标
                obj1 = webBrowserMain.Document.All["inp010096"]; //是否采用设计评审
                obj2 = webBrowserMain.Document.All["inp0200016"]; //技术标总分是否固定选项： 公章审查制
                // TechTotal holds the technical full mark only for PBFF 2, copied as typed from
                // inp020001. PBFF 1 and 3 store 0, and any other PBFF omits the attribute.
                if (_page1BasicInfoMsg.PBFF == 1 || _page1BasicInfoMsg.PBFF == 3) //要素评分法，合理低价法
                    xmlWriter.WriteAttributeString("TechTotal", "0");
                else if (_page1BasicInfoMsg.PBFF == 2)
                {
                    xmlWriter.WriteAttributeString("TechTotal", webBrowserMain.Document.All["inp020001"].GetAttribute("value").ToString()); //暗标评分法
                }
                #endregion
                #endregion

                #region 商务部分

                // ManageTotal is copied as text from inp020002 for every method, with no numeric
                // check.
                xmlWriter.WriteAttributeString("ManageTotal", webBrowserMain.Document.All["inp020002"].GetAttribute("value").ToString());
                //存储其他权重，由技术、商务、价格相加得出。 要素法和合理低价法不要投影片
                if (_page1BasicInfoMsg.PBFF == 3)
                {
                    // PBFF 3 writes both the price weight and the other weight as 0.
                    xmlWriter.WriteAttributeString("PriceTotal", "0");
                    xmlWriter.WriteAttributeString("OtherTotal", "0");
                }
                else if (_page1BasicInfoMsg.PBFF == 1)
                {
                    //价格标分值
                    if (webBrowserMain.Document.All["sByTB1"].GetAttribute("checked").ToLower() == "true")
                    {
                        // When sByTB1 is checked the price part is a fixed 100; otherwise the
                        // typed TBBaoJia value is used.
                        xmlWriter.WriteAttributeString("PriceTotal", "100");
                    }
                    else
                    {
                        // The value is copied as text, so an empty field writes an empty
                        // PriceTotal.
                        obj = webBrowserMain.Document.All["TBBaoJia"];
                        xmlWriter.WriteAttributeString("PriceTotal", obj.GetAttribute("value").ToString());
                    }
                    // For PBFF 1 and 2, OtherTotal comes from inp020004.
                    obj1 = webBrowserMain.Document.All["inp020004"];
                    xmlWriter.WriteAttributeString("OtherTotal", obj1.GetAttribute("value").ToString());
                }
                else if (_page1BasicInfoMsg.PBFF == 2)
                {
                    obj = webBrowserMain.Document.All["inp020003"];
                    obj1 = webBrowserMain.Document.All["inp020005"];

                    double Price = Convert.ToDouble(obj.GetAttribute("value").ToString());
                    if (!string.IsNullOrEmpty(obj1.GetAttribute("value")))
                    {
                        Price += Convert.ToDouble(obj1.GetAttribute("value"));
                    }
                    xmlWriter.WriteAttributeString("PriceTotal", Price.ToString());
                    obj1 = webBrowserMain.Document.All["inp020004"];
                    xmlWriter.WriteAttributeString("OtherTotal", obj1.GetAttribute("value").ToString());
                }

                #endregion

                //施工技术方案放在技术部分显示
                xmlWriter.WriteAttributeString("ShiGongHZ", "1");

                //网上开评标，是否两阶段开评标
                #region 是否两阶段开标，设计评审保密
                obj = webBrowserMain.Document.All["inp010095"];
                obj1 = webBrowserMain.Document.All["inp010096"];
                obj2 = webBrowserMain.Document.All["inp0200016"];

                // TechInTotal is 1 only when the project flags for two-stage opening, design
                // review and the second stage are all 1.
                if (Global_ZB._Project._BasicInfo.SG_CaiYong2JieDuanKaiPB == 1 && Global_ZB._Project._BasicInfo.SG_SheJiPingShenBF == 1 &&
                    Global_ZB._Project._BasicInfo.SG_ShiFouDiErJieDuan == 1)
                {
                    xmlWriter.WriteAttributeString("TechInTotal", "1");
                }
                else
                    xmlWriter.WriteAttributeString("TechInTotal", "0");
                #endregion

                // SelectType and EconomicType are the same constants for every project.
                xmlWriter.WriteAttributeString("SelectType", "2");
                xmlWriter.WriteAttributeString("EconomicType", "0");

                #region 存储设计评审评分办法

                // Design review rows are written only for PBFF 3 with inp010089 checked.
                if (webBrowserMain.Document.GetElementById("inp010089").GetAttribute("checked").ToLower() ==
                    "true" && _page1BasicInfoMsg.PBFF == 3)
                {
                    // An empty SGActions value writes no rows. Any other text must be JSON that
                    // Json.NET can read as a list of SG_PingShenBiaoZhun, or deserialization
                    // throws.
                    string methods = webBrowserMain.Document.GetElementById("SGActions").GetAttribute("value");
                    if (!string.IsNullOrEmpty(methods))
                    {
                        List<SG_PingShenBiaoZhun> Lstpssb =
                            JsonConvert.DeserializeObject<List<SG_PingShenBiaoZhun>>(methods);
                        // Rows are numbered from 1 in list order.
                        int i = 1;
                        foreach (SG_PingShenBiaoZhun sgps in Lstpssb)
                        {
                            // When present, Techps is the first child of PBBFSet, so no PBBFSet
                            // attribute may be written after this point.
                            xmlWriter.WriteStartElement("Techps");
                            xmlWriter.WriteAttributeString("Xh", i.ToString());
                            xmlWriter.WriteAttributeString("Psys", sgps.PinShenYinShu);
                            xmlWriter.WriteAttributeString("Psbz", sgps.PinShenBiaoZhun);
                            xmlWriter.WriteEndElement();
                            i++;
                        }
                    }
                }
                #endregion

                #region 形式评审
                // The formal review rows are fixed texts; the first four are always written and
                // are numbered 1 to 4.
                xmlWriter.WriteStartElement("XingShiPS");
                xmlWriter.WriteAttributeString("Xh", "1");
                xmlWriter.WriteAttributeString("Psys", "电子签名");
                xmlWriter.WriteAttributeString("Psbz", "投标文件电子签名符合第一章4.1.1的要求");
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement("XingShiPS");
                xmlWriter.WriteAttributeString("Xh", "2");
                xmlWriter.WriteAttributeString("Psys", "投标报价");
                xmlWriter.WriteAttributeString("Psbz", "只能有一个有效报价，但招标文件要求提交备选投标的除外");
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement("XingShiPS");
                xmlWriter.WriteAttributeString("Xh", "3");
                xmlWriter.WriteAttributeString("Psys", "联合体投标人（如接受）");
                xmlWriter.WriteAttributeString("Psbz", "提交联合体协议书，并明确联合体牵头人，联合体成员没有以自己名义单独投标或者参加其他联合体投标，联合体成员与资格预审确定的结果一致联合体投标的，联合体各成员单位应当具备与联合体协议中约定的分工相适应的施工资质和施工能力");
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement("XingShiPS");
                xmlWriter.WriteAttributeString("Xh", "4");
                xmlWriter.WriteAttributeString("Psys", "授权委托书（如有）");
                xmlWriter.WriteAttributeString("Psbz", "企业法定代表人委托代理人有合法、有效的委托书");
                xmlWriter.WriteEndElement();
                // PBFF 2 adds a fifth row, which shifts the numbers of the two rows below.
                if (_page1BasicInfoMsg.PBFF == 2)
                {
                    xmlWriter.WriteStartElement("XingShiPS");
                    xmlWriter.WriteAttributeString("Xh", "5");
                    xmlWriter.WriteAttributeString("Psys", "暗标形式评审（如有）");
                    xmlWriter.WriteAttributeString("Psbz", "暗标编制符合投标人须知前附表10.2的要求");
                    xmlWriter.WriteEndElement();
                }
                // Limited-number qualification adds the name and project lead checks, numbered 6
                // and 7 when PBFF is 2 and 5 and 6 otherwise.
                if (_page1BasicInfoMsg.ZiGeShenChaFS == 1) // 1 有限数量制
                {
                    xmlWriter.WriteStartElement("XingShiPS");
                    if (_page1BasicInfoMsg.PBFF == 2)
                        xmlWriter.WriteAttributeString("Xh", "6");
                    else
                        xmlWriter.WriteAttributeString("Xh", "5");
                    xmlWriter.WriteAttributeString("Psys", "投标人名称");
                    xmlWriter.WriteAttributeString("Psbz", "投标人名称与资格预审时一致");
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteStartElement("XingShiPS");
                    if (_page1BasicInfoMsg.PBFF == 2)
                        xmlWriter.WriteAttributeString("Xh", "7");
                    else
                        xmlWriter.WriteAttributeString("Xh", "6");
                    xmlWriter.WriteAttributeString("Psys", "项目负责人");
                    xmlWriter.WriteAttributeString("Psbz", "项目负责人与资格预审时一致");
                    xmlWriter.WriteEndElement();
                }
                #endregion
                #region  响应性评审
                // num is pre-incremented for every row after the first, so the optional below-cost
                // row shifts each later number. PBFF 1 or 3 ends at 12; any other PBFF ends at 11.
                int num = 1;
                xmlWriter.WriteStartElement("XyxPS");
                xmlWriter.WriteAttributeString("Xh", (num).ToString());
                xmlWriter.WriteAttributeString("Psys", "投标内容");
                xmlWriter.WriteAttributeString("Psbz", "符合第一章“投标人须知”第1.3.1项规定");
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement("XyxPS");
                xmlWriter.WriteAttributeString("Xh", (++num).ToString());
                xmlWriter.WriteAttributeString("Psys", "项目完成期限");
                xmlWriter.WriteAttributeString("Psbz", "符合第一章“投标人须知”第1.3.2项规定");
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement("XyxPS");
                xmlWriter.WriteAttributeString("Xh", (++num).ToString());
                xmlWriter.WriteAttributeString("Psys", "质量");
                xmlWriter.WriteAttributeString("Psbz", "符合第一章“投标人须知”第1.3.3项规定");
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement("XyxPS");
                xmlWriter.WriteAttributeString("Xh", (++num).ToString());
                xmlWriter.WriteAttributeString("Psys", "投标保证金");
                xmlWriter.WriteAttributeString("Psbz", "符合第一章“投标人须知”第3.4.1项规定");
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement("XyxPS");
                xmlWriter.WriteAttributeString("Xh", (++num).ToString());
                xmlWriter.WriteAttributeString("Psys", "工程量清单及暂估价、暂列金额及甲供材料价格");
                xmlWriter.WriteAttributeString("Psbz", "1、与招标文件提供的工程量清单中的项目编码、项目名称、项目特征、计量单位、工程量一致；2、与招标文件规定的暂估价、暂列金额及甲供材料价格一致");
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement("XyxPS");
                xmlWriter.WriteAttributeString("Xh", (++num).ToString());
                xmlWriter.WriteAttributeString("Psys", "不可竞争费用项目或费率或计算基础");
                xmlWriter.WriteAttributeString("Psbz", "与招标文件明确列出的不可竞争费用项目或费率或计算基础一致");
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement("XyxPS");
                xmlWriter.WriteAttributeString("Xh", (++num).ToString());
                xmlWriter.WriteAttributeString("Psys", "投标报价范围");
                xmlWriter.WriteAttributeString("Psbz", "投标报价不低于成本且不高于投标人须知前附表10.2规定的最高投标限价");
                xmlWriter.WriteEndElement();
                // Only PBFF 1 and 3 get the below-cost row.
                if (_page1BasicInfoMsg.PBFF == 3 || _page1BasicInfoMsg.PBFF == 1)//合理低价法
                {
                    xmlWriter.WriteStartElement("XyxPS");
                    xmlWriter.WriteAttributeString("Xh", (++num).ToString());
                    xmlWriter.WriteAttributeString("Psys", "判定投标报价低于成本");
                    // The ?. operator turns a missing acceptMethod4 element into null, which
                    // Convert.ToBoolean reads as false. Any text other than true or false, in any
                    // letter case, makes it throw.
                    if (Convert.ToBoolean(webBrowserMain.Document.All["acceptMethod4"]?.GetAttribute("checked")))
                    {
                        xmlWriter.WriteAttributeString("Psbz", "采用方法四");
                    }
                    else
                    {
                        xmlWriter.WriteAttributeString("Psbz", "不采用方法四");
                    }

                    xmlWriter.WriteEndElement();
                }
                xmlWriter.WriteStartElement("XyxPS");
                xmlWriter.WriteAttributeString("Xh", (++num).ToString());
                xmlWriter.WriteAttributeString("Psys", "技术规范和技术标准");
                xmlWriter.WriteAttributeString("Psbz", "符合第六章“技术标准和要求”规定");
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement("XyxPS");
                xmlWriter.WriteAttributeString("Xh", (++num).ToString());
                xmlWriter.WriteAttributeString("Psys", "雷同性评审");
                xmlWriter.WriteAttributeString("Psbz", "不同投标人的投标文件以及投标文件制作过程未出现雷同的情况");
                xmlWriter.WriteEndElement();
                xmlWriter.WriteStartElement("XyxPS");
                xmlWriter.WriteAttributeString("Xh", (++num).ToString());
                xmlWriter.WriteAttributeString("Psys", "施工现场大气污染防治");
                xmlWriter.WriteAttributeString("Psbz", "提供《施工现场大气污染防治措施承诺书》");
                xmlWriter.WriteEndElement();//提供《施工现场大气污染防治措施承诺书》
                xmlWriter.WriteStartElement("XyxPS");
                xmlWriter.WriteAttributeString("Xh", (++num).ToString());
                // The standard text of this last row comes from a page element that depends on
                // PBFF.
                xmlWriter.WriteAttributeString("Psys", "经批准的其他要求");
                //合理低价法，要素法，暗标评分法需要区分id  9.3 10.3 11.3 12.3
                string id = "inp0200010";
                // Cases 1 to 3 pick inp0200012, inp0200011 and inp0200010; any other PBFF keeps
                // the initial inp0200010.
                switch (_page1BasicInfoMsg.PBFF)
                {
                    case 3:
                        id = "inp0200010";
                        break;
                    case 2:
                        id = "inp0200011";
                        break;
                    case 1:
                        id = "inp0200012";
                        break;
                }
                // The element's innerText passes through CommonUtils.去掉字符串中特殊字符 before it becomes
                // the attribute value.
                xmlWriter.WriteAttributeString("Psbz", CommonUtils.去掉字符串中特殊字符(webBrowserMain.Document.All[id]
                    .GetAttribute("innerText")));
                xmlWriter.WriteEndElement();
                #endregion
                #region 施工组织设计
                // j numbers the construction organization design rows from 1.
                int j = 1;
                if (Global_ZB._Project._BasicInfo.PBFF == 2)
                {
                    // Rows come from the JSON list in inp2_2_4_2, and an empty value writes none.
                    if (sValue != "" && !string.IsNullOrEmpty(webBrowserMain.Document.All["inp2_2_4_2"].GetAttribute("value")))
                    {
                        // Each SG_PingShenBiaoZhun becomes one Sgzzsjps element whose extra
                        // attributes and children depend on the TechPFLX value chosen earlier.
                        List<SG_PingShenBiaoZhun> _sgInfoLst =
                            JsonConvert.DeserializeObject<List<SG_PingShenBiaoZhun>>(
                                webBrowserMain.Document.All["inp2_2_4_2"].GetAttribute("value"));
                        foreach (SG_PingShenBiaoZhun _tmp in _sgInfoLst)
                        {
                            xmlWriter.WriteStartElement("Sgzzsjps");
                            xmlWriter.WriteAttributeString("Xh", j.ToString());
                            xmlWriter.WriteAttributeString("Psys", _tmp.PinShenYinShu);
                            xmlWriter.WriteAttributeString("Psbz", _tmp.PinShenBiaoZhun);
                            // Grade mode "6" writes MinDF and MaxDF as 0 plus five SgzzsjpsDJSZ
                            // children, which pair 优, 良, 一般, 差 and 无 with QuJian_5 down to
                            // QuJian_1.
                            if (sValue == "6")
                            {
                                xmlWriter.WriteAttributeString("MinDF", "0");
                                xmlWriter.WriteAttributeString("MaxDF", "0");
                                // MinDF and MaxDF are written before this child starts, because
                                // attributes must come before content.
                                xmlWriter.WriteStartElement("SgzzsjpsDJSZ");
                                xmlWriter.WriteAttributeString("Xh", "1");
                                xmlWriter.WriteAttributeString("DJ", "优");
                                xmlWriter.WriteAttributeString("FZ", _tmp.QuJian_5.ToString());
                                xmlWriter.WriteEndElement();
                                xmlWriter.WriteStartElement("SgzzsjpsDJSZ");
                                xmlWriter.WriteAttributeString("Xh", "2");
                                xmlWriter.WriteAttributeString("DJ", "良");
                                xmlWriter.WriteAttributeString("FZ", _tmp.QuJian_4.ToString());
                                xmlWriter.WriteEndElement();
                                xmlWriter.WriteStartElement("SgzzsjpsDJSZ");
                                xmlWriter.WriteAttributeString("Xh", "3");
                                xmlWriter.WriteAttributeString("DJ", "一般");
                                xmlWriter.WriteAttributeString("FZ", _tmp.QuJian_3.ToString());
                                xmlWriter.WriteEndElement();
                                xmlWriter.WriteStartElement("SgzzsjpsDJSZ");
                                xmlWriter.WriteAttributeString("Xh", "4");
                                xmlWriter.WriteAttributeString("DJ", "差");
                                xmlWriter.WriteAttributeString("FZ", _tmp.QuJian_2.ToString());
                                xmlWriter.WriteEndElement();
                                xmlWriter.WriteStartElement("SgzzsjpsDJSZ");
                                xmlWriter.WriteAttributeString("Xh", "5");
                                xmlWriter.WriteAttributeString("DJ", "无");
                                xmlWriter.WriteAttributeString("FZ", _tmp.QuJian_1.ToString());
                                xmlWriter.WriteEndElement();
                            }
                            else if (sValue == "2")
                            {
                                // Range mode "2" turns QuJian_1 and QuJian_2 into the minimum and
                                // maximum score, for example 0 and 5, and adds one child with
                                // empty Xh and DJ and FZ 0.
                                xmlWriter.WriteAttributeString("MinDF", _tmp.QuJian_1.ToString());
                                xmlWriter.WriteAttributeString("MaxDF", _tmp.QuJian_2.ToString());
                                xmlWriter.WriteStartElement("SgzzsjpsDJSZ");
                                xmlWriter.WriteAttributeString("Xh", "");
                                xmlWriter.WriteAttributeString("DJ", "");
                                xmlWriter.WriteAttributeString("FZ", "0");
                                xmlWriter.WriteEndElement();
                            }
                            else if (sValue == "3")
                            {
                                // Mode "3" writes zero bounds and the same single empty child. Any
                                // other TechPFLX value writes only Xh, Psys and Psbz for the row.
                                xmlWriter.WriteAttributeString("MinDF", "0");
                                xmlWriter.WriteAttributeString("MaxDF", "0");
                                xmlWriter.WriteStartElement("SgzzsjpsDJSZ");
                                xmlWriter.WriteAttributeString("Xh", "");
                                xmlWriter.WriteAttributeString("DJ", "");
                                xmlWriter.WriteAttributeString("FZ", "0");
                                xmlWriter.WriteEndElement();
                            }
                            // Closes the Sgzzsjps row after its children, so each row's grades
                            // stay nested inside it.
                            xmlWriter.WriteEndElement();
                            j++;
                        }
                    }
                }
                #endregion
                // The project management, credit and other review items are written only for PBFF
                // 2.
                if (_page1BasicInfoMsg.PBFF == 2)
                {
                    #region 项目管理机构评审

                    xmlWriter.WriteStartElement("Xmgljgps");
                    xmlWriter.WriteAttributeString("Xh", "1");
                    xmlWriter.WriteAttributeString("Psys", "投标人业绩评分标准");
                    string _psbz = "";
                    // The performance row names the bidder when the ValiData check of TBYJScore1
                    // is true and the project lead otherwise, followed by the typed text of
                    // LikeStandard. Example: true with "same size" gives "投标人承担过类似工程；类似工程认定标准:same
                    // size".
                    _psbz = ValiData.GetHTMLChecked("TBYJScore1") == true ? "投标人" : "项目负责人";
                    _psbz += "承担过类似工程；类似工程认定标准:";
                    _psbz +=
                        webBrowserMain.Document.GetElementById("LikeStandard").GetAttribute("value").ToString();
                    xmlWriter.WriteAttributeString("Psbz", _psbz);
                    xmlWriter.WriteAttributeString("MinDF", "0");
                    xmlWriter.WriteAttributeString("MaxDF", "1");
                    xmlWriter.WriteAttributeString("HuiZongType", "2");
                    xmlWriter.WriteEndElement();
                    // The credit row is fixed text with a score range of 0 to 6.
                    xmlWriter.WriteStartElement("Qtps");
                    xmlWriter.WriteAttributeString("Xh", "1");
                    xmlWriter.WriteAttributeString("Psys", "信用评分");
                    xmlWriter.WriteAttributeString("Psbz", "使用南京市住建委信用评定分值");
                    xmlWriter.WriteAttributeString("MinDF", "0");
                    xmlWriter.WriteAttributeString("MaxDF", "6");
                    xmlWriter.WriteAttributeString("HuiZongType", "2");
                    xmlWriter.WriteEndElement();
                    #region 综合评估法家计价类清单评分法  //设计评审暗标评分法无此参数
                    // EconomicPBBF is written only when the project lists at least one price
                    // method. Each numeric setting is 0 and GSShuoming is empty.
                    if (!string.IsNullOrEmpty(Global_ZB._Project.JJB_PingFenBanFa_FangFaLst))
                    {
                        xmlWriter.WriteStartElement("EconomicPBBF");
                        xmlWriter.WriteAttributeString("IsGSJZZ", "0");
                        xmlWriter.WriteAttributeString("GSShuoming", "");
                        xmlWriter.WriteAttributeString("TBRLimit", "0");
                        xmlWriter.WriteAttributeString("RemoveMax", "0");
                        xmlWriter.WriteAttributeString("RemoveMin", "0");
                        xmlWriter.WriteAttributeString("Pjjxs", "0");
                        xmlWriter.WriteAttributeString("TBRLimitMin", "0");
                        xmlWriter.WriteAttributeString("RemoveMaxMin", "0");
                        xmlWriter.WriteAttributeString("RemoveMinMin", "0");
                        xmlWriter.WriteAttributeString("PjjxsMin", "0");
                        xmlWriter.WriteAttributeString("Zf", "0");
                        xmlWriter.WriteAttributeString("Sfkf", "0");
                        xmlWriter.WriteAttributeString("Xfkf", "0");
                        xmlWriter.WriteEndElement();
                    }
                    #endregion
                    #region 极值法
                    // Writes an OtherSetDetail row with PsMoBan 1, Xh 1 and empty parameter
                    // fields; the same row is written again after the price reasonableness block,
                    // so a PBFF 2 file holds two of them.
                    xmlWriter.WriteStartElement("OtherSetDetail");
                    xmlWriter.WriteAttributeString("PsMoBan", "1");
                    xmlWriter.WriteAttributeString("Xh", "1");
                    xmlWriter.WriteAttributeString("CanShuMc", "");
                    xmlWriter.WriteAttributeString("CanShu", "");
                    xmlWriter.WriteAttributeString("CanShuZhi", "");
                    xmlWriter.WriteAttributeString("CanShuType", "");
                    xmlWriter.WriteEndElement();
                    #endregion
                    #region 家计价报价合理性评分标准
                    // The price reasonableness row is added only when SG_ShiFouCaiYongJinJiBiao is
                    // 1.
                    if (Global_ZB._Project._BasicInfo.SG_ShiFouCaiYongJinJiBiao == 1)
                    {
                        xmlWriter.WriteStartElement("OtherEconomic");
                        xmlWriter.WriteAttributeString("Xh", "1");
                        xmlWriter.WriteAttributeString("Psys", "报价合理性评分标准");

                        // The four format slots take, in order, the typed values of xiafulv2335,
                        // quanzhongxishu1, quanzhongxishu2 and overlvHL, inserted as text with no
                        // checks. For example, 5, 60, 40 and 1 fill {0} to {3}.
                        string cont12 = string.Format(
                            "1.报价合理性分析基准值的确定。招标控制价各子目综合单价下浮比率：{0}%，乘以权重系数{1}%（50%及以上），加所有通过评标入围的投标报价中相应子目综合单价的算术平均值（剔除超过招标控制价中相应价格正负20%的综合单价）乘以权重系数{2}%（50%及以下），确定报价合理性分析基准价。&#xA;2.将投标文件中工程量清单相应子目的综合单价金额与报价合理性分析基准值进行比较，其偏差率的绝对值&gt;10%且该子目的合价金额超过该投标文件的评标价{3}%的，有一项扣0.1分,最多扣1分。"
                            , webBrowserMain.Document.GetElementById("xiafulv2335").GetAttribute("value").ToString()
                            , webBrowserMain.Document.GetElementById("quanzhongxishu1").GetAttribute("value").ToString()
                            , webBrowserMain.Document.GetElementById("quanzhongxishu2").GetAttribute("value").ToString()
                            , webBrowserMain.Document.GetElementById("overlvHL").GetAttribute("value").ToString());
                        xmlWriter.WriteAttributeString("Psbz", cont12);
                        xmlWriter.WriteAttributeString("MinDF", "0");
                        xmlWriter.WriteAttributeString("MaxDF", "0");
                        xmlWriter.WriteAttributeString("HuiZongType", "1");
                        xmlWriter.WriteAttributeString("PsMoBan", "0");
                        xmlWriter.WriteEndElement();
                    }
                    #endregion
                    #region 会商
                    xmlWriter.WriteStartElement("OtherSetDetail");
                    xmlWriter.WriteAttributeString("PsMoBan", "1");
                    xmlWriter.WriteAttributeString("Xh", "1");
                    xmlWriter.WriteAttributeString("CanShuMc", "");
                    xmlWriter.WriteAttributeString("CanShu", "");
                    xmlWriter.WriteAttributeString("CanShuZhi", "");
                    xmlWriter.WriteAttributeString("CanShuType", "");
                    xmlWriter.WriteEndElement();
                    #endregion

                    #endregion
                }

                #region 投标报价评分设置
                // Price scoring rows are written for PBFF 1 and 2 only; any other PBFF adds none
                // and leaves EconomicCS_Count unchanged.
                if (_page1BasicInfoMsg.PBFF == 1 || _page1BasicInfoMsg.PBFF == 2)
                {
                    #region 南京造价条块京 评标基准价计算，报价范围
                    // Yields one entry per price method selected in the project's method list, in
                    // the fixed order set by GetPBBFDatas.
                    List<PBBF_Info> lstpbbf = new PBBF_Info().GetPBBFDatas();
                    //招标人设置的报价上下限
                    string tby = webBrowserMain.Document.GetElementById("inp0200018").GetAttribute("value");//投标报价上限
                    // The lower and upper limits from inp0200019 and inp0200018 are joined lower
                    // first, so "85" and "100" give "85,100". PDGZ passes the same text as
                    // GSParams for the if([A1],[A2]) rule.
                    string dby = webBrowserMain.Document.GetElementById("inp0200019").GetAttribute("value");//投标报价下限
                    //招标人设置的参数
                    string param04 = dby + "," + tby; //最终的判定规则传值
                    //总报价
                    string methodMaxDF = string.Empty;
                    // MaxDF on each row is the price score total: TBBaoJia for PBFF 1 and
                    // inp020003 for PBFF 2, with an empty value written as "0".
                    if (_page1BasicInfoMsg.PBFF == 1)
                    {
                        methodMaxDF = webBrowserMain.Document.GetElementById("TBBaoJia").GetAttribute("value");
                    }
                    else
                    {
                        methodMaxDF = webBrowserMain.Document.GetElementById("inp020003").GetAttribute("value");
                    }
                    if (string.IsNullOrEmpty(methodMaxDF))
                        methodMaxDF = "0";
                    //判定规则
                    string PDGZ = (dby + "," + tby);
                    if (lstpbbf.Count > 0)
                    {
                        // i runs in step with n, so Xh is 1, 2 and so on in list order. A method
                        // list of "13" gives rows Method9 and Method11 numbered 1 and 2 and adds 2
                        // to EconomicCS_Count.
                        int i = 1;
                        for (int n = 0; n < lstpbbf.Count; n++)
                        {
                            xmlWriter.WriteStartElement("EconomicCS");
                            xmlWriter.WriteAttributeString("Xh", i.ToString());
                            xmlWriter.WriteAttributeString("Psys", "评标基准值计算");
                            xmlWriter.WriteAttributeString("MaxDF", methodMaxDF);
                            // JZZGS carries the formula name from PBBF_Info, such as avg9(); Psbz
                            // carries the full method text.
                            xmlWriter.WriteAttributeString("JZZGS", lstpbbf[n].JZZGS);
                            xmlWriter.WriteAttributeString("JZZGSParams", "");
                            xmlWriter.WriteAttributeString("GS", "if([A1],[A2])");
                            xmlWriter.WriteAttributeString("GSParams", PDGZ);
                            xmlWriter.WriteAttributeString("Psbz", lstpbbf[n].content);
                            xmlWriter.WriteAttributeString("EconomicCSType", lstpbbf[n].MethodName);
                            xmlWriter.WriteEndElement();
                            // Raised once per row, so a caller that passed in zero learns how many
                            // EconomicCS elements the file holds.
                            EconomicCS_Count++;
                            i++;
                        }
                    }
                    #endregion
                }
                #endregion
                // Closes PBBFSet and then PFMethod, matching the two start calls at the top.
                xmlWriter.WriteEndElement();
                xmlWriter.WriteEndElement();
                // Close flushes the buffered output and releases the file; it runs only when every
                // step above has succeeded.
                xmlWriter.Close();
            }
            catch (Exception ex)
            {
                // Any exception goes back to the caller, so failure is never reported through the
                // return value.
                throw ex;
            }
            return blnIsSuccess;
        }

        #region //传入的参数

        /// <summary>
        /// PBBF_Info is both the row type and its own factory. A blank instance is created only to
        /// call GetPBBFDatas, which reads the shared project and not the instance fields.
        /// </summary>
        [Serializable]
        public class PBBF_Info
        {
            /// <summary>
            /// Name holds the method label, content the rule text written as Psbz, JZZGS the
            /// formula written as JZZGS, and MethodName the value written as EconomicCSType.
            /// </summary>
            public string Name = "";
            public string content = "";
            public string JZZGS = "";
            public string MethodName = "";

            /// <summary>
            /// 根据项目的评标方法返回是综合评分法所对应的评标基准值计算方法
            /// </summary>
            /// <returns></returns>
            public List<PBBF_Info> GetPBBFDatas()
            {
                // Holds at most five entries, always in method order 1 to 5, whatever order the
                // digits have in the string.
                List<PBBF_Info> lstpbbf = new List<PBBF_Info>();
                // Each method is chosen by a substring test on this string. "31" gives Method9
                // then Method11, a repeated digit adds its method only once, any text holding a
                // digit selects it, and a null string throws at the first Contains.
                string FangFaLst = Global_ZB._Project.JJB_PingFenBanFa_FangFaLst;
                // These rule texts are written verbatim into each row's Psbz attribute.
                string Method09 =
                    @"以有效投标文件（有效投标文件是指初步评审合格的投标文件，下同）的评标价（评标价是指经澄清、补正和修正算术计算错误的投标报价，下同）算术平均值为A〔当有效投标文件≥7家时，去掉最高和最低20%（四舍五入取整）后进行平均；当有效投标文件4-6家时，剔除最高报价后进行算术平均；当有效投标文件＜4时，则次低报价作为投标平均价A〕。评标基准价 = A×K，K 值在开标时由投标人推选的代表随机抽取确定，K 值的取值范围为 95% -98%。";
                string Method10 =
                    @"以有效投标文件的评标价算术平均值为A〔当有效投标文件≥7家时，去掉最高和最低20%（四舍五入取整）后进行平均；当有效投标文件4-6家时，剔除最高报价后进行算术平均；当有效投标文件＜4时，则次低报价作为投标平均价A〕，招标控制价为B，则:评标基准价 = A×K1×Q1 + B×K2×Q2Q2 = 1 - Q1, Q1取值范围为65 %～85 %；K1 的取值范围为 95 %～98 %；Q1、K1 值在开标时由投标人推选的代表随机抽取确定。K2 的取值范围，建筑工程为90 %～100 %，装饰、安装为88 %～100 %，市政工程为86 %～100 %，园林绿化工程为84 %～100 %，其他工程 88 %～100 %。K2由招标人在招标文件中明确。";
                string Method11 =
                    @"以有效投标文件的次低评标价为评标基准价。";
                string Method12 =
                    @"以合理最低价作为评标基准价。对有效投标文件工程量清单中的分部分项工程项目清单综合单价子目（指单价）、单价措施项目清单综合单价子目（指单价）、总价措施项目清单费用（指总费用）、其他项目清单费用（指总费用）等所有报价由低到高分别依次排序。当有效投标文件≥7家时，先剔除各报价中最高的20 % 项（四舍五入取整）和最低的20 % 项（四舍五入取整）后进行算术平均；当有效投标文件4 - 6家时，剔除各报价中最高值后进行算术平均；当有效投标文件＜4时，取各报价中的次低值。由此计算出分部分项工程项目清单综合单价、单价措施项目清单综合单价、总价措施项目清单费用和其他项目清单费用，再按招标清单所列费率计算规费、税金，得出一个投标平均总价A。评标基准价（合理最低价）= A×K ,K值建筑工程为97 %～93 %，装修、安装工程下浮范围为95 %～90 %，市政工程下浮范围为93 %～88 %，园林绿化工程下浮范围为92 %～85 %，其他工程下浮范围为95 %～90 %，各地可根据情况适时对下浮范围进行调整。招标人需在招标文件中明确具体下浮区间。项目具体下浮率根据招标文件规定的下浮区间在开标时抽取，或者在招标文件中明确确定固定下浮率（下浮率取整）。";
                string Method13 =
                    @"ABC合成法。评标基准价=(A×50%＋B×30%＋C×20%)×K；A = 招标控制价×(100 %－下浮率Δ)；B = 在规定范围内的评标价除C值外的任意一个评标价，在开标时随机抽取确定；抽取方式：若评标价在A值的95 % (及以上)范围内，则该类评标价不纳入B值抽取范围；若在A值的95 % -92 %（含）、92 % -89 % (含)范围内，则在两个区间内各抽取一个评标价，与在A值的89 % 以下至规定范围内的其他评标价合并后作为B值抽取范围。若按上述办法未能抽取B值，则在规定范围内的任意一个评标价（除C值外）中随机抽取B值；C = 在规定范围内的最低评标价；规定范围内: 评标价算术平均值×70 % 与招标控制价×30 % 之和下浮25 % 以内的所有评标价；下浮系数K、下浮率Δ，在开标时按下表取值范围内随机抽取。下列系数、下浮率各地可根据实际调整。";
                // Digit 1 maps to Method9 with formula avg9(). The later checks follow the same
                // pattern: digits 2 to 5 give Method10 to Method13 with avg10() to avg13().
                if (FangFaLst.Contains("1"))
                {
                    lstpbbf.Add(new PBBF_Info() { Name = "方法一", content = Method09, JZZGS = "avg9()", MethodName = "Method9" });
                }
                if (FangFaLst.Contains("2"))
                {
                    lstpbbf.Add(new PBBF_Info() { Name = "方法二", content = Method10, JZZGS = "avg10()", MethodName = "Method10" });
                }
                if (FangFaLst.Contains("3"))
                {
                    lstpbbf.Add(new PBBF_Info() { Name = "方法三", content = Method11, JZZGS = "avg11()", MethodName = "Method11" });
                }
                if (FangFaLst.Contains("4"))
                {
                    lstpbbf.Add(new PBBF_Info() { Name = "方法四", content = Method12, JZZGS = "avg12()", MethodName = "Method12" });
                }
                if (FangFaLst.Contains("5"))
                {
                    lstpbbf.Add(new PBBF_Info() { Name = "方法五", content = Method13, JZZGS = "avg13()", MethodName = "Method13" });
                }
                // An empty list, or one with no digit from 1 to 5, returns no entries, and the
                // caller then writes no EconomicCS rows.
                return lstpbbf;
            }
        }

        #endregion
    }
}
