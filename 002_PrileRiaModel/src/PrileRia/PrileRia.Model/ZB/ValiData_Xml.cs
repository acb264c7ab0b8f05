/*
 * Checks a submitted cost-estimate XML document against an original one, and checks the arithmetic
 * inside the submitted document. The public entry point walks each Dwgcxx unit under
 * JingJiBiao/Dxgcxx. For each unit it runs field-by-field comparisons against the unit in the
 * original that has the same Dwgcbh, then reports original units that are missing. Only if none of
 * those checks cleared isLoad does it run the totals and unit-price arithmetic checks. All
 * findings go into the caller's error list, which is held in _dt错误信息. Some checks first push
 * findings onto _stack错误提示 and flush it afterwards, and _str工程编号 carries the label of the unit
 * being processed into those pushed entries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using PrileRia.Model.EntityCommon;

namespace PrileRia.Model.ZB
{
    /// <summary>
    /// 检测XML文件与原始文件相符性
    /// </summary>
    public class ValiData_Xml
    {
        #region=================属性和变量=================
        /// <summary>
        /// 错误信息列表
        /// </summary>
        private List<XmlError> _dt错误信息;

        /// <summary>
        /// 需要使用的费率类型
        /// </summary>
        private string[] _arr费率类型 = new string[] { "Rgf", "Clf", "Jxf", "Zcf", "Fcf", "Glf", "Lr" };

        /// <summary>
        /// 需要使用的费率名称
        /// </summary>
        private string[] _arr费率类型名称 = new string[] { "人工费", "材料费", "机械费", "主材费", "辅材费", "管理费", "利润" };

        /// <summary>
        /// 错误提示处理堆栈
        /// </summary>
        private Stack<string[]> _stack错误提示 = new Stack<string[]>();

        /// <summary>
        /// 错误信息类型
        /// </summary>
        private string _str错误分类 = string.Empty;

        /// <summary>
        /// 分部或者措施的标题，用于错误提示中
        /// </summary>
        private string _str分部或措施标题 = "分部";

        /// <summary>
        /// 工程编号
        /// </summary>
        private string _str工程编号 = string.Empty;

        /// <summary>
        /// 获取分部分项或措施项目编码使用的属性字段
        /// </summary>
        private string _str清单编码或措施序号 = "Qdbm";

        /// <summary>
        /// 清单或措施项
        /// </summary>
        private string _str清单或措施项 = "清单";

        #endregion

        #region 验证工程量清单2013
        /// <summary>
        /// 验证工程量清单与原始文件的相符性及各项计算
        /// </summary>
        /// <param name="xmlDoc要比较的文件">要比较的文件</param>
        /// <param name="xmlDoc原来的文件">原来的文件</param>
        /// <param name="dtError">错误信息列表</param>
        /// <param name="isLoad">验证结果</param>
        public void 验证工程量清单2013(XmlDocument xmlDoc要比较的文件, XmlDocument xmlDoc原来的文件, ref List<XmlError> dtError, ref bool isLoad)
        {
            // Assume success; any later check that returns false clears the flag, and the two
            // early exits below clear it before returning.
            isLoad = true;
            // The caller's list is shared by reference, so every 添加错误信息 call in the helpers
            // appends to it. It must be set before any helper runs, because 添加错误信息 writes straight
            // into this field.
            _dt错误信息 = dtError;

            // The union accepts JingJiBiao either as the document root or as a child of whatever
            // the root element is. If neither exists, the method returns with isLoad still true
            // and adds no errors.
            XmlNode xnJingJiBiao = xmlDoc要比较的文件.SelectSingleNode("/JingJiBiao | /*/JingJiBiao");
            if (xnJingJiBiao == null)
            {
                return;
            }

            // Xmmc must be present, because the attribute indexer yields null for a missing
            // attribute and reading Value would then throw.
            string str项目名称 = xnJingJiBiao.Attributes["Xmmc"].Value;
            string str单位工程编号 = string.Empty;
            string str单位工程名称 = string.Empty;
            string str专业类别 = string.Empty;
            string str错误原因 = string.Empty;

            XmlNodeList xnlDwgcxx = xnJingJiBiao.SelectNodes("Dxgcxx/Dwgcxx");
            // The unit count controls two rules later on. A blank Dwgcbh is tolerated only when
            // there is a single unit, and original units are reported as missing only when there
            // are several.
            int i单位工程数 = xnlDwgcxx.Count;
            // _str工程编号 is class state read by 插入错误提示, so it is reset here and refreshed for every
            // unit before any check that can push a message.
            _str工程编号 = "";

            foreach (XmlNode xnDwgcxx in xnlDwgcxx)
            {
                str单位工程编号 = 根据属性名称获取属性值(xnDwgcxx, "Dwgcbh");
                str单位工程名称 = 根据属性名称获取属性值(xnDwgcxx, "Dwgcmc");
                // The display label joins number and name, for example Dwgcbh "01" and Dwgcmc "主楼"
                // give "01 主楼"; a blank number yields just the name.
                _str工程编号 = (!string.IsNullOrEmpty(str单位工程编号) ? str单位工程编号 + " " : string.Empty) + str单位工程名称;

                // The Zylb codes "1" to "9" map to discipline names used only in error text. Any
                // other value leaves str专业类别 at the previous unit's name, or empty for the first
                // unit, because the variable lives outside the loop.
                switch (根据属性名称获取属性值(xnDwgcxx, "Zylb"))
                {
                    case "1":
                        str专业类别 = "建筑工程";
                        break;
                    case "2":
                        str专业类别 = "装饰工程";
                        break;
                    case "3":
                        str专业类别 = "安装工程";
                        break;
                    case "4":
                        str专业类别 = "市政工程";
                        break;
                    case "5":
                        str专业类别 = "园林绿化工程";
                        break;
                    case "6":
                        str专业类别 = "轨道工程";
                        break;
                    case "7":
                        str专业类别 = "修缮土建工程";
                        break;
                    case "8":
                        str专业类别 = "修缮安装工程";
                        break;
                    case "9":
                        str专业类别 = "修缮加固工程";
                        break;
                }

                // With several units a blank number cannot be matched reliably, so the whole
                // validation stops here. Errors already added for earlier units stay in the list.
                if (string.IsNullOrEmpty(str单位工程编号) && i单位工程数 > 1)
                {
                    添加错误信息(str项目名称, "单位工程名称[" + str单位工程名称 + "]|专业类别[" + str专业类别 + "]", "符合性错误", "", "单位工程编号不能为空");
                    isLoad = false;
                    return;
                }

                if (xnDwgcxx.SelectNodes("Fywj/FywjMx") == null)
                {
                    添加错误信息(str项目名称, "单位工程名称[" + str单位工程名称 + "]", "符合性错误", "", "单位工程费汇总明细表不存在");
                    isLoad = false;
                    return;
                }

                // This check looks only at the submitted unit (supplier materials against the
                // resource summary), so it runs even when no original document was given.
                验证发包人材料供应(xnDwgcxx, _str工程编号);

                // A blank unit number makes the lookup return the first unit of the original,
                // which is how a single-unit file is paired without a number.
                XmlNode xnPreDwgcxx = 根据单位工程编号获取单位工程(xmlDoc原来的文件, str单位工程编号);
                // An original that has no matching unit produces an "extra unit" (多) entry, but
                // isLoad is not cleared. With no original document at all, every comparison below
                // is skipped.
                if (xmlDoc原来的文件 != null && xnPreDwgcxx == null)
                {
                    添加错误信息(str项目名称, "单位工程", "符合性错误", "多" + str单位工程编号, "工程名称：" + str单位工程名称);
                }
                else if (xnPreDwgcxx != null)
                {
                    str错误原因 = string.Empty;
                    // The two arrays run in parallel: index j pairs an attribute name with the
                    // label shown in the message.
                    string[] arr比较字段 = new string[] { "Dwgcbh", "Dwgcmc" };
                    string[] arr字段名称 = new string[] { "单位工程编号", "单位工程名称" };
                    for (int j = 0; j < arr比较字段.Length; j++)
                    {
                        if (!CommonUtils.CompareStringValue(根据属性名称获取属性值(xnDwgcxx, arr比较字段[j]), 根据属性名称获取属性值(xnPreDwgcxx, arr比较字段[j])))
                        {
                            // The message reads label错误(original->current), for example
                            // 单位工程名称错误(旧名->新名), and several differences are concatenated into one
                            // entry.
                            str错误原因 += string.Format("{0}错误({1}->{2}) ", arr字段名称[j], 根据属性名称获取属性值(xnPreDwgcxx, arr比较字段[j]), 根据属性名称获取属性值(xnDwgcxx, arr比较字段[j]));
                        }
                    }

                    if (!string.IsNullOrEmpty(str错误原因))
                    {
                        添加错误信息(str项目名称, "单位工程", "符合性错误", "工程信息", str错误原因);
                    }

                    // Each comparison runs even if an earlier one failed, so that all differences
                    // for the unit are collected in one pass; any false result clears isLoad.
                    if (!验证分部分项工程量清单(xnDwgcxx, xnPreDwgcxx, _str工程编号))
                    {
                        isLoad = false;
                    }
                    if (!验证措施项目清单2013(xnDwgcxx, xnPreDwgcxx, _str工程编号))
                    {
                        isLoad = false;
                    }
                    if (!验证材料暂估价格(xnDwgcxx, xnPreDwgcxx, _str工程编号))
                    {
                        isLoad = false;
                    }
                    if (!验证专业工程暂估价(xnDwgcxx, xnPreDwgcxx, _str工程编号))
                    {
                        isLoad = false;
                    }
                    if (!验证规费税金项目清单2013(xnDwgcxx, xnPreDwgcxx, _str工程编号))
                    {
                        isLoad = false;
                    }
                    // These two material-table comparisons return nothing. Their findings only
                    // appear in the error list and never change isLoad.
                    验证发包人材料供应一览表(xnDwgcxx, xnPreDwgcxx, _str工程编号);
                    验证承包人供应材料明细表(xnDwgcxx, xnPreDwgcxx, _str工程编号);
                }
            }

            // Reverse pass: look for units that exist in the original but not in the submitted
            // file.
            XmlNode xnPreJingJiBiao = xmlDoc原来的文件 != null ? xmlDoc原来的文件.SelectSingleNode("/JingJiBiao | /*/JingJiBiao") : null;
            if (xnPreJingJiBiao != null)
            {
                XmlNodeList xnlPreDwgcxx = xnPreJingJiBiao.SelectNodes("Dxgcxx/Dwgcxx");
                if (xnlPreDwgcxx != null && xnlPreDwgcxx.Count > 0)
                {
                    foreach (XmlNode xnPre单位工程 in xnlPreDwgcxx)
                    {
                        // Every original unit must carry Dwgcbh, otherwise reading Value throws
                        // before the lookup.
                        XmlNode xnCurr单位工程 = 根据单位工程编号获取单位工程(xmlDoc要比较的文件, xnPre单位工程.Attributes["Dwgcbh"].Value);
                        // Missing units are reported only when the submitted file has more than
                        // one unit. With one unit, pairing already happened through the
                        // blank-number lookup above.
                        if (i单位工程数 > 1 && xmlDoc要比较的文件 != null && xnCurr单位工程 == null)
                        {
                            添加错误信息(str项目名称, "单位工程", "符合性错误", "少" + xnPre单位工程.Attributes["Dwgcbh"].Value, string.Format("工程名称：{0}", xnPre单位工程.Attributes["Dwgcmc"].Value));
                        }
                    }
                }
            }

            // The arithmetic checks run only when no compliance check cleared isLoad. A file that
            // fails compliance therefore gets no calculation errors reported at all.
            if (isLoad)
            {
                if (!验证控制价总价(xnJingJiBiao, str项目名称))
                {
                    isLoad = false;
                }

                // Second pass over the same units. The label is rebuilt because _str工程编号 still
                // holds the last unit's value from the first loop.
                foreach (XmlNode xnDwgcxx in xnlDwgcxx)
                {
                    str单位工程编号 = 根据属性名称获取属性值(xnDwgcxx, "Dwgcbh");
                    str单位工程名称 = 根据属性名称获取属性值(xnDwgcxx, "Dwgcmc");
                    _str工程编号 = (!string.IsNullOrEmpty(str单位工程编号) ? str单位工程编号 + " " : string.Empty) + str单位工程名称;

                    // xnPreDwgcxx may be null here (no original, or no match); only 验证其他项目 uses
                    // it, and that call is guarded.
                    XmlNode xnPreDwgcxx = 根据单位工程编号获取单位工程(xmlDoc原来的文件, str单位工程编号);
                    XmlNode xnFywj = xnDwgcxx.SelectSingleNode("Fywj");

                    // If the summary table is missing or inconsistent, the remaining checks for
                    // this unit are skipped, since several of them read totals from the same Fywj
                    // node.
                    if (!验证单位工程费汇总表(xnFywj, _str工程编号))
                    {
                        isLoad = false;
                    }
                    else
                    {
                        if (!验证分部分项清单项目合价(xnDwgcxx, xnFywj, _str工程编号))
                        {
                            isLoad = false;
                        }
                        if (!验证措施清单项目合价2013(xnDwgcxx, xnFywj, _str工程编号))
                        {
                            isLoad = false;
                        }
                        if (!验证专业工程暂估价金额(xnDwgcxx, _str工程编号))
                        {
                            isLoad = false;
                        }
                        if (!验证其他项目合价(xnDwgcxx, xnFywj, _str工程编号))
                        {
                            isLoad = false;
                        }
                        // The other-item comparison with the original runs here, in the arithmetic
                        // phase, and only when a matching original unit exists.
                        if (xnPreDwgcxx != null && !验证其他项目(xnDwgcxx, xnPreDwgcxx))
                        {
                            isLoad = false;
                        }

                        // Qtxm may be absent; the day-work check treats a null node as a total of
                        // zero.
                        XmlNode xnQtxm = xnDwgcxx.SelectSingleNode("Qtxm");
                        if (!验证零星项目合价(xnDwgcxx, xnQtxm, _str工程编号))
                        {
                            isLoad = false;
                        }
                        // The per-line checks below recompute each row's amount from quantity and
                        // price. The summary checks above only compare section totals.
                        if (!验证分部分项清单明细合价(xnDwgcxx, _str工程编号))
                        {
                            isLoad = false;
                        }
                        if (!验证总价措施明细合价(xnDwgcxx, _str工程编号))
                        {
                            isLoad = false;
                        }
                        if (!验证单价措施明细合价(xnDwgcxx, _str工程编号))
                        {
                            isLoad = false;
                        }
                        if (!验证零星项目明细合价(xnDwgcxx, _str工程编号))
                        {
                            isLoad = false;
                        }
                        if (!验证暂估材料价格合价(xnDwgcxx, _str工程编号))
                        {
                            isLoad = false;
                        }
                    }
                }
            }
        }
        #endregion

        #region 根据单位工程编号获取单位工程
        /// <summary>
        /// 根据单位工程编号获取单位工程
        /// </summary>
        /// <param name="xmlDoc">文件</param>
        /// <param name="str单位工程编号">单位工程编号</param>
        private XmlNode 根据单位工程编号获取单位工程(XmlDocument xmlDoc, string str单位工程编号)
        {
            // A null document yields null, which callers treat as "no counterpart".
            if (xmlDoc != null)
            {
                // Without a number the predicate is omitted and the first unit in document order
                // is returned. With a number it is quoted through 转为XPath字符串 so that apostrophes
                // cannot break the expression.
                return xmlDoc.SelectSingleNode("(/JingJiBiao | /*/JingJiBiao)/Dxgcxx/Dwgcxx" + (string.IsNullOrEmpty(str单位工程编号) ? "" : "[@Dwgcbh=" + 转为XPath字符串(str单位工程编号) + "]"));
            }
            return null;
        }
        #endregion

        #region 根据属性名称获取属性值
        /// <summary>
        /// 根据属性名称获取属性值，属性不存在时返回空字符串
        /// </summary>
        /// <param name="xn节点">节点</param>
        /// <param name="str属性名称">属性名称</param>
        private string 根据属性名称获取属性值(XmlNode xn节点, string str属性名称)
        {
            // A missing attribute gives an empty string instead of null. Callers that pass the
            // result to Convert.ToDecimal will then get a FormatException, which propagates up to
            // the caller.
            string str属性值 = string.Empty;
            XmlAttribute xa属性 = xn节点.Attributes[str属性名称];
            if (xa属性 != null)
            {
                str属性值 = xa属性.Value;
            }
            return str属性值;
        }

        /// <summary>
        /// 将字符串转为XPath字符串字面量
        /// </summary>
        /// <param name="str值">字符串</param>
        private static string 转为XPath字符串(string str值)
        {
            // XPath 1.0 literals have no escape character, so the delimiter is chosen to avoid the
            // quotes inside the value. No apostrophe means single quotes.
            if (str值.IndexOf('\'') == -1)
            {
                return "'" + str值 + "'";
            }
            // If the value contains an apostrophe but no double quote, it is wrapped in double
            // quotes, for example A'B becomes "A'B".
            if (str值.IndexOf('"') == -1)
            {
                return "\"" + str值 + "\"";
            }
            // If both quote kinds occur, the value is split at each apostrophe and rebuilt with
            // concat. For example a'b"c becomes concat('a',"'",'b"c').
            return "concat('" + str值.Replace("'", "',\"'\",'") + "')";
        }
        #endregion

        #region 处理错误信息
        /// <summary>
        /// 添加错误信息
        /// </summary>
        private void 添加错误信息(string str工程名称, string str分类, string str原因, string str项目, string str错误提示)
        {
            // The first argument becomes DWName (a project or unit label) and the rest fill
            // Catalog, Cause, Item and Prompt in that order. It relies on _dt错误信息 having been
            // assigned by the entry point.
            _dt错误信息.Add(new XmlError() { DWName = str工程名称, Catalog = str分类, Cause = str原因, Item = str项目, Prompt = str错误提示 });
        }

        /// <summary>
        /// 将错误提示压入堆栈
        /// </summary>
        private void 插入错误提示(string str分类, string str原因, string str项目, string str错误提示)
        {
            // The unit label is taken from _str工程编号 at push time, so a pushed message names the
            // unit being processed when it was queued, not when it is flushed.
            _stack错误提示.Push(new string[] { _str工程编号, str分类, str原因, str项目, str错误提示 });
        }

        /// <summary>
        /// 将堆栈中的错误提示全部转入错误信息
        /// </summary>
        private void 移除错误信息()
        {
            // The count is read once before the loop, because each Pop shrinks Count. Since the
            // stack is LIFO, messages reach the error list in reverse order of pushing, and the
            // stack ends empty.
            int iCount = _stack错误提示.Count;
            for (int i = 0; i < iCount; i++)
            {
                string[] arr错误 = _stack错误提示.Pop();
                添加错误信息(arr错误[0], arr错误[1], arr错误[2], arr错误[3], arr错误[4]);
            }
        }
        #endregion

        #region 验证控制价总价
        /// <summary>
        /// 验证控制价总价
        /// </summary>
        /// <param name="xnJingJiBiao">经济标节点</param>
        /// <param name="str项目名称">项目名称</param>
        private bool 验证控制价总价(XmlNode xnJingJiBiao, string str项目名称)
        {
            // Compares the control-price total against the sum of unit costs plus the agency fee,
            // and each Dxgcxx amount against its units' totals.
            bool result = true;

            // If ZhaoBiaoKzXx is missing, an error is added and every total comparison is skipped.
            XmlNode xn控制价信息 = xnJingJiBiao.SelectSingleNode("ZhaoBiaoKzXx");
            if (xn控制价信息 == null)
            {
                添加错误信息(str项目名称, "控制价总价", "符合错误", "控制价总价", "控制价总价节点为空");
                return false;
            }

            // Zbkzj and Zbdlf must both be present and numeric, or the conversion throws.
            decimal d控制价总价 = Convert.ToDecimal(xn控制价信息.Attributes["Zbkzj"].Value);
            decimal d招标代理费 = Convert.ToDecimal(xn控制价信息.Attributes["Zbdlf"].Value);
            decimal d单位工程造价之和 = 0M;

            XmlNodeList xnl单位工程 = xnJingJiBiao.SelectNodes("Dxgcxx/Dwgcxx");
            XmlNodeList xnl单项工程 = xnJingJiBiao.SelectNodes("Dxgcxx");

            // For each Dxgcxx group, the Fyxlb='6' row of every child's Fywj is added up. Children
            // without such a row add nothing.
            foreach (XmlNode xn单项工程 in xnl单项工程)
            {
                decimal d单项工程合计 = 0M;
                decimal d单项工程金额 = Convert.ToDecimal(xn单项工程.Attributes["Je"].Value);
                foreach (XmlNode xn in xn单项工程.ChildNodes)
                {
                    XmlNode xn工程造价 = xn.SelectSingleNode("Fywj/FywjMx[@Fyxlb='6']");
                    if (xn工程造价 != null)
                    {
                        d单项工程合计 += Convert.ToDecimal(xn工程造价.Attributes["Je"].Value);
                    }
                }

                // Rounding is to two places, away from zero, for example 10.005 becomes 10.01; the
                // stored Je is compared exactly against the rounded sum.
                d单项工程合计 = Math.Round(d单项工程合计, 2, MidpointRounding.AwayFromZero);

                // A group mismatch is recorded but does not change result; only the overall
                // comparison below does.
                if (d单项工程金额 != d单项工程合计)
                {
                    添加错误信息(str项目名称, "控制价总价", "计算错误", string.Format("单项工程[{0}]", xn单项工程.Attributes["Dxgcmc"].Value),
                        string.Format("单项工程控制价总价({0})不等于所有单位工程造价之和({1})", d单项工程金额, d单项工程合计));
                }
            }

            if (xnl单位工程 != null && xnl单位工程.Count > 0)
            {
                // Each unit contributes 获取单位工程费用合计, which is recomputed from the fee rows rather
                // than taken from its Fyxlb='6' total.
                foreach (XmlNode xn单位工程 in xnl单位工程)
                {
                    string str单位工程编号 = 根据属性名称获取属性值(xn单位工程, "Dwgcbh");
                    string str单位工程名称 = 根据属性名称获取属性值(xn单位工程, "Dwgcmc");
                    string str工程编号 = (!string.IsNullOrEmpty(str单位工程编号) ? str单位工程编号 + " " : string.Empty) + str单位工程名称;

                    XmlNode xnFywj = xn单位工程.SelectSingleNode("Fywj");
                    if (xnFywj != null)
                    {
                        d单位工程造价之和 += 获取单位工程费用合计(xnFywj);
                    }
                    else
                    {
                        // A unit without Fywj stops the method at once with false, so the overall
                        // total is never compared.
                        添加错误信息(str工程编号, "单位工程费汇总表", "符合错误", "单位工程费汇总表", "单位工程费汇总表节点为空");
                        return false;
                    }
                }
            }

            // Example: units of 1000.00 and 2000.00 plus an agency fee of 50.00 give 3050.00,
            // which Zbkzj must equal exactly.
            d单位工程造价之和 += d招标代理费;
            d单位工程造价之和 = Math.Round(d单位工程造价之和, 2, MidpointRounding.AwayFromZero);

            if (d控制价总价 != d单位工程造价之和)
            {
                添加错误信息(str项目名称, "控制价总价", "计算错误", "控制价总价",
                    string.Format("控制价总价({0})不等于所有单位工程造价之和({1})加上招标代理费({2})", d控制价总价, d单位工程造价之和, d招标代理费));
                result = false;
            }

            return result;
        }
        #endregion

        #region 获取单位工程费用合计
        /// <summary>
        /// 获取单位工程费用合计（扣除发包人供应材料）
        /// </summary>
        /// <param name="xnFywj">费用文件节点</param>
        private decimal 获取单位工程费用合计(XmlNode xnFywj)
        {
            // Sums the unit's fee rows and then subtracts the adjusted supplier-material amount,
            // returning a value rounded to two places.
            decimal d合计 = 0M;

            // Only Fyxlb codes 1–5 and 7 are summed. Code 6 and dotted codes such as "2.2" are
            // left out, so that sub-rows are not counted twice. Every child node must carry Fyxlb,
            // or reading it throws.
            foreach (XmlNode xn in xnFywj.ChildNodes)
            {
                switch (xn.Attributes["Fyxlb"].Value)
                {
                    case "1":
                    case "2":
                    case "3":
                    case "4":
                    case "5":
                    case "7":
                        d合计 += Convert.ToDecimal(xn.Attributes["Je"].Value);
                        break;
                }
            }

            decimal d发包人供应材料 = 0M;
            // The supplier-material table is a sibling of Fywj under the same unit node.
            XmlNode xnFbrgycl = xnFywj.ParentNode.SelectSingleNode("Fbrgycl");
            if (xnFbrgycl != null)
            {
                foreach (XmlNode xn in xnFbrgycl.ChildNodes)
                {
                    if (xn.Attributes["Hj"] != null)
                    {
                        try
                        {
                            // Each Hj is divided by 1.01 before being added, for example 202
                            // contributes 200. A value that fails conversion is skipped silently
                            // by the empty catch.
                            d发包人供应材料 += Convert.ToDecimal(xn.Attributes["Hj"].Value) / 1.01M;
                        }
                        catch
                        {
                        }
                    }
                }
            }

            // The deduction is rounded on its own before it is subtracted, and the difference is
            // rounded again. For example, rows 1000 and 200 minus a Hj of 101 give 1200 − 100.00 =
            // 1100.00.
            d合计 -= Math.Round(d发包人供应材料, 2, MidpointRounding.AwayFromZero);
            return Math.Round(d合计, 2, MidpointRounding.AwayFromZero);
        }
        #endregion

        #region 验证分部分项项目合价和各分部分项工程项目的合价之和是否相等
        /// <summary>
        /// 验证分部分项项目合价和各分部分项工程项目的合价之和是否相等
        /// </summary>
        /// <param name="xnGcxx">单位工程节点</param>
        /// <param name="xnFywj">费用文件节点</param>
        /// <param name="str工程编号">工程编号</param>
        private bool 验证分部分项清单项目合价(XmlNode xnGcxx, XmlNode xnFywj, string str工程编号)
        {
            bool result = true;

            decimal d分部分项清单合价总计 = 0M;
            // The stored total comes from the Fyxlb='1' fee row; if that row is missing, the
            // expected total is zero.
            XmlNode xntempTotal = xnFywj.SelectSingleNode("FywjMx[@Fyxlb='1']");
            if (xntempTotal != null)
            {
                d分部分项清单合价总计 = Convert.ToDecimal(根据属性名称获取属性值(xntempTotal, "Je"));
            }
            decimal d分部分项清单列表中清单项目合价之和 = 0M;
            // Items are taken directly under Qdxm and one level under QdBt. Items nested any
            // deeper are not included in the sum.
            XmlNodeList xnlQdxms = xnGcxx.SelectNodes("Qdxm/Qdmx | Qdxm/QdBt/Qdmx");
            if (xnlQdxms != null && xnlQdxms.Count > 0)
            {
                foreach (XmlNode xn项目 in xnlQdxms)
                {
                    // A missing Zhhj becomes an empty string and makes the conversion throw.
                    d分部分项清单列表中清单项目合价之和 += Convert.ToDecimal(根据属性名称获取属性值(xn项目, "Zhhj"));
                }
            }
            // Only the computed sum is rounded; the stored total is compared against it exactly.
            d分部分项清单列表中清单项目合价之和 = Math.Round(d分部分项清单列表中清单项目合价之和, 2, MidpointRounding.AwayFromZero);
            if (d分部分项清单合价总计 != d分部分项清单列表中清单项目合价之和)
            {
                添加错误信息(str工程编号, "分部分项清单合价", "计算错误", str工程编号, string.Format("分部分项清单合价({0})不等于所有分部分项清单明细之和({1})", d分部分项清单合价总计, d分部分项清单列表中清单项目合价之和));
                result = false;
            }

            return result;
        }
        #endregion

        #region 验证措施清单项目合价2013
        /// <summary>
        /// 验证措施项目清单中项目合价2013
        /// </summary>
        /// <param name="xnGcxx">单位工程节点</param>
        /// <param name="xnFywj">费用文件节点</param>
        /// <param name="str工程编号">工程编号</param>
        private bool 验证措施清单项目合价2013(XmlNode xnGcxx, XmlNode xnFywj, string str工程编号)
        {
            bool result = true;

            decimal dTotalCons = 0M;

            // The measures total is read from the Fyxlb='2' fee row, defaulting to zero when that
            // row is absent.
            XmlNode xntemptotal = xnFywj.SelectSingleNode("FywjMx[@Fyxlb='2']");
            if (xntemptotal != null)
            {
                dTotalCons = Convert.ToDecimal(根据属性名称获取属性值(xntemptotal, "Je"));
            }

            decimal dtotaltemp = 0M;

            XmlNodeList xnlZj = xnGcxx.SelectNodes("Csxm/ZjCs/ZjCsMx");
            if (xnlZj != null && xnlZj.Count > 0)
            {
                foreach (XmlNode xn in xnlZj)
                {
                    // Only Xmlb "0" and "1" rows count. Dotted rows such as "1.1" and "1.2", which
                    // 验证总价措施明细合价 checks as parts of the "1" row, are left out so they are not
                    // counted twice.
                    string xmlb = 根据属性名称获取属性值(xn, "Xmlb");

                    switch (xmlb)
                    {
                        case "0":
                        case "1":
                            dtotaltemp += Convert.ToDecimal(根据属性名称获取属性值(xn, "Je"));
                            break;
                    }
                }
            }

            XmlNodeList xnlDj = xnGcxx.SelectNodes("Csxm/DjCs/DjCsMx");
            if (xnlDj != null && xnlDj.Count > 0)
            {
                foreach (XmlNode xn in xnlDj)
                {
                    // Unit-price rows with an empty Zhhj are skipped here, whereas a fixed-price
                    // row with an empty Je makes the conversion throw.
                    if (!string.IsNullOrEmpty(根据属性名称获取属性值(xn, "Zhhj")))
                    {
                        dtotaltemp += Convert.ToDecimal(根据属性名称获取属性值(xn, "Zhhj"));
                    }
                }
            }

            dtotaltemp = Math.Round(dtotaltemp, 2, MidpointRounding.AwayFromZero);

            // Example: fixed-price rows of 300 and 200 plus unit-price rows of 1500.25 give
            // 2000.25, which must equal the Fyxlb='2' amount.
            if (dTotalCons != dtotaltemp)
            {
                添加错误信息(str工程编号, "措施清单合价", "计算错误", str工程编号, string.Format("措施清单合价({0})不等于所有措施清单明细之和({1})", dTotalCons, dtotaltemp));
                result = false;
            }

            return result;
        }
        #endregion

        #region 验证专业工程暂估价金额
        /// <summary>
        /// 验证其他项目表中的专业工程暂估价金额与明细金额之和是否相等
        /// </summary>
        /// <param name="xnGcxx">单位工程节点</param>
        /// <param name="str工程编号">工程编号</param>
        private bool 验证专业工程暂估价金额(XmlNode xnGcxx, string str工程编号)
        {
            bool result = true;

            decimal d专业工程暂估价金额 = 0M;
            // The other-items row with Xmlb '2.2' holds the stated total. If that row is absent,
            // the expected total is zero, so any detail amount produces an error.
            XmlNode xn专业工程暂估价 = xnGcxx.SelectSingleNode("Qtxm/QtxmMx[@Xmlb='2.2']");
            if (xn专业工程暂估价 != null)
            {
                d专业工程暂估价金额 = Convert.ToDecimal(根据属性名称获取属性值(xn专业工程暂估价, "Je"));
            }

            decimal d明细金额之和 = 0M;
            // Each ZygczgMx must have a numeric Je.
            XmlNodeList xnlZygczg = xnGcxx.SelectNodes("Zygczg/ZygczgMx");
            if (xnlZygczg != null && xnlZygczg.Count > 0)
            {
                foreach (XmlNode xn in xnlZygczg)
                {
                    d明细金额之和 += Convert.ToDecimal(根据属性名称获取属性值(xn, "Je"));
                }
            }
            d明细金额之和 = Math.Round(d明细金额之和, 2, MidpointRounding.AwayFromZero);

            if (d专业工程暂估价金额 != d明细金额之和)
            {
                添加错误信息(str工程编号, "专业工程暂估价", "计算错误", str工程编号, string.Format("其他项目表中的专业工程暂估价金额({0})不等于专业工程暂估价明细金额之和({1})", d专业工程暂估价金额, d明细金额之和));
                result = false;
            }

            return result;
        }
        #endregion

        #region 验证其他项目合价
        /// <summary>
        /// 验证其他项目合价
        /// </summary>
        /// <param name="xnGcxx">单位工程节点</param>
        /// <param name="xnFywj">费用文件节点</param>
        /// <param name="str工程编号">工程编号</param>
        private bool 验证其他项目合价(XmlNode xnGcxx, XmlNode xnFywj, string str工程编号)
        {
            bool result = true;

            decimal d其他项目合价 = 0M;
            // The other-items total is the Fyxlb='3' fee row, defaulting to zero.
            XmlNode xn其他项目 = xnFywj.SelectSingleNode("FywjMx[@Fyxlb='3']");
            if (xn其他项目 != null)
            {
                d其他项目合价 = Convert.ToDecimal(根据属性名称获取属性值(xn其他项目, "Je"));
            }

            decimal d明细之和 = 0M;
            XmlNodeList xnlQtxm = xnGcxx.SelectNodes("Qtxm/QtxmMx");
            if (xnlQtxm != null && xnlQtxm.Count > 0)
            {
                foreach (XmlNode xn in xnlQtxm)
                {
                    // Only top-level item codes "0" to "4" are added. Dotted sub-items such as
                    // "2.2" are excluded so that their parent's amount is not counted twice.
                    switch (根据属性名称获取属性值(xn, "Xmlb"))
                    {
                        case "0":
                        case "1":
                        case "2":
                        case "3":
                        case "4":
                            d明细之和 += Convert.ToDecimal(根据属性名称获取属性值(xn, "Je"));
                            break;
                    }
                }
            }
            d明细之和 = Math.Round(d明细之和, 2, MidpointRounding.AwayFromZero);

            if (d其他项目合价 != d明细之和)
            {
                添加错误信息(str工程编号, "其他项目清单合价", "计算错误", str工程编号, string.Format("其他项目清单合价({0})不等于所有其他项目清单明细之和({1})", d其他项目合价, d明细之和));
                result = false;
            }

            return result;
        }
        #endregion

        #region 验证其他项目
        /// <summary>
        /// 验证其他项目、暂列金额、材料暂估与原始文件的相符性
        /// </summary>
        /// <param name="xnGcxx">单位工程节点</param>
        /// <param name="xnPreGcxx">原始文件的单位工程节点</param>
        private bool 验证其他项目(XmlNode xnGcxx, XmlNode xnPreGcxx)
        {
            // Three comparisons run in turn: the other-item list, provisional sums (Zlje) and
            // provisional material prices (Clzg). Each one queues messages on the stack, and the
            // following flush moves them into the error list.
            XmlNode xnPreQtxm = null;
            if (xnPreGcxx != null)
            {
                xnPreQtxm = xnPreGcxx.SelectSingleNode("Qtxm");
            }
            decimal d其他项目合计 = 0M;
            // The computed top-level total is passed by reference, but nothing after this call
            // reads it.
            判断其他项目(xnGcxx.SelectSingleNode("Qtxm"), xnPreQtxm, ref d其他项目合计);
            移除错误信息();

            XmlNode xnPreZlje = null;
            if (xnPreGcxx != null)
            {
                xnPreZlje = xnPreGcxx.SelectSingleNode("Zlje");
            }
            // Provisional-sum rows are matched on Xh and compared on name, unit, amount and
            // remark. Material rows are matched on Clbh and compared on name, unit and unit price.
            判断其他细项(xnGcxx.SelectSingleNode("Zlje"), xnPreZlje, "ZljeMx", "暂列金额", "Xh", new string[] { "Mc", "Dw", "Zdje", "Bz" }, new string[] { "名称", "单位", "暂定金额", "备注" });
            移除错误信息();

            XmlNode xnPreClzg = null;
            if (xnPreGcxx != null)
            {
                xnPreClzg = xnPreGcxx.SelectSingleNode("Clzg");
            }
            判断其他细项(xnGcxx.SelectSingleNode("Clzg"), xnPreClzg, "ClzgMx", "材料暂估", "Clbh", new string[] { "Mc", "Dw", "Dj" }, new string[] { "名称", "单位", "单价" });
            移除错误信息();

            // Findings reach the caller only through the error list; this method returns true
            // whatever they are.
            return true;
        }

        /// <summary>
        /// 判断其他项目的多项与少项
        /// </summary>
        /// <param name="xnQtxm">其他项目节点</param>
        /// <param name="xnPreQtxm">原始文件的其他项目节点</param>
        /// <param name="decTotal">一级项目金额合计</param>
        private void 判断其他项目(XmlNode xnQtxm, XmlNode xnPreQtxm, ref decimal decTotal)
        {
            // If the submitted unit has no Qtxm, nothing is checked, including items the original
            // has that would otherwise be reported missing.
            if (xnQtxm == null)
            {
                return;
            }

            // Resets the caller's total, so the value passed in never carries over between calls.
            decTotal = 0M;
            XmlNodeList xnlQtxmMx = xnQtxm.SelectNodes("QtxmMx");
            if (xnlQtxmMx != null && xnlQtxmMx.Count > 0)
            {
                foreach (XmlNode xn in xnlQtxmMx)
                {
                    XmlNode xnPre = null;
                    if (xnPreQtxm != null)
                    {
                        // Items are matched on Xmlb. If the original repeats a code, the first
                        // occurrence is the match.
                        xnPre = xnPreQtxm.SelectSingleNode("QtxmMx[@Xmlb=" + 转为XPath字符串(xn.Attributes["Xmlb"].Value) + "]");
                    }
                    string str项目 = string.Format("其他项目{0} {1}", xn.Attributes["Xh"].Value, xn.Attributes["Mc"].Value);
                    string str项目类别 = xn.Attributes["Xmlb"].Value;
                    decimal d金额 = Convert.ToDecimal(xn.Attributes["Je"].Value);

                    // Only codes without a dot are totalled, for example "2" is added and "2.2" is
                    // not.
                    if (str项目类别.IndexOf('.') == -1)
                    {
                        decTotal += d金额;
                    }

                    // An unmatched item is queued as extra (多). A matched original node is tagged
                    // with used="true" inside the original XmlDocument, and that attribute stays
                    // on the node after the call.
                    if (xnPreQtxm != null && xnPre == null)
                    {
                        插入错误提示("其他项目", "符合性错误", "多" + str项目, "招标文件中不存在该其他项目");
                    }
                    else if (xnPre != null)
                    {
                        ((XmlElement)xnPre).SetAttribute("used", "true");
                    }
                }
            }

            if (xnPreQtxm != null)
            {
                // Every child of the original Qtxm that was not tagged is reported as missing (少).
                // Each child therefore needs Xh and Mc attributes, or reading them throws.
                foreach (XmlNode xnPre in xnPreQtxm.ChildNodes)
                {
                    if (根据属性名称获取属性值(xnPre, "used") != "true")
                    {
                        插入错误提示("其他项目", "符合性错误", "少" + xnPre.Attributes["Xh"].Value + " " + xnPre.Attributes["Mc"].Value, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// 判断其他项目细项与原始文件的相符性
        /// </summary>
        /// <param name="xnItem">细项父节点</param>
        /// <param name="xnPreItem">原始文件的细项父节点</param>
        /// <param name="str细项字段">细项节点名</param>
        /// <param name="str细项名称">细项名称</param>
        /// <param name="str查询字段">用于匹配的属性</param>
        /// <param name="arr验证字段">需比较的属性</param>
        /// <param name="arr字段名称">需比较属性的名称</param>
        private void 判断其他细项(XmlNode xnItem, XmlNode xnPreItem, string str细项字段, string str细项名称, string str查询字段, string[] arr验证字段, string[] arr字段名称)
        {
            // Same matching scheme as 判断其他项目, made generic. str查询字段 names the key attribute, and
            // the two arrays run in parallel for the fields to compare.
            if (xnItem == null)
            {
                return;
            }

            XmlNodeList xnlItems = xnItem.SelectNodes(str细项字段);
            if (xnlItems != null && xnlItems.Count > 0)
            {
                foreach (XmlNode xn in xnlItems)
                {
                    XmlNode xnPre = null;
                    if (xnPreItem != null)
                    {
                        // Every submitted detail row must carry the key attribute, because its
                        // value is read directly to build the XPath predicate.
                        xnPre = xnPreItem.SelectSingleNode(str细项字段 + "[@" + str查询字段 + "=" + 转为XPath字符串(xn.Attributes[str查询字段].Value) + "]");
                    }
                    string str项目 = string.Format("{0} {1}", str细项名称, xn.Attributes[str查询字段].Value);

                    // Extra rows are queued as "name 多 key". Matched original rows are tagged
                    // used="true" so that the reverse pass below can skip them.
                    if (xnPreItem != null && xnPre == null)
                    {
                        插入错误提示("其他项目", "符合性错误", str细项名称 + " 多 " + xn.Attributes[str查询字段].Value, "招标文件中不存在该项目");
                    }
                    else if (xnPre != null)
                    {
                        ((XmlElement)xnPre).SetAttribute("used", "true");

                        string str完整原因 = string.Empty;
                        for (int j = 0; j < arr验证字段.Length; j++)
                        {
                            // A nonzero result from the CommonUtils comparison counts as a
                            // difference. The message lists the original value before the
                            // submitted one.
                            if (CommonUtils.CampareDecimalAndStringValue(根据属性名称获取属性值(xn, arr验证字段[j]), 根据属性名称获取属性值(xnPre, arr验证字段[j])) != 0)
                            {
                                str完整原因 += string.Format("{0}错误({1}->{2}) ", arr字段名称[j], 根据属性名称获取属性值(xnPre, arr验证字段[j]), 根据属性名称获取属性值(xn, arr验证字段[j]));
                            }
                        }

                        if (!string.IsNullOrEmpty(str完整原因))
                        {
                            插入错误提示("其他项目", "符合性错误", str项目, str完整原因);
                        }
                    }
                }
            }

            if (xnPreItem != null)
            {
                foreach (XmlNode xnPre in xnPreItem.ChildNodes)
                {
                    // Original rows still untagged after the forward pass are queued as missing,
                    // keyed by the same attribute.
                    if (根据属性名称获取属性值(xnPre, "used") != "true")
                    {
                        插入错误提示("其他项目", "符合性错误", string.Format("{0} 少 {1}", str细项名称, xnPre.Attributes[str查询字段].Value), string.Empty);
                    }
                }
            }
        }
        #endregion

        #region 验证零星项目合价
        /// <summary>
        /// 验证计日工合价与所有计日工金额之和是否相等
        /// </summary>
        /// <param name="xnGcxx">单位工程节点</param>
        /// <param name="xnQtxm">其他项目节点</param>
        /// <param name="str工程编号">工程编号</param>
        private bool 验证零星项目合价(XmlNode xnGcxx, XmlNode xnQtxm, string str工程编号)
        {
            bool result = true;

            decimal d计日工合价 = 0M;
            // The stated day-work total is the Qtxm row with Xmlb '3'. A null Qtxm or a missing
            // row gives zero.
            XmlNode xn计日工 = xnQtxm != null ? xnQtxm.SelectSingleNode("QtxmMx[@Xmlb='3']") : null;
            if (xn计日工 != null)
            {
                d计日工合价 = Convert.ToDecimal(根据属性名称获取属性值(xn计日工, "Je"));
            }

            decimal d计日工金额之和 = 0M;
            // Only the group rows (JrgBt) are summed here. Their individual JrgMx lines are
            // checked separately in 验证零星项目明细合价.
            XmlNodeList xnlJrgBt = xnGcxx.SelectNodes("Jrg/JrgBt");
            if (xnlJrgBt != null && xnlJrgBt.Count > 0)
            {
                foreach (XmlNode xn in xnlJrgBt)
                {
                    d计日工金额之和 += Convert.ToDecimal(根据属性名称获取属性值(xn, "Je"));
                }
            }
            d计日工金额之和 = Math.Round(d计日工金额之和, 2, MidpointRounding.AwayFromZero);

            if (d计日工合价 != d计日工金额之和)
            {
                添加错误信息(str工程编号, "计日工合价", "计算错误", str工程编号, string.Format("计日工合价({0})不等于所有计日工金额之和({1})", d计日工合价, d计日工金额之和));
                result = false;
            }

            return result;
        }
        #endregion

        #region 验证专业工程暂估价
        /// <summary>
        /// 验证专业工程暂估价
        /// </summary>
        /// <param name="xnGcxx">单位工程节点</param>
        /// <param name="xnPreGcxx">原始招标控制价工程节点</param>
        /// <param name="str工程编号">工程编号</param>
        private bool 验证专业工程暂估价(XmlNode xnGcxx, XmlNode xnPreGcxx, string str工程编号)
        {
            bool result = true;

            // xnPreGcxx is never null here, because the entry point calls this method only after a
            // matching original unit was found.
            XmlNodeList xnlNewList = xnGcxx.SelectNodes("Zygczg/ZygczgMx");
            XmlNodeList xnlOldList = xnPreGcxx.SelectNodes("Zygczg/ZygczgMx");
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("Xh", "序号");
            dic.Add("Mc", "工程名称");
            dic.Add("Gcnr", "工程内容");
            dic.Add("Je", "金额");
            // The shorter list is passed first and rows are paired by position, not by key. The
            // flag is true when the submitted list is the shorter one, which decides how surplus
            // rows are labelled. Findings go only to the error list.
            if (xnlNewList.Count >= xnlOldList.Count)
            {
                对比前后两个List的内容(str工程编号, xnlOldList, xnlNewList, false, dic);
            }
            else
            {
                对比前后两个List的内容(str工程编号, xnlNewList, xnlOldList, true, dic);
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Pairs row i of the shorter list with row i of the longer list. Field differences are
        /// reported for the pairs, and every leftover row of the longer list is reported as extra
        /// or missing.
        /// </summary>
        private void 对比前后两个List的内容(string str工程编号, XmlNodeList xnlMin, XmlNodeList xnlMax, bool b比较的内容, Dictionary<string, string> dict验证字典)
        {
            XmlNode xnold = null;
            XmlNode xnnew = null;
            string str错误原因 = string.Empty;

            for (int i = 0; i < xnlMin.Count; i++)
            {
                str错误原因 = string.Empty;
                // xnold always comes from the shorter list, which is the original when the flag is
                // false and the submitted list when it is true.
                xnold = xnlMin[i];
                xnnew = xnlMax[i];

                //如果二者不相等则继续作比较
                if (xnold.OuterXml != xnnew.OuterXml)
                {
                    foreach (KeyValuePair<string, string> item in dict验证字典)
                    {
                        // Every key in the dictionary must exist as an attribute on both nodes, or
                        // reading Value throws.
                        if (xnold.Attributes[item.Key].Value != xnnew.Attributes[item.Key].Value)
                        {
                            // The two branches swap arguments so that the message always shows the
                            // submitted value first and the original second, whichever list was
                            // shorter.
                            if (b比较的内容)
                            {
                                str错误原因 += string.Format("{0}错误({1}->{2}) ", item.Value, xnold.Attributes[item.Key].Value, xnnew.Attributes[item.Key].Value);
                            }
                            else
                            {
                                str错误原因 += string.Format("{0}错误({1}->{2}) ", item.Value, xnnew.Attributes[item.Key].Value, xnold.Attributes[item.Key].Value);
                            }
                        }
                    }
                }

                if (!string.IsNullOrEmpty(str错误原因))
                {
                    // The row label uses Mc from the shorter list's node.
                    添加错误信息(str工程编号, "专业工程暂估价明细表", "符合性错误", "工程名称:" + xnold.Attributes["Mc"].Value, str错误原因);
                }
            }

            //多余的工程
            string str名称 = string.Empty;
            // The surplus rows of the longer list are reported. Example: an original with 2 rows
            // against a submission with 3 reports the third submitted row as 多; the reverse case
            // reports the third original row as 少.
            for (int i = xnlMin.Count; i < xnlMax.Count; i++)
            {
                str名称 = 根据属性名称获取属性值(xnlMax[i], "Mc").Trim();

                if (b比较的内容)
                {
                    添加错误信息(str工程编号, "专业工程暂估价明细表", "符合性错误", "少" + str名称, string.Format("专业工程暂估价明细表：{0}", str名称));
                }
                else
                {
                    添加错误信息(str工程编号, "专业工程暂估价明细表", "符合性错误", "多" + str名称, string.Format("专业工程暂估价明细表：{0}", str名称));
                }

            }
        }

        #region 验证规费、税金项目清单中项目合价
        /// <summary>
        /// 验证规费、税金项目清单中项目合价
        /// </summary>
        /// <param name="xnGcxx">单位工程节点</param>
        /// <param name="xnPreGcxx">原始文件的单位工程节点</param>
        /// <param name="str工程编号">工程编号</param>
        private bool 验证规费税金项目清单2013(XmlNode xnGcxx, XmlNode xnPreGcxx, string str工程编号)
        {
            bool result = true;

            // Every GfsjMx row must carry Fyxlb, and the rows handled below also need Xh and Mc.
            XmlNodeList xnlCurrentGcxxs = xnGcxx.SelectNodes("Gfsj/GfsjMx");
            if (xnlCurrentGcxxs != null && xnlCurrentGcxxs.Count > 0)
            {
                XmlNode xntemp = null;
                foreach (XmlNode xnCurr in xnlCurrentGcxxs)
                {
                    string itemtype = xnCurr.Attributes["Fyxlb"].Value;

                    // Codes "1", "1.1", "1.2", "1.3" and "2" are all handled the same way: match
                    // on Xh in the original, then compare name and rate. Rows with any other code
                    // are ignored.
                    switch (itemtype)
                    {
                        case "1":
                            xntemp = xnPreGcxx.SelectSingleNode("Gfsj/GfsjMx[@Xh=" + 转为XPath字符串(xnCurr.Attributes["Xh"].Value) + "]");

                            if (xntemp == null) //如果不存在
                            {
                                添加错误信息(str工程编号, "规费、税金明细", "符合性错误", "多" + xnCurr.Attributes["Xh"].Value, string.Format("规费、税金明细：{0}", xnCurr.Attributes["Mc"].Value));
                                result = false;
                            }
                            else if (xntemp != null)
                            {
                                // Name and rate are compared through the CommonUtils
                                // decimal-or-string comparison. The message shows the original
                                // value first.
                                string[] arr比较字段 = new string[] { "Mc", "Fl" };
                                string[] arr字段名称 = new string[] { "名称", "费率" };
                                string str完整原因 = string.Empty;
                                for (int j = 0; j < arr比较字段.Length; j++)
                                {
                                    if (CommonUtils.CampareDecimalAndStringValue(根据属性名称获取属性值(xnCurr, arr比较字段[j]), 根据属性名称获取属性值(xntemp, arr比较字段[j])) != 0)//如果属性值不相等
                                    {
                                        str完整原因 += string.Format("{0}错误({1}->{2}) ", arr字段名称[j], 根据属性名称获取属性值(xntemp, arr比较字段[j]), 根据属性名称获取属性值(xnCurr, arr比较字段[j]));
                                        result = false;
                                    }
                                }

                                if (!string.IsNullOrEmpty(str完整原因))
                                {
                                    添加错误信息(str工程编号, "规费、税金明细", "符合性错误", "序号：" + xnCurr.Attributes["Xh"].Value, str完整原因);
                                }
                            }
                            break;
                        case "1.1":
                            xntemp = xnPreGcxx.SelectSingleNode("Gfsj/GfsjMx[@Xh=" + 转为XPath字符串(xnCurr.Attributes["Xh"].Value) + "]");

                            if (xntemp == null) //如果不存在
                            {
                                添加错误信息(str工程编号, "规费、税金明细", "符合性错误", "多" + xnCurr.Attributes["Xh"].Value, string.Format("规费、税金明细：{0}", xnCurr.Attributes["Mc"].Value));
                                result = false;
                            }
                            else if (xntemp != null)
                            {
                                string[] arr比较字段 = new string[] { "Mc", "Fl" };
                                string[] arr字段名称 = new string[] { "名称", "费率" };
                                string str完整原因 = string.Empty;
                                for (int j = 0; j < arr比较字段.Length; j++)
                                {
                                    if (CommonUtils.CampareDecimalAndStringValue(根据属性名称获取属性值(xnCurr, arr比较字段[j]), 根据属性名称获取属性值(xntemp, arr比较字段[j])) != 0)//如果属性值不相等
                                    {
                                        str完整原因 += string.Format("{0}错误({1}->{2}) ", arr字段名称[j], 根据属性名称获取属性值(xntemp, arr比较字段[j]), 根据属性名称获取属性值(xnCurr, arr比较字段[j]));
                                        result = false;
                                    }
                                }

                                if (!string.IsNullOrEmpty(str完整原因))
                                {
                                    添加错误信息(str工程编号, "规费、税金明细", "符合性错误", "序号：" + xnCurr.Attributes["Xh"].Value, str完整原因);
                                }
                            }
                            break;
                        case "1.2":
                            xntemp = xnPreGcxx.SelectSingleNode("Gfsj/GfsjMx[@Xh=" + 转为XPath字符串(xnCurr.Attributes["Xh"].Value) + "]");

                            if (xntemp == null) //如果不存在
                            {
                                添加错误信息(str工程编号, "规费、税金明细", "符合性错误", "多" + xnCurr.Attributes["Xh"].Value, string.Format("规费、税金明细：{0}", xnCurr.Attributes["Mc"].Value));
                                result = false;
                            }
                            else if (xntemp != null)
                            {
                                string[] arr比较字段 = new string[] { "Mc", "Fl" };
                                string[] arr字段名称 = new string[] { "名称", "费率" };
                                string str完整原因 = string.Empty;
                                for (int j = 0; j < arr比较字段.Length; j++)
                                {
                                    if (CommonUtils.CampareDecimalAndStringValue(根据属性名称获取属性值(xnCurr, arr比较字段[j]), 根据属性名称获取属性值(xntemp, arr比较字段[j])) != 0)//如果属性值不相等
                                    {
                                        str完整原因 += string.Format("{0}错误({1}->{2}) ", arr字段名称[j], 根据属性名称获取属性值(xntemp, arr比较字段[j]), 根据属性名称获取属性值(xnCurr, arr比较字段[j]));
                                        result = false;
                                    }
                                }

                                if (!string.IsNullOrEmpty(str完整原因))
                                {
                                    添加错误信息(str工程编号, "规费、税金明细", "符合性错误", "序号：" + xnCurr.Attributes["Xh"].Value, str完整原因);
                                }
                            }
                            break;
                        case "1.3":
                            xntemp = xnPreGcxx.SelectSingleNode("Gfsj/GfsjMx[@Xh=" + 转为XPath字符串(xnCurr.Attributes["Xh"].Value) + "]");

                            if (xntemp == null) //如果不存在
                            {
                                添加错误信息(str工程编号, "规费、税金明细", "符合性错误", "多" + xnCurr.Attributes["Xh"].Value, string.Format("规费、税金明细：{0}", xnCurr.Attributes["Mc"].Value));
                                result = false;
                            }
                            else if (xntemp != null)
                            {
                                string[] arr比较字段 = new string[] { "Mc", "Fl" };
                                string[] arr字段名称 = new string[] { "名称", "费率" };
                                string str完整原因 = string.Empty;
                                for (int j = 0; j < arr比较字段.Length; j++)
                                {
                                    if (CommonUtils.CampareDecimalAndStringValue(根据属性名称获取属性值(xnCurr, arr比较字段[j]), 根据属性名称获取属性值(xntemp, arr比较字段[j])) != 0)//如果属性值不相等
                                    {
                                        str完整原因 += string.Format("{0}错误({1}->{2}) ", arr字段名称[j], 根据属性名称获取属性值(xntemp, arr比较字段[j]), 根据属性名称获取属性值(xnCurr, arr比较字段[j]));
                                        result = false;
                                    }
                                }

                                if (!string.IsNullOrEmpty(str完整原因))
                                {
                                    添加错误信息(str工程编号, "规费、税金明细", "符合性错误", "序号：" + xnCurr.Attributes["Xh"].Value, str完整原因);
                                }
                            }
                            break;
                        case "2":
                            xntemp = xnPreGcxx.SelectSingleNode("Gfsj/GfsjMx[@Xh=" + 转为XPath字符串(xnCurr.Attributes["Xh"].Value) + "]");

                            if (xntemp == null) //如果不存在
                            {
                                添加错误信息(str工程编号, "规费、税金明细", "符合性错误", "多" + xnCurr.Attributes["Xh"].Value, string.Format("规费、税金明细：{0}", xnCurr.Attributes["Mc"].Value));
                                result = false;
                            }
                            else if (xntemp != null)
                            {
                                string[] arr比较字段 = new string[] { "Mc", "Fl" };
                                string[] arr字段名称 = new string[] { "名称", "费率" };
                                string str完整原因 = string.Empty;
                                for (int j = 0; j < arr比较字段.Length; j++)
                                {
                                    if (CommonUtils.CampareDecimalAndStringValue(根据属性名称获取属性值(xnCurr, arr比较字段[j]), 根据属性名称获取属性值(xntemp, arr比较字段[j])) != 0)//如果属性值不相等
                                    {
                                        str完整原因 += string.Format("{0}错误({1}->{2}) ", arr字段名称[j], 根据属性名称获取属性值(xntemp, arr比较字段[j]), 根据属性名称获取属性值(xnCurr, arr比较字段[j]));
                                        result = false;
                                    }
                                }

                                if (!string.IsNullOrEmpty(str完整原因))
                                {
                                    添加错误信息(str工程编号, "规费、税金明细", "符合性错误", "序号：" + xnCurr.Attributes["Xh"].Value, str完整原因);
                                }
                            }
                            break;
                    }
                }

                decimal dtotalFe = 0M;
                decimal dTemp1head = 0M;
                decimal d费率 = 0M;
                decimal d取费基数 = 0M;
                decimal d合计 = 0M;
                decimal d计算后的合计 = 0M;

                // Second pass over the same rows. The "1" row supplies the stated fee total (the
                // last such row wins), and every "1.1"–"1.3" row is recomputed and added up.
                foreach (XmlNode xn取费基数结点 in xnlCurrentGcxxs)
                {
                    switch (xn取费基数结点.Attributes["Fyxlb"].Value)
                    {
                        case "1":
                            dTemp1head = Convert.ToDecimal(xn取费基数结点.Attributes["Je"].Value);
                            break;
                        case "1.1":
                        case "1.2":
                        case "1.3":
                            dtotalFe += Convert.ToDecimal(xn取费基数结点.Attributes["Je"].Value);

                            // The rate is a percentage, so Fl 3.5 becomes 0.035. Missing Fl or
                            // Qfjs values convert from empty strings and throw.
                            d费率 = Convert.ToDecimal(根据属性名称获取属性值(xn取费基数结点, "Fl")) / 100;
                            d取费基数 = Convert.ToDecimal(根据属性名称获取属性值(xn取费基数结点, "Qfjs"));
                            d合计 = Convert.ToDecimal(根据属性名称获取属性值(xn取费基数结点, "Je"));

                            // Example: 0.035 × 10000 = 350.00, which must equal Je exactly after
                            // rounding to two places.
                            d计算后的合计 = d费率 * d取费基数;
                            d计算后的合计 = Math.Round(d计算后的合计, 2, MidpointRounding.AwayFromZero);

                            if (d合计 != d计算后的合计)
                            {
                                添加错误信息(str工程编号, "规费、税金明细", "计算错误", "序号：" + xn取费基数结点.Attributes["Xh"].Value, string.Format("{2}的金额({0})不等于取费基数×费率的值({1})", d合计, d计算后的合计, xn取费基数结点.Attributes["Mc"].Value));
                                result = false;
                            }

                            break;
                    }
                }

                // The sum of the sub-rows is compared with the "1" row without rounding, and the
                // message is keyed by the unit's Dwgcbh, which must exist.
                if (dtotalFe.Equals(dTemp1head) == false)
                {
                    添加错误信息(str工程编号, "规费、税金明细", "计算错误", "单位工程编号：" + xnGcxx.Attributes["Dwgcbh"].Value,
                        "规费计算合计错误");
                }
            }

            // Reverse pass: rows with the same five codes that exist in the original but have no
            // row with the same Xh in the submission are reported missing.
            XmlNodeList xnlPreItems = xnPreGcxx.SelectNodes("Gfsj/GfsjMx");
            if (xnlPreItems != null && xnlPreItems.Count > 0)
            {
                string itemtype = string.Empty;

                foreach (XmlNode xnprecurrent in xnlPreItems)
                {
                    itemtype = xnprecurrent.Attributes["Fyxlb"].Value;

                    switch (itemtype)
                    {
                        case "1":
                        case "1.1":
                        case "1.2":
                        case "1.3":
                        case "2":
                            if (xnGcxx.SelectSingleNode("Gfsj/GfsjMx[@Xh=" + 转为XPath字符串(xnprecurrent.Attributes["Xh"].Value) + "]") == null)
                            {
                                添加错误信息(str工程编号, "规费、税金明细", "符合性错误", "少" + xnprecurrent.Attributes["Xh"].Value, string.Format("规费、税金明细：{0}", xnprecurrent.Attributes["Mc"].Value));
                                result = false;
                            }

                            break;
                    }
                }
            }

            return result;
        }
        #endregion

        #region 验证发包人材料供应一览表
        /// <summary>
        /// 验证发包人材料供应一览表
        /// </summary>
        /// <param name="xnGcxx">单位工程节点</param>
        /// <param name="xnPreGcxx">原始文件的单位工程节点</param>
        /// <param name="str工程编号">工程编号</param>
        private void 验证发包人材料供应一览表(XmlNode xnGcxx, XmlNode xnPreGcxx, string str工程编号)
        {
            // Rows are matched on Clbh. Each matched row is compared on name, code, specification,
            // unit and unit price, with the original value shown first.
            XmlNodeList xnlCurrentFbrjsbybs = xnGcxx.SelectNodes("Fbrgycl/FbrgyclMx");

            XmlNode xn临时节点 = null;

            if (xnlCurrentFbrjsbybs != null && xnlCurrentFbrjsbybs.Count > 0)
            {
                #region
                foreach (XmlNode node in xnlCurrentFbrjsbybs)
                {
                    xn临时节点 = xnPreGcxx.SelectSingleNode("Fbrgycl/FbrgyclMx[@Clbh=" +
                            转为XPath字符串(node.Attributes["Clbh"].Value) + "]");

                    if (xn临时节点 == null)
                    {
                        添加错误信息(str工程编号, "发包人材料供应一览表", "符合性错误", "多" + node.Attributes["Clbh"].Value, string.Format("发包人材料供应一览表：{0}", node.Attributes["Mc"].Value));
                    }
                    else if (xn临时节点 != null)
                    {
                        string[] aryAttrs = new string[] { "Mc", "Clbh", "Ggxh", "Dw", "Dj" };
                        string[] aryLabels = new string[] { "名称", "材料编号", "规格型号", "单位", "单价" };
                        string item = string.Empty;
                        for (int i = 0; i < aryAttrs.Length; i++)
                        {
                            if (!CommonUtils.CompareStringValue(根据属性名称获取属性值(node, aryAttrs[i]), 根据属性名称获取属性值(xn临时节点, aryAttrs[i])))
                            {
                                item += string.Format("{0}错误({1}->{2}) ", aryLabels[i], 根据属性名称获取属性值(xn临时节点, aryAttrs[i]), 根据属性名称获取属性值(node, aryAttrs[i]));
                            }
                        }
                        if (!string.IsNullOrEmpty(item))
                        {
                            添加错误信息(str工程编号, "发包人材料供应一览表", "符合性错误", "材料编码：" + node.Attributes["Clbh"].Value, item);
                        }
                    }
                }
                #endregion
            }

            // Reverse pass: original rows whose Clbh is absent from the submission are reported as
            // 少.
            XmlNodeList xnlRketemp = xnPreGcxx.SelectNodes("Fbrgycl/FbrgyclMx");
            if (xnlRketemp != null && xnlRketemp.Count > 0)
            {
                foreach (XmlNode node in xnlRketemp)
                {
                    if (xnGcxx.SelectSingleNode("Fbrgycl/FbrgyclMx[@Clbh=" +
                            转为XPath字符串(node.Attributes["Clbh"].Value) + "]") == null)
                    {
                        添加错误信息(str工程编号, "发包人材料供应一览表", "符合性错误", "少" + node.Attributes["Clbh"].Value, string.Format("发包人材料供应一览表：{0}", node.Attributes["Mc"].Value));
                    }
                }
            }
        }

        /// <summary>
        /// 验证承包人供应材料明细表
        /// </summary>
        private void 验证承包人供应材料明细表(XmlNode xnGcxx, XmlNode xnPreGcxx, string str工程编号)
        {
            // Same scheme as the employer-supplied table, applied to Cbrgycl and comparing base
            // price and risk factor in place of unit price.
            XmlNodeList xnlCurrentCbrjsbybs = xnGcxx.SelectNodes("Cbrgycl/CbrgyclMx");

            XmlNode xn临时节点 = null;

            if (xnlCurrentCbrjsbybs != null && xnlCurrentCbrjsbybs.Count > 0)
            {
                #region
                foreach (XmlNode node in xnlCurrentCbrjsbybs)
                {
                    xn临时节点 = xnPreGcxx.SelectSingleNode("Cbrgycl/CbrgyclMx[@Clbh=" +
                            转为XPath字符串(node.Attributes["Clbh"].Value) + "]");

                    if (xn临时节点 == null)
                    {
                        添加错误信息(str工程编号, "承包人供应材料", "符合性错误", "多" + node.Attributes["Clbh"].Value, string.Format("承包人供应材料：{0}", node.Attributes["Mc"].Value));
                    }
                    else if (xn临时节点 != null)
                    {
                        // The six attribute names and six labels are paired by index, so both
                        // arrays must stay the same length and order.
                        string[] aryAttrs = new string[] { "Mc", "Clbh", "Ggxh", "Dw", "Jzdj", "Fxxs" };
                        string[] aryLabels = new string[] { "名称", "材料编号", "规格型号", "单位", "基础单价", "风险系数" };
                        string item = string.Empty;
                        for (int i = 0; i < aryAttrs.Length; i++)
                        {
                            if (!CommonUtils.CompareStringValue(根据属性名称获取属性值(node, aryAttrs[i]), 根据属性名称获取属性值(xn临时节点, aryAttrs[i])))
                            {
                                item += string.Format("{0}错误({1}->{2}) ", aryLabels[i], 根据属性名称获取属性值(xn临时节点, aryAttrs[i]), 根据属性名称获取属性值(node, aryAttrs[i]));
                            }
                        }
                        if (!string.IsNullOrEmpty(item))
                        {
                            添加错误信息(str工程编号, "承包人供应材料", "符合性错误", "材料编码：" + node.Attributes["Clbh"].Value, item);
                        }
                    }
                }
                #endregion
            }

            // Original contractor-material rows with no submitted row of the same Clbh are
            // reported as missing.
            XmlNodeList xnlPreCbrjsbybs = xnPreGcxx.SelectNodes("Cbrgycl/CbrgyclMx");
            if (xnlPreCbrjsbybs != null && xnlPreCbrjsbybs.Count > 0)
            {
                foreach (XmlNode node in xnlPreCbrjsbybs)
                {
                    if (xnGcxx.SelectSingleNode("Cbrgycl/CbrgyclMx[@Clbh=" +
                            转为XPath字符串(node.Attributes["Clbh"].Value) + "]") == null)
                    {
                        添加错误信息(str工程编号, "承包人供应材料", "符合性错误", "少" + node.Attributes["Clbh"].Value, string.Format("承包人供应材料：{0}", node.Attributes["Mc"].Value));
                    }
                }
            }
        }
        #endregion

        #region 验证发包人材料供应
        /// <summary>
        /// 验证发包人供应材料与人材机汇总明细的一致性
        /// </summary>
        /// <param name="xnGcxx">单位工程节点</param>
        /// <param name="str工程编号">工程编号</param>
        private void 验证发包人材料供应(XmlNode xnGcxx, string str工程编号)
        {
            // The indexer returns the first child element named Rcjhz. Without one, or if it is
            // empty, neither check runs.
            XmlNode xnRcjhz = xnGcxx["Rcjhz"];
            if (xnRcjhz == null || xnRcjhz.ChildNodes.Count == 0)
            {
                return;
            }

            List<string> lstRcjId = new List<string>();
            // Every child of the summary must carry RcjId and Mc. Each repeat of an ID after its
            // first appearance adds one duplicate error.
            foreach (XmlNode xn in xnRcjhz.ChildNodes)
            {
                if (lstRcjId.Contains(xn.Attributes["RcjId"].Value))
                {
                    添加错误信息(str工程编号, "人材机汇总明细", "符合性错误", xn.Attributes["Mc"].Value, string.Format("人材机汇总明细中存在重复的项【RcjId='{0}'】", xn.Attributes["RcjId"].Value));
                }
                else
                {
                    lstRcjId.Add(xn.Attributes["RcjId"].Value);
                }
            }

            // Without supplier materials, only the duplicate check on the summary runs.
            XmlNode xnFbrgycl = xnGcxx["Fbrgycl"];
            if (xnFbrgycl == null || xnFbrgycl.ChildNodes.Count == 0)
            {
                return;
            }

            // The same list is reused to detect duplicate IDs among the supplier materials.
            lstRcjId.Clear();
            foreach (XmlNode xn in xnFbrgycl.ChildNodes)
            {
                if (lstRcjId.Contains(xn.Attributes["RcjId"].Value))
                {
                    添加错误信息(str工程编号, "发包人供应材料", "符合性错误", xn.Attributes["Mc"].Value, string.Format("发包人供应材料中存在重复的项【RcjId='{0}'】", xn.Attributes["RcjId"].Value));
                }
                else
                {
                    lstRcjId.Add(xn.Attributes["RcjId"].Value);
                }

                // Each supplier material must match a summary row by RcjId, and its unit,
                // quantity, price and total are then compared.
                XmlNode xn汇总项 = xnRcjhz.SelectSingleNode("RcjhzMx[@RcjId=" + 转为XPath字符串(xn.Attributes["RcjId"].Value) + "]");
                if (xn汇总项 == null)
                {
                    添加错误信息(str工程编号, "发包人供应材料", "符合性错误", xn.Attributes["Mc"].Value, string.Format("发包人供应材料【{1}】在人材机汇总明细中不存在【RcjId='{0}'】", xn.Attributes["RcjId"].Value, xn.Attributes["Mc"].Value));
                }
                else
                {
                    // These comparisons are exact string equality, so "1.0" and "1.00" count as
                    // different. The message shows the supplier value first and the summary value
                    // second.
                    if (!xn汇总项.Attributes["Dw"].Value.Equals(xn.Attributes["Dw"].Value))
                    {
                        添加错误信息(str工程编号, "发包人供应材料", "符合性错误", xn.Attributes["Mc"].Value, string.Format("发包人供应材料单位与人材机汇总表单位不一致（{0}->{1}）", xn.Attributes["Dw"].Value, xn汇总项.Attributes["Dw"].Value));
                    }
                    if (!xn汇总项.Attributes["Sl"].Value.Equals(xn.Attributes["Sl"].Value))
                    {
                        添加错误信息(str工程编号, "发包人供应材料", "符合性错误", xn.Attributes["Mc"].Value, string.Format("发包人供应材料数量与人材机汇总表数量不一致（{0}->{1}）", xn.Attributes["Sl"].Value, xn汇总项.Attributes["Sl"].Value));
                    }
                    if (!xn汇总项.Attributes["Dj"].Value.Equals(xn.Attributes["Dj"].Value))
                    {
                        添加错误信息(str工程编号, "发包人供应材料", "符合性错误", xn.Attributes["Mc"].Value, string.Format("发包人供应材料单价与人材机汇总表单价不一致（{0}->{1}）", xn.Attributes["Dj"].Value, xn汇总项.Attributes["Dj"].Value));
                    }
                    if (!xn汇总项.Attributes["Hj"].Value.Equals(xn.Attributes["Hj"].Value))
                    {
                        添加错误信息(str工程编号, "发包人供应材料", "符合性错误", xn.Attributes["Mc"].Value, string.Format("发包人供应材料合价与人材机汇总表合价不一致（{0}->{1}）", xn.Attributes["Hj"].Value, xn汇总项.Attributes["Hj"].Value));
                    }
                }
            }
        }
        #endregion

        #region 验证单位工程费汇总表
        /// <summary>
        /// 验证单位工程费汇总表
        /// </summary>
        /// <param name="xnFywj">费用文件节点</param>
        /// <param name="str工程编号">工程编号</param>
        private bool 验证单位工程费汇总表(XmlNode xnFywj, string str工程编号)
        {
            bool result = true;

            // A missing fee table is reported and returns false, which makes the entry point skip
            // the rest of the unit's arithmetic checks.
            if (xnFywj == null)
            {
                添加错误信息(str工程编号, "单位工程费汇总表", "符合错误", "单位工程费汇总表", "单位工程费汇总表节点为空");
                return false;
            }

            decimal dZanGuInputTemp = 0M;
            decimal dZanGuTemp = 0M;
            decimal decCountTotal = 0M;
            decimal decTotal = 0M;
            // Enumerating the node visits its child nodes. Every child must carry Fyxlb, and the
            // rows used below also need Zgj.
            foreach (XmlNode xn in xnFywj)
            {
                // The Fyxlb "6" row is the total row: its Zgj is the stated provisional total and
                // its Je the stated unit cost.
                if (xn.Attributes["Fyxlb"].Value == "6")
                {
                    dZanGuInputTemp = Convert.ToDecimal(xn.Attributes["Zgj"].Value);
                    decCountTotal = Convert.ToDecimal(xn.Attributes["Je"].Value);
                }
                else if (xn.Attributes["Fyxlb"].Value.Length == 1) //暂估
                {
                    // Other single-character codes such as "1" or "7" add their Zgj to the
                    // computed provisional total. Dotted codes like "2.2" are skipped so that
                    // sub-rows are not counted twice.
                    dZanGuTemp += Convert.ToDecimal(xn.Attributes["Zgj"].Value);
                }
            }

            // The provisional totals are compared exactly, without rounding.
            if (dZanGuInputTemp != dZanGuTemp)
            {
                添加错误信息(str工程编号, "单位工程费汇总表", "计算错误", "单位工程费汇总表", string.Format("暂估价各分项合计与汇总不相等【暂估价各分项合计：{0}-->暂估价汇总：{1}】", dZanGuTemp, dZanGuInputTemp));
                result = false;
            }

            // The stated Je must equal the recomputed cost: rows 1–5 and 7, minus the adjusted
            // supplier materials.
            decTotal = 获取单位工程费用合计(xnFywj);

            if (decCountTotal != decTotal)
            {
                添加错误信息(str工程编号, "单位工程费汇总表", "计算错误", "单位工程费汇总表", string.Format("单位工程费用合计与工程造价总价不相等【单位工程费用合计：{0}-->工程造价总价：{1}】", decTotal, decCountTotal));
                result = false;
            }

            return result;
        }
        #endregion

        #region 验证材料暂估价格
        /// <summary>
        /// 验证材料暂估价格
        /// </summary>
        /// <param name="xnGcxx">单位工程节点</param>
        /// <param name="xnPreGcxx">原始文件的单位工程节点</param>
        /// <param name="str工程编号">工程编号</param>
        private bool 验证材料暂估价格(XmlNode xnGcxx, XmlNode xnPreGcxx, string str工程编号)
        {
            bool result = true;

            XmlNodeList xnlCurrGcxxs = xnGcxx.SelectNodes("Clzg/ClzgMx");

            XmlNode xn临时节点 = null;

            if (xnlCurrGcxxs != null && xnlCurrGcxxs.Count > 0)
            {
                foreach (XmlNode node in xnlCurrGcxxs)
                {
                    // Provisional material rows are matched on Clbh, with every submitted row
                    // needing Clbh and Mc attributes.
                    xn临时节点 = xnPreGcxx.SelectSingleNode("Clzg/ClzgMx[@Clbh=" + 转为XPath字符串(node.Attributes["Clbh"].Value) + "]");

                    if (xn临时节点 == null) //如果不存在
                    {
                        添加错误信息(str工程编号, "材料暂估价格", "符合性错误", "多" + node.Attributes["Clbh"].Value, "材料暂估价格：" + node.Attributes["Mc"].Value);
                        result = false;
                    }
                    else if (xn临时节点 != null)
                    {
                        string[] arr比较字段 = new string[] { "Mc", "Ggxh", "Dw" };
                        string[] arr字段名称 = new string[] { "名称", "型号规格", "单位" };
                        string str完整原因 = string.Empty;
                        for (int j = 0; j < arr比较字段.Length; j++)
                        {
                            // Unlike most comparisons here, these use plain string inequality, so
                            // any difference in spelling or number format is reported.
                            if (根据属性名称获取属性值(node, arr比较字段[j]) != 根据属性名称获取属性值(xn临时节点, arr比较字段[j]))//如果属性值不相等
                            {
                                str完整原因 += string.Format("{0}错误({1}->{2}) ", arr字段名称[j], 根据属性名称获取属性值(xn临时节点, arr比较字段[j]), 根据属性名称获取属性值(node, arr比较字段[j]));
                                result = false;
                            }
                        }

                        if (!string.IsNullOrEmpty(str完整原因))
                        {
                            添加错误信息(str工程编号, "材料暂估价格", "符合性错误", "材料编码：" + node.Attributes["Clbh"].Value, str完整原因);
                        }
                    }
                }
            }

            // Reverse pass: original material rows with no submitted row of the same Clbh are
            // reported missing and clear result.
            XmlNodeList xnlPreGcxxs = xnPreGcxx.SelectNodes("Clzg/ClzgMx");
            if (xnlPreGcxxs != null && xnlPreGcxxs.Count > 0)
            {
                foreach (XmlNode node in xnlPreGcxxs)
                {
                    if (xnGcxx.SelectSingleNode("Clzg/ClzgMx[@Clbh=" + 转为XPath字符串(node.Attributes["Clbh"].Value) + "]") == null)
                    {
                        添加错误信息(str工程编号, "材料暂估价格", "符合性错误", "少" + node.Attributes["Clbh"].Value, "材料暂估价格：" + node.Attributes["Mc"].Value);
                        result = false;
                    }
                }
            }

            return result;
        }
        #endregion

        #region 验证措施项目清单
        /// <summary>
        /// Compares the fixed-price (ZjCs) and unit-price (DjCs) measure rows with the original,
        /// matched on Bm, in both directions.
        /// </summary>
        private bool 验证措施项目清单2013(XmlNode xnGcxx, XmlNode xnPreGcxx, string str工程编号)
        {
            bool result = true;

            XmlNodeList xnlCurrent = xnGcxx.SelectNodes("Csxm/ZjCs/ZjCsMx");
            XmlNodeList xnlPre;
            if (xnlCurrent != null && xnlCurrent.Count > 0)
            {
                foreach (XmlNode xn in xnlCurrent)
                {
                    // Each submitted row must carry Bm and Mc. The first original row with the
                    // same Bm is used as the counterpart.
                    XmlNode xncurrent = xnPreGcxx.SelectSingleNode("Csxm/ZjCs/ZjCsMx[@Bm=" + 转为XPath字符串(xn.Attributes["Bm"].Value) + "]");

                    if (xncurrent == null) //如果不存在
                    {
                        添加错误信息(str工程编号, "总价措施", "符合性错误", "多" + xn.Attributes["Bm"].Value, string.Format("总价措施名称：{0}", xn.Attributes["Mc"].Value));
                        result = false;
                    }
                    else if (xncurrent != null)
                    {
                        string[] arr比较字段 = new string[] { "Mc", "Fl" };
                        string[] arr字段名称 = new string[] { "名称", "费率" };
                        string str完整原因 = string.Empty;
                        for (int j = 0; j < arr比较字段.Length; j++)
                        {
                            // Only index 0 (Mc) passes the j != 1 test, so the name is the one
                            // field compared for fixed-price rows.
                            if (j != 1)
                            {
                                if (xn.Attributes["Xmlb"].Value == "1" || j == 0)
                                {
                                    if (根据属性名称获取属性值(xn, arr比较字段[j]) != 根据属性名称获取属性值(xncurrent, arr比较字段[j]))//如果属性值不相等
                                    {
                                        str完整原因 += string.Format("{0}错误({1}->{2}) ", arr字段名称[j], 根据属性名称获取属性值(xncurrent, arr比较字段[j]), 根据属性名称获取属性值(xn, arr比较字段[j]));
                                        result = false;
                                    }
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(str完整原因))
                        {
                            添加错误信息(str工程编号, "总价措施", "符合性错误", "措施编码：" + xn.Attributes["Bm"].Value, str完整原因);
                        }
                    }

                }
            }

            //单价措施项目清单2013
            xnlCurrent = xnGcxx.SelectNodes("Csxm/DjCs/DjCsMx");
            // Unit-price rows are matched on Bm and compared on name, features, unit and quantity
            // as exact strings.
            if (xnlCurrent != null && xnlCurrent.Count > 0)
            {
                foreach (XmlNode xn in xnlCurrent)
                {
                    XmlNode xncurrent = xnPreGcxx.SelectSingleNode("Csxm/DjCs/DjCsMx[@Bm=" + 转为XPath字符串(xn.Attributes["Bm"].Value) + "]");

                    if (xncurrent == null) //如果不存在
                    {
                        添加错误信息(str工程编号, "单价措施", "符合性错误", "多" + xn.Attributes["Bm"].Value, string.Format("单价措施名称：{0}", xn.Attributes["Mc"].Value));
                        result = false;
                    }
                    else if (xncurrent != null)
                    {
                        string[] arr比较字段 = new string[] { "Mc", "Xmtz", "Dw", "Sl" };
                        string[] arr字段名称 = new string[] { "名称", "项目特征", "单位", "数量" };
                        string str完整原因 = string.Empty;

                        for (int j = 0; j < arr比较字段.Length; j++)
                        {
                            if (根据属性名称获取属性值(xn, arr比较字段[j]) != 根据属性名称获取属性值(xncurrent, arr比较字段[j]))//如果属性值不相等
                            {
                                str完整原因 += string.Format("{0}错误({1}->{2}) ", arr字段名称[j], 根据属性名称获取属性值(xncurrent, arr比较字段[j]), 根据属性名称获取属性值(xn, arr比较字段[j]));
                                result = false;
                            }
                        }

                        if (!string.IsNullOrEmpty(str完整原因))
                        {
                            添加错误信息(str工程编号, "单价措施", "符合性错误", "编码：" + xn.Attributes["Bm"].Value, str完整原因);
                        }
                    }
                }
            }

            // Reverse passes for both measure kinds: original rows whose Bm is absent from the
            // submission are reported as 少.
            xnlPre = xnPreGcxx.SelectNodes("Csxm/ZjCs/ZjCsMx");
            if (xnlPre != null && xnlPre.Count > 0)
            {
                foreach (XmlNode xn in xnlPre)
                {
                    if (xnGcxx.SelectSingleNode("Csxm/ZjCs/ZjCsMx[@Bm=" + 转为XPath字符串(xn.Attributes["Bm"].Value) + "]") == null)
                    {
                        添加错误信息(str工程编号, "总价措施", "符合性错误", "少" + xn.Attributes["Bm"].Value, string.Format("总价措施名称：{0}", xn.Attributes["Mc"].Value));
                        result = false;
                    }
                }
            }

            xnlPre = xnPreGcxx.SelectNodes("Csxm/DjCs/DjCsMx");
            if (xnlPre != null && xnlPre.Count > 0)
            {
                foreach (XmlNode xn in xnlPre)
                {
                    if (xnGcxx.SelectSingleNode("Csxm/DjCs/DjCsMx[@Bm=" + 转为XPath字符串(xn.Attributes["Bm"].Value) + "]") == null)
                    {
                        添加错误信息(str工程编号, "单价措施", "符合性错误", "少" + xn.Attributes["Bm"].Value, string.Format("单价措施名称：{0}", xn.Attributes["Mc"].Value));
                        result = false;
                    }
                }
            }
            return result;
        }
        #endregion

        #region 验证分部分项工程量清单
        /// <summary>
        /// 验证分部分项工程量清单
        /// </summary>
        /// <param name="xnGcxx">单位工程节点</param>
        /// <param name="xnPreGcxx">原始文件的单位工程节点</param>
        /// <param name="str工程编号">工程编号</param>
        private bool 验证分部分项工程量清单(XmlNode xnGcxx, XmlNode xnPreGcxx, string str工程编号)
        {
            bool result = true;

            // The union collects items directly under Qdxm and one level under QdBt, in document
            // order.
            XmlNodeList xnlCurrent = xnGcxx.SelectNodes("Qdxm/Qdmx | Qdxm/QdBt/Qdmx");
            XmlNodeList xnlPre = xnPreGcxx.SelectNodes("Qdxm/Qdmx | Qdxm/QdBt/Qdmx");

            string[] arrQdAttr = new string[] { "Mc", "Xmtz", "Dw", "Sl" };
            string[] arrAttrLables = new string[] { "名称", "项目特征", "单位", "数量" };

            string item = string.Empty;

            if (xnlCurrent != null && xnlCurrent.Count > 0)
            {
                foreach (XmlNode xn in xnlCurrent)
                {
                    XmlNode xncurrent = null;
                    // If the original has no items, the lookup is skipped, so every submitted item
                    // is reported as 多.
                    if (xnlPre != null && xnlPre.Count > 0)
                    {
                        // Matching is on Qdbm at either nesting level. When a code repeats, the
                        // first match in document order is used.
                        xncurrent = xnPreGcxx.SelectSingleNode("Qdxm/Qdmx[@Qdbm=" + 转为XPath字符串(xn.Attributes["Qdbm"].Value) + "] | Qdxm/QdBt/Qdmx[@Qdbm=" + 转为XPath字符串(xn.Attributes["Qdbm"].Value) + "]");
                    }
                    if (xncurrent == null) //如果不存在
                    {
                        添加错误信息(str工程编号, "分部分项清单", "符合性错误", "多" + xn.Attributes["Qdbm"].Value, string.Format("分部分项清单：{0}", xn.Attributes["Mc"].Value));
                        result = false;
                    }
                    else
                    {
                        item = string.Empty;
                        for (int i = 0; i < arrQdAttr.Length; i++)
                        {
                            // Both values are first passed through CommonUtils.ClearInCorrentChar
                            // and then compared. A nonzero result counts as a difference.
                            if (CommonUtils.CampareDecimalAndStringValue(CommonUtils.ClearInCorrentChar(根据属性名称获取属性值(xn, arrQdAttr[i])),CommonUtils.ClearInCorrentChar(根据属性名称获取属性值(xncurrent, arrQdAttr[i]))) != 0)
                            {
                                // Here the submitted value is printed before the original value,
                                // the reverse of most other messages in this class.
                                item += string.Format("{0}错误({1}->{2}) ", arrAttrLables[i],
                                    根据属性名称获取属性值(xn, arrQdAttr[i]), 根据属性名称获取属性值(xncurrent, arrQdAttr[i]));
                                result = false;
                            }
                        }
                        if (!string.IsNullOrEmpty(item))
                        {
                            添加错误信息(str工程编号, "分部分项清单", "符合性错误", "清单编码：" + xn.Attributes["Qdbm"].Value + " | 序号：" + xn.Attributes["Xh"].Value, item);
                        }
                    }
                }
            }

            if (xnlPre != null && xnlPre.Count > 0)
            {
                foreach (XmlNode xn in xnlPre)
                {
                    XmlNode xncurrent = null;
                    // If the submission has no items, every original item is reported as 少.
                    if (xnlCurrent != null && xnlCurrent.Count > 0)
                    {
                        xncurrent =
                             xnGcxx.SelectSingleNode("Qdxm/Qdmx[@Qdbm=" + 转为XPath字符串(xn.Attributes["Qdbm"].Value) + "] | Qdxm/QdBt/Qdmx[@Qdbm=" + 转为XPath字符串(xn.Attributes["Qdbm"].Value) + "]");
                    }
                    if (xncurrent == null)
                    {
                        添加错误信息(str工程编号, "分部分项清单", "符合性错误", "少" + xn.Attributes["Qdbm"].Value, string.Format("分部分项清单：{0}", xn.Attributes["Mc"].Value));
                        result = false;
                    }
                }
            }

            return result;
        }
        #endregion

        #region 验证暂估材料价格合价
        /// <summary>
        /// 验证暂估材料价格合价
        /// </summary>
        /// <param name="xnGcxx">单位工程节点</param>
        /// <param name="str工程编号">工程编号</param>
        private bool 验证暂估材料价格合价(XmlNode xnGcxx, string str工程编号)
        {
            bool result = true;

            // A temporary table maps each provisional material's RcjId to its unit price, so that
            // the materials used inside item and measure rows can be priced.
            DataTable dt暂估材料新建 = new DataTable(); //生成临时暂估材料表

            string str序号 = string.Empty;
            string str清单编码 = string.Empty;
            decimal decQuantity = 0M; //定额数量
            decimal dPrice = 0M;
            decimal d合价 = 0M; //投标报价合价
            decimal d价格 = 0M; //暂估价格
            string filter = string.Empty;

            XmlNodeList xnl新建临时暂定 = xnGcxx.SelectNodes("Clzg/ClzgMx");

            // Columns are created only when there is at least one provisional material. With none,
            // every lookup below fails.
            if (xnl新建临时暂定 != null && xnl新建临时暂定.Count > 0)
            {
                //创建临时汇总表
                dt暂估材料新建.Columns.Add("RcjId");
                dt暂估材料新建.Columns.Add("Clbh");
                dt暂估材料新建.Columns.Add("Dj");
                foreach (XmlNode item in xnl新建临时暂定)
                {
                    DataRow dataRow = dt暂估材料新建.NewRow();

                    dataRow["RcjId"] = 根据属性名称获取属性值(item, "RcjId");
                    dataRow["Clbh"] = 根据属性名称获取属性值(item, "Clbh");
                    dataRow["Dj"] = 根据属性名称获取属性值(item, "Dj");

                    dt暂估材料新建.Rows.Add(dataRow);
                    dt暂估材料新建.AcceptChanges();
                }
            }

            // Each item row's resource lines (Qdxrcjhl/QdxrcjhlMx) are scanned for materials
            // flagged as provisional.
            XmlNodeList xnlCachQd = xnGcxx.SelectNodes("Qdxm/Qdmx | Qdxm/QdBt/Qdmx");

            if (xnlCachQd != null && xnlCachQd.Count > 0)
            {
                foreach (XmlNode xn in xnlCachQd)
                {
                    str序号 = 根据属性名称获取属性值(xn, "Xh");
                    str清单编码 = 根据属性名称获取属性值(xn, "Qdbm");

                    XmlNodeList xnlcachqdxrjhl = xn.SelectNodes("Qdxrcjhl/QdxrcjhlMx");

                    if (xnlcachqdxrjhl != null && xnlcachqdxrjhl.Count > 0)
                    {
                        foreach (XmlNode node in xnlcachqdxrjhl) //获取模板中所有的暂估材料
                        {
                            // Only lines whose Zgjbz reads "true", in any letter case, are
                            // checked.
                            if (根据属性名称获取属性值(node, "Zgjbz").ToLower() == "true")
                            {
                                decQuantity = Convert.ToDecimal(根据属性名称获取属性值(node, "Rcjhl"));

                                // Apostrophes are doubled for the DataTable filter syntax, for
                                // example RcjId a'b becomes RcjId='a''b'.
                                filter = "RcjId='" + 根据属性名称获取属性值(node, "RcjId").Replace("'", "''") + "'";

                                // If no row matches, indexing the empty result throws; the catch
                                // then sets the price to zero and records a missing-ID error.
                                try
                                {
                                    d价格 = Convert.ToDecimal(dt暂估材料新建.Select(filter)[0]["Dj"]);
                                }
                                catch
                                {
                                    d价格 = 0M;
                                    添加错误信息(str工程编号, "暂估材料", "计算错误", "序号：" + str序号 + " | 清单编码：" + 
                                        str清单编码 + " | 人材机ID：" + 根据属性名称获取属性值(node, "RcjId"), "不存在此ID的暂估材料");
                                    result = false;
                                }

                                //如果存在则相乘
                                dPrice = Convert.ToDecimal(根据属性名称获取属性值(node, "Rcjhj"));

                                // Example: content 2.5 × price 40.123 = 100.3075, rounded to
                                // 100.31, which Rcjhj must equal exactly.
                                d合价 = decQuantity * d价格;

                                d合价 = Math.Round(d合价, 2, MidpointRounding.AwayFromZero);

                                if (dPrice != d合价)
                                {
                                    添加错误信息(str工程编号, "暂估材料价格", "计算错误", "序号：" + str序号 + " | 清单编码：" + 
                                        str清单编码 + " | 人材机ID：" + 根据属性名称获取属性值(node, "RcjId").ToString(),
                                        string.Format("分部分项人材机含量明细合价({0})不等于暂估材料单价×人材机含量的值({1})", dPrice, d合价));
                                    result = false;
                                }
                            }
                        }
                    }
                }
            }

            //措施清单暂估材料
            XmlNodeList xnl暂估价临时 = xnGcxx.SelectNodes("Csxm/DjCs/DjCsMx");
            if (xnl暂估价临时 != null && xnl暂估价临时.Count > 0)
            {
                foreach (XmlNode xn in xnl暂估价临时)
                {
                    str序号 = 根据属性名称获取属性值(xn, "Xh");

                    // Measure rows are priced the same way, but only one nesting level
                    // (DjCs/DjCsMx) is scanned.
                    XmlNodeList xnlQdxrjhl = xn.SelectNodes("Csxrcjhl/CsxrcjhlMx");
                    if (xnlQdxrjhl != null && xnlQdxrjhl.Count > 0)
                    {
                        foreach (XmlNode node in xnlQdxrjhl)
                        {
                            if (根据属性名称获取属性值(node, "Zgjbz").ToLower() == "true")
                            {
                                decQuantity = Convert.ToDecimal(根据属性名称获取属性值(node, "Rcjhl"));

                                filter = "RcjId='" + 根据属性名称获取属性值(node, "RcjId").Replace("'", "''") + "'";

                                // Here a failed lookup adds no missing-ID error, and d价格 keeps
                                // whatever value it last held.
                                try
                                {
                                    d价格 = Convert.ToDecimal(dt暂估材料新建.Select(filter)[0]["Dj"]);
                                }
                                catch { }

                                dPrice = Convert.ToDecimal(根据属性名称获取属性值(node, "Rcjhj"));

                                d合价 = decQuantity * d价格;

                                d合价 = Math.Round(d合价, 2, MidpointRounding.AwayFromZero);

                                if (dPrice != d合价)
                                {
                                    添加错误信息(str工程编号, "暂估材料价格", "计算错误", "序号：" + str序号 + "|人材机ID：" + 根据属性名称获取属性值(node, "RcjId"),
                                        string.Format("措施项人材机含量明细明细合价({0})不等于暂估材料单价×人材机含量的值({1})", dPrice, d合价));
                                    result = false;
                                }
                            }
                        }
                    }
                }
            }

            // The temporary table is emptied and disposed once both passes are done.
            dt暂估材料新建.Clear();
            dt暂估材料新建.Dispose();
            return result;
        }
        #endregion

        #region 验证分部分项清单明细合价
        /// <summary>
        /// 验证分部分项清单明细合价
        /// </summary>
        /// <param name="xnGcxx">单位工程节点</param>
        /// <param name="str工程编号">工程编号</param>
        private bool 验证分部分项清单明细合价(XmlNode xnGcxx, string str工程编号)
        {
            bool result = true;

            string str序号 = string.Empty;
            string str清单编码 = string.Empty;

            decimal d工程量 = 0M;
            decimal d单价 = 0M;
            decimal d合价 = 0M;
            decimal d合价合计 = 0M;

            // Each item's Zhhj must equal Sl × Zhdj rounded to two places.
            XmlNodeList xnlQdxms = xnGcxx.SelectNodes("Qdxm/Qdmx | Qdxm/QdBt/Qdmx");
            if (xnlQdxms != null && xnlQdxms.Count > 0)
            {
                foreach (XmlNode xn in xnlQdxms)
                {
                    str序号 = 根据属性名称获取属性值(xn, "Xh");
                    str清单编码 = 根据属性名称获取属性值(xn, "Qdbm");

                    //获取数量
                    decimal.TryParse(根据属性名称获取属性值(xn, "Sl"), out d工程量);
                    // TryParse leaves zero on failure, so a missing or non-numeric value counts as
                    // 0 instead of throwing.
                    decimal.TryParse(根据属性名称获取属性值(xn, "Zhdj"), out d单价);
                    //获取合价
                    decimal.TryParse(根据属性名称获取属性值(xn, "Zhhj"), out d合价合计);

                    // Example: 12.5 × 80.04 = 1000.50; a stored Zhhj of 1000.5 compares equal
                    // because decimal equality ignores trailing zeros.
                    d合价 = d工程量 * d单价;

                    d合价 = Math.Round(d合价, 2, MidpointRounding.AwayFromZero);

                    if (d合价合计 != d合价)
                    {
                        添加错误信息(str工程编号, "分部分项清单明细合价", "计算错误", "序号：" + str序号 + " | 清单编码：" + str清单编码,
                             string.Format("分部分项清单明细合价({0})不等于单价×数量的值({1})", d合价合计, d合价));
                        result = false;
                    }
                }
            }

            return result;
        }
        #endregion

        #region 验证总价措施明细合价
        /// <summary>
        /// 验证总价措施明细合价
        /// </summary>
        /// <param name="xnGcxx">单位工程节点</param>
        /// <param name="str工程编号">工程编号</param>
        private bool 验证总价措施明细合价(XmlNode xnGcxx, string str工程编号)
        {
            bool result = true;
            string str序号 = string.Empty;
            decimal d费率 = 0M;
            decimal d取费基数 = 0M;
            decimal d合价 = 0M;
            decimal d计算后合价 = 0M;

            decimal dTotalFee = 0M; //总价措施费合计

            // Fixed-price measure rows are checked one by one, and their amounts are added up to
            // compare with the Fyxlb='2.2' fee row.
            XmlNodeList xnlCsxmMx = xnGcxx.SelectNodes("Csxm/ZjCs/ZjCsMx");

            if (xnlCsxmMx != null && xnlCsxmMx.Count > 0)
            {
                decimal d安全文明费 = 0M;

                foreach (XmlNode xn in xnlCsxmMx)
                {
                    string str费率类型 = 根据属性名称获取属性值(xn, "Xmlb");
                    switch (str费率类型)
                    {
                        // Xmlb "0" rows must satisfy Je = Fl/100 × Js rounded; for example 2 % of
                        // 50000 is 1000.00.
                        case "0":
                            {
                                str序号 = 根据属性名称获取属性值(xn, "Xh");
                                d费率 = Convert.ToDecimal(根据属性名称获取属性值(xn, "Fl")) / 100;
                                d取费基数 = Convert.ToDecimal(根据属性名称获取属性值(xn, "Js"));
                                d合价 = Convert.ToDecimal(根据属性名称获取属性值(xn, "Je"));

                                d计算后合价 = d费率 * d取费基数;
                                d计算后合价 = Math.Round(d计算后合价, 2, MidpointRounding.AwayFromZero);

                                if (d合价 != d计算后合价)
                                {
                                    添加错误信息(str工程编号, "总价措施明细合价", "计算错误", "序号：" + str序号,
                                      string.Format("总价措施明细合价({0})不等于计算基数×费率的值({1})", d合价, d计算后合价));
                                    result = false;
                                }

                                dTotalFee += d合价;
                            }
                            break;
                        // A "1" row contributes its own Je to the total, while its sub-rows ("1.1"
                        // and "1.2" anywhere in ZjCs) are only recomputed, never added.
                        case "1":
                            d安全文明费 = Convert.ToDecimal(根据属性名称获取属性值(xn, "Je"));
                            Convert.ToDecimal(根据属性名称获取属性值(xn, "Js"));
                            Convert.ToDecimal(根据属性名称获取属性值(xn, "Fl"));

                            //逐项核对安全文明施工费的下级子项
                            foreach (XmlNode node in xnGcxx.SelectNodes("Csxm/ZjCs/ZjCsMx[@Xmlb = '1.1' or @Xmlb = '1.2']"))
                            {
                                // Each sub-row is checked with the same rule, Je = Fl/100 × Js
                                // rounded to two places.
                                str序号 = 根据属性名称获取属性值(node, "Xh");
                                d费率 = Convert.ToDecimal(根据属性名称获取属性值(node, "Fl")) / 100;
                                d取费基数 = Convert.ToDecimal(根据属性名称获取属性值(node, "Js"));
                                d合价 = Convert.ToDecimal(根据属性名称获取属性值(node, "Je"));

                                d计算后合价 = d费率 * d取费基数;
                                d计算后合价 = Math.Round(d计算后合价, 2, MidpointRounding.AwayFromZero);

                                if (d合价 != d计算后合价)
                                {
                                    添加错误信息(str工程编号, "总价措施明细合价", "计算错误", "序号：" + str序号,
                                        string.Format("安全文明费明细({0})不等于计算基数×费率的值({1})", d合价, d计算后合价));
                                    result = false;
                                }
                            }

                            // Other Xmlb values, including the dotted sub-rows, add nothing to the
                            // total.
                            dTotalFee += d安全文明费;
                            break;
                    }
                }
            }

            decimal dTemp2Head = 0M;
            // The stated total comes from the unit's Fywj row with Fyxlb '2.2'; without that row
            // it is zero.
            XmlNode node1 = xnGcxx.SelectSingleNode("Fywj/FywjMx[@Fyxlb='2.2']");
            if (node1 != null)
            {
                dTemp2Head = Convert.ToDecimal(node1.Attributes["Je"].Value);
            }

            // Example: a "0" row of 500 and a "1" row of 1200 give 1700, which must equal the
            // '2.2' amount exactly.
            if (dTemp2Head.CompareTo(dTotalFee) != 0)
            {
                添加错误信息(str工程编号, "总价措施明细合价", "计算错误", "总价措施项目费", "总价措施项目费("
                    + dTemp2Head
                    + ")不等于总价措施明细金额之和("
                    + dTotalFee
                    + ")");
                result = false;
            }

            return result;
        }
        #endregion

        #region 验证单价措施明细合价
        /// <summary>
        /// 验证单价措施明细合价2013
        /// </summary>
        /// <param name="xnGcxx">单位工程节点</param>
        /// <param name="str工程编号">工程编号</param>
        private bool 验证单价措施明细合价(XmlNode xnGcxx, string str工程编号)
        {
            bool result = true;

            // Each unit-price measure row's Zhhj must equal Sl × Zhdj; unparsable values count as
            // zero.
            XmlNodeList xnlDjcsmx = xnGcxx.SelectNodes("Csxm/DjCs/DjCsMx");

            string str序号 = string.Empty;
            decimal d数量 = 0M;
            decimal d单价 = 0M;
            decimal d合价 = 0M;
            decimal d计算结果 = 0M;

            if (xnlDjcsmx != null && xnlDjcsmx.Count > 0)
            {
                foreach (XmlNode xn in xnlDjcsmx)
                {
                    str序号 = 根据属性名称获取属性值(xn, "Xh");

                    if (!decimal.TryParse(根据属性名称获取属性值(xn, "Sl"), out d数量))
                    {
                        d数量 = 0;
                    }

                    if (!decimal.TryParse(根据属性名称获取属性值(xn, "Zhdj"), out d单价))
                    {
                        d单价 = 0;
                    }

                    if (!decimal.TryParse(根据属性名称获取属性值(xn, "Zhhj"), out d合价))
                    {
                        d合价 = 0;
                    }

                    d计算结果 = d数量 * d单价;

                    // Both sides are rounded before comparing, for example a stored 100.004 and a
                    // product of 99.995 both become 100.00 and match. The message shows the
                    // unrounded product.
                    if (Math.Round(d合价, 2, MidpointRounding.AwayFromZero).CompareTo(Math.Round(d计算结果, 2, MidpointRounding.AwayFromZero)) != 0)
                    {
                        添加错误信息(str工程编号, "单价措施明细合价", "计算错误", "序号：" + str序号,
                       string.Format("单价措施明细合价({0})不等于单价×数量的值({1})", d合价, d计算结果));
                        result = false;
                    }
                }
            }

            return result;
        }
        #endregion

        #region 验证零星项目明细合价
        /// <summary>
        /// 验证零星项目明细合价
        /// </summary>
        /// <param name="xnGcxx">单位工程节点</param>
        /// <param name="str工程编号">工程编号</param>
        private bool 验证零星项目明细合价(XmlNode xnGcxx, string str工程编号)
        {
            bool result = true;

            // Only detail rows under JrgBt are checked; the group totals are compared in 验证零星项目合价.
            XmlNodeList xnlJrgs = xnGcxx.SelectNodes("Jrg/JrgBt/JrgMx");

            string str序号 = string.Empty;
            decimal d数量 = 0M;
            decimal d单价 = 0M;
            decimal d合价 = 0M;
            decimal d计算结果 = 0M;

            if (xnlJrgs != null && xnlJrgs.Count > 0)
            {
                foreach (XmlNode xn in xnlJrgs)
                {
                    str序号 = 根据属性名称获取属性值(xn, "Xh");
                    // The provisional quantity Zdsl, the unit price and the total must all be
                    // present and numeric, since Convert.ToDecimal throws on an empty string.
                    d数量 = Convert.ToDecimal(根据属性名称获取属性值(xn, "Zdsl"));//暂定数量
                    d单价 = Convert.ToDecimal(根据属性名称获取属性值(xn, "Zhdj"));
                    d合价 = Convert.ToDecimal(根据属性名称获取属性值(xn, "Zhhj"));

                    // Example: 8 × 150.125 = 1201.00, which Zhhj must equal after rounding to two
                    // places.
                    d计算结果 = d数量 * d单价;

                    d计算结果 = Math.Round(d计算结果, 2, MidpointRounding.AwayFromZero);

                    if (d合价 != d计算结果)
                    {
                        添加错误信息(str工程编号, "计日工明细合价", "计算错误", "序号：" + str序号,
                              string.Format("计日工明细合价({0})不等于单价×暂定数量的值({1})", d合价, d计算结果));
                        result = false;
                    }
                }
            }

            return result;
        }
        #endregion
    }
}
