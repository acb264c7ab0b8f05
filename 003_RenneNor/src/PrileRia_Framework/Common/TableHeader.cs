/*
 * Keeps report-wide PDF state in static fields and provides helpers that build the outline
 * (bookmark) tree and format money amounts. Bookmarks nest up to three levels: single-project
 * entries sit under the document root, unit-project entries sit under bookmark_当前单项工程 when it is
 * set, and sub-entries sit under bookmark_当前单位工程. Callers therefore store a returned outline in
 * the matching field before adding its children. The money helpers turn numbers into grouped
 * two-decimal text or into Chinese uppercase RMB wording.
 */
using System;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PrileRia.Pdf
{
    /// <summary>
    /// 生成PDF的公共方法
    /// </summary>
    public static class TableHeader
    {
        /// <summary>
        /// These fields are static, so each value stays set across documents and calls until a
        /// caller assigns it again.
        /// </summary>
        public static int i当前文档页数 = 0;
        /// <summary>
        /// 总页数模板
        /// </summary>
        public static PdfTemplate 当前总页数模板 = null;
        public static string 当前单位工程名称 = string.Empty;
        public static string 当前单项工程名称 = string.Empty;
        public static string 当前报表名称 = string.Empty;
        /// <summary>
        /// 当前报表名称副标题（报表标题底部的描述性文字）
        /// </summary>
        public static string 当前报表副标题名称 = string.Empty;
        /// <summary>
        /// 标段编号
        /// </summary>
        public static string 标段编号 = string.Empty;
        public static string 工程名称 = string.Empty;
        /// <summary>
        /// 是否横向打印
        /// </summary>
        public static bool is横向打印 = false;
        /// <summary>
        /// 当前单位工程的书签
        /// </summary>
        public static PdfOutline bookmark_当前单位工程 = null;
        /// <summary>
        /// 当前单项工程的书签
        /// </summary>
        public static PdfOutline bookmark_当前单项工程 = null;
        //是否插入表头模板
        public static bool is插入表头模板 = false;
        public static string Str页脚内容 = string.Empty;        
        //是否营改增清单
        public static bool is是否营改增清单 = false;

        /// <summary>
        /// 增加章节树状目录，对项目管理器（即适用于单项工程）
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="document"></param>
        /// <param name="str单项工程名称"></param>
        public static PdfOutline AddBookmark_单项工程(PdfWriter writer, Document document, string str单项工程名称)
        {
            // The FIT destination makes the viewer show the whole page when the bookmark is
            // clicked.
            PdfDestination bookmarkDetailDest = new PdfDestination(PdfDestination.FIT);
            PdfOutline root = writer.DirectContent.RootOutline;
            // The new outline is created with the document root as its parent, which makes it a
            // top-level entry.
            PdfOutline rootChildOutline = new PdfOutline(root, bookmarkDetailDest, str单项工程名称);
            return rootChildOutline;
        }

        /// <summary>
        /// 增加章节树状目录,书签内容为单个单位工程名称（这里仅适用于单位工程清单）
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="document"></param>
        /// <param name="str单位工程名称"></param>
        public static PdfOutline AddBookmark_单位工程(PdfWriter writer, Document document, string str单位工程名称)
        {
            PdfDestination bookmarkDetailDest = new PdfDestination(PdfDestination.FIT);
            PdfOutline rootChildOutline = null;
            PdfOutline root = null;
            // With no current single project, the unit-project bookmark becomes a top-level entry
            // instead of a child.
            if (bookmark_当前单项工程 == null)
            {
                root = writer.DirectContent.RootOutline;
            }
            else
            {
                root = bookmark_当前单项工程;
            }
            
            rootChildOutline = new PdfOutline(root, bookmarkDetailDest, str单位工程名称);
            return rootChildOutline;
        }

        /// <summary>
        /// 增加单位工程的章节树状目录
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="document"></param>
        /// <param name="str书签内容"></param>
        public static PdfOutline AddBookmark_单位工程子书签(PdfWriter writer, Document document, string str书签内容)
        {
            PdfDestination bookmarkDetailDest = new PdfDestination(PdfDestination.FIT);          
            PdfOutline rootChildOutline = null;
            // bookmark_当前单位工程 should already hold the outline returned by AddBookmark_单位工程, so
            // that the new entry nests under that unit project.
            PdfOutline root = bookmark_当前单位工程;

            rootChildOutline = new PdfOutline(root, bookmarkDetailDest, str书签内容);
            return rootChildOutline;
        }

        /// <summary>
        /// 保留2位小数并返回字符串
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string formateMoney(double param)
        {
            string mystr = "0.00";
            // Zero short-circuits to "0.00". Otherwise N2 rounds to two decimals and inserts group
            // separators by the current culture, e.g. 1234.5 gives "1,234.50" under comma grouping
            // and dot decimals.
            if (!param.Equals(0.0))
            {
                mystr = string.Format("{0:N2}", param);
                // ".00" is appended only when the formatted text contains no dot.
                if (!mystr.Contains("."))
                {
                    mystr += ".00";
                }
            }
            return mystr;
        }

        /// <summary>
        /// 保留2位小数并返回字符串
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string formateMoney(decimal param)
        {
            string mystr = "0.00";
            if (!param.Equals(decimal.Zero))
            {
                mystr = string.Format("{0:N2}", param);
                if (!mystr.Contains("."))
                {
                    mystr += ".00";
                }
            }
            return mystr;
        }

        /// <summary>
        /// 保留2位小数并返回字符串
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string formateMoney(string param)
        {
            string mystr = "0.00";
            // Null or empty input yields "0.00". Other text goes through decimal.Parse, so
            // non-numeric text throws instead of returning a value.
            if (!string.IsNullOrEmpty(param))
            {
                decimal myDec = decimal.Parse(param);
                if (!myDec.Equals(decimal.Zero))
                {
                    mystr = string.Format("{0:N2}", myDec);
                    if (!mystr.Contains("."))
                    {
                        mystr += ".00";
                    }
                }
            }
            return mystr;
        }

        /// <summary>
        /// 把money转成大写
        /// </summary>
        /// <param name="money">待转换的数字</param>
        /// <returns>返回转换后的大写数字</returns>
        public static string formateRMBMoney(string money)
        {
            string ConvertMoney = "";
            try
            {
                // A null or empty amount is treated as zero, which the decimal overload words as
                // "零元整". Errors from Convert.ToDecimal reach the caller.
                if (string.IsNullOrEmpty(money))
                {
                    money = "0";
                }
                decimal d = System.Convert.ToDecimal(money);
                ConvertMoney = formateRMBMoney(d);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ConvertMoney;
        }

        /// <summary>
        /// 把money转成大写
        /// </summary>
        /// <param name="money"></param>
        /// <returns></returns>
        public static string formateRMBMoney(decimal money)
        {

            // Each digit indexes strNumber directly, so digit 3 maps to its fourth character.
            string strNumber = "零壹贰叁肆伍陆柒捌玖";
            // strUnit holds one unit per digit position for up to 15 digits counted in fen, from
            // the top 万 place down to 分.
            string strUnit = "万仟佰拾亿仟佰拾万仟佰拾元角分";
            string tmpCN = "";
            int n4CN = 0;
            bool isMiunsFlag = money < 0;
            #region 计算
            // The sign is saved first. The absolute value is then rounded to two places with
            // Math.Round's default banker's rounding, so 0.125 becomes 0.12 before conversion.
            money = Math.Round(Math.Abs(money), 2);
            // Multiplying by 100 gives the amount in fen as digits, e.g. 1005.00 gives "100500".
            string smoney = ((long)(money * 100)).ToString();//金额转成整形再转成string类型
            int l = smoney.Length;//取长度
            //如果长度大于万亿，即15位就提示超过界限
            if (l > 15) return "溢出";
            // Dropping the first 15 - l units aligns units with digits from the right. For
            // "100500" (l = 6) strUnit becomes "仟佰拾元角分", so the last digit gets 分 and index l - 3
            // gets 元.
            strUnit = strUnit.Substring(15 - l);//获取strUnit中相应的单位
            for (int i = 0; i < l; i++)
            {
                string c = smoney.Substring(i, 1);//获取第i个金额字符（数字）
                int temp = Convert.ToInt32(c);//获取数字
                string m, n;
                #region 判断(这个地方有点难理解)
                // Indices l-3, l-7, l-11 and l-15 are the 元, 万, 亿 and top 万 places. At any other
                // place a zero emits nothing and only extends the zero run counted in n4CN.
                if (i != (l - 3) && i != (l - 7) && i != (l - 11) && i != (l - 15))
                {
                    if (c == "0")//金额值等于0时
                    {
                        m = "";
                        n = "";
                        n4CN++;
                    }
                    else
                    {
                        // A nonzero digit after skipped zeros gets a single "零" in front, so 1005
                        // reads 壹仟零伍元 rather than repeating zeros.
                        if (c != "0" && n4CN != 0)//当前位不是0，但前面有连续的0
                        {
                            m = "零" + strNumber.Substring(temp, 1);
                            n = strUnit.Substring(i, 1);
                            n4CN = 0;
                        }
                        else
                        {
                            m = strNumber.Substring(temp, 1);//提取对应的大写字符
                            n = strUnit.Substring(i, 1);//提取对应的单位字符
                            n4CN = 0;
                        }
                    }
                }
                else
                {
                    // At a section place a nonzero digit is written as elsewhere. A zero there
                    // still emits the section unit, so 1,100,000 keeps its 万 as 壹佰壹拾万.
                    if (c != "0" && n4CN != 0)//当前位不是0，但前面有连续的0
                    {
                        m = "零" + strNumber.Substring(temp, 1);
                        n = strUnit.Substring(i, 1);
                        n4CN = 0;
                    }
                    else
                    {
                        if (c != "0" && n4CN == 0)//当前位不是0，且前面没有连续的0
                        {
                            m = strNumber.Substring(temp, 1);
                            n = strUnit.Substring(i, 1);
                            n4CN = 0;
                        }
                        else
                        {
                            // When three or more zeros precede a zero section place, the whole
                            // group is empty and its unit is dropped, so 100,000,000 reads 壹亿元整
                            // without a 万.
                            if (c == "0" && n4CN >= 3)//如果连续0的个数达到3并且目前值为0
                            {
                                m = "";
                                n = "";
                                n4CN++;
                            }
                            else
                            {
                                if (l >= 11)//如果数据长度达到11位
                                {
                                    m = "";
                                    n = strUnit.Substring(i, 1);
                                    n4CN++;

                                }
                                else
                                {
                                    m = "";
                                    n = strUnit.Substring(i, 1);
                                    n4CN++;
                                }
                            }
                        }
                    }
                }
                #endregion
                #region 万亿位判断
                // 元 and 亿 are re-emitted at their places even when the branches above dropped
                // them. As a result every amount of one yuan or more names 元, while an amount
                // below one yuan such as 0.05 reads just 伍分.
                if (i == (l - 11) || i == (l - 3))
                {
                    n = strUnit.Substring(i, 1);
                }
                #endregion
                tmpCN = tmpCN + m + n;
                #region 判断是否已经结束，如果结束并且小数点为0，在返回值后面加一个"整"字
                // A zero in the 分 place adds "整", so 1005.00 ends as 壹仟零伍元整 and 1005.50 as
                // 壹仟零伍元伍角整.
                if (i == l - 1 && c == "0")
                {
                    tmpCN += "整";
                }
                #endregion
            }
            #endregion
            #region 返回tmp，最后对特殊情况进行把关
            // For a zero amount the loop produces only "整", so the result is replaced by the full
            // "零元整".
            if (money == 0)
            {
                tmpCN = "零元整";
            }
            // The sign saved earlier is restored as a "负" prefix, e.g. -1005 gives 负壹仟零伍元整.
            if (isMiunsFlag)
            {
                tmpCN = "负" + tmpCN;
            }

            return tmpCN;
            #endregion
        }

    }
}
