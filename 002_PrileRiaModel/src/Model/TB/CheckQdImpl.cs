/*
 * Compares a bill-of-quantities XML file (xmlDoc要比较的文件) with the original file (xmlDoc原来的文件),
 * recomputes the compared file's own sums, and appends each finding as an XmlError to a list the
 * caller passes in. Two public entry points serve the Gcxx layout and the Dxgcxx/Dwgcxx layout
 * marked 2013. Each one checks the bid total against the price cap, matches units by Dwgcbh and
 * runs per-table conformity checks, then runs arithmetic checks only if isLoad is still true. The
 * private checks share three things: the borrowed list in _dt错误信息, the unit label in _str工程编号, and
 * a message stack that 移除错误信息 flushes. Some of them also read project-wide Global_TB flags.
 */
using System;
using System.Xml;
using System.Resources;
using System.Collections.Generic;
using System.Data;
using PrileRia.Model.EntityCommon;
using System.Linq;

namespace PrileRia.Model.TB
{
    /// <summary>
    /// <para>============================================================</para>
    /// <para>功能简介：比较工程量清单文件的条目基本信息</para>
    /// </summary>
    public class CheckQdImpl
    {
        /// <summary>
        /// 用来保存错误信息
        /// </summary>
        private List<XmlError> _dt错误信息;

        #region  验证工程量清单
        /// <summary>
        /// 验证工程量清单
        /// </summary>
        /// <param name="xmlDoc要比较的文件">要比较的工程量清单文件</param>
        /// <param name="xmlDoc原来的文件">原来的工程量清单文件</param>
        /// <param name="dtError">用来保存错误信息的列表</param>
        /// <param name="isLoad">是否通过验证</param>
        public void 验证工程量清单(XmlDocument xmlDoc要比较的文件, XmlDocument xmlDoc原来的文件, ref List<XmlError> dtError, ref bool isLoad)
        {
            // isLoad starts true and is only ever cleared below. _dt错误信息 must be set before any
            // check runs, because every private check appends through 添加错误信息 to this same list
            // object; that is how the caller sees the findings in dtError.
            isLoad = true;
            _dt错误信息 = dtError;
            // The compared file must have a JingJiBiao element under its root, with a TouBiaoXx
            // child carrying Tbzj. The original must have BiaoShu under its root, carrying
            // XianJia. A missing node or attribute throws NullReferenceException before any check
            // runs.
            XmlNode xnJingJiBiao = xmlDoc要比较的文件.DocumentElement["JingJiBiao"];
            XmlNode xnTouBiaoXx = xnJingJiBiao["TouBiaoXx"];
            string str其中暂估价 = xnTouBiaoXx.Attributes["Tbzj"].Value;
            XmlNode xnBiaoShu = xmlDoc原来的文件.DocumentElement["BiaoShu"];
            string str最高限价 = xnBiaoShu.Attributes["XianJia"].Value;
            #region 验证投标总价
            // Cap check. It is skipped when XianJia is empty and when it converts to zero. If
            // CompareDecimalValue gives a positive result for Tbzj against XianJia, one error is
            // recorded and the method returns at once, so no unit-level check runs. Any exception
            // from the conversions is swallowed, so an unparsable cap or total simply skips this
            // check.
            if (!string.IsNullOrEmpty(str最高限价))
            {
                try
                {
                    if (Convert.ToDecimal(str最高限价) != 0 && CommonUtils.CompareDecimalValue(str其中暂估价, str最高限价) > 0)
                    {
                        添加错误信息("", "投标清单文件", "符合性错误", "投标总价", "投标总价：" + CommonUtils.formateMoney(str其中暂估价) + "应该小于招标文件最高限价：" + CommonUtils.formateMoney(str最高限价));
                        isLoad = false;
                        return;
                    }
                }
                catch (System.Exception) { }
            }
            #endregion
            // Xmmc of the compared JingJiBiao labels the project-level messages; the attribute
            // must be present.
            string str项目名称 = xnJingJiBiao.Attributes["Xmmc"].Value;
            string str单位工程编号 = string.Empty;
            string str单位工程名称 = string.Empty;
            string str工程名称 = string.Empty;
            string str专业类型 = string.Empty;
            string str错误信息 = string.Empty;

            // intNum counts units at an absolute path, so it is non-zero only when the compared
            // root element is XiangMuInfo. It decides whether an empty Dwgcbh is tolerated. With
            // one unit, an empty number is allowed and matches the first unit of the original;
            // with two or more, it is an error.
            int intNum = xmlDoc要比较的文件.SelectNodes("/XiangMuInfo/JingJiBiao/Gcxx").Count;

            #region 验证单位工程信息
            // First pass: conformity of each compared unit against its counterpart in the
            // original.
            XmlNodeList xnlTbGcxxs = xnJingJiBiao.SelectNodes("Gcxx");
            foreach (XmlNode xn工程信息 in xnlTbGcxxs)
            {
                str单位工程编号 = Common_Xml.根据属性名称获取属性值(xn工程信息, "Dwgcbh");
                str单位工程名称 = Common_Xml.根据属性名称获取属性值(xn工程信息, "Dwgcmc");
                str工程名称 = Common_Xml.根据属性名称获取属性值(xn工程信息, "Gcmc");
                // Gcmc falls back to Dwgcmc when it is empty; the result is only used in the
                // empty-number message.
                str工程名称 = !string.IsNullOrEmpty(str工程名称) ? str工程名称 : str单位工程名称;
                // _str工程编号 is the unit label shared with the private checks and with 插入错误提示: the
                // number, a space, then the name, or the name alone. Example: Dwgcbh A1 and Dwgcmc
                // Main give "A1 Main"; an empty Dwgcbh gives "Main".
                _str工程编号 = (!string.IsNullOrEmpty(str单位工程编号) ? str单位工程编号 + " " : string.Empty) + str单位工程名称;
                #region 专业类别
                // Zylb codes 1 to 5 map to a specialty label that is used only in the empty-number
                // message below.
                switch (Common_Xml.根据属性名称获取属性值(xn工程信息, "Zylb"))
                {
                    case "1":
                        str专业类型 = "建筑工程";
                        break;
                    case "2":
                        str专业类型 = "装饰工程";
                        break;
                    case "3":
                        str专业类型 = "安装工程";
                        break;
                    case "4":
                        str专业类型 = "市政工程";
                        break;
                    case "5":
                        str专业类型 = "园林绿化工程";
                        break;
                }
                #endregion
                // An empty Dwgcbh in a file with several units stops the whole validation at once.
                // The error is recorded, isLoad is cleared, and the method returns before the
                // reverse pass and the arithmetic phase.
                if (string.IsNullOrEmpty(str单位工程编号) && intNum > 1)
                {
                    添加错误信息(str项目名称, "单位工程名称[" + str工程名称 + "]|专业类别[" + str专业类型 + "]", "符合性错误", "", "单位工程编号不能为空");
                    isLoad = false; return;
                }
                // Looks up the original unit with the same Dwgcbh. With an empty number, the
                // lookup returns the first unit of the original, which is how single-unit files
                // pair up.
                XmlNode xnGcxx = 根据单位工程编号获取单位工程(xmlDoc原来的文件, str单位工程编号);
                // A compared unit with no counterpart in the original is reported with a 多 prefix
                // and skipped, so none of its table checks run.
                if (xmlDoc原来的文件 != null && xnGcxx == null)
                {
                    添加错误信息(str项目名称, "单位工程", "符合性错误", "多" + str单位工程编号, "工程名称：" + str单位工程名称);
                    continue;
                }
                else if (xnGcxx != null)
                {
                    str错误信息 = string.Empty;
                    // The two arrays are parallel, pairing each attribute name with its display
                    // label by index. The loop stops when it reaches SoftName, so only Dwgcmc and
                    // Gcmc are compared. Mismatches are gathered into one message in the form
                    // label错误(original->compared).
                    string[] strsSy = new string[] { "Dwgcmc", "Gcmc", "SoftName" };
                    string[] strsCn = new string[] { "单位工程名称", "工程名称", "软件公司" };
                    for (int i = 0; i < strsSy.Length; i++)
                    {
                        if (strsSy[i] == "SoftName")
                        {
                            break;
                        }
                        if (!CommonUtils.CompareStringValue(Common_Xml.根据属性名称获取属性值(xn工程信息, strsSy[i]), Common_Xml.根据属性名称获取属性值(xnGcxx, strsSy[i])))
                        {
                            str错误信息 += string.Format("{0}错误({1}->{2}) ", strsCn[i],
                                Common_Xml.根据属性名称获取属性值(xnGcxx, strsSy[i]), Common_Xml.根据属性名称获取属性值(xn工程信息, strsSy[i]));
                        }
                    }
                    // All mismatches of one unit go out as a single error; this step alone does
                    // not clear isLoad.
                    if (!string.IsNullOrEmpty(str错误信息))
                    {
                        添加错误信息(str项目名称, "单位工程", "符合性错误", "工程信息", str错误信息);
                    }

                    // Each table check runs even after an earlier one fails, so every finding for
                    // the unit is collected. Any false result clears isLoad and thereby blocks the
                    // arithmetic phase.
                    if (!验证分部分项工程量清单(xn工程信息, xnGcxx, _str工程编号))
                    {
                        isLoad = false;
                    }
                    if (!验证措施项目清单(xn工程信息, xnGcxx, _str工程编号))
                    {
                        isLoad = false;
                    }
                    if (!验证材料暂估价格(xn工程信息, xnGcxx, _str工程编号))
                    {
                        isLoad = false;
                    }
                    if (!验证专业工程暂估价(xn工程信息, xnGcxx, _str工程编号))
                    {
                        isLoad = false;
                    }
                    if (!验证规费税金项目清单(xn工程信息, xnGcxx, _str工程编号))
                    {
                        isLoad = false;
                    }
                    // This check returns nothing; its findings are recorded but never clear
                    // isLoad.
                    验证发包人材料供应一览表(xn工程信息, xnGcxx, _str工程编号);
                }
            }
            // Reverse pass: each unit of the original whose Dwgcbh is absent from the compared
            // file is reported with a 少 prefix. It only reports when the compared file has more
            // than one unit, and it leaves isLoad unchanged. Every original Gcxx must carry Dwgcbh
            // and Dwgcmc attributes.
            XmlNode xn标书单位工程信息 = xmlDoc原来的文件.DocumentElement["JingJiBiao"];
            if (xn标书单位工程信息 != null)
            {
                XmlNodeList xn标书工程信息 = xn标书单位工程信息.SelectNodes("Gcxx");
                if (xn标书工程信息 != null && xn标书工程信息.Count > 0)
                {
                    foreach (XmlNode xn工程信息 in xn标书工程信息)
                    {
                        // Each original unit is looked up in the compared file by its own Dwgcbh.
                        // With an empty Dwgcbh the lookup yields the compared file's first unit,
                        // so that unit is never reported.
                        XmlNode xn单位工程 = 根据单位工程编号获取单位工程(xmlDoc要比较的文件, xn工程信息.Attributes["Dwgcbh"].Value);
                        //根据单位工程编号判断是否存在
                        if (intNum > 1 && xmlDoc要比较的文件 != null && xn单位工程 == null)
                        {
                            添加错误信息(str项目名称, "单位工程", "符合性错误", "少" + xn工程信息.Attributes["Dwgcbh"].Value, string.Format("工程名称：{0}", xn工程信息.Attributes["Dwgcmc"].Value));
                        }
                    }
                }
            }

            #endregion
            // Arithmetic phase, reached only when the cap check and every table check above
            // succeeded.
            if (isLoad)
            {
                #region 验证投标总价
                // Checks Tbzj against the sum of all unit totals plus the agency fee. It runs once
                // for the project, before the per-unit checks.
                if (!验证投标总价(xnJingJiBiao, str项目名称))
                {
                    isLoad = false;
                }
                #endregion
                // Second walk over the same compared units. The label is rebuilt so messages carry
                // the right unit, and the original unit is looked up again only for 验证其他项目. Here
                // Dwgcbh must exist as an attribute, unlike in the first walk.
                foreach (XmlNode xn工程信息 in xnlTbGcxxs)
                {
                    str单位工程编号 = Common_Xml.根据属性名称获取属性值(xn工程信息, "Dwgcbh");
                    str单位工程名称 = Common_Xml.根据属性名称获取属性值(xn工程信息, "Dwgcmc");

                    _str工程编号 = (!string.IsNullOrEmpty(str单位工程编号) ? str单位工程编号 + " " : string.Empty) + str单位工程名称;
                    XmlNode xnGcxx = 根据单位工程编号获取单位工程(xmlDoc原来的文件, xn工程信息.Attributes["Dwgcbh"].Value);
                    XmlNode xnFywj = xn工程信息.SelectSingleNode("Fywj");
                    // The summary table gates the rest. If Fywj is missing or its own totals
                    // disagree, the detail checks for this unit are skipped; this also guarantees
                    // that xnFywj is non-null in the calls that follow.
                    if (!验证单位工程费汇总表(xnFywj, _str工程编号))
                    {
                        isLoad = false;
                    }
                    else
                    {
                        // These checks compare the compared file's summary rows with sums over its
                        // own detail tables; the original file is not involved.
                        if (!验证分部分项清单项目合价(xn工程信息, xnFywj, _str工程编号))
                        {
                            isLoad = false;
                        }
                        if (!验证措施清单项目合价(xn工程信息, xnFywj, _str工程编号))
                        {
                            isLoad = false;
                        }
                        if (!验证其他项目合价(xn工程信息, xnFywj, _str工程编号))
                        {
                            isLoad = false;
                        }
                        // Compares the other-item tables with the original. xnGcxx may be null
                        // here, and that method tolerates it.
                        if (!验证其他项目(xn工程信息, xnGcxx))
                        {
                            isLoad = false;
                        }
                        // Qtxm may be absent; 验证零星项目合价 then treats the day-work total as zero.
                        XmlNode xnQtxm = xn工程信息.SelectSingleNode("Qtxm");
                        if (!验证零星项目合价(xn工程信息, xnQtxm, _str工程编号))
                        {
                            isLoad = false;
                        }
                        // The detail checks recompute each row's amount from its own quantity,
                        // price or rate.
                        if (!验证分部分项清单明细合价(xn工程信息, _str工程编号))
                        {
                            isLoad = false;
                        }
                        if (!验证措施清单一明细合价(xn工程信息, _str工程编号))
                        {
                            isLoad = false;
                        }
                        if (!验证措施清单二明细合价(xn工程信息, _str工程编号))
                        {
                            isLoad = false;
                        }
                        if (!验证零星项目明细合价(xn工程信息, _str工程编号))
                        {
                            isLoad = false;
                        }
                        if (!验证暂估材料价格合价(xn工程信息, _str工程编号))
                        {
                            isLoad = false;
                        }
                    }
                }
            }
            // Drops the reference to the caller's list once the run finishes.
            _dt错误信息 = null;
        }
        #endregion

