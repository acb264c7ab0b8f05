/*
 * Reads the evaluation settings of a tender XML document. Everything is taken from
 * /XiangMuInfo/BiaoShu/PFMethod/PBBFSet, whose IsAllowZGYS and PBBF attributes must exist, or a
 * NullReferenceException is thrown. The method walks the review-factor node lists, then branches
 * on PBBF using the same code groups as ZB_BaseInfo. For the comprehensive method it assembles
 * scoring text for the construction-organisation items and a description of how the economic
 * evaluation or benchmark price is computed; the reasonable-low-price method builds only the
 * economic text. The qualification code is copied into a BiaoShu created locally, and
 * ZB_BaseInfo.BindZB calls this method with the document it has loaded.
 */
using System;
using System.Xml;
using System.Windows.Forms;

namespace PrileRia.Model.TB.ZBFile
{
    public class ZB_PBBF
    {
        /// <summary>
        /// 绑定评审数据
        /// </summary>
        /// <param name="xmlDoc"></param>
        public void 绑定评审数据(XmlDocument xmlDoc)
        {
            PrileRia.Model.EntityTB.PBZB.BiaoShu bs = new PrileRia.Model.EntityTB.PBZB.BiaoShu();
            string str_pbbf = "";
            string str_economicCStype = "";
            // This node is read later only for its Backup3 attribute.
            XmlNode bs_node = xmlDoc.SelectSingleNode("/XiangMuInfo/BiaoShu");

            // SelectSingleNode returns null when the path is absent, and the next line
            // dereferences the result directly.
            XmlNode nd_pbbfset = xmlDoc.SelectSingleNode("/XiangMuInfo/BiaoShu/PFMethod/PBBFSet");
            // The values "0" and "1" are copied as-is; any other value leaves Str资格审查方式 unset.
            if (nd_pbbfset.Attributes["IsAllowZGYS"].Value == "0")
            {
                bs.Str资格审查方式 = "0";
            }
            else if (nd_pbbfset.Attributes["IsAllowZGYS"].Value == "1")
            { bs.Str资格审查方式 = "1"; }
            else { }


            // 形式评审因素
            XmlNodeList nl_xspsys = nd_pbbfset.SelectNodes("XingShiPS");
            // When PBBFSet has no XingShiPS children, the lookup falls back to XingShiPS nodes
            // placed directly under BiaoShu.
            if (nl_xspsys == null || nl_xspsys.Count == 0)
            {
                nl_xspsys = xmlDoc.SelectNodes("/XiangMuInfo/BiaoShu/XingShiPS");
            }

            if (nl_xspsys != null && nl_xspsys.Count > 0)
            {
                foreach (XmlNode nd in nl_xspsys)
                {
                }
            }

            // 资格后审评审因素
            XmlNodeList node_zghspss = null;
            // Qualification-review factors are read only when IsAllowZGYS is "1". They sit under
            // ZGHSPS at BiaoShu level, not under PBBFSet. int_count starts at 1, so it ends at
            // node count plus one.
            if (nd_pbbfset.Attributes["IsAllowZGYS"].Value == "1")
            {
                node_zghspss = xmlDoc.SelectNodes("/XiangMuInfo/BiaoShu/ZGHSPS/ZGPSBZ");
                if (node_zghspss != null && node_zghspss.Count > 0)
                {
                    int int_count = 1;
                    foreach (XmlNode nd in node_zghspss)
                    {
                        int_count++;
                    }
                }
            }
            else
            {
            }

            // 响应性评审因素
            XmlNodeList nl_xyxpsys = nd_pbbfset.SelectNodes("XyxPS");
            if (nl_xyxpsys != null && nl_xyxpsys.Count > 0)
            {
                foreach (XmlNode nd in nl_xyxpsys)
                {
                }
            }


            string str_qj_zh_sg_jsgf = string.Empty;
            string str_psys_jj = string.Empty;
            // A missing PBBF attribute throws here; values outside the three groups match no case,
            // so nothing below runs.
            switch (nd_pbbfset.Attributes["PBBF"].Value)
            {
                case "0":
                case "3":
                case "6":

                    #region 经评审的最低投标价法
                    // Backup3 is null-checked in this branch, so a missing attribute simply skips
                    // the block.
                    if (bs_node.Attributes["Backup3"] != null && bs_node.Attributes["Backup3"].Value == "0")
                    {
                    }

                    #endregion
                    break;
                case "1":
                case "4":
                case "7":
                    #region 综合评估法
                    // TechPFLX selects the scoring style. Case "3" shares the default path, so
                    // every value runs the same code, and only the value "6" changes the suffix
                    // added to each item.
                    str_pbbf = nd_pbbfset.Attributes["TechPFLX"].Value;
                    switch (str_pbbf)
                    {
                        case "3":
                        default:
                            var nl_sgzzsjps = nd_pbbfset.SelectNodes("Sgzzsjps");
                            if (nl_sgzzsjps != null && nl_sgzzsjps.Count > 0)
                            {
                                str_qj_zh_sg_jsgf = string.Empty;
                                // Each iteration reassigns str_qj_zh_sg_jsgf, so once the loop
                                // ends it holds the text of the last Sgzzsjps node.
                                foreach (XmlNode nd in nl_sgzzsjps)
                                {
                                    str_qj_zh_sg_jsgf = CommonUtils.转换XML特殊字符为实体(nd.Attributes["Psbz"].Value);

                                    // With "6", the DJ/FZ pairs are joined as grade:score entries.
                                    // For example, DJ 优/FZ 10 and DJ 良/FZ 8 give
                                    // "（等级分：优：10；良：8；）". Otherwise MinDF 0 and MaxDF 5 give
                                    // "（区间分：0~5分）".
                                    if (str_pbbf == "6")
                                    {
                                        string str_temp_space = string.Empty;

                                        XmlNodeList nl_sgzzsjps_DJSZ = nd.SelectNodes("SgzzsjpsDJSZ");
                                        if (nl_sgzzsjps_DJSZ != null && nl_sgzzsjps_DJSZ.Count > 0)
                                        {
                                            foreach (XmlNode n in nl_sgzzsjps_DJSZ)
                                            {
                                                string str_dj = n.Attributes["DJ"].Value;
                                                string str_fz = n.Attributes["FZ"].Value;

                                                str_temp_space += n.Attributes["DJ"].Value + "：" + n.Attributes["FZ"].Value + "；";
                                            }
                                        }
                                        str_qj_zh_sg_jsgf += string.Format("（等级分：{0}）", str_temp_space);
                                    }
                                    else
                                    {
                                        str_qj_zh_sg_jsgf += string.Format("（区间分：{0}~{1}分）", nd.Attributes["MinDF"].Value, nd.Attributes["MaxDF"].Value);
                                    }
                                }
                            }

                            var nl_qtps = nd_pbbfset.SelectNodes("Qtps");
                            if (nl_qtps != null && nl_qtps.Count > 0)
                            {
                                foreach (XmlNode nd in nl_qtps)
                                {
                                }
                            }

                            // 经济评审内容
                            var nl_economicCS = nd_pbbfset.SelectNodes("EconomicCS");
                            // With more than one EconomicCS node, each Psbz is prefixed by a label
                            // chosen from EconomicCSType. Method5 gets no label, and unknown types
                            // are skipped. Entries follow document order, not method number, and
                            // each is preceded by a newline.
                            if (nl_economicCS != null && nl_economicCS.Count > 0)
                            {
                                if (nl_economicCS.Count > 1)
                                {
                                    foreach (XmlNode nd in nl_economicCS)
                                    {
                                        str_economicCStype = nd.Attributes["EconomicCSType"].Value;
                                        switch (str_economicCStype)
                                        {
                                            case "Method2":
                                                str_psys_jj += Environment.NewLine + "方法二：" + nd.Attributes["Psbz"].Value;
                                                break;
                                            case "Method3":
                                                str_psys_jj += Environment.NewLine + "方法三：" + nd.Attributes["Psbz"].Value;
                                                break;
                                            case "Method4":
                                                str_psys_jj += Environment.NewLine + "方法四：" + nd.Attributes["Psbz"].Value;
                                                break;
                                            case "Method5":
                                                str_psys_jj += Environment.NewLine + nd.Attributes["Psbz"].Value;
                                                break;
                                            case "Method1":
                                                str_psys_jj += Environment.NewLine + "方法一：" + nd.Attributes["Psbz"].Value;
                                                break;
                                        }
                                    }
                                    // Trimming removes the leading newline added before the first
                                    // entry. For example, Method1 "A" then Method2 "B" gives
                                    // "方法一：A", a newline, then "方法二：B".
                                    str_psys_jj = str_psys_jj.Trim(new char[] { '\r', '\n' });
                                }
                                else
                                {
                                    // A single EconomicCS node contributes its own Psbz; if that
                                    // is empty, the GSShuoming of EconomicPBBF is used when that
                                    // node exists.
                                    str_psys_jj = nl_economicCS[0].Attributes["Psbz"].Value;
                                    if (string.IsNullOrEmpty(str_psys_jj))
                                    {
                                        XmlNode node_pbbf = nd_pbbfset.SelectSingleNode("EconomicPBBF");
                                        if (node_pbbf != null)
                                        {
                                            str_psys_jj = node_pbbf.Attributes["GSShuoming"].Value;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // With no EconomicCS nodes, IsGSJZZ on EconomicPBBF chooses the
                                // description, and any unlisted value leaves the text empty.
                                XmlNode node_pbbf = nd_pbbfset.SelectSingleNode("EconomicPBBF");
                                if (node_pbbf != null)
                                {
                                    str_economicCStype = node_pbbf.Attributes["IsGSJZZ"].Value;
                                    switch (str_economicCStype)
                                    {
                                        case "1":
                                            // The average-method text fills six attributes. For
                                            // example, TBRLimit 5, RemoveMax 1, RemoveMin 1 and
                                            // Pjjxs 95 read as: at 5 or more valid bidders, drop 1
                                            // highest and 1 lowest, average, then multiply by 95%.
                                            str_psys_jj = "评标基准价计算方法：采用平均值法技术" + Environment.NewLine + string.Format("计算方法表述：当有效投标人大于等于 {0} 家时，去掉有效投标人评标价中 {1} 个最高价和 {2} 个最低价取算术平均值后乘以 {3}%", new object[] { node_pbbf.Attributes["TBRLimit"].Value, node_pbbf.Attributes["RemoveMax"].Value, node_pbbf.Attributes["RemoveMin"].Value, node_pbbf.Attributes["Pjjxs"].Value })
                                                + Environment.NewLine + string.Format("     当有效投标人小于 {0} 家时，取算术平均值后乘以 {1}%", node_pbbf.Attributes["TBRLimitMin"].Value, node_pbbf.Attributes["PjjxsMin"].Value);
                                            break;
                                        case "2":
                                            str_psys_jj = "评标基准价计算方法：以最低价作为基准值";
                                            break;
                                        case "0":
                                            str_psys_jj = "评标基准价计算方法：采用语言表述" + Environment.NewLine + "计算方法表述：" + node_pbbf.Attributes["GSShuoming"].Value;
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                            break;
                    }

                    break;
                #endregion
                case "2":
                case "5":

                    #region 合理低价法
                    // Here Backup3 is read without a null check, so a BiaoShu node lacking it
                    // throws.
                    if (bs_node.Attributes["Backup3"].Value == "0")
                    {
                    }
                    else
                    {
                    }
                    // 经济因素查询
                    str_psys_jj = string.Empty;
                    // This mirrors the comprehensive-method economic text with differences.
                    // Method4 is unlabelled and Method5 is ignored. When there are no EconomicCS
                    // nodes there is no IsGSJZZ fallback, so the text stays empty.
                    var node_economicPBBF = nd_pbbfset.SelectNodes("EconomicCS");
                    if (node_economicPBBF != null && node_economicPBBF.Count > 0)
                    {
                        if (node_economicPBBF.Count > 1)
                        {
                            foreach (XmlNode nd in node_economicPBBF)
                            {
                                str_economicCStype = nd.Attributes["EconomicCSType"].Value;
                                switch (str_economicCStype)
                                {
                                    case "Method2":
                                        str_psys_jj += Environment.NewLine + "方法二：" + nd.Attributes["Psbz"].Value;
                                        break;
                                    case "Method3":
                                        str_psys_jj += Environment.NewLine + "方法三：" + nd.Attributes["Psbz"].Value;
                                        break;
                                    case "Method4":
                                        str_psys_jj += Environment.NewLine + nd.Attributes["Psbz"].Value;
                                        break;
                                    case "Method1":
                                        str_psys_jj += Environment.NewLine + "方法一：" + nd.Attributes["Psbz"].Value;
                                        break;
                                }
                            }
                            // This removes the newline left before the first appended entry.
                            str_psys_jj = str_psys_jj.Trim(new char[] { '\r', '\n' });
                        }
                        else
                        {
                            str_psys_jj = node_economicPBBF[0].Attributes["Psbz"].Value;
                            if (string.IsNullOrEmpty(str_psys_jj))
                            {
                                XmlNode node_pbbf = nd_pbbfset.SelectSingleNode("EconomicPBBF");
                                if (node_pbbf != null)
                                    str_psys_jj = node_pbbf.Attributes["GSShuoming"].Value;
                            }
                        }
                    }
                    #endregion
                    break;
            }
        }
    }
}