        #region 2013验证工程量清单
        /// <summary>
        /// 验证工程量清单
        /// </summary>
        /// <param name="xmlDoc要比较的文件">要比较的工程量清单文件</param>
        /// <param name="xmlDoc原来的文件">原来的工程量清单文件</param>
        /// <param name="dtError">用来保存错误信息的列表</param>
        /// <param name="isLoad">是否通过验证</param>
        public void 验证工程量清单2013(XmlDocument xmlDoc要比较的文件, XmlDocument xmlDoc原来的文件, ref List<XmlError> dtError, ref bool isLoad)
        {
            // Same protocol as the older entry point: isLoad starts true, and the caller's list
            // becomes the shared sink before any check.
            isLoad = true;
            _dt错误信息 = dtError;
            // SelectSingleNode on the document with a relative path only matches when the root
            // element itself is JingJiBiao. The original, by contrast, is read from
            // XiangMuInfo/BiaoShu.
            XmlNode xnJingJiBiao =xmlDoc要比较的文件.SelectSingleNode("JingJiBiao");
            XmlNode xnTouBiaoXx = xnJingJiBiao["TouBiaoXx"];
            string str其中暂估价 = xnTouBiaoXx.Attributes["Tbzj"].Value;
            XmlNode xnBiaoShu = xmlDoc原来的文件.SelectSingleNode("XiangMuInfo/BiaoShu");
            string str最高限价 = xnBiaoShu.Attributes["XianJia"].Value;
            #region 验证投标总价
            if (!string.IsNullOrEmpty(str最高限价))
            {
                // Cap check as in the older method, except that Tbzj is first divided by 10000.
                // Example: Tbzj 1250000 becomes 125; against XianJia 120 the comparison is
                // positive, so one error is recorded and the method returns. Exceptions, including
                // an unparsable Tbzj, are swallowed and the check is skipped.
                try
                {
                    //2013文件中的投标总价单位为元 其它为万元，需转换一下 
                    str其中暂估价 = (Convert.ToDecimal(str其中暂估价) / 10000).ToString();
                    if (Convert.ToDecimal(str最高限价) != 0 && CommonUtils.CompareDecimalValue(str其中暂估价, str最高限价) > 0)
                    {
                        添加错误信息("", "投标清单文件", "符合性错误", "投标总价", "投标总价：" + CommonUtils.formateMoney(str其中暂估价) + "应该小于招标文件最高限价：" + CommonUtils.formateMoney(str最高限价));
                        isLoad = false;
                        return;
                    }
                }
                catch (System.Exception) { }
            }
            #endregion
            string str项目名称 = xnJingJiBiao.Attributes["Xmmc"].Value;
            string str单位工程编号 = string.Empty;
            string str单位工程名称 = string.Empty;
            string str专业类型 = string.Empty;
            string str错误信息 = string.Empty;

            // Units sit under Dxgcxx/Dwgcxx relative to JingJiBiao. intNum counts them across all
            // Dxgcxx groups and, as before, decides whether an empty Dwgcbh is allowed.
            int intNum = xnJingJiBiao.SelectNodes("Dxgcxx/Dwgcxx").Count;

            #region 验证单位工程信息
            XmlNodeList xnlTbGcxxs = xnJingJiBiao.SelectNodes("Dxgcxx/Dwgcxx");
            foreach (XmlNode xn工程信息 in xnlTbGcxxs)
            {
                str单位工程编号 = Common_Xml.根据属性名称获取属性值(xn工程信息, "Dwgcbh");
                str单位工程名称 = Common_Xml.根据属性名称获取属性值(xn工程信息, "Dwgcmc");
                _str工程编号 = (!string.IsNullOrEmpty(str单位工程编号) ? str单位工程编号 + " " : string.Empty) + str单位工程名称;
                #region 专业类别
                // Codes 1 to 9 are recognised here, four more than in the older layout; the label
                // only appears in the empty-number message.
                switch (Common_Xml.根据属性名称获取属性值(xn工程信息, "Zylb"))
                {
                    case "1":
                        str专业类型 = "建筑工程";
                        break;
                    case "2":
                        str专业类型 = "装饰工程";
                        break;
                    case "3":
                        str专业类型 = "安装工程";
                        break;
                    case "4":
                        str专业类型 = "市政工程";
                        break;
                    case "5":
                        str专业类型 = "园林绿化工程";
                        break;
                    case "6":
                        str专业类型 = "轨道工程";
                        break;
                    case "7":
                        str专业类型 = "修缮土建工程";
                        break;
                    case "8":
                        str专业类型 = "修缮安装工程";
                        break;
                    case "9":
                        str专业类型 = "修缮加固工程";
                        break;
                }
                #endregion
                // Same rule as in the older method: an empty Dwgcbh with several units stops the
                // run immediately.
                if (string.IsNullOrEmpty(str单位工程编号) && intNum > 1)
                {
                    添加错误信息(str项目名称, "单位工程名称[" + str单位工程名称 + "]|专业类别[" + str专业类型 + "]", "符合性错误", "", "单位工程编号不能为空");
                    isLoad = false; return;
                }
                // Guard on the Fywj/FywjMx rows. When SelectNodes yields null, the run stops the
                // same way as in the empty-number case.
                if (xn工程信息.SelectNodes("Fywj/FywjMx") == null)
                {
                    添加错误信息(str项目名称, "单位工程名称[" + str单位工程名称 + "]", "符合性错误", "", "单位工程费汇总明细表不存在");
                    isLoad = false; return;
                }
                // Checks the compared unit's Rcjhz rows against its own Clzg, Fbrgycl and Cbrgycl
                // tables. It runs before matching, so it covers units the original does not
                // contain, and its findings never clear isLoad.
                验证材料供应(xn工程信息, _str工程编号);
                XmlNode xnGcxx = 根据单位工程编号获取单位工程(xmlDoc原来的文件, str单位工程编号);
                // Unmatched compared unit: it gets a 多 prefix, and its table checks are skipped.
                if (xmlDoc原来的文件 != null && xnGcxx == null)
                {
                    添加错误信息(str项目名称, "单位工程", "符合性错误", "多" + str单位工程编号, "工程名称：" + str单位工程名称);
                    continue;
                }
                else if (xnGcxx != null)
                {
                    str错误信息 = string.Empty;
                    // Compares Dwgcbh and Dwgcmc; the loop stops at SoftName. Messages read
                    // original->compared.
                    string[] strsSy = new string[] { "Dwgcbh", "Dwgcmc", "SoftName" };
                    string[] strsCn = new string[] { "单位工程编号", "单位工程名称", "软件公司" };
                    for (int i = 0; i < strsSy.Length; i++)
                    {
                        if (strsSy[i] == "SoftName")
                        {
                            break;
                        }
                        if (!CommonUtils.CompareStringValue(Common_Xml.根据属性名称获取属性值(xn工程信息, strsSy[i]), Common_Xml.根据属性名称获取属性值(xnGcxx, strsSy[i])))
                        {
                            str错误信息 += string.Format("{0}错误({1}->{2}) ", strsCn[i],
                                Common_Xml.根据属性名称获取属性值(xnGcxx, strsSy[i]), Common_Xml.根据属性名称获取属性值(xn工程信息, strsSy[i]));
                        }
                    }
                    if (!string.IsNullOrEmpty(str错误信息))
                    {
                        添加错误信息(str项目名称, "单位工程", "符合性错误", "工程信息", str错误信息);
                    }

                    // Same table checks as the older method, with three differences. Measures and
                    // fees use the 2013 variants: ZjCs/DjCs, and a fee match keyed on Fyxlb.
                    // Contractor-supplied materials are also compared. The two material-supply
                    // checks return nothing and never clear isLoad.
                    if (!验证分部分项工程量清单(xn工程信息, xnGcxx, _str工程编号))
                    {
                        isLoad = false;
                    }
                    if (!验证措施项目清单2013(xn工程信息, xnGcxx, _str工程编号))
                    {
                        isLoad = false;
                    }
                    if (!验证材料暂估价格(xn工程信息, xnGcxx, _str工程编号))
                    {
                        isLoad = false;
                    }
                    if (!验证专业工程暂估价(xn工程信息, xnGcxx, _str工程编号))
                    {
                        isLoad = false;
                    }
                    if (!验证规费税金项目清单2013(xn工程信息, xnGcxx, _str工程编号))
                    {
                        isLoad = false;
                    }
                    验证发包人材料供应一览表(xn工程信息, xnGcxx, _str工程编号);
                    验证承包人供应材料明细表(xn工程信息, xnGcxx, _str工程编号);
                }
            }
            // Reverse pass over the original's Dxgcxx/Dwgcxx units. Units missing from the
            // compared file are reported with a 少 prefix when there is more than one compared
            // unit.
            XmlNode xn标书单位工程信息 = xmlDoc原来的文件.DocumentElement["JingJiBiao"];
            if (xn标书单位工程信息 != null)
            {
                XmlNodeList xn标书工程信息 = xn标书单位工程信息.SelectNodes("Dxgcxx/Dwgcxx");
                if (xn标书工程信息 != null && xn标书工程信息.Count > 0)
                {
                    foreach (XmlNode xn工程信息 in xn标书工程信息)
                    {
                        XmlNode xn单位工程 = 根据单位工程编号获取单位工程(xmlDoc要比较的文件, xn工程信息.Attributes["Dwgcbh"].Value);
                        //根据单位工程编号判断是否存在
                        if (intNum > 1 && xmlDoc要比较的文件 != null && xn单位工程 == null)
                        {
                            添加错误信息(str项目名称, "单位工程", "符合性错误", "少" + xn工程信息.Attributes["Dwgcbh"].Value, string.Format("工程名称：{0}", xn工程信息.Attributes["Dwgcmc"].Value));
                        }
                    }
                }
            }

            #endregion
            // Arithmetic phase, entered only when nothing above cleared isLoad.
            if (isLoad)
            {
              #region 验证投标总价
                // When the project-wide 2013 flag in Global_TB is set, 验证投标总价 also checks each
                // Dxgcxx amount against its units.
                if (!验证投标总价(xnJingJiBiao, str项目名称))
                {
                    isLoad = false;
                }
                #endregion
                foreach (XmlNode xn工程信息 in xnlTbGcxxs)
                {
                    str单位工程编号 = Common_Xml.根据属性名称获取属性值(xn工程信息, "Dwgcbh");
                    str单位工程名称 = Common_Xml.根据属性名称获取属性值(xn工程信息, "Dwgcmc");
                    _str工程编号 = (!string.IsNullOrEmpty(str单位工程编号) ? str单位工程编号 + " " : string.Empty) + str单位工程名称;
                    // Original unit lookup for the other-item comparison. Unlike in the older
                    // method, 验证其他项目 is only called when the unit is found.
                    XmlNode xnGcxx = 根据单位工程编号获取单位工程(xmlDoc原来的文件, xn工程信息.Attributes["Dwgcbh"].Value);                    
                    // Fywj gates the rest as in the older method; a missing Fywj fails here and
                    // skips the unit's detail checks.
                    XmlNode xnFywj = xn工程信息.SelectSingleNode("Fywj");
                    if (!验证单位工程费汇总表(xnFywj, _str工程编号))
                    {
                        isLoad = false;
                    }
                    else
                    {
                        if (!验证分部分项清单项目合价(xn工程信息, xnFywj, _str工程编号))
                        {
                            isLoad = false;
                        }
                        if (!验证措施清单项目合价2013(xn工程信息, xnFywj, _str工程编号))
                        {
                            isLoad = false;
                        }
                        // Only the 2013 walk checks the Zygczg total against the other-item row
                        // with Xmlb 2.2.
                        if (!验证专业工程暂估价金额(xn工程信息, _str工程编号))
                        {
                            isLoad = false;
                        }
                        if (!验证其他项目合价(xn工程信息, xnFywj, _str工程编号))
                        {
                            isLoad = false;
                        }
                        if (xnGcxx != null && !验证其他项目(xn工程信息, xnGcxx))
                        {
                            isLoad = false;
                        }
                        XmlNode xnQtxm = xn工程信息.SelectSingleNode("Qtxm");
                        if (!验证零星项目合价(xn工程信息, xnQtxm, _str工程编号))
                        {
                            isLoad = false;
                        }
                        if (!验证分部分项清单明细合价(xn工程信息, _str工程编号))
                        {
                            isLoad = false;
                        }
                        // DjCsMx replaces the two older measure-list detail checks in this layout.
                        if (!验证单价措施明细合价(xn工程信息, _str工程编号))
                        {
                            isLoad = false;
                        }                        
                        if (!验证零星项目明细合价(xn工程信息, _str工程编号))
                        {
                            isLoad = false;
                        }
                        if (!验证暂估材料价格合价(xn工程信息, _str工程编号))
                        {
                            isLoad = false;
                        }
                    }
                }
            }
        }
        #endregion

        #region 函数

        private void 移除错误信息()
        {
            // Drains the buffered messages into the error list. Stack order reverses them: pushes
            // A, B, C come out as C, B, A. Each entry's first element is the unit label captured
            // at push time, so the label stays correct even if _str工程编号 changes before the flush.
            int items = _stack错误提示.Count;
            for (int i = 0; i < items; i++)
            {
                string[] strs = _stack错误提示.Pop();
                添加错误信息(strs[0], strs[1], strs[2], strs[3], strs[4]);
            }
        }

        private void 添加错误信息(string str工程名称, string str分类, string str原因, string str项目, string str错误提示)
        {
            // Every finding ends up here. _dt错误信息 must have been set by a public entry point, or
            // this throws NullReferenceException. Nothing deduplicates, so the same mismatch found
            // by two checks appears twice.
            _dt错误信息.Add(new XmlError()
            {
                DWName = str工程名称,
                Catalog = str分类,
                Cause = str原因,
                Item = str项目,
                Prompt = str错误提示
            });
        }

        private void 插入错误提示(string str分类, string str原因, string str项目, string str错误提示)
        {
            // Buffers a message instead of recording it, capturing the current _str工程编号 as the
            // unit label. The message reaches the list only when 移除错误信息 runs.
            _stack错误提示.Push(new string[] { _str工程编号, str分类, str原因, str项目, str错误提示 });
        }

        /// <summary>
        /// 验证单位工程费汇总表
        /// </summary>
        /// <param name="xnFywj">单位工程费汇总表节点</param>
        /// <returns>是否验证通过</returns>
        private bool 验证单位工程费汇总表(XmlNode xnFywj, string str工程编号)
        {
            // Returns false early, without reading any rows, when the unit has no Fywj node.
            bool isBl = true;
            if (xnFywj == null)
            {
                添加错误信息(str工程编号, "单位工程费汇总表", "符合错误", "单位工程费汇总表", "单位工程费汇总表节点为空");
                isBl = false; return isBl;
            }
            decimal decSum暂估价之各分项 = 0m; //暂估价之各分项
            decimal decSum暂估价 = 0m;//暂估价
            decimal decSumJia = 0m;
            decimal decSum单位工程费用合计 = 0m;
            // Walks every child of Fywj, and each child must carry Fyxlb. The row with Fyxlb 6
            // supplies the reported Zgj total and the Je that the message calls the total cost; if
            // several such rows exist, the last one wins. Other rows with a one-character Fyxlb
            // add their Zgj, while multi-character codes such as 2.2 are left out. Example: rows 1
            // and 2 with Zgj 10 and 5, plus row 6 with Zgj 15, pass.
            foreach (XmlNode xn明细 in xnFywj)
            {
                if (xn明细.Attributes["Fyxlb"].Value == "6")
                {
                    decSum暂估价 = Convert.ToDecimal(xn明细.Attributes["Zgj"].Value);
                    decSumJia = Convert.ToDecimal(xn明细.Attributes["Je"].Value);
                }
                else if (xn明细.Attributes["Fyxlb"].Value.Length == 1)//否则就是暂估价细项
                {
                    decSum暂估价之各分项 += Convert.ToDecimal(xn明细.Attributes["Zgj"].Value);
                }
            }
            // Exact decimal comparison, with no rounding on either side.
            if (decSum暂估价 != decSum暂估价之各分项)
            {
                添加错误信息(str工程编号, "单位工程费汇总表", "计算错误", "单位工程费汇总表", string.Format("暂估价各分项合计与汇总不相等【暂估价各分项合计：{0}-->暂估价汇总：{1}】", decSum暂估价之各分项, decSum暂估价));
                isBl = false;
            }
            // The row-6 Je must equal the unit total recomputed by 获取单位工程费用合计. That method sums
            // the other top-level rows and may deduct the Fbrgycl amounts.
            decSum单位工程费用合计 = 获取单位工程费用合计(xnFywj);
            if (decSumJia != decSum单位工程费用合计)
            {
                添加错误信息(str工程编号, "单位工程费汇总表", "计算错误", "单位工程费汇总表", string.Format("单位工程费用合计与工程造价总价不相等【单位工程费用合计：{0}-->工程造价总价：{1}】", decSum单位工程费用合计, decSumJia));
                isBl = false;
            }
            return isBl;
        }

        /// <summary>
        /// 验证分部分项工程量清单
        /// </summary>
        /// <param name="xnTb单位工程">投标的单位工程节点</param>
        /// <param name="xnPre单位工程">招标的单位工程节点</param>
        /// <param name="str工程编号">单位工程编号</param>
        /// <returns>是否验证通过</returns>
        private bool 验证分部分项工程量清单(XmlNode xnTb单位工程, XmlNode xnPre单位工程, string str工程编号)
        {
            // Collects list items placed directly under Qdxm and those grouped under Qdxm/QdBt, in
            // both files.
            bool isBl = true;
            XmlNodeList xnlsTbQdmxs = xnTb单位工程.SelectNodes("Qdxm/Qdmx | Qdxm/QdBt/Qdmx");
            XmlNodeList xnlsPreQdmxs = xnPre单位工程.SelectNodes("Qdxm/Qdmx | Qdxm/QdBt/Qdmx");
            string[] strsJys = new string[] { "Mc", "Xmtz", "Dw", "Sl" };
            string[] strsCns = new string[] { "名称", "项目特征", "单位", "数量" };
            string str错误信息 = string.Empty;
            if (xnlsTbQdmxs != null && xnlsTbQdmxs.Count > 0)
            {
                // Forward pass: each compared item is looked up in the original by Qdbm through
                // the same two paths. SelectSingleNode returns the first match, so duplicate Qdbm
                // values all pair with the first original entry.
                foreach (XmlNode xnTb清单明细 in xnlsTbQdmxs)
                {
                    XmlNode xnPre清单明细 = null;
                    // The lookup only runs when the original has any list items at all; otherwise
                    // every compared item is reported as extra.
                    if (xnlsPreQdmxs != null && xnlsPreQdmxs.Count > 0)
                        xnPre清单明细 = xnPre单位工程.SelectSingleNode("Qdxm/Qdmx[@Qdbm='" + xnTb清单明细.Attributes["Qdbm"].Value + "'] | Qdxm/QdBt/Qdmx[@Qdbm='" + xnTb清单明细.Attributes["Qdbm"].Value + "']");
                    // No original item with this Qdbm: the item is reported with a 多 prefix and
                    // the result becomes false.
                    if (xnPre清单明细 == null)
                    {
                        添加错误信息(str工程编号, "分部分项清单", "符合性错误", "多" + xnTb清单明细.Attributes["Qdbm"].Value, string.Format("分部分项清单：{0}", xnTb清单明细.Attributes["Mc"].Value));
                        isBl = false;
                    }
                    else
                    {
                        #region 验证
                        // Compares Mc, Xmtz, Dw and Sl as strings via CompareStringValue. Here the
                        // message lists the compared value first and the original second. Each
                        // item must carry Qdbm and Xh attributes for the message.
                        str错误信息 = string.Empty;
                        for (int i = 0; i < strsJys.Length; i++)
                        {
                            if (!CommonUtils.CompareStringValue(Common_Xml.根据属性名称获取属性值(xnTb清单明细, strsJys[i]), Common_Xml.根据属性名称获取属性值(xnPre清单明细, strsJys[i])))
                            {
                                str错误信息 += string.Format("{0}错误({1}->{2}) ", strsCns[i],
                                    Common_Xml.根据属性名称获取属性值(xnTb清单明细, strsJys[i]), Common_Xml.根据属性名称获取属性值(xnPre清单明细, strsJys[i]));
                                isBl = false;
                            }
                        }
                        if (!string.IsNullOrEmpty(str错误信息))
                        {
                            添加错误信息(str工程编号, "分部分项清单", "符合性错误", "清单编码：" + xnTb清单明细.Attributes["Qdbm"].Value + " | 序号：" + xnTb清单明细.Attributes["Xh"].Value, str错误信息);
                        }
                        #endregion
                    }
                }
            }
            // Reverse pass: original items with no compared item of the same Qdbm are reported
            // with a 少 prefix.
            if (xnlsPreQdmxs != null && xnlsPreQdmxs.Count > 0)
            {
                foreach (XmlNode xnPre清单明细 in xnlsPreQdmxs)
                {
                    XmlNode xnTb清单明细 = null;
                    if (xnlsTbQdmxs != null && xnlsTbQdmxs.Count > 0)
                        xnTb清单明细 = xnTb单位工程.SelectSingleNode("Qdxm/Qdmx[@Qdbm='" + xnPre清单明细.Attributes["Qdbm"].Value + "'] | Qdxm/QdBt/Qdmx[@Qdbm='" + xnPre清单明细.Attributes["Qdbm"].Value + "']");
                    if (xnTb清单明细 == null)
                    {
                        添加错误信息(str工程编号, "分部分项清单", "符合性错误", "少" + xnPre清单明细.Attributes["Qdbm"].Value, string.Format("分部分项清单：{0}", xnPre清单明细.Attributes["Mc"].Value));
                        isBl = false;
                    }
                }
            }
            return isBl;
        }

        /// <summary>
        /// 验证分部分项清单项目合价
        /// </summary>
        /// <param name="xn单位工程"></param>
        /// <param name="xnFywj"></param>
        /// <param name="str工程编号"></param>
        /// <returns></returns>
        private bool 验证分部分项清单项目合价(XmlNode xn单位工程, XmlNode xnFywj, string str工程编号)
        {
            // The expected total is the Je of the Fywj row with Fyxlb 1. A missing row counts as
            // zero, so any non-zero item sum then fails.
            bool isBl = true;
            decimal dec分部分项工程量清单合价 = 0m;
            XmlNode xn明细 = xnFywj.SelectSingleNode("FywjMx[@Fyxlb='1']");
            if (xn明细 != null)
            {
                // Convert.ToDecimal throws if Je is not a number, and nothing in this method
                // catches it.
                dec分部分项工程量清单合价 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn明细, "Je"));
            }
            // Sums Zhhj over all list items, direct and grouped, and rounds to two places away
            // from zero before an exact compare. Example: 100.50 + 200.255 = 300.755, rounded to
            // 300.76; a Je of 300.76 passes, while 300.75 fails.
            decimal dec所有分部分项清单明细合价之和 = 0m;
            XmlNodeList xnls明细 = xn单位工程.SelectNodes("Qdxm/Qdmx | Qdxm/QdBt/Qdmx");
            if (xnls明细 != null && xnls明细.Count > 0)
            {
                foreach (XmlNode xn1 in xnls明细)
                {
                    dec所有分部分项清单明细合价之和 += Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn1, "Zhhj"));
                }
            }
            dec所有分部分项清单明细合价之和 = Math.Round(dec所有分部分项清单明细合价之和, 2, MidpointRounding.AwayFromZero);
            if (dec分部分项工程量清单合价 != dec所有分部分项清单明细合价之和)
            {
                添加错误信息(str工程编号, "分部分项清单合价", "计算错误", str工程编号, string.Format("分部分项清单合价({0})不等于所有分部分项清单明细之和({1})", dec分部分项工程量清单合价, dec所有分部分项清单明细合价之和));
                isBl = false;
            }
            return isBl;
        }

        /// <summary>
        /// 验证分部分项清单明细合价
        /// </summary>
        /// <param name="xnGcxx"></param>
        /// <param name="str工程编号"></param>
        /// <returns></returns>
        private bool 验证分部分项清单明细合价(XmlNode xnGcxx, string str工程编号)
        {
            // Per-item arithmetic on the compared unit only: Zhhj must equal Sl × Zhdj, rounded to
            // two places away from zero.
            bool isBl = true;
            string str序号 = string.Empty;
            string str清单编码 = string.Empty;
            XmlNodeList xnls明细 = xnGcxx.SelectNodes("Qdxm/Qdmx | Qdxm/QdBt/Qdmx");
            if (xnls明细 != null && xnls明细.Count > 0)
            {
                foreach (XmlNode xn1 in xnls明细)
                {
                    str序号 = Common_Xml.根据属性名称获取属性值(xn1, "Xh");
                    str清单编码 = Common_Xml.根据属性名称获取属性值(xn1, "Qdbm");
                    decimal dec工程量, dec清单综合单价, dec清单综合合价;
                    // TryParse leaves zero on failure, so a blank or unparsable value counts as 0
                    // instead of throwing; parsing follows the current culture. Example: Sl 12.5
                    // and Zhdj 3.41 give 42.625, rounded to 42.63, so a Zhhj of 42.62 is reported.
                    decimal.TryParse(Common_Xml.根据属性名称获取属性值(xn1, "Sl"), out dec工程量);
                    decimal.TryParse(Common_Xml.根据属性名称获取属性值(xn1, "Zhdj"), out dec清单综合单价);
                    decimal.TryParse(Common_Xml.根据属性名称获取属性值(xn1, "Zhhj"), out dec清单综合合价);
                    decimal dec工程量格式化 = dec工程量 * dec清单综合单价;
                    dec工程量格式化 = Math.Round(dec工程量格式化, 2, MidpointRounding.AwayFromZero);
                    if (dec清单综合合价 != dec工程量格式化)
                    {
                        添加错误信息(str工程编号, "分部分项清单明细合价", "计算错误", "序号：" + str序号 + " | 清单编码：" + str清单编码, string.Format("分部分项清单明细合价({0})不等于单价×数量的值({1})", dec清单综合合价, dec工程量格式化));
                        isBl = false;
                    }

                }
            }
            return isBl;
        }

        /// <summary>
        /// 验证措施项目清单
        /// </summary>
        /// <param name="xnTb单位工程">投标的单位工程节点</param>
        /// <param name="xnPre单位工程">招标的单位工程节点</param>
        /// <param name="str工程编号"></param>
        /// <returns></returns>
        private bool 验证措施项目清单(XmlNode xnTb单位工程, XmlNode xnPre单位工程, string str工程编号)
        {
            // Conformity of the two older measure lists against the original. Every list-one row
            // must carry Xmlb and Xh, and every list-two row must carry Xh.
            bool isBl = true;
            #region 验证措施项目清单一
            // Rows are taken directly under Csxm1, and only when none are there, from the Csxm1Bt
            // groups. A file mixing both layouts therefore uses the direct rows alone.
            XmlNodeList xnlTb措施一 = xnTb单位工程.SelectNodes("Csxm/Csxm1/Csxm1Mx");
            if (xnlTb措施一 == null || xnlTb措施一.Count == 0)
            {
                xnlTb措施一 = xnTb单位工程.SelectNodes("Csxm/Csxm1/Csxm1Bt/Csxm1Mx");
            }

            if (xnlTb措施一 != null && xnlTb措施一.Count > 0)
            {
                foreach (XmlNode xn单条措施 in xnlTb措施一)
                {
                    String 项目类别 = xn单条措施.Attributes["Xmlb"].Value;
                    // Only sub-rows with Xmlb 1.1, 1.2 or 1.3 are matched by Xh and compared;
                    // other rows of list one are not checked for conformity here.
                    if ("1.1".Equals(项目类别) || "1.2".Equals(项目类别) || "1.3".Equals(项目类别))
                    {
                        // Looks directly under Csxm1 first, then in the Csxm1Bt groups.
                        XmlNode xnPre措施 = xnPre单位工程.SelectSingleNode("Csxm/Csxm1/Csxm1Mx[@Xh='" + xn单条措施.Attributes["Xh"].Value + "']");
                        if(xnPre措施 == null){
                            xnPre措施 = xnPre单位工程.SelectSingleNode("Csxm/Csxm1/Csxm1Bt/Csxm1Mx[@Xh='" + xn单条措施.Attributes["Xh"].Value + "']");
                        }
                        // A sub-row with no original counterpart under either path gets a 多
                        // prefix, and the result becomes false.
                        if (xnPre措施 == null)
                        {
                            添加错误信息(str工程编号, "措施项目清单一", "符合性错误", "多" + xn单条措施.Attributes["Xh"].Value, string.Format("措施项目清单一：{0}", xn单条措施.Attributes["Mc"].Value));
                            isBl = false;
                        }
                        else
                        {
                            if (xnPre措施 != null)
                            {
                                // Index 0 (Mc) is compared as a string. Index 1 (Fl) goes through
                                // CompareDecimalValue, where a non-zero result counts as a
                                // mismatch. Messages read original->compared.
                                String[] arrJys = new String[] { "Mc", "Fl" };
                                string[] feilvmingcheng = new String[] { "名称", "费率" };
                                string str错误信息 = string.Empty;
                                for (int i = 0; i < arrJys.Length; i++)
                                {
                                    if (i == 1)
                                    {
                                        if (CommonUtils.CompareDecimalValue(Common_Xml.根据属性名称获取属性值(xn单条措施, arrJys[i]), Common_Xml.根据属性名称获取属性值(xnPre措施, arrJys[i])) != 0)
                                        {
                                            str错误信息 += string.Format("{0}错误({1}->{2}) ", feilvmingcheng[i],
                                                Common_Xml.根据属性名称获取属性值(xnPre措施, arrJys[i]), Common_Xml.根据属性名称获取属性值(xn单条措施, arrJys[i]));
                                            isBl = false;
                                        }
                                    }
                                    else
                                    {
                                        if (!CommonUtils.CompareStringValue(Common_Xml.根据属性名称获取属性值(xn单条措施, arrJys[i]), Common_Xml.根据属性名称获取属性值(xnPre措施, arrJys[i])))
                                        {
                                            str错误信息 += string.Format("{0}错误({1}->{2}) ", feilvmingcheng[i],
                                                Common_Xml.根据属性名称获取属性值(xnPre措施, arrJys[i]), Common_Xml.根据属性名称获取属性值(xn单条措施, arrJys[i]));
                                            isBl = false;
                                        }
                                    }
                                }
                                if (!string.IsNullOrEmpty(str错误信息))
                                {
                                    添加错误信息(str工程编号, "措施项目清单一", "符合性错误", "序号：" + xn单条措施.Attributes["Xh"].Value, str错误信息);
                                }
                            }
                        }
                    }
                }
            }
            #endregion
            #region 验证措施项目清单二
            // List two follows the same direct-then-grouped rule. Every row is matched by Xh, and
            // rows without an original counterpart are passed over without a message.
            XmlNodeList xnlTb措施二 = xnTb单位工程.SelectNodes("Csxm/Csxm2/Csxm2Mx");
            if (xnlTb措施二 == null || xnlTb措施二.Count ==0)
            {
                xnlTb措施二 = xnTb单位工程.SelectNodes("Csxm/Csxm2/Csxm2Bt/Csxm2Mx");
            }
            if (xnlTb措施二 != null && xnlTb措施二.Count > 0)
            {
                foreach (XmlNode xn单条措施 in xnlTb措施二)
                {
                    XmlNode xnPre措施 = xnPre单位工程.SelectSingleNode("Csxm/Csxm2/Csxm2Mx[@Xh='" + xn单条措施.Attributes["Xh"].Value + "']");
                    if (xnPre措施 == null)
                    {
                        xnPre措施 = xnPre单位工程.SelectSingleNode("Csxm/Csxm2/Csxm2Bt/Csxm2Mx[@Xh='" + xn单条措施.Attributes["Xh"].Value + "']");
                    }
                    if (xnPre措施 != null)
                    {
                        // Compares Mc, Xmtz, Dw and Sl; messages read original->compared.
                        string[] strsJys = new string[] { "Mc", "Xmtz", "Dw", "Sl" };
                        string[] strsCns = new string[] { "名称", "项目特征", "单位", "数量" };
                        string str错误信息 = string.Empty;
                        for (int i = 0; i < strsJys.Length; i++)
                        {
                            if (!CommonUtils.CompareStringValue(Common_Xml.根据属性名称获取属性值(xn单条措施, strsJys[i]), Common_Xml.根据属性名称获取属性值(xnPre措施, strsJys[i])))
                            {
                                str错误信息 += string.Format("{0}错误({1}->{2}) ", strsCns[i],
                                    Common_Xml.根据属性名称获取属性值(xnPre措施, strsJys[i]), Common_Xml.根据属性名称获取属性值(xn单条措施, strsJys[i]));
                                isBl = false;
                            }
                        }
                        if (!string.IsNullOrEmpty(str错误信息))
                        {
                            添加错误信息(str工程编号, "措施项目清单二", "符合性错误", "序号：" + xn单条措施.Attributes["Xh"].Value, str错误信息);
                        }
                    }
                }
            }

            #endregion
            #region 判断在招标文件中存在,而投标文件中不存在的工程..
            // Reverse pass for list one only: original 1.1 to 1.3 sub-rows whose Xh has no
            // compared counterpart under either path are reported with a 少 prefix.
            XmlNodeList xnlPre措施一 = xnPre单位工程.SelectNodes("Csxm/Csxm1/Csxm1Mx");
            if (xnlPre措施一 == null || xnlPre措施一.Count == 0)
            {
                xnlPre措施一 = xnPre单位工程.SelectNodes("Csxm/Csxm1/Csxm1Bt/Csxm1Mx");
            }
            if (xnlPre措施一 != null && xnlPre措施一.Count > 0)
            {
                foreach (XmlNode xn单条措施 in xnlPre措施一)
                {
                    String 项目类别 = xn单条措施.Attributes["Xmlb"].Value;
                    if ("1.1".Equals(项目类别) || "1.2".Equals(项目类别) || "1.3".Equals(项目类别))
                    {
                        XmlNode xnTb措施 = xnTb单位工程.SelectSingleNode("Csxm/Csxm1/Csxm1Mx[@Xh='" + xn单条措施.Attributes["Xh"].Value + "']");
                        if(xnTb措施 == null){
                            xnTb措施 = xnTb单位工程.SelectSingleNode("Csxm/Csxm1/Csxm1Bt/Csxm1Mx[@Xh='" + xn单条措施.Attributes["Xh"].Value + "']");
                        }
                        if (xnTb措施 == null)
                        {
                            添加错误信息(str工程编号, "措施项目清单一", "符合性错误", "少" + xn单条措施.Attributes["Xh"].Value, string.Format("措施项目清单一：{0}", xn单条措施.Attributes["Mc"].Value));
                            isBl = false;
                        }
                    }
                }
            }
            #endregion
            return isBl;
        }

        private bool 验证措施项目清单2013(XmlNode xnTb单位工程, XmlNode xnPre单位工程, string str工程编号)
        {
            // 2013 measure conformity: ZjCs rows and DjCs rows are each matched by Bm against the
            // original.
            bool isBl = true;
           #region 总价措施
            XmlNodeList xnls总价措施 = xnTb单位工程.SelectNodes("Csxm/ZjCs/ZjCsMx");
            if (xnls总价措施 != null && xnls总价措施.Count > 0)
            {
                foreach (XmlNode xn单条措施 in xnls总价措施)
                {
                    // Each compared ZjCs row must carry Bm; rows without an original counterpart
                    // get no message in this pass.
                    XmlNode xnPre措施 = xnPre单位工程.SelectSingleNode("Csxm/ZjCs/ZjCsMx[@Bm='" + xn单条措施.Attributes["Bm"].Value + "']");
                    if (xnPre措施 != null && xnPre措施 != null)
                    {
                        String[] arrJys = new String[] { "Mc", "Fl" };
                        string[] feilvmingcheng = new String[] { "名称", "费率" };
                        string str错误信息 = string.Empty;
                        for (int i = 0; i < arrJys.Length; i++)
                        {
                            if (i != 1 && (xn单条措施.Attributes["Xmlb"].Value == "1" || i == 0) && !CommonUtils.CompareStringValue(Common_Xml.根据属性名称获取属性值(xn单条措施, arrJys[i]), Common_Xml.根据属性名称获取属性值(xnPre措施, arrJys[i])))
                            {
                                str错误信息 += string.Format("{0}错误({1}->{2}) ", feilvmingcheng[i],
                                    Common_Xml.根据属性名称获取属性值(xnPre措施, arrJys[i]), Common_Xml.根据属性名称获取属性值(xn单条措施, arrJys[i]));
                                isBl = false;
                            }
                        }
                        if (!string.IsNullOrEmpty(str错误信息))
                        {
                            添加错误信息(str工程编号, "总价措施", "符合性错误", "措施编码：" + xn单条措施.Attributes["Bm"].Value, str错误信息);
                        }
                    }
                }
            }
            #endregion
           #region 单价措施
            XmlNodeList xnls单价措施 = xnTb单位工程.SelectNodes("Csxm/DjCs/DjCsMx");
            if (xnls单价措施 != null && xnls单价措施.Count > 0)
            {
                foreach (XmlNode xn单条措施 in xnls单价措施)
                {
                    // DjCs rows are matched on Bm too, and unmatched ones are likewise passed over
                    // here.
                    XmlNode xnPre措施 = xnPre单位工程.SelectSingleNode("Csxm/DjCs/DjCsMx[@Bm='" + xn单条措施.Attributes["Bm"].Value + "']");
                    if (xnPre措施 != null && xnPre措施 != null)
                    {
                        // Compares Mc, Xmtz, Dw and Sl. The message shows both values trimmed,
                        // original first.
                        String[] arrJys = new String[] { "Mc", "Xmtz", "Dw", "Sl" };
                        string[] feilvmingcheng = new String[] {"名称", "项目特征", "单位", "数量" };

                        string str错误信息 = string.Empty;
                        for (int i = 0; i < arrJys.Length; i++)
                        {
                            if (!CommonUtils.CompareStringValue(Common_Xml.根据属性名称获取属性值(xn单条措施, arrJys[i]), Common_Xml.根据属性名称获取属性值(xnPre措施, arrJys[i])))
                            {
                                str错误信息 += string.Format("{0}错误({1}->{2}) ", feilvmingcheng[i],
                                    Common_Xml.根据属性名称获取属性值(xnPre措施, arrJys[i]).Trim(), Common_Xml.根据属性名称获取属性值(xn单条措施, arrJys[i]).Trim());
                                isBl = false;
                            }
                        }
                        if (!string.IsNullOrEmpty(str错误信息))
                        {
                            添加错误信息(str工程编号, "单价措施", "符合性错误", "编码：" + xn单条措施.Attributes["Bm"].Value, str错误信息);
                        }
                    }
                }
            }
            #endregion
            #region 判断在招标文件中存在,而投标文件中不存在的工程(总价措施)..
            // Reverse passes: original ZjCs and DjCs rows with no compared row of the same Bm are
            // reported with a 少 prefix and make the result false.
            XmlNodeList xnlPre措施一 = xnPre单位工程.SelectNodes("Csxm/ZjCs/ZjCsMx");
            if (xnlPre措施一 != null && xnlPre措施一.Count > 0)
            {
                foreach (XmlNode xn单条措施 in xnlPre措施一)
                {
                    XmlNode xnTb措施 = xnTb单位工程.SelectSingleNode("Csxm/ZjCs/ZjCsMx[@Bm='" + xn单条措施.Attributes["Bm"].Value + "']");
                    if (xnTb措施 == null)
                    {
                            添加错误信息(str工程编号, "总价措施", "符合性错误", "少" + xn单条措施.Attributes["Bm"].Value, string.Format("总价措施名称：{0}", xn单条措施.Attributes["Mc"].Value));
                            isBl = false;
                    }
                }
            }
            #endregion
            #region 判断在招标文件中存在,而投标文件中不存在的工程(单价措施)..
            XmlNodeList xnlPre措施二 = xnPre单位工程.SelectNodes("Csxm/DjCs/DjCsMx");
            if (xnlPre措施二 != null && xnlPre措施二.Count > 0)
            {
                foreach (XmlNode xn单条措施 in xnlPre措施二)
                {
                    XmlNode xnTb措施 = xnTb单位工程.SelectSingleNode("Csxm/DjCs/DjCsMx[@Bm='" + xn单条措施.Attributes["Bm"].Value + "']");
                    if (xnTb措施 == null)
                    {
                        添加错误信息(str工程编号, "单价措施", "符合性错误", "少" + xn单条措施.Attributes["Bm"].Value, string.Format("单价措施名称：{0}", xn单条措施.Attributes["Mc"].Value));
                        isBl = false;
                    }
                }
            }            
            #endregion
            return isBl;
        }

        /// <summary>
        /// 验证措施清单项目合价
        /// </summary>
        /// <param name="xn单位工程"></param>
        /// <param name="xnFywj"></param>
        /// <param name="str工程编号"></param>
        /// <returns></returns>
        private bool 验证措施清单项目合价(XmlNode xn单位工程, XmlNode xnFywj, string str工程编号)
        {
            // The expected measure total is the Je of the Fywj row with Fyxlb 2, or zero if that
            // row is missing.
            bool isBl = true;
            decimal dec措施项目费 = 0m;
            XmlNode xn明细 = xnFywj.SelectSingleNode("FywjMx[@Fyxlb='2']");
            if (xn明细 != null)
            {
                dec措施项目费 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn明细, "Je"));
            }
            decimal dec明细 = 0m;
            // From list one, only rows with Xmlb 0 or 1 are summed. The 1.x sub-rows are left out;
            // 验证措施清单一明细合价 compares their sum with the row-1 amount.
            XmlNodeList xnls措施 = xn单位工程.SelectNodes("Csxm/Csxm1/Csxm1Mx");
            if (xnls措施 == null || xnls措施.Count == 0)
            {
                xnls措施 = xn单位工程.SelectNodes("Csxm/Csxm1/Csxm1Bt/Csxm1Mx");
            }
            if (xnls措施 != null && xnls措施.Count > 0)
            {
                foreach (XmlNode xn1 in xnls措施)
                {
                    String 项目类别 = Common_Xml.根据属性名称获取属性值(xn1, "Xmlb");
                    if ("0".Equals(项目类别) || "1".Equals(项目类别))
                    {
                        dec明细 += Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn1, "Je"));
                    }
                }
            }
            // List two adds each non-empty Zhhj. The grand sum is rounded to two places away from
            // zero and compared exactly. Example: list-one Je 4200.00 and 800.00 plus list-two
            // Zhhj 1500.505 give 6500.505, which rounds to 6500.51.
            XmlNodeList xnls措施二 = xn单位工程.SelectNodes("Csxm/Csxm2/Csxm2Mx");
            if (xnls措施二 == null || xnls措施二.Count == 0)
            {
                xnls措施二 = xn单位工程.SelectNodes("Csxm/Csxm2/Csxm2Bt/Csxm2Mx");
            }
            if (xnls措施二 != null && xnls措施二.Count > 0)
            {
                foreach (XmlNode xn清单明细 in xnls措施二)
                {
                    // Blank Zhhj values are skipped rather than parsed.
                    if (!string.IsNullOrEmpty(Common_Xml.根据属性名称获取属性值(xn清单明细, "Zhhj")))
                        dec明细 += Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn清单明细, "Zhhj"));
                }
            }
            dec明细 = Math.Round(dec明细, 2, MidpointRounding.AwayFromZero);
            if (dec措施项目费 != dec明细)
            {
                添加错误信息(str工程编号, "措施清单合价", "计算错误", str工程编号, string.Format("措施清单合价({0})不等于所有措施清单明细之和({1})", dec措施项目费, dec明细));
                isBl = false;
            }
            return isBl;
        }

        /// <summary>
        /// 验证措施清单项目合价(2013)
        /// </summary>
        /// <param name="xn单位工程"></param>
        /// <param name="xnFywj"></param>
        /// <param name="str工程编号"></param>
        /// <returns></returns>
        private bool 验证措施清单项目合价2013(XmlNode xn单位工程, XmlNode xnFywj, string str工程编号)
        {
            // Same comparison for the 2013 layout, against the Fyxlb 2 row.
            bool isBl = true;
            decimal dec措施项目费 = 0m;
            XmlNode xn明细 = xnFywj.SelectSingleNode("FywjMx[@Fyxlb='2']");
            if (xn明细 != null)
            {
                dec措施项目费 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn明细, "Je"));
            }
            decimal dec明细 = 0m;
            XmlNodeList xnls总价措施 = xn单位工程.SelectNodes("Csxm/ZjCs/ZjCsMx");
            if (xnls总价措施 != null && xnls总价措施.Count > 0)
            {
                foreach (XmlNode xn1 in xnls总价措施)
                {
                    // ZjCs rows whose Xmlb has no dot, such as 0 or 1, are summed, while dotted
                    // sub-rows such as 1.1 are not. A null Xmlb from the helper is skipped.
                    String 项目类别 = Common_Xml.根据属性名称获取属性值(xn1, "Xmlb");
                    if (项目类别 != null && !项目类别.Contains("."))
                    {
                        dec明细 += Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn1, "Je"));
                    }
                }
            }
            // Every DjCs row with a non-empty Zhhj is added, and the total is rounded to two
            // places before the exact compare.
            XmlNodeList xnls单价措施 = xn单位工程.SelectNodes("Csxm/DjCs/DjCsMx");
            if (xnls单价措施 != null && xnls单价措施.Count > 0)
            {
                foreach (XmlNode xn清单明细 in xnls单价措施)
                {
                    if (!string.IsNullOrEmpty(Common_Xml.根据属性名称获取属性值(xn清单明细, "Zhhj")))
                        dec明细 += Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn清单明细, "Zhhj"));
                }
            }
            dec明细 = Math.Round(dec明细, 2, MidpointRounding.AwayFromZero);
            if (dec措施项目费 != dec明细)
            {
                添加错误信息(str工程编号, "措施清单合价", "计算错误", str工程编号, string.Format("措施清单合价({0})不等于所有措施清单明细之和({1})", dec措施项目费, dec明细));
                isBl = false;
            }
            return isBl;
        }

        /// <summary>
        /// 验证措施清单一明细合价
        /// </summary>
        /// <param name="xnGcxx"></param>
        /// <param name="str工程编号"></param>
        /// <returns></returns>
        private bool 验证措施清单一明细合价(XmlNode xnGcxx, string str工程编号)
        {
            // Per-row rate arithmetic on list one of the compared unit, using the same
            // direct-then-grouped row selection.
            bool isBl = true;
            string strXh = string.Empty;
            XmlNodeList xnls措施 = xnGcxx.SelectNodes("Csxm/Csxm1/Csxm1Mx");
            if (xnls措施 == null || xnls措施.Count == 0)
            {
                xnls措施 = xnGcxx.SelectNodes("Csxm/Csxm1/Csxm1Bt/Csxm1Mx");
            }
            if (xnls措施 != null && xnls措施.Count > 0)
            {

                decimal decTotal = 0.0m;
                decimal dec分项之和 = 0.0m;
                decimal dec计算基数 = 0.0m;
                decimal dec工程量格式化 = 0.0m;
                decimal dec费率 = 0.0m;
                decimal dectotal = 0.0m;
                foreach (XmlNode xn1 in xnls措施)
                {
                    String 项目类别 = Common_Xml.根据属性名称获取属性值(xn1, "Xmlb");
                    // Xmlb 0 rows: Je must equal Js × Fl/100, rounded to two places away from
                    // zero. Example: Fl 3.5 and Js 120000 give 0.035 × 120000 = 4200.00.
                    if ("0".Equals(项目类别))
                    {
                        strXh = Common_Xml.根据属性名称获取属性值(xn1, "Xh");
                        // Fl is a percentage, so it is divided by 100 before multiplying.
                        dec费率 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn1, "Fl")) / 100;
                        dec计算基数 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn1, "Js"));
                        dec工程量格式化 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn1, "Je"));
                        dectotal = dec费率 * dec计算基数;
                        dectotal = Math.Round(dectotal, 2, MidpointRounding.AwayFromZero);
                        if (dec工程量格式化 != dectotal)
                        {
                            添加错误信息(str工程编号, "措施清单一明细合价", "计算错误", "序号：" + strXh, string.Format("措施清单一明细合价({0})不等于计算基数×费率的值({1})", dec工程量格式化, dectotal));
                            isBl = false;
                        }
                    }
                    else if ("1".Equals(项目类别))
                    {
                        // The Xmlb 1 row supplies the expected total of the sub-rows. If several
                        // such rows exist, the last one read wins; with none, the total stays 0.
                        decTotal = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn1, "Je"));
                    }
                    else if ("1.1".Equals(项目类别) || "1.2".Equals(项目类别) || "1.3".Equals(项目类别))
                    {
                        // The 1.1 to 1.3 sub-rows get the same rate check, and their Je values are
                        // summed.
                        strXh = Common_Xml.根据属性名称获取属性值(xn1, "Xh");
                        dec费率 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn1, "Fl")) / 100;
                        dec计算基数 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn1, "Js"));
                        dec工程量格式化 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn1, "Je"));
                        dec分项之和 += dec工程量格式化;
                        dectotal = dec费率 * dec计算基数;
                        dectotal = Math.Round(dectotal, 2, MidpointRounding.AwayFromZero);
                        if (dec工程量格式化 != dectotal)
                        {
                            添加错误信息(str工程编号, "措施清单一明细合价", "计算错误", "序号：" + strXh, string.Format("措施清单一明细合价({0})不等于计算基数×费率的值({1})", dec工程量格式化, dectotal));
                            isBl = false;
                        }
                    }
                }
                // After the loop, the sub-row sum, rounded to two places, must equal the row-1 Je.
                // Example: sub-rows of 1200.00, 300.00 and 150.00 need row 1 to read 1650.00. The
                // message carries the Xh of the last row checked.
                if (decTotal.CompareTo(Math.Round(dec分项之和, 2, MidpointRounding.AwayFromZero)) != 0)
                {
                    添加错误信息(str工程编号, "措施清单一明细合价", "计算错误", "序号：" + strXh, string.Format("措施清单一明细合价({0})不等于其分项之和({1})", decTotal, dec分项之和));
                    isBl = false;
                }
            }
            return isBl;
        }

        /// <summary>
        /// 验证总价措施项目明细合价
        /// </summary>
        /// <param name="xnDwgcxx"></param>
        /// <param name="str工程编号"></param>
        /// <returns></returns>
        private bool 验证总价措施明细合价(XmlNode xnDwgcxx, string str工程编号)
        {
            // Rate checks for 2013 ZjCs rows, plus a total compared against the Fywj/FywjMx row
            // with Fyxlb 2.2 of the same unit.
            bool isBl = true;
            string str序号 = string.Empty;
            decimal dec明细之合 = 0m;
            XmlNodeList xnls措施 = xnDwgcxx.SelectNodes("Csxm/ZjCs/ZjCsMx");
            if (xnls措施 != null && xnls措施.Count > 0)
            {

                decimal dec合价 = 0.0m;
                decimal dec计算基数 = 0.0m;
                decimal dec工程量格式化 = 0.0m;
                decimal dec费率 = 0.0m;
                decimal dectotal = 0.0m;
                foreach (XmlNode xn1 in xnls措施)
                {
                    String 项目类别 = Common_Xml.根据属性名称获取属性值(xn1, "Xmlb");
                    // Xmlb 0 rows: Je must equal Js × Fl/100, rounded to two places. Their Je is
                    // added to the running total whether or not it matched.
                    if ("0".Equals(项目类别))
                    {
                        str序号 = Common_Xml.根据属性名称获取属性值(xn1, "Xh");
                        dec费率 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn1, "Fl")) / 100;
                        dec计算基数 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn1, "Js"));
                        dec工程量格式化 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn1, "Je"));
                        dectotal = dec费率 * dec计算基数;
                        dectotal = Math.Round(dectotal, 2, MidpointRounding.AwayFromZero);
                        if (dec工程量格式化 != dectotal)
                        {
                            添加错误信息(str工程编号, "总价措施明细合价", "计算错误", "序号：" + str序号, string.Format("总价措施明细合价({0})不等于计算基数×费率的值({1})", dec工程量格式化, dectotal));
                            isBl = false;
                        }
                        dec明细之合 += dec工程量格式化;
                    }
                    else if ("1".Equals(项目类别))
                    {
                        // For an Xmlb 1 row, its Je is added to the total, and every 1.1 to 1.4
                        // row of ZjCs is rate-checked the same way. These sub-row checks run once
                        // per Xmlb 1 row.
                        dec合价 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn1, "Je"));
                        dec计算基数 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn1, "Js"));
                        dec费率 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn1, "Fl"));
                        XmlNodeList xnls = xnDwgcxx.SelectNodes("Csxm/ZjCs/ZjCsMx[@Xmlb = '1.1' or @Xmlb = '1.2' or @Xmlb = '1.3' or @Xmlb = '1.4']");
                        foreach (XmlNode xnMx in xnls)
                        {
                            str序号 = Common_Xml.根据属性名称获取属性值(xnMx, "Xh");
                            dec费率 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xnMx, "Fl")) / 100;
                            dec计算基数 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xnMx, "Js"));
                            dec工程量格式化 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xnMx, "Je"));
                            dectotal = dec费率 * dec计算基数;
                            dectotal = Math.Round(dectotal, 2, MidpointRounding.AwayFromZero);
                            if (dec工程量格式化 != dectotal)
                            {
                                添加错误信息(str工程编号, "总价措施明细合价", "计算错误", "序号：" + str序号, string.Format("安全文明费明细({0})不等于计算基数×费率的值({1})", dec工程量格式化, dectotal));
                                isBl = false;
                            }
                        }
                        dec明细之合 += dec合价;
                    }
                }
            }

            // The expected total is the Je of Fywj row 2.2, or zero when that row is absent. It is
            // compared with the unrounded running total.
            decimal dec费用代码315141处的金额 = 0.0m;
            XmlNode xn费用代码315141处的金额 = xnDwgcxx.SelectSingleNode("Fywj/FywjMx[@Fyxlb='2.2']");
            if (xn费用代码315141处的金额 != null)
                dec费用代码315141处的金额 = Convert.ToDecimal(xn费用代码315141处的金额.Attributes["Je"].Value);
            if (dec费用代码315141处的金额.CompareTo(dec明细之合) != 0)
            {
                添加错误信息(str工程编号, "总价措施明细合价", "计算错误", "总价措施项目费", string.Format("总价措施项目费({0})不等于总价措施明细金额之和({1})", dec费用代码315141处的金额, dec明细之合));
                isBl = false;
            }
            return isBl;
        }

        /// <summary>
        /// 验证措施清单二明细合价
        /// </summary>
        /// <param name="xnGcxx"></param>
        /// <param name="str工程编号"></param>
        /// <returns></returns>
        private bool 验证措施清单二明细合价(XmlNode xnGcxx, string str工程编号)
        {
            // Per-row arithmetic on list two of the compared unit. An unparsable Sl, Zhdj or Zhhj
            // counts as zero.
            bool isBl = true;
            string str序号 = string.Empty;
            decimal decSl = 0m;
            decimal decZhdj = 0m;
            decimal decZhhj = 0m;
            XmlNodeList xnls措施 = xnGcxx.SelectNodes("Csxm/Csxm2/Csxm2Mx");
            if (xnls措施 == null || xnls措施.Count == 0)
            {
                xnls措施 = xnGcxx.SelectNodes("Csxm/Csxm2/Csxm2Bt/Csxm2Mx");
            }
            if (xnls措施 != null && xnls措施.Count > 0)
            {
                foreach (XmlNode xn1 in xnls措施)
                {
                    str序号 = Common_Xml.根据属性名称获取属性值(xn1, "Xh");
                    if (!decimal.TryParse(Common_Xml.根据属性名称获取属性值(xn1, "Sl"), out decSl))
                    {
                        decSl = 0m;
                    }
                    if (!decimal.TryParse(Common_Xml.根据属性名称获取属性值(xn1, "Zhdj"), out decZhdj))
                    {
                        decZhdj = 0m;
                    }
                    if (!decimal.TryParse(Common_Xml.根据属性名称获取属性值(xn1, "Zhhj"), out decZhhj))
                    {
                        decZhhj = 0m;
                    }
                    // Both sides are rounded to two places away from zero before comparing,
                    // whereas the list-item check rounds only the product. Example: Sl 2 and Zhdj
                    // 25.002 give 50.004, so a Zhhj of 50.004 or of 50.00 passes. The message
                    // shows the unrounded values.
                    decimal dec计算格式化 = decSl * decZhdj;
                    if (Math.Round(decZhhj, 2, MidpointRounding.AwayFromZero).CompareTo(Math.Round(dec计算格式化, 2, MidpointRounding.AwayFromZero)) != 0)
                    {
                        添加错误信息(str工程编号, "措施清单二明细合价", "计算错误", "序号：" + str序号, string.Format("措施清单二明细合价({0})不等于单价×数量的值({1})", decZhhj, dec计算格式化));
                        isBl = false;
                    }
                }
            }
            return isBl;
        }

        /// <summary>
        ///验证单价措施项目明细合价(2013)
        /// </summary>
        /// <param name="xnGcxx"></param>
        /// <param name="str工程编号"></param>
        /// <returns></returns>
        private bool 验证单价措施明细合价(XmlNode xnGcxx, string str工程编号)
        {
            // Same arithmetic for the 2013 DjCsMx rows, with both sides rounded to two places; the
            // message labels rows by Xh.
            bool isBl = true;
            string str序号 = string.Empty;
            decimal decSl = 0m;
            decimal decZhdj = 0m;
            decimal decZhhj = 0m;
            XmlNodeList xnls措施 = xnGcxx.SelectNodes("Csxm/DjCs/DjCsMx");
            if (xnls措施 != null && xnls措施.Count > 0)
            {
                foreach (XmlNode xn1 in xnls措施)
                {
                    str序号 = Common_Xml.根据属性名称获取属性值(xn1, "Xh");
                    if (!decimal.TryParse(Common_Xml.根据属性名称获取属性值(xn1, "Sl"), out decSl))
                    {
                        decSl = 0m;
                    }
                    if (!decimal.TryParse(Common_Xml.根据属性名称获取属性值(xn1, "Zhdj"), out decZhdj))
                    {
                        decZhdj = 0m;
                    }
                    if (!decimal.TryParse(Common_Xml.根据属性名称获取属性值(xn1, "Zhhj"), out decZhhj))
                    {
                        decZhhj = 0m;
                    }
                    decimal dec计算格式化 = decSl * decZhdj;
                    if (Math.Round(decZhhj, 2, MidpointRounding.AwayFromZero).CompareTo(Math.Round(dec计算格式化, 2, MidpointRounding.AwayFromZero)) != 0)
                    {
                        添加错误信息(str工程编号, "单价措施明细合价", "计算错误", "序号：" + str序号, string.Format("单价措施明细合价({0})不等于单价×数量的值({1})", decZhhj, dec计算格式化));
                        isBl = false;
                    }
                }
            }
            return isBl;
        }

        /// <summary>
        ///验证材料暂估价格
        /// </summary>
        /// <param name="xnGcxx"></param>
        /// <param name="xnPreGcxx"></param>
        /// <param name="str工程编号"></param>
        private bool 验证材料暂估价格(XmlNode xnGcxx, XmlNode xnPreGcxx, string str工程编号)
        {
            // Matches Clzg/ClzgMx rows by Clbh in both directions. Compared-only rows get 多 and
            // original-only rows get 少. Matched rows are compared on Mc, Ggxh and Dw, with
            // messages reading original->compared. Every row must carry Clbh and Mc.
            bool isBl = true;
            XmlNodeList xnlsTbClzgs = xnGcxx.SelectNodes("Clzg/ClzgMx");
            XmlNodeList xnlsPreClzgs = xnPreGcxx.SelectNodes("Clzg/ClzgMx");
            if (xnlsTbClzgs != null && xnlsTbClzgs.Count > 0)
            {
                string[] strsJys = new string[] { "Mc", "Ggxh", "Dw" };
                string[] strsCns = new string[] { "名称", "型号规格", "单位" };
                string str错误信息 = string.Empty;
                foreach (XmlNode xnTb材料 in xnlsTbClzgs)
                {
                    XmlNode xnPre材料 = xnPreGcxx.SelectSingleNode("Clzg/ClzgMx[@Clbh='" + xnTb材料.Attributes["Clbh"].Value + "']");
                    // 多 marks a material code absent from the original.
                    if (xnPre材料 == null)
                    {
                        添加错误信息(str工程编号, "材料暂估价格", "符合性错误", "多" + xnTb材料.Attributes["Clbh"].Value, string.Format("材料暂估价格：{0}", xnTb材料.Attributes["Mc"].Value));
                        isBl = false;
                    }
                    else
                    {
                        if (xnPre材料 != null)
                        {
                            str错误信息 = string.Empty;
                            for (int i = 0; i < strsJys.Length; i++)
                            {
                                if (!CommonUtils.CompareStringValue(Common_Xml.根据属性名称获取属性值(xnTb材料, strsJys[i]), Common_Xml.根据属性名称获取属性值(xnPre材料, strsJys[i])))
                                {
                                    str错误信息 += string.Format("{0}错误({1}->{2}) ", strsCns[i],
                                        Common_Xml.根据属性名称获取属性值(xnPre材料, strsJys[i]), Common_Xml.根据属性名称获取属性值(xnTb材料, strsJys[i]));
                                    isBl = false;
                                }
                            }
                            if (!string.IsNullOrEmpty(str错误信息))
                            {
                                添加错误信息(str工程编号, "材料暂估价格", "符合性错误", "材料编码：" + xnTb材料.Attributes["Clbh"].Value, str错误信息);
                            }
                        }
                    }
                }
            }
            // Reverse pass: original rows with no compared row of the same Clbh get 少.
            if (xnlsPreClzgs != null && xnlsPreClzgs.Count > 0)
            {
                foreach (XmlNode xnPre材料 in xnlsPreClzgs)
                {
                    XmlNode xnTb材料 = xnGcxx.SelectSingleNode("Clzg/ClzgMx[@Clbh='" + xnPre材料.Attributes["Clbh"].Value + "']");
                    if (xnTb材料 == null)
                    {
                        添加错误信息(str工程编号, "材料暂估价格", "符合性错误", "少" + xnPre材料.Attributes["Clbh"].Value, string.Format("材料暂估价格：{0}", xnPre材料.Attributes["Mc"].Value));
                        isBl = false;
                    }
                }
            }
            return isBl;
        }

        /// <summary>
        ///验证专业工程暂估价
        /// </summary>
        /// <param name="xnGcxx"></param>
        /// <param name="str工程编号"></param>
        /// <returns></returns>
        private bool 验证专业工程暂估价(XmlNode xnGcxx, XmlNode xnPreGcxx, string str工程编号)
        {
            // Compares Zygczg/ZygczgMx rows by position, not by key, on Xh, Mc, Gcnr and Je. The
            // shorter list is passed first; on equal counts, the original list goes first.
            // Example: with 2 compared rows and 3 original rows, rows 0 and 1 are compared and the
            // third original row is reported with 少.
            bool isBl = true;
            XmlNodeList xnlsTbZygczg = xnGcxx.SelectNodes("Zygczg/ZygczgMx");
            XmlNodeList xnlsPreZygczg = xnPreGcxx.SelectNodes("Zygczg/ZygczgMx");
            Dictionary<string, string> dict字段验证 = new Dictionary<string, string>();
            dict字段验证.Add("Xh", "序号");
            dict字段验证.Add("Mc", "工程名称");
            dict字段验证.Add("Gcnr", "工程内容");
            dict字段验证.Add("Je", "金额");
            // The counts come from SelectNodes on both units, and both lists must be non-null.
            if (xnlsTbZygczg.Count < xnlsPreZygczg.Count)
            {
                // The flag true tells 对比前后两个List的内容 that the longer list is the original, so any
                // leftover rows mean missing entries.
                对比前后两个List的内容(str工程编号, xnlsTbZygczg, xnlsPreZygczg, true, dict字段验证);
            }
            else
            {
                对比前后两个List的内容(str工程编号, xnlsPreZygczg, xnlsTbZygczg, false, dict字段验证);
            }
            return isBl;
        }

        /// <summary>
        ///验证专业工程暂估价金额与专业工程暂估价汇总(2013)
        /// </summary>
        /// <param name="xnGcxx"></param>
        /// <param name="str工程编号"></param>
        /// <returns></returns>
        private bool 验证专业工程暂估价金额(XmlNode xnGcxx, string str工程编号)
        {
            // The Je of other-item row Xmlb 2.2 must equal the sum of the Zygczg row Je values,
            // rounded to two places. A missing 2.2 row counts as zero.
            bool isBl = true;
            decimal dec其他项目表中的专业工程暂估价金额 = 0m;
            XmlNode xn其他项目清单合价 = xnGcxx.SelectSingleNode("Qtxm/QtxmMx[@Xmlb='2.2']");
            if (xn其他项目清单合价 != null)
            {
                dec其他项目表中的专业工程暂估价金额 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn其他项目清单合价, "Je"));
            }
            decimal dec专业工程暂估价明细金额之和 = 0m;
            XmlNodeList xnls专业工程暂估价 = xnGcxx.SelectNodes("Zygczg/ZygczgMx");
            if (xnls专业工程暂估价 != null && xnls专业工程暂估价.Count > 0)
            {
                foreach (XmlNode xn1 in xnls专业工程暂估价)
                {
                    dec专业工程暂估价明细金额之和 += Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn1, "Je"));
                }
            }
            dec专业工程暂估价明细金额之和 = Math.Round(dec专业工程暂估价明细金额之和, 2, MidpointRounding.AwayFromZero);
            if (dec其他项目表中的专业工程暂估价金额 != dec专业工程暂估价明细金额之和)
            {
                添加错误信息(str工程编号, "专业工程暂估价", "计算错误", str工程编号, string.Format("其他项目表中的专业工程暂估价金额({0})不等于专业工程暂估价明细金额之和({1})", dec其他项目表中的专业工程暂估价金额, dec专业工程暂估价明细金额之和));
                isBl = false;
            }
            return isBl;
        }

        /// <summary>
        ///验证其他项目合价
        /// </summary>
        /// <param name="xn单位工程"></param>
        /// <param name="xnFywj"></param>
        /// <param name="str工程编号"></param>
        private bool 验证其他项目合价(XmlNode xn单位工程, XmlNode xnFywj, string str工程编号)
        {
            // The expected total is the Je of Fywj row Fyxlb 3. Only QtxmMx rows with a top-level
            // Xmlb of 0 to 4 are summed, so dotted sub-rows such as 2.2 do not add to it. Example:
            // rows 1, 2 and 3 with 5000, 2000 and 800 need Fywj row 3 to read 7800.00.
            bool isBl = true;
            decimal dec其他项目清单的合价 = 0m;
            XmlNode xn明细 = xnFywj.SelectSingleNode("FywjMx[@Fyxlb='3']");
            if (xn明细 != null)
            {
                dec其他项目清单的合价 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn明细, "Je"));
            }
            decimal dec各项之和 = 0m;
            XmlNodeList xnls其他项目 = xn单位工程.SelectNodes("Qtxm/QtxmMx");
            if (xnls其他项目 != null && xnls其他项目.Count > 0)
            {
                foreach (XmlNode xn1 in xnls其他项目)
                {
                    String 项目类别 = Common_Xml.根据属性名称获取属性值(xn1, "Xmlb");
                    if ("0".Equals(项目类别) || "1".Equals(项目类别) || "2".Equals(项目类别) || "3".Equals(项目类别) || "4".Equals(项目类别))
                    {
                        dec各项之和 += Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn1, "Je"));
                    }
                }
            }
            dec各项之和 = Math.Round(dec各项之和, 2, MidpointRounding.AwayFromZero);
            if (dec其他项目清单的合价 != dec各项之和)
            {
                添加错误信息(str工程编号, "其他项目清单合价", "计算错误", str工程编号, string.Format("其他项目清单合价({0})不等于所有其他项目清单明细之和({1})", dec其他项目清单的合价, dec各项之和));
                isBl = false;
            }

            return isBl;
        }

        /// <summary>
        ///验证其他项目
        /// </summary>
        /// <param name="xnGcxx"></param>
        /// <param name="xnPreGcxx"></param>
        private bool 验证其他项目(XmlNode xnGcxx, XmlNode xnPreGcxx)
        {
            // Runs three comparisons of other-item tables against the original: Qtxm, Zlje and
            // Clzg. Each buffers its messages with 插入错误提示 and is followed by 移除错误信息, so each group
            // is written in reverse order before the next starts. The original's rows are marked
            // with a used attribute, which lets the 少 scan find what the compared file lacks.
            bool isLoad = true;
            XmlNode xnQtxm = null;
            if (xnPreGcxx != null)
            {
                xnQtxm = xnPreGcxx.SelectSingleNode("Qtxm");
            }
            decimal dec其他项目合价 = 0m;
            // dec其他项目合价 receives the sum of the compared top-level Je values.
            判断其他项目(xnGcxx.SelectSingleNode("Qtxm"), xnQtxm, ref dec其他项目合价);
            移除错误信息();
            XmlNode xnZlje = null;
            if (xnPreGcxx != null)
            {
                xnZlje = xnPreGcxx.SelectSingleNode("Zlje");
            }
            // Zlje rows are matched by Xh and compared on Mc, Dw, Zdje and Bz. The Clzg rows below
            // are matched by Clbh and compared on Mc, Dw and Dj.
            判断其他细项(xnGcxx.SelectSingleNode("Zlje"), xnZlje, "ZljeMx", "暂列金额", "Xh", new string[] { "Mc", "Dw", "Zdje", "Bz" }, new string[] { "名称", "单位", "暂定金额", "备注" });
            移除错误信息();
            XmlNode xnClzg = null;
            if (xnPreGcxx != null)
            {
                xnClzg = xnPreGcxx.SelectSingleNode("Clzg");
            }
            判断其他细项(xnGcxx.SelectSingleNode("Clzg"), xnClzg, "ClzgMx", "材料暂估", "Clbh", new string[] { "Mc", "Dw", "Dj" }, new string[] { "名称", "单位", "单价" });
            移除错误信息();
            return isLoad;
        }

        /// <summary>
        ///验证零星项目合价
        /// </summary>
        /// <param name="xnGcxx"></param>
        /// <param name="xnQtxm"></param>
        /// <param name="str工程编号"></param>
        /// <returns></returns>
        private bool 验证零星项目合价(XmlNode xnGcxx, XmlNode xnQtxm, string str工程编号)
        {
            // The expected day-work total is the Je of QtxmMx row Xmlb 3, or zero when Qtxm or
            // that row is missing. It is compared with the rounded sum of Je over the Jrg/JrgBt
            // group rows.
            bool isBl = true;
            decimal dec零星工作费 = 0m;
            XmlNode xn明细 = xnQtxm == null ? null : xnQtxm.SelectSingleNode("QtxmMx[@Xmlb='3']");
            if (xn明细 != null)
            {
                dec零星工作费 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn明细, "Je"));
            }
            decimal dec各项之和 = 0m;
            // Only the JrgBt group rows are summed, not their JrgMx children.
            XmlNodeList xnls零星项目 = xnGcxx.SelectNodes("Jrg/JrgBt");
            if (xnls零星项目 != null && xnls零星项目.Count > 0)
            {
                foreach (XmlNode xn1 in xnls零星项目)
                {
                    dec各项之和 += Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn1, "Je"));
                }
            }
            dec各项之和 = Math.Round(dec各项之和, 2, MidpointRounding.AwayFromZero);
            if (dec零星工作费 != dec各项之和)
            {
                添加错误信息(str工程编号, "计日工合价", "计算错误", str工程编号, string.Format("计日工合价({0})不等于所有计日工金额之和({1})", dec零星工作费, dec各项之和));
                isBl = false;
            }

            return isBl;
        }

        /// <summary>
        /// 验证零星项目明细合计
        /// </summary>
        /// <param name="xnGcxx"></param>
        /// <param name="str工程编号"></param>
        /// <returns></returns>
        private bool 验证零星项目明细合价(XmlNode xnGcxx, string str工程编号)
        {
            // For each Jrg/JrgBt/JrgMx row, Zhhj must equal Zdsl × Zhdj, rounded to two places
            // away from zero. Unlike the TryParse-based checks, Convert.ToDecimal throws on an
            // unparsable value. Example: Zdsl 8 and Zhdj 45.125 give 361.00.
            bool isBl = true;
            string str序号 = string.Empty;
            XmlNodeList xnls明细 = xnGcxx.SelectNodes("Jrg/JrgBt/JrgMx");
            if (xnls明细 != null && xnls明细.Count > 0)
            {
                foreach (XmlNode xn1 in xnls明细)
                {
                    str序号 = Common_Xml.根据属性名称获取属性值(xn1, "Xh");
                    decimal dec暂定数量 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn1, "Zdsl"));
                    decimal dec清单综合单价 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn1, "Zhdj"));
                    decimal dec清单综合合价 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn1, "Zhhj"));
                    decimal dec工程量格式化 = dec暂定数量 * dec清单综合单价;
                    dec工程量格式化 = Math.Round(dec工程量格式化, 2, MidpointRounding.AwayFromZero);
                    if (dec清单综合合价 != dec工程量格式化)
                    {
                        添加错误信息(str工程编号, "计日工明细合价", "计算错误", "序号：" + str序号, string.Format("计日工明细合价({0})不等于单价×暂定数量的值({1})", dec清单综合合价, dec工程量格式化));
                        isBl = false;
                    }
                }
            }
            return isBl;
        }

        /// <summary>
        /// 验证规费税金项目清单
        /// </summary>
        /// <param name="xnGcxx">单位工程节点</param>
        /// <param name="xnPreGcxx">招标单位工程节点</param>
        /// <returns>是否验证通过</returns>
        private bool 验证规费税金项目清单(XmlNode xnGcxx, XmlNode xnPreGcxx, string str工程编号)
        {
            // Older fee check on the compared unit only. The Gfsj row with Fyxlb 1 holds the
            // expected total, and rows 1.1 to 1.4 are summed, with no rounding and an exact
            // Equals. Every row must carry Fyxlb, and the summed rows must carry Je. Example: 1.1
            // to 1.4 of 300, 200, 100 and 50 need row 1 to read 650. A mismatch is recorded with
            // the unit's Dwgcbh.
            bool isBl = true;
            XmlNodeList xnlsGCGF = xnGcxx.SelectNodes("Gfsj/GfsjMx");
            if (xnlsGCGF != null && xnlsGCGF.Count > 0)
            {
                decimal decHJ = 0.0m;
                decimal dec规费合计 = 0.0m;
                string str类别 = string.Empty;
                foreach (XmlNode xnFY in xnlsGCGF)
                {
                    str类别 = xnFY.Attributes["Fyxlb"].Value;
                    if (str类别 == "1")
                    {
                        dec规费合计 = Convert.ToDecimal(xnFY.Attributes["Je"].Value);
                    }
                    if (str类别 == "1.1" || str类别 == "1.2" || str类别 == "1.3" || str类别 =="1.4")
                    {
                        decHJ += Convert.ToDecimal(xnFY.Attributes["Je"].Value);
                    }
                }
                if (!decHJ.Equals(dec规费合计))
                {
                    添加错误信息(str工程编号, "规费、税金明细", "计算错误", "单位工程编号：" + xnGcxx.Attributes["Dwgcbh"].Value, "规费计算合计错误");
                }
            }
            return isBl;
        }
        /// <summary>
        /// 验证规费税金项目清单(2013)
        /// </summary>
        /// <param name="xnGcxx">单位工程节点</param>
        /// <param name="xnPreGcxx">招标单位工程节点</param>
        /// <returns>是否验证通过</returns>
        private bool 验证规费税金项目清单2013(XmlNode xnGcxx, XmlNode xnPreGcxx, string str工程编号)
        {
            // 2013 fee check in three steps: conformity of rows Fyxlb 1, 1.1, 1.2, 1.3 and 2
            // against the original, a rate and sum check on the compared rows, then a reverse
            // scan. xnPreGcxx must be non-null, which holds because the method is only called for
            // matched units.
            bool isBl = true;
            XmlNodeList xnlsGCGF = xnGcxx.SelectNodes("Gfsj/GfsjMx");
            if (xnlsGCGF != null && xnlsGCGF.Count > 0)
            {
                #region 投标规费比较
                foreach (XmlNode xnFY in xnlsGCGF)
                {
                    // Each of the five cases looks up the original row with the same Fyxlb and
                    // compares Fyxlb and Fl, with messages reading original->compared. A row with
                    // no original counterpart gets 多. Fyxlb values outside these five are not
                    // compared.
                    switch (xnFY.Attributes["Fyxlb"].Value)
                    {
                        case "1":
                            XmlNode xn1 = xnPreGcxx.SelectSingleNode("Gfsj/GfsjMx[@Fyxlb='" + xnFY.Attributes["Fyxlb"].Value + "']");
                            if (xn1 == null)
                            {
                                添加错误信息(str工程编号, "规费、税金明细", "符合性错误", "多" + xnFY.Attributes["Fyxlb"].Value, string.Format("规费、税金明细：{0}", xnFY.Attributes["Mc"].Value));
                                isBl = false;
                            }
                            else
                            {
                                if (xn1 != null)
                                {
                                    string[] jys1 = new string[] { "Fyxlb", "Fl" };
                                    string[] feilvmingcheng1 = new string[] { "费用类别", "费率" };
                                    string erroinfo1 = string.Empty;
                                    for (int i = 0; i < jys1.Length; i++)
                                    {
                                        if (!CommonUtils.CompareStringValue(Common_Xml.根据属性名称获取属性值(xnFY, jys1[i]), Common_Xml.根据属性名称获取属性值(xn1, jys1[i])))
                                        {
                                            erroinfo1 += string.Format("{0}错误({1}->{2}) ", feilvmingcheng1[i],
                                                Common_Xml.根据属性名称获取属性值(xn1, jys1[i]), Common_Xml.根据属性名称获取属性值(xnFY, jys1[i]));
                                            isBl = false;
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(erroinfo1))
                                    {
                                        添加错误信息(str工程编号, "规费、税金明细", "符合性错误", "序号：" + xnFY.Attributes["Xh"].Value, erroinfo1);
                                    }
                                }
                            }
                            break;
                        case "1.1":
                            XmlNode xn11 = xnPreGcxx.SelectSingleNode("Gfsj/GfsjMx[@Fyxlb='" + xnFY.Attributes["Fyxlb"].Value + "']");
                            if (xn11 == null)
                            {
                                添加错误信息(str工程编号, "规费、税金明细", "符合性错误", "多" + xnFY.Attributes["Fyxlb"].Value, string.Format("规费、税金明细：{0}", xnFY.Attributes["Mc"].Value));
                                isBl = false;
                            }
                            else
                            {
                                if (xn11 != null)
                                {
                                    string[] jys6 = new string[] { "Fyxlb", "Fl" };
                                    string[] feilvmingcheng6 = new string[] { "费用类别", "费率" };
                                    string erroinfo6 = string.Empty;
                                    for (int i = 0; i < jys6.Length; i++)
                                    {
                                        if (!CommonUtils.CompareStringValue(Common_Xml.根据属性名称获取属性值(xnFY, jys6[i]), Common_Xml.根据属性名称获取属性值(xn11, jys6[i])))
                                        {
                                            erroinfo6 += string.Format("{0}错误({1}->{2}) ", feilvmingcheng6[i],
                                                Common_Xml.根据属性名称获取属性值(xn11, jys6[i]), Common_Xml.根据属性名称获取属性值(xnFY, jys6[i]));
                                            isBl = false;
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(erroinfo6))
                                    {
                                        添加错误信息(str工程编号, "规费、税金明细", "符合性错误", "序号：" + xnFY.Attributes["Xh"].Value, erroinfo6);
                                    }
                                }
                            }
                            break;
                        case "1.2":
                            XmlNode xn12 = xnPreGcxx.SelectSingleNode("Gfsj/GfsjMx[@Fyxlb='" + xnFY.Attributes["Fyxlb"].Value + "']");
                            if (xn12 == null)
                            {
                                添加错误信息(str工程编号, "规费、税金明细", "符合性错误", "多" + xnFY.Attributes["Fyxlb"].Value, string.Format("规费、税金明细：{0}", xnFY.Attributes["Mc"].Value));
                                isBl = false;
                            }
                            else
                            {
                                if (xn12 != null)
                                {
                                    string[] jys6 = new string[] { "Fyxlb", "Fl" };
                                    string[] feilvmingcheng6 = new string[] { "费用类别", "费率" };
                                    string erroinfo6 = string.Empty;
                                    for (int i = 0; i < jys6.Length; i++)
                                    {
                                        if (!CommonUtils.CompareStringValue(Common_Xml.根据属性名称获取属性值(xnFY, jys6[i]), Common_Xml.根据属性名称获取属性值(xn12, jys6[i])))
                                        {
                                            erroinfo6 += string.Format("{0}错误({1}->{2}) ", feilvmingcheng6[i],
                                                Common_Xml.根据属性名称获取属性值(xn12, jys6[i]), Common_Xml.根据属性名称获取属性值(xnFY, jys6[i]));
                                            isBl = false;
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(erroinfo6))
                                    {
                                        添加错误信息(str工程编号, "规费、税金明细", "符合性错误", "序号：" + xnFY.Attributes["Xh"].Value, erroinfo6);
                                    }
                                }
                            }
                            break;
                        case "1.3":
                            XmlNode xn13 = xnPreGcxx.SelectSingleNode("Gfsj/GfsjMx[@Fyxlb='" + xnFY.Attributes["Fyxlb"].Value + "']");
                            if (xn13 == null)
                            {
                                添加错误信息(str工程编号, "规费、税金明细", "符合性错误", "多" + xnFY.Attributes["Fyxlb"].Value, string.Format("规费、税金明细：{0}", xnFY.Attributes["Mc"].Value));
                                isBl = false;
                            }
                            else
                            {
                                if (xn13 != null)
                                {
                                    string[] jys6 = new string[] { "Fyxlb", "Fl" };
                                    string[] feilvmingcheng6 = new string[] { "费用类别", "费率" };
                                    string erroinfo6 = string.Empty;
                                    for (int i = 0; i < jys6.Length; i++)
                                    {
                                        if (!CommonUtils.CompareStringValue(Common_Xml.根据属性名称获取属性值(xnFY, jys6[i]), Common_Xml.根据属性名称获取属性值(xn13, jys6[i])))
                                        {
                                            erroinfo6 += string.Format("{0}错误({1}->{2}) ", feilvmingcheng6[i],
                                                Common_Xml.根据属性名称获取属性值(xn13, jys6[i]), Common_Xml.根据属性名称获取属性值(xnFY, jys6[i]));
                                            isBl = false;
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(erroinfo6))
                                    {
                                        添加错误信息(str工程编号, "规费、税金明细", "符合性错误", "序号：" + xnFY.Attributes["Xh"].Value, erroinfo6);
                                    }
                                }
                            }
                            break;
                        case "2":
                            XmlNode xn2 = xnPreGcxx.SelectSingleNode("Gfsj/GfsjMx[@Fyxlb='" + xnFY.Attributes["Fyxlb"].Value + "']");
                            if (xn2 == null)
                            {
                                添加错误信息(str工程编号, "规费、税金明细", "符合性错误", "多" + xnFY.Attributes["Fyxlb"].Value, string.Format("规费、税金明细：{0}", xnFY.Attributes["Mc"].Value));
                                isBl = false;
                            }
                            else
                            {
                                if (xn2 != null)
                                {
                                    String[] jys1 = new String[] { "Fyxlb", "Fl" };
                                    string[] feilvmingcheng1 = new String[] { "费用类别", "费率" };
                                    string erroinfo2 = string.Empty;
                                    for (int i = 0; i < jys1.Length; i++)
                                    {
                                        if (!CommonUtils.CompareStringValue(Common_Xml.根据属性名称获取属性值(xnFY, jys1[i]), Common_Xml.根据属性名称获取属性值(xn2, jys1[i])))
                                        {
                                            erroinfo2 += string.Format("{0}错误({1}->{2}) ", feilvmingcheng1[i],
                                                Common_Xml.根据属性名称获取属性值(xn2, jys1[i]), Common_Xml.根据属性名称获取属性值(xnFY, jys1[i]));
                                            isBl = false;
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(erroinfo2))
                                    {
                                        添加错误信息(str工程编号, "规费、税金明细", "符合性错误", "序号：" + xnFY.Attributes["Xh"].Value, erroinfo2);
                                    }
                                }
                            }
                            break;
                    }
                }
                #endregion
                // Rows 1.1 to 1.3 must each equal Qfjs × Fl/100, rounded to two places away from
                // zero, and together equal the row-1 Je exactly; 1.4 is not summed here. Example:
                // Fl 2.2 and Qfjs 50000 give 1100.00.
                decimal decHJ = 0.0m;
                decimal dec规费合计 = 0.0m;
                string str类别 = string.Empty;
                #region 投标规费计算
                foreach (XmlNode xnFY in xnlsGCGF)
                {
                    str类别 = xnFY.Attributes["Fyxlb"].Value;
                    if (str类别 == "1")
                    {
                        dec规费合计 = Convert.ToDecimal(xnFY.Attributes["Je"].Value);
                    }
                    if (str类别 == "1.1" || str类别 == "1.2" || str类别 == "1.3")
                    {
                        decHJ += Convert.ToDecimal(xnFY.Attributes["Je"].Value);

                        decimal dec费率1 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xnFY, "Fl")) / 100;
                        decimal dec计算基数2 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xnFY, "Qfjs"));
                        decimal dec金额2 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xnFY, "Je"));
                        decimal dec计算3 = dec费率1 * dec计算基数2;
                        dec计算3 = Math.Round(dec计算3, 2, MidpointRounding.AwayFromZero);
                        if (dec金额2 != dec计算3)
                        {
                            添加错误信息(str工程编号, "规费、税金明细", "计算错误", "序号：" + xnFY.Attributes["Xh"].Value, string.Format("{2}的金额({0})不等于取费基数×费率的值({1})", dec金额2, dec计算3, xnFY.Attributes["Mc"].Value));
                            isBl = false;
                        }
                    }
                }
                if (!decHJ.Equals(dec规费合计))
                {
                    添加错误信息(str工程编号, "规费、税金明细", "计算错误", "单位工程编号：" + xnGcxx.Attributes["Dwgcbh"].Value, "规费计算合计错误");
                }
                #endregion
            }
            // Reverse scan: original rows with one of the five codes are matched back by Xh, not
            // by Fyxlb. Those absent from the compared file are reported with 少.
            XmlNodeList xnlsBGCGF = xnPreGcxx.SelectNodes("Gfsj/GfsjMx");
            if (xnlsBGCGF != null && xnlsBGCGF.Count > 0)
            {
                foreach (XmlNode xnFY in xnlsBGCGF)
                {
                    string strFyxlb = xnFY.Attributes["Fyxlb"].Value;
                    if ((strFyxlb == "1" || strFyxlb == "1.1" || strFyxlb == "1.2" || strFyxlb == "1.3" || strFyxlb == "2") 
                        && xnGcxx.SelectSingleNode("Gfsj/GfsjMx[@Xh='" + xnFY.Attributes["Xh"].Value + "']") == null)
                    {
                        添加错误信息(str工程编号, "规费、税金明细", "符合性错误", "少" + xnFY.Attributes["Xh"].Value, string.Format("规费、税金明细：{0}", xnFY.Attributes["Mc"].Value));
                        isBl = false;
                    }
                }
            }
            return isBl;
        }

        private void 验证发包人材料供应一览表(XmlNode xnGcxx, XmlNode xnPreGcxx, string str工程编号)
        {
            #region 比较发包人材料供应一览表
            // Matches Fbrgycl rows by Clbh in both directions and compares Mc, Clbh, Ggxh, Dw and
            // Dj on matched rows. Findings are recorded, but the method returns no result.
            XmlNodeList xnls发包材料 = xnGcxx.SelectNodes("Fbrgycl/FbrgyclMx");
            if (xnls发包材料 != null && xnls发包材料.Count > 0)
            {
                foreach (XmlNode xn明细 in xnls发包材料)
                {
                    // 多 marks a Clbh missing from the original.
                    XmlNode xn明细2 = xnPreGcxx.SelectSingleNode("Fbrgycl/FbrgyclMx[@Clbh='" + xn明细.Attributes["Clbh"].Value + "']");
                    if (xn明细2 == null)
                    {
                        添加错误信息(str工程编号, "发包人材料供应一览表", "符合性错误", "多" + xn明细.Attributes["Clbh"].Value, string.Format("发包人材料供应一览表：{0}", xn明细.Attributes["Mc"].Value));
                    }
                    else
                    {
                        if (xn明细2 != null)
                        {
                            string[] strsJys = new string[] { "Mc", "Clbh", "Ggxh", "Dw", "Dj" };
                            string[] strsCns = new string[] { "名称", "材料编号", "规格型号", "单位", "单价" };
                            string str1 = string.Empty;
                            for (int i = 0; i < strsJys.Length; i++)
                            {
                                if (!CommonUtils.CompareStringValue(Common_Xml.根据属性名称获取属性值(xn明细, strsJys[i]), Common_Xml.根据属性名称获取属性值(xn明细2, strsJys[i])))
                                {
                                    str1 += string.Format("{0}错误({1}->{2}) ", strsCns[i],
                                        Common_Xml.根据属性名称获取属性值(xn明细2, strsJys[i]), Common_Xml.根据属性名称获取属性值(xn明细, strsJys[i]));
                                }
                            }
                            if (!string.IsNullOrEmpty(str1))
                            {
                                添加错误信息(str工程编号, "发包人材料供应一览表", "符合性错误", "材料编码：" + xn明细.Attributes["Clbh"].Value, str1);
                            }
                        }
                    }
                }

            }
            XmlNodeList xnls发包材料2 = xnPreGcxx.SelectNodes("Fbrgycl/FbrgyclMx");
            if (xnls发包材料2 != null && xnls发包材料2.Count > 0)
            {
                foreach (XmlNode xn明细 in xnls发包材料2)
                {
                    // 少 marks original Clbh values that are not in the compared file.
                    XmlNode xn明细2 = xnGcxx.SelectSingleNode("Fbrgycl/FbrgyclMx[@Clbh='" + xn明细.Attributes["Clbh"].Value + "']");
                    if (xn明细2 == null)
                    {
                        添加错误信息(str工程编号, "发包人材料供应一览表", "符合性错误", "少" + xn明细.Attributes["Clbh"].Value, string.Format("发包人材料供应一览表：{0}", xn明细.Attributes["Mc"].Value));
                    }
                }
            }
            #endregion
        }
        private void 验证承包人供应材料明细表(XmlNode xnGcxx, XmlNode xnPreGcxx, string str工程编号)
        {
            #region 比较承包人材料供应一览表
            // Same two-way Clbh match for Cbrgycl rows, comparing Mc, Clbh, Ggxh, Dw, Jzdj and
            // Fxxs.
            XmlNodeList xnls承包材料 = xnGcxx.SelectNodes("Cbrgycl/CbrgyclMx");
            if (xnls承包材料 != null && xnls承包材料.Count > 0)
            {
                foreach (XmlNode xn明细 in xnls承包材料)
                {
                    XmlNode xn明细2 = xnPreGcxx.SelectSingleNode("Cbrgycl/CbrgyclMx[@Clbh='" + xn明细.Attributes["Clbh"].Value + "']");
                    if (xn明细2 == null)
                    {
                        添加错误信息(str工程编号, "承包人供应材料", "符合性错误", "多" + xn明细.Attributes["Clbh"].Value, string.Format("承包人供应材料：{0}", xn明细.Attributes["Mc"].Value));
                    }
                    else
                    {
                        if (xn明细2 != null)
                        {
                            string[] strsJys = new string[] { "Mc", "Clbh", "Ggxh", "Dw", "Jzdj", "Fxxs" };
                            string[] strsCns = new string[] { "名称", "材料编号", "规格型号", "单位", "基础单价", "风险系数" };
                            string str1 = string.Empty;
                            for (int i = 0; i < strsJys.Length; i++)
                            {
                                if (!CommonUtils.CompareStringValue(Common_Xml.根据属性名称获取属性值(xn明细, strsJys[i]), Common_Xml.根据属性名称获取属性值(xn明细2, strsJys[i])))
                                {
                                    str1 += string.Format("{0}错误({1}->{2}) ", strsCns[i],
                                        Common_Xml.根据属性名称获取属性值(xn明细2, strsJys[i]), Common_Xml.根据属性名称获取属性值(xn明细, strsJys[i]));
                                }
                            }
                            if (!string.IsNullOrEmpty(str1))
                            {
                                添加错误信息(str工程编号, "承包人供应材料", "符合性错误", "材料编码：" + xn明细.Attributes["Clbh"].Value, str1);
                            }
                        }
                    }
                }

            }
            XmlNodeList xnls承包材料2 = xnPreGcxx.SelectNodes("Cbrgycl/CbrgyclMx");
            if (xnls承包材料2 != null && xnls承包材料2.Count > 0)
            {
                foreach (XmlNode xn明细 in xnls承包材料2)
                {
                    XmlNode xn明细2 = xnGcxx.SelectSingleNode("Cbrgycl/CbrgyclMx[@Clbh='" + xn明细.Attributes["Clbh"].Value + "']");
                    if (xn明细2 == null)
                    {
                        添加错误信息(str工程编号, "承包人供应材料", "符合性错误", "少" + xn明细.Attributes["Clbh"].Value, string.Format("承包人供应材料：{0}", xn明细.Attributes["Mc"].Value));
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 验证材料供应
        /// </summary>
        /// <param name="xnGcxx"></param>
        private void 验证材料供应(XmlNode xnGcxx,string str工程编号)
        {
            // Internal checks within one compared unit, keyed by RcjId. If Rcjhz has no rows, the
            // method returns at once and none of the later checks run.
            XmlNodeList xnls人材机明细 = xnGcxx.SelectNodes("Rcjhz/RcjhzMx");
            if (xnls人材机明细 == null || xnls人材机明细.Count == 0)
            {
                return;
            }
            // lstID is reused for each table to spot repeated RcjId values. A repeat is reported
            // every time it reappears after the first occurrence.
            List<string> lstID = new List<string>();
            foreach (XmlNode xnRcjhzmx in xnls人材机明细)
            {
                // A repeated RcjId in Rcjhz is reported and not added again, since lstID already
                // holds it.
                if (lstID.Contains(xnRcjhzmx.Attributes["RcjId"].Value))
                {
                    添加错误信息(str工程编号, "人材机汇总明细", "符合性错误", xnRcjhzmx.Attributes["Mc"].Value, string.Format("人材机汇总明细中存在重复的项【RcjId='{0}'】", xnRcjhzmx.Attributes["RcjId"].Value));
                    continue;
                }
                else
                {
                    lstID.Add(xnRcjhzmx.Attributes["RcjId"].Value);
                }
            }


            // Clzg rows: repeats are reported, then each RcjId is looked up in Rcjhz. Mc, Ggxh and
            // Dw are trimmed and passed through 全角转半角 before an ordinal Equals. Dj is compared as
            // raw text, so 12.5 and 12.50 count as different.
            XmlNodeList xnls材料暂估明细 = xnGcxx.SelectNodes("Clzg/ClzgMx");
            if (xnls材料暂估明细 == null)
            {
                return;
            }
            lstID.Clear();
            foreach (XmlNode xn材料暂估明细 in xnls材料暂估明细)
            {
                if (lstID.Contains(xn材料暂估明细.Attributes["RcjId"].Value))
                {
                    添加错误信息(str工程编号, "材料暂估明细", "符合性错误", xn材料暂估明细.Attributes["Mc"].Value, string.Format("材料暂估明细中存在重复的项【RcjId='{0}'】", xn材料暂估明细.Attributes["RcjId"].Value));
                }
                else
                {
                    lstID.Add(xn材料暂估明细.Attributes["RcjId"].Value);
                }
                // The first Rcjhz row with this RcjId serves as the reference; a missing one is
                // reported by name.
                var rcjItem = xnGcxx.SelectSingleNode("Rcjhz/RcjhzMx[@RcjId='" + xn材料暂估明细.Attributes["RcjId"].Value + "']");
                if(rcjItem==null){
                    添加错误信息(str工程编号, "材料暂估明细", "符合性错误", xn材料暂估明细.Attributes["Mc"].Value.Trim() , string.Format("材料暂估明细【{1}】在人材机汇总明细表中不存在【RcjId='{0}'】",xn材料暂估明细.Attributes["RcjId"].Value,xn材料暂估明细.Attributes["Mc"].Value.Trim()));
                }else{
                    if(!CommonUtils.全角转半角(rcjItem.Attributes["Mc"].Value.Trim()).Equals(CommonUtils.全角转半角(xn材料暂估明细.Attributes["Mc"].Value.Trim()))){
                    添加错误信息(str工程编号, "材料暂估明细", "符合性错误", xn材料暂估明细.Attributes["Mc"].Value.Trim() , string.Format("材料暂估明细名称与人材机汇总明细表名称不一致（{0}->{1}）",xn材料暂估明细.Attributes["Mc"].Value.Trim(),rcjItem.Attributes["Mc"].Value.Trim()));
                    }
                    if(!CommonUtils.全角转半角(rcjItem.Attributes["Ggxh"].Value.Trim()).Equals(CommonUtils.全角转半角(xn材料暂估明细.Attributes["Ggxh"].Value.Trim()))){
                    添加错误信息(str工程编号, "材料暂估明细", "符合性错误", xn材料暂估明细.Attributes["Mc"].Value.Trim() , string.Format("材料暂估明细规格型号与人材机汇总明细表规格型号不一致（{0}->{1}）",xn材料暂估明细.Attributes["Ggxh"].Value.Trim(),rcjItem.Attributes["Ggxh"].Value.Trim()));
                    }
                    if(!CommonUtils.全角转半角(rcjItem.Attributes["Dw"].Value.Trim()).Equals(CommonUtils.全角转半角(xn材料暂估明细.Attributes["Dw"].Value.Trim()))){
                    添加错误信息(str工程编号, "材料暂估明细", "符合性错误", xn材料暂估明细.Attributes["Mc"].Value.Trim() , string.Format("材料暂估明细单位与人材机汇总明细表单位不一致（{0}->{1}）",xn材料暂估明细.Attributes["Dw"].Value.Trim(),rcjItem.Attributes["Dw"].Value.Trim()));
                    }
                    if(!rcjItem.Attributes["Dj"].Value.Equals(xn材料暂估明细.Attributes["Dj"].Value)){
                    添加错误信息(str工程编号, "材料暂估明细", "符合性错误", xn材料暂估明细.Attributes["Mc"].Value , string.Format("材料暂估明细单价与人材机汇总明细表单价不一致（{0}->{1}）",xn材料暂估明细.Attributes["Dj"].Value,rcjItem.Attributes["Dj"].Value));
                    }                
                }
            }

            // Fbrgycl rows get the same checks, plus raw-text comparison of Sl, Dj and Hj against
            // Rcjhz.
            XmlNodeList xnls发包人供应 =xnGcxx.SelectNodes("Fbrgycl/FbrgyclMx");
            if (xnls发包人供应 == null)
            {
                return;
            }
            lstID.Clear();
            foreach (XmlNode fbrgygl in xnls发包人供应)
            {
                if (lstID.Contains(fbrgygl.Attributes["RcjId"].Value))
                {
                    添加错误信息(str工程编号, "发包人供应材料", "符合性错误", fbrgygl.Attributes["Mc"].Value, string.Format("发包人供应材料中存在重复的项【RcjId='{0}'】", fbrgygl.Attributes["RcjId"].Value));
                }
                else
                {
                    lstID.Add(fbrgygl.Attributes["RcjId"].Value);
                }
                var rcjItem = xnGcxx.SelectSingleNode("Rcjhz/RcjhzMx[@RcjId='" + fbrgygl.Attributes["RcjId"].Value + "']");
                if(rcjItem==null){
                    添加错误信息(str工程编号, "发包人供应材料", "符合性错误", fbrgygl.Attributes["Mc"].Value, string.Format("发包人供应材料【{1}】在人材机汇总明细表中不存在【RcjId='{0}'】",fbrgygl.Attributes["RcjId"].Value,fbrgygl.Attributes["Mc"].Value));
                }else{
                    if(!CommonUtils.全角转半角(rcjItem.Attributes["Mc"].Value.Trim()).Equals(CommonUtils.全角转半角(fbrgygl.Attributes["Mc"].Value.Trim()))){
                    添加错误信息(str工程编号, "发包人供应材料", "符合性错误", fbrgygl.Attributes["Mc"].Value.Trim() , string.Format("发包人供应材料名称与人材机汇总明细表名称不一致（{0}->{1}）",fbrgygl.Attributes["Mc"].Value.Trim(),rcjItem.Attributes["Mc"].Value.Trim()));
                    }
                    if(!CommonUtils.全角转半角(rcjItem.Attributes["Ggxh"].Value.Trim()).Equals(CommonUtils.全角转半角(fbrgygl.Attributes["Ggxh"].Value.Trim()))){
                    添加错误信息(str工程编号, "材料暂估明细", "符合性错误", fbrgygl.Attributes["Mc"].Value.Trim() , string.Format("发包人供应材料规格型号与人材机汇总明细表规格型号不一致（{0}->{1}）",fbrgygl.Attributes["Ggxh"].Value.Trim(),rcjItem.Attributes["Ggxh"].Value.Trim()));
                    }
                    if(!CommonUtils.全角转半角(rcjItem.Attributes["Dw"].Value.Trim()).Equals(CommonUtils.全角转半角(fbrgygl.Attributes["Dw"].Value.Trim()))){
                    添加错误信息(str工程编号, "发包人供应材料", "符合性错误", fbrgygl.Attributes["Mc"].Value.Trim() , string.Format("发包人供应材料单位与人材机汇总表单位不一致（{0}->{1}）",fbrgygl.Attributes["Dw"].Value.Trim(),rcjItem.Attributes["Dw"].Value.Trim()));
                    }
                    if(!rcjItem.Attributes["Sl"].Value.Equals(fbrgygl.Attributes["Sl"].Value)){
                    添加错误信息(str工程编号, "发包人供应材料", "符合性错误", fbrgygl.Attributes["Mc"].Value.Trim() , string.Format("发包人供应材料数量与人材机汇总表数量不一致（{0}->{1}）",fbrgygl.Attributes["Sl"].Value,rcjItem.Attributes["Sl"].Value));
                    }
                    if(!rcjItem.Attributes["Dj"].Value.Equals(fbrgygl.Attributes["Dj"].Value)){
                    添加错误信息(str工程编号, "发包人供应材料", "符合性错误", fbrgygl.Attributes["Mc"].Value.Trim() , string.Format("发包人供应材料单价与人材机汇总表单价不一致（{0}->{1}）",fbrgygl.Attributes["Dj"].Value,rcjItem.Attributes["Dj"].Value));
                    }                
                    if(!rcjItem.Attributes["Hj"].Value.Equals(fbrgygl.Attributes["Hj"].Value)){
                    添加错误信息(str工程编号, "发包人供应材料", "符合性错误", fbrgygl.Attributes["Mc"].Value.Trim() , string.Format("发包人供应材料合价与人材机汇总表合价不一致（{0}->{1}）",fbrgygl.Attributes["Hj"].Value,rcjItem.Attributes["Hj"].Value));
                    }       
                }
            }
            
            // Cbrgycl rows compare their TbDj with the Rcjhz Dj as raw text; an empty table ends
            // the method.
            XmlNodeList xnls承包人供材料 = xnGcxx.SelectNodes("Cbrgycl/CbrgyclMx");
            if (xnls承包人供材料 == null || xnls承包人供材料.Count == 0)
            {
                return;
            }
            lstID.Clear();            
            foreach (XmlNode cbrgycl in xnls承包人供材料)
            {
                if (lstID.Contains(cbrgycl.Attributes["RcjId"].Value))
                {
                    添加错误信息(str工程编号, "承包人供应材料", "符合性错误", cbrgycl.Attributes["Mc"].Value.Trim(), string.Format("承包人供应材料中存在重复的项【RcjId='{0}'】", cbrgycl.Attributes["RcjId"].Value));
                }
                else
                {
                    lstID.Add(cbrgycl.Attributes["RcjId"].Value);
                }
                var rcjItem = xnGcxx.SelectSingleNode("Rcjhz/RcjhzMx[@RcjId='" + cbrgycl.Attributes["RcjId"].Value + "']");
                if(rcjItem==null){
                    添加错误信息(str工程编号, "承包人供应材料", "符合性错误", cbrgycl.Attributes["Mc"].Value.Trim(), string.Format("承包人供应材料【{1}】在人材机汇总明细表中不存在【RcjId='{0}'】",cbrgycl.Attributes["RcjId"].Value,cbrgycl.Attributes["Mc"].Value));
                }else{
                    if(!CommonUtils.全角转半角(rcjItem.Attributes["Mc"].Value.Trim()).Equals(CommonUtils.全角转半角(cbrgycl.Attributes["Mc"].Value.Trim()))){
                    添加错误信息(str工程编号, "承包人供应材料", "符合性错误", cbrgycl.Attributes["Mc"].Value.Trim() , string.Format("承包人供应材料名称与人材机汇总明细表名称不一致（{0}->{1}）",cbrgycl.Attributes["Mc"].Value.Trim(),rcjItem.Attributes["Mc"].Value.Trim()));
                    }
                    if(!CommonUtils.全角转半角(rcjItem.Attributes["Ggxh"].Value.Trim()).Equals(CommonUtils.全角转半角(cbrgycl.Attributes["Ggxh"].Value.Trim()))){
                    添加错误信息(str工程编号, "承包人供应材料", "符合性错误", cbrgycl.Attributes["Mc"].Value.Trim() , string.Format("承包人供应材料规格型号与人材机汇总明细表规格型号不一致（{0}->{1}）",cbrgycl.Attributes["Ggxh"].Value.Trim(),rcjItem.Attributes["Ggxh"].Value.Trim()));
                    }
                    if(!CommonUtils.全角转半角(rcjItem.Attributes["Dw"].Value.Trim()).Equals(CommonUtils.全角转半角(cbrgycl.Attributes["Dw"].Value.Trim()))){
                    添加错误信息(str工程编号, "承包人供应材料", "符合性错误", cbrgycl.Attributes["Mc"].Value.Trim() , string.Format("承包人供应材料单位与人材机汇总明细表单位不一致（{0}->{1}）",cbrgycl.Attributes["Dw"].Value.Trim(),rcjItem.Attributes["Dw"].Value.Trim()));
                    }
                    if(!rcjItem.Attributes["Dj"].Value.Equals(cbrgycl.Attributes["TbDj"].Value)){
                    添加错误信息(str工程编号, "承包人供应材料", "符合性错误", cbrgycl.Attributes["Mc"].Value.Trim() , string.Format("承包人供应材料单价与人材机汇总明细表单价不一致（{0}->{1}）",cbrgycl.Attributes["TbDj"].Value,rcjItem.Attributes["Dj"].Value));
                    }                
                }

            }

        }

        /// <summary>
        /// 验证暂估材料价格和分部分项人材机含量明细合计
        /// </summary>
        /// <param name="xnGcxx"></param>
        /// <param name="str工程编号"></param>
        /// <returns></returns>
        private bool 验证暂估材料价格合价(XmlNode xnGcxx, string str工程编号)
        {
            // Rechecks every flagged unit-content amount against the unit's Clzg prices: Rcjhj
            // must equal Rcjhl × Dj, rounded to two places away from zero.
            bool isBl = true;
            DataTable dt暂估材料价格 = new DataTable();
            string str清单编码 = string.Empty;
            string str序号 = string.Empty;
            decimal dec清单工程量 = 0.0m;
            decimal dec暂估材料单价 = 0.0m;
            string str查询语句 = string.Empty;
            XmlNodeList xnls暂估材料 = xnGcxx.SelectNodes("Clzg/ClzgMx");
            if (xnls暂估材料 != null && xnls暂估材料.Count > 0)
            {
                // A DataTable indexes the Clzg rows by RcjId with string columns; it gets its
                // columns only when Clzg has rows.
                dt暂估材料价格.Columns.Add("RcjId");
                dt暂估材料价格.Columns.Add("Clbh");
                dt暂估材料价格.Columns.Add("Dj");
                foreach (XmlNode xn明细 in xnls暂估材料)
                {
                    DataRow row1 = dt暂估材料价格.NewRow();
                    // Values are stored as strings, and Dj is parsed only when a row is used.
                    row1["RcjId"] = Common_Xml.根据属性名称获取属性值(xn明细, "RcjId");
                    row1["Clbh"] = Common_Xml.根据属性名称获取属性值(xn明细, "Clbh");
                    row1["Dj"] = Common_Xml.根据属性名称获取属性值(xn明细, "Dj");
                    dt暂估材料价格.Rows.Add(row1);
                    dt暂估材料价格.AcceptChanges();
                }
            }


            // 分部分项
            XmlNodeList xnls分部分项 = xnGcxx.SelectNodes("Qdxm/Qdmx | Qdxm/QdBt/Qdmx");
            if (xnls分部分项 != null && xnls分部分项.Count > 0)
            {
                foreach (XmlNode xn清单明细 in xnls分部分项)
                {
                    str序号 = Common_Xml.根据属性名称获取属性值(xn清单明细, "Xh");
                    str清单编码 = Common_Xml.根据属性名称获取属性值(xn清单明细, "Qdbm");
                    XmlNodeList xnls分部分项人材机含量明细 = xn清单明细.SelectNodes("Qdxrcjhl/QdxrcjhlMx");
                    if (xnls分部分项人材机含量明细 != null && xnls分部分项人材机含量明细.Count > 0)
                    {
                        foreach (XmlNode xn分部分项人材机含量明细 in xnls分部分项人材机含量明细)
                        {
                            // Only content rows whose Zgjbz reads true, in any letter case, are
                            // checked.
                            if (Common_Xml.根据属性名称获取属性值(xn分部分项人材机含量明细, "Zgjbz").ToLower() == "true")
                            {
                                dec清单工程量 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn分部分项人材机含量明细, "Rcjhl"));
                                str查询语句 = "RcjId='" + Common_Xml.根据属性名称获取属性值(xn分部分项人材机含量明细, "RcjId") + "'";
                                // The price comes from the first Clzg row with that RcjId. Three
                                // cases throw and land in the catch: no matching row (index 0 out
                                // of range), a table without columns, and an unparsable Dj. The
                                // catch records the missing ID and uses price 0. Example: Rcjhl
                                // 0.35 and Dj 120 give 42.00.
                                try
                                {
                                    DataRow[] drs = dt暂估材料价格.Select(str查询语句);
                                    dec暂估材料单价 = Convert.ToDecimal(drs[0]["Dj"]);
                                }
                                catch
                                {
                                    dec暂估材料单价 = 0.0m;
                                    添加错误信息(str工程编号, "暂估材料", "计算错误", "序号：" + str序号 + " | 清单编码：" + str清单编码+" | 人材机ID："+ Common_Xml.根据属性名称获取属性值(xn分部分项人材机含量明细, "RcjId"), "不存在此ID的暂估材料");
                                    isBl = false;
                                }
                                // Rcjhj must parse; an unparsable value throws out of the method.
                                decimal dec合价 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn分部分项人材机含量明细, "Rcjhj"));
                                decimal dec计算格式化 = dec清单工程量 * dec暂估材料单价;
                                dec计算格式化 = Math.Round(dec计算格式化, 2, MidpointRounding.AwayFromZero);//舍入
                                if (dec合价 != dec计算格式化)
                                {
                                    添加错误信息(str工程编号, "暂估材料价格", "计算错误", "序号：" + str序号 + " | 清单编码：" + str清单编码 + " | 人材机ID："+ Common_Xml.根据属性名称获取属性值(xn分部分项人材机含量明细, "RcjId").ToString(), string.Format("分部分项人材机含量明细合价({0})不等于暂估材料单价×人材机含量的值({1})", dec合价, dec计算格式化));
                                    isBl = false;
                                }
                            }
                        }
                    }
                }
            }


            // 措施项
            bool is2013 = Global_TB._Project._XiangMuInfo._BiaoShu.Is是否2013清单;
            // Measure rows come from DjCs when the project-wide 2013 flag is set. Otherwise they
            // come from list two, using the direct-then-grouped rule. The price lookup and the
            // arithmetic match the list-item branch.
            if (is2013)
            {
                XmlNodeList xnls措施项目 = xnGcxx.SelectNodes("Csxm/DjCs/DjCsMx");
                if (xnls措施项目 != null && xnls措施项目.Count > 0)
                {
                    foreach (XmlNode xn清单明细 in xnls措施项目)
                    {
                        str序号 = Common_Xml.根据属性名称获取属性值(xn清单明细, "Xh");
                        XmlNodeList xnls措施项人材机含量明细 = xn清单明细.SelectNodes("Csxrcjhl/CsxrcjhlMx");
                        if (xnls措施项人材机含量明细 != null && xnls措施项人材机含量明细.Count > 0)
                        {
                            foreach (XmlNode xn措施项人材机含量明细 in xnls措施项人材机含量明细)
                            {
                                if (Common_Xml.根据属性名称获取属性值(xn措施项人材机含量明细, "Zgjbz").ToLower() == "true")
                                {
                                    dec清单工程量 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn措施项人材机含量明细, "Rcjhl"));
                                    str查询语句 = "RcjId='" + Common_Xml.根据属性名称获取属性值(xn措施项人材机含量明细, "RcjId") + "'";
                                    try
                                    {
                                        DataRow[] drs = dt暂估材料价格.Select(str查询语句);
                                        dec暂估材料单价 = Convert.ToDecimal(drs[0]["Dj"]);
                                    }
                                    catch
                                    {

                                    }
                                    decimal dec合价 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn措施项人材机含量明细, "Rcjhj"));
                                    decimal dec计算格式化 = dec清单工程量 * dec暂估材料单价;
                                    dec计算格式化 = Math.Round(dec计算格式化, 2, MidpointRounding.AwayFromZero);//舍入
                                    if (dec合价 != dec计算格式化)
                                    {
                                        添加错误信息(str工程编号, "暂估材料价格", "计算错误", "序号：" + str序号 + "|人材机ID："+ Common_Xml.根据属性名称获取属性值(xn措施项人材机含量明细, "RcjId"), string.Format("措施项人材机含量明细明细合价({0})不等于暂估材料单价×人材机含量的值({1})", dec合价, dec计算格式化));
                                        isBl = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                XmlNodeList xnls措施项目 = xnGcxx.SelectNodes("Csxm/Csxm2/Csxm2Mx");
                if (xnls措施项目 == null || xnls措施项目.Count == 0)
                {
                    xnls措施项目 = xnGcxx.SelectNodes("Csxm/Csxm2/Csxm2Bt/Csxm2Mx");
                }
                if (xnls措施项目 != null && xnls措施项目.Count > 0)
                {
                    foreach (XmlNode xn清单明细 in xnls措施项目)
                    {
                        str序号 = Common_Xml.根据属性名称获取属性值(xn清单明细, "Xh");
                        XmlNodeList xnls措施项人材机含量明细 = xn清单明细.SelectNodes("Csxrcjhl/CsxrcjhlMx");
                        if (xnls措施项人材机含量明细 != null && xnls措施项人材机含量明细.Count > 0)
                        {
                            foreach (XmlNode xn措施项人材机含量明细 in xnls措施项人材机含量明细)
                            {
                                if (Common_Xml.根据属性名称获取属性值(xn措施项人材机含量明细, "Zgjbz").ToLower() == "true")
                                {
                                    dec清单工程量 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn措施项人材机含量明细, "Rcjhl"));
                                    str查询语句 = "RcjId='" + Common_Xml.根据属性名称获取属性值(xn措施项人材机含量明细, "RcjId") + "'";
                                    try
                                    {
                                        DataRow[] drs = dt暂估材料价格.Select(str查询语句);
                                        dec暂估材料单价 = Convert.ToDecimal(drs[0]["Dj"]);
                                    }
                                    catch
                                    {

                                    }
                                    decimal dec合价 = Convert.ToDecimal(Common_Xml.根据属性名称获取属性值(xn措施项人材机含量明细, "Rcjhj"));
                                    decimal dec计算格式化 = dec清单工程量 * dec暂估材料单价;
                                    dec计算格式化 = Math.Round(dec计算格式化, 2, MidpointRounding.AwayFromZero);//舍入
                                    if (dec合价 != dec计算格式化)
                                    {
                                        添加错误信息(str工程编号, "暂估材料价格", "计算错误", "序号：" + str序号 + "|人材机ID：" + Common_Xml.根据属性名称获取属性值(xn措施项人材机含量明细, "RcjId") , string.Format("措施项人材机含量明细明细合价({0})不等于暂估材料单价×人材机含量的值({1})", dec合价, dec计算格式化));
                                        isBl = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            dt暂估材料价格.Clear();
            dt暂估材料价格.Dispose();
            return isBl;
        }

        /// <summary>
        /// 获取对于工程文件节点
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <param name="str单位工程编号"></param>
        /// <returns></returns>
        private XmlNode 根据单位工程编号获取单位工程(XmlDocument xmlDoc, string str单位工程编号)
        {
            // Returns null for a null document. With an empty number no filter is added, so the
            // first unit in document order is returned.
            if (xmlDoc == null)
            {
                return null;
            }
            string str条件 = string.IsNullOrEmpty(str单位工程编号) ? "" : "[@Dwgcbh='" + str单位工程编号 + "']";
            // The path prefix depends on whether an XiangMuInfo element exists anywhere in the
            // document, and a union searches both layouts at once. Example: number A1 with
            // XiangMuInfo present queries /XiangMuInfo/JingJiBiao/Dxgcxx/Dwgcxx[@Dwgcbh='A1'] |
            // /XiangMuInfo/JingJiBiao/Gcxx[@Dwgcbh='A1'].
            XmlNodeList xnls = xmlDoc.GetElementsByTagName("XiangMuInfo");
            if (xnls.Count == 0)
            {
                return xmlDoc.SelectSingleNode("/JingJiBiao/Dxgcxx/Dwgcxx" + str条件 + " | /JingJiBiao/Gcxx" + str条件);
            }
            else
            {
                return xmlDoc.SelectSingleNode("/XiangMuInfo/JingJiBiao/Dxgcxx/Dwgcxx" + str条件 + " | /XiangMuInfo/JingJiBiao/Gcxx" + str条件);
            }
        }

        /// <summary>
        /// 验证投标总价
        /// </summary>
        /// <param name="xnJingJiBiao"></param>
        /// <param name="str项目名称"></param>
        /// <returns></returns>
        private bool 验证投标总价(XmlNode xnJingJiBiao, string str项目名称)
        {
            // A missing TouBiaoXx is an error and ends the check; otherwise Tbzj and Zbdlf must
            // both parse.
            bool isBl = true;
            XmlNode xnTouBiao = xnJingJiBiao.SelectSingleNode("TouBiaoXx");
            if (xnTouBiao == null)
            {
                添加错误信息(str项目名称, "投标总价", "符合错误", "投标总价", "投标总价节点为空");
                isBl = false; return isBl;
            }
            decimal dec投标总价 = Convert.ToDecimal(xnTouBiao.Attributes["Tbzj"].Value);
            decimal dec招标代理费 = Convert.ToDecimal(xnTouBiao.Attributes["Zbdlf"].Value);
            decimal dec单位工程费用合计 = 0m;
            // Units default to the Gcxx layout and switch to Dxgcxx/Dwgcxx when the project-wide
            // 2013 flag is set, regardless of which entry point is running.
            XmlNodeList xnls单位工程 = xnJingJiBiao.SelectNodes("Gcxx");

            if (Global_TB._Project._XiangMuInfo._BiaoShu.Is是否2013清单)
            {
                xnls单位工程 = xnJingJiBiao.SelectNodes("Dxgcxx/Dwgcxx");
                XmlNodeList xnls单项工程 = xnJingJiBiao.SelectNodes("Dxgcxx");
                decimal dec总造价单位工程合计 = 0m;
                // In 2013 mode, each Dxgcxx Je must equal the rounded sum of its children's Fywj
                // row-6 Je. Children without such a row add nothing.
                foreach (XmlNode xn单项工程 in xnls单项工程)
                {
                    dec总造价单位工程合计 = 0m;
                    // Each Dxgcxx must carry Je and Dxgcmc, and every child node is treated as a
                    // unit.
                    decimal dec单项工程金额 = Convert.ToDecimal(xn单项工程.Attributes["Je"].Value);
                    foreach (XmlNode xn单位工程 in xn单项工程.ChildNodes)
                    {
                        XmlNode xn费用明细 = xn单位工程.SelectSingleNode("Fywj/FywjMx[@Fyxlb='6']");
                        if (xn费用明细 != null)
                        {
                            dec总造价单位工程合计 += Convert.ToDecimal(xn费用明细.Attributes["Je"].Value);
                        }
                    }
                    dec总造价单位工程合计 = Math.Round(dec总造价单位工程合计, 2, MidpointRounding.AwayFromZero);
                    if (dec单项工程金额 != dec总造价单位工程合计)
                    {
                        添加错误信息(str项目名称, "投标总价", "计算错误", string.Format("单项工程[{0}]", xn单项工程.Attributes["Dxgcmc"].Value), string.Format("单项工程投标总价({0})不等于所有单位工程造价之和({1})", dec单项工程金额, dec总造价单位工程合计));
                    }
                }
            }

            if (xnls单位工程 != null && xnls单位工程.Count > 0)
            {
                // A unit without Fywj ends the check at once with false. Otherwise each unit total
                // from 获取单位工程费用合计 is added.
                foreach (XmlNode xn单位工程 in xnls单位工程)
                {
                    string str单位工程编号 = Common_Xml.根据属性名称获取属性值(xn单位工程, "Dwgcbh");
                    string str单位工程名称 = Common_Xml.根据属性名称获取属性值(xn单位工程, "Dwgcmc");
                    string str单位工程编号名称 = (!string.IsNullOrEmpty(str单位工程编号) ? str单位工程编号 + " " : string.Empty) + str单位工程名称;
                    XmlNode xnFywj = xn单位工程.SelectSingleNode("Fywj");
                    if (xnFywj == null)
                    {
                        添加错误信息(str单位工程编号名称, "单位工程费汇总表", "符合错误", "单位工程费汇总表", "单位工程费汇总表节点为空");
                        isBl = false; return isBl;
                    }
                    dec单位工程费用合计 += 获取单位工程费用合计(xnFywj);
                }
            }
            // Zbdlf is added and the sum is rounded to two places before the exact compare.
            // Example: units of 1000.00 and 500.50 with Zbdlf 20.00 need Tbzj 1520.50.
            dec单位工程费用合计 += dec招标代理费;
            dec单位工程费用合计 = Math.Round(dec单位工程费用合计, 2, MidpointRounding.AwayFromZero);
            if (dec投标总价 != dec单位工程费用合计)
            {
                添加错误信息(str项目名称, "投标总价", "计算错误", "投标总价", string.Format("投标总价({0})不等于所有单位工程造价之和({1})加上招标代理费({2})", dec投标总价, dec单位工程费用合计, dec招标代理费));
                isBl = false;
            }
            return isBl;
        }

        /// <summary>
        /// 获取单位工程费用合计
        /// </summary>
        /// <param name="xnFywj"></param>
        /// <returns></returns>
        private decimal 获取单位工程费用合计(XmlNode xnFywj)
        {
            // Sums Je over Fywj children with Fyxlb 1, 2, 3, 4, 5 or 7; row 6 and dotted sub-rows
            // are excluded. Every child must carry Fyxlb. Example: rows 1 = 100.00, 2 = 20.00 and
            // 6 = 500.00 give 120.00.
            decimal dec单位工程费用合计 = 0M;
            foreach (XmlNode xn费用明细 in xnFywj.ChildNodes)
            {
                String str费用类别 = xn费用明细.Attributes["Fyxlb"].Value;
                if ("1".Equals(str费用类别) || "2".Equals(str费用类别) || "3".Equals(str费用类别) || "4".Equals(str费用类别) || "5".Equals(str费用类别) || "7".Equals(str费用类别))
                {
                    dec单位工程费用合计 += Convert.ToDecimal(xn费用明细.Attributes["Je"].Value);
                }
            }
            // When the project-wide Str计税方法 is non-empty, each Hj of the unit's Fbrgycl rows is
            // divided by 1.01 and summed. The sum is rounded to two places and subtracted. Rows
            // without Hj are skipped, and unparsable ones are ignored. Example: one Hj of 10.10
            // gives 10.00, turning 120.00 into 110.00.
            if (!string.IsNullOrEmpty(Global_TB._Project._XiangMuInfo._BiaoShu.Str计税方法))
            {
                // 扣除甲供材料费
                decimal decJgclf = 0;
                // Fywj's parent is the unit node, so Fbrgycl is the sibling table of the same
                // unit.
                XmlNode xnFbrgycl = xnFywj.ParentNode.SelectSingleNode("Fbrgycl");
                if (xnFbrgycl != null)
                {
                    foreach (XmlNode xnMx in xnFbrgycl.ChildNodes)
                    {
                        if (xnMx.Attributes["Hj"] != null)
                        {
                            try { decJgclf += Convert.ToDecimal(xnMx.Attributes["Hj"].Value) / 1.01m; }
                            catch { }
                        }
                    }
                }
                dec单位工程费用合计 -= Math.Round(decJgclf, 2, MidpointRounding.AwayFromZero);
            }
            dec单位工程费用合计 = Math.Round(dec单位工程费用合计, 2, MidpointRounding.AwayFromZero);
            return dec单位工程费用合计;
        }


        /// <summary>
        /// 比较其他项目，汇总合计并标记招标文件中已用的条目
        /// </summary>
        private void 判断其他项目(XmlNode xnQtxm, XmlNode xnPreQtxm, ref decimal decTotal)
        {
            // Nothing is done when the compared file has no Qtxm. Otherwise decTotal is reset,
            // then receives the sum of Je over rows whose Xmlb has no dot.
            if (xnQtxm == null)
            {
                return;
            }
            decTotal = 0.0m;

            //判断其他项目汇总
            XmlNodeList xnlsQtxmMxs = xnQtxm.SelectNodes("QtxmMx");
            if (xnlsQtxmMxs != null && xnlsQtxmMxs.Count > 0)
            {
                foreach (XmlNode xnMx in xnlsQtxmMxs)
                {
                    // Each compared row is matched in the original by trimmed Xmlb, and a found
                    // original row gets used="true". The attribute is written into the original
                    // document and is not removed here, so it stays for later lookups on the same
                    // XmlDocument.
                    XmlNode xnXm = xnPreQtxm == null ? null : xnPreQtxm.SelectSingleNode("QtxmMx[@Xmlb='" + xnMx.Attributes["Xmlb"].Value.Trim() + "']");
                    string str项目类别 = xnMx.Attributes["Xmlb"].Value;
                    decimal dec投标金额 = Convert.ToDecimal(xnMx.Attributes["Je"].Value);
                    // Only codes without a dot count toward the total: 1 and 2 add, while 2.1 does
                    // not.
                    if (str项目类别.IndexOf('.') == -1)
                    {
                        decTotal += dec投标金额;
                    }
                    if (xnXm != null)
                    {
                        ((XmlElement)xnXm).SetAttribute("used", "true"); //设置招标文件里面的其他项目条目被用掉了。
                    }
                }
            }
            // Any original child not marked used is buffered as a 少 message with its Xh and Mc, so
            // every child must carry those two attributes.
            if (xnPreQtxm != null)
            {
                foreach (XmlNode xn in xnPreQtxm.ChildNodes)
                {
                    if (Common_Xml.根据属性名称获取属性值(xn, "used") != "true")
                    {
                        插入错误提示("其他项目", "符合性错误", "少" + xn.Attributes["Xh"].Value + " " + xn.Attributes["Mc"].Value, string.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// 判断其他细项
        /// </summary>
        /// <param name="xnItem">其他项目-投标</param>
        /// <param name="xnPreItem">其他项目-招标</param>
        /// <param name="str细项字段">细项节点名称</param>
        /// <param name="str细项名称">细项显示名称</param>
        /// <param name="str查询字段">用于匹配的属性</param>
        /// <param name="arr验证字段">需要比较的属性</param>
        /// <param name="arr字段名称">比较属性的显示名称</param>
        private void 判断其他细项(XmlNode xnItem, XmlNode xnPreItem, string str细项字段, string str细项名称, string str查询字段, string[] arr验证字段, string[] arr字段名称)
        {
            // Generic two-way comparison of one other-item sub-table, buffered through 插入错误提示. It
            // returns at once when the compared file lacks the table.
            if (xnItem == null)
            {
                return;
            }
            XmlNodeList xnls = xnItem.SelectNodes(str细项字段);
            if (xnls != null && xnls.Count > 0)
            {
                foreach (XmlNode xnMx in xnls)
                {
                    // Rows are matched by the key attribute str查询字段. If the original has the table
                    // but no such row, a 多 message is buffered. If the original lacks the table
                    // altogether, the row is skipped silently. A matched original row is marked
                    // used, then compared field by field, with messages reading
                    // original->compared.
                    XmlNode xnmx = xnPreItem == null ? null : xnPreItem.SelectSingleNode(str细项字段 + "[@" + str查询字段 + "='" + xnMx.Attributes[str查询字段].Value + "']");
                    string str显示错误条码 = string.Format("{0} {1}", str细项名称, xnMx.Attributes[str查询字段].Value);
                    if (xnPreItem != null && xnmx == null)
                    {
                        插入错误提示("其他项目", "符合性错误", str细项名称 + " 多 " + xnMx.Attributes[str查询字段].Value, "招标文件中不存在该项目");
                        continue;
                    }
                    if (xnmx == null) continue;
                    ((XmlElement)xnmx).SetAttribute("used", "true");
                    string str验证字段 = string.Empty;
                    for (int i = 0; i < arr验证字段.Length; i++)
                    {
                        if (!CommonUtils.CompareStringValue(Common_Xml.根据属性名称获取属性值(xnMx, arr验证字段[i]), Common_Xml.根据属性名称获取属性值(xnmx, arr验证字段[i])))
                        {
                            str验证字段 += string.Format("{0}错误({1}->{2}) ", arr字段名称[i],
                                Common_Xml.根据属性名称获取属性值(xnmx, arr验证字段[i]), Common_Xml.根据属性名称获取属性值(xnMx, arr验证字段[i]));
                        }
                    }
                    if (!string.IsNullOrEmpty(str验证字段))
                    {
                        插入错误提示("其他项目", "符合性错误", str显示错误条码, str验证字段);
                    }
                }
            }
            // Original rows left unmarked are buffered with 少 and their key value.
            if (xnPreItem != null)
            {
                foreach (XmlNode xn in xnPreItem.ChildNodes)
                {
                    if (Common_Xml.根据属性名称获取属性值(xn, "used") != "true")
                    {
                        插入错误提示("其他项目", "符合性错误", string.Format("{0} 少 {1}", str细项名称, xn.Attributes[str查询字段].Value), string.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// 对比前后两个List的内容
        /// </summary>
        /// <param name="xnlMin">条目较少的列表</param>
        /// <param name="xnlMax">条目较多的列表</param>
        private void 对比前后两个List的内容(string str工程编号, XmlNodeList xnlMin, XmlNodeList xnlMax, bool b比较的内容, Dictionary<string, string> dict验证字典)
        {
            // Pairs rows by index. Rows whose OuterXml is identical are skipped. Otherwise each
            // dictionary key is compared as raw attribute text, and every key must be present on
            // both rows. In both call forms, the message shows the compared value first and the
            // original second.
            XmlNode xnBzGcsyjyb = null;
            string str错误信息 = string.Empty;
            for (int i = 0; i < xnlMin.Count; i++)
            {
                str错误信息 = string.Empty;
                xnBzGcsyjyb = xnlMin[i];
                XmlNode xnTbGcsyjyb = xnlMax[i];
                if (xnBzGcsyjyb.OuterXml != xnTbGcsyjyb.OuterXml)
                {
                    foreach (KeyValuePair<string, string> kv in dict验证字典)
                    {
                        if (xnBzGcsyjyb.Attributes[kv.Key].Value != xnTbGcsyjyb.Attributes[kv.Key].Value)
                        {
                            if (b比较的内容)
                            {
                                str错误信息 += string.Format("{0}错误({1}->{2}) ", kv.Value,
                                xnBzGcsyjyb.Attributes[kv.Key].Value, xnTbGcsyjyb.Attributes[kv.Key].Value);
                            }
                            else
                            {
                                str错误信息 += string.Format("{0}错误({1}->{2}) ", kv.Value,
                               xnTbGcsyjyb.Attributes[kv.Key].Value, xnBzGcsyjyb.Attributes[kv.Key].Value);
                            }
                        }
                    }
                }
                if (!string.IsNullOrEmpty(str错误信息))
                {
                    添加错误信息(str工程编号, "专业工程暂估价明细表", "符合性错误", "工程名称:" + xnBzGcsyjyb.Attributes["Mc"].Value,
                        str错误信息);
                }
            }
            // Rows past the end of the shorter list belong only to the longer one. They are
            // reported with 少 when b比较的内容 is true, meaning the original is longer, and with 多
            // otherwise.
            for (int i = xnlMin.Count; i < xnlMax.Count; i++)
            {
                string str工程名称 = xnlMax[i].Attributes["Mc"].Value.Trim();
                if (b比较的内容)
                {
                    添加错误信息(str工程编号, "专业工程暂估价明细表", "符合性错误", "少" + str工程名称, string.Format("专业工程暂估价明细表：{0}", str工程名称));
                }
                else
                {
                    添加错误信息(str工程编号, "专业工程暂估价明细表", "符合性错误", "多" + str工程名称, string.Format("专业工程暂估价明细表：{0}", str工程名称));
                }
            }
        }
        #endregion

        #region 全局变量
        /// <summary>
        /// Buffer for other-item messages. 插入错误提示 pushes [unit label, category, cause, item,
        /// prompt], and 移除错误信息 pops them all into the error list.
        /// </summary>
        private Stack<string[]> _stack错误提示 = new Stack<string[]>();//用来保存错误信息
        /// <summary>
        /// Current unit label, set by the entry points before each unit's checks. It is read by
        /// 插入错误提示 and passed to most checks as str工程编号.
        /// </summary>
        private string _str工程编号 = string.Empty;
        #endregion
        /// <summary>
        /// 费率类型
        /// </summary>
        private string[] _arr费率类型 = new string[] { "Rgf", "Clf", "Jxf", "Zcf", "Fcf", "Glf", "Lr" };
        /// <summary>
        /// 费率类型名称
        /// </summary>
        private string[] _arr费率类型名称 = new string[] { "人工费", "材料费", "机械费", "主材费", "辅材费", "管理费", "利润" };
        private string _str分部或措施标题 = "分部";
        private string _str清单或措施项 = "清单";
        private string _str清单编码或措施序号 = "Qdbm";
        private string _str错误分类 = string.Empty;
    }
}
