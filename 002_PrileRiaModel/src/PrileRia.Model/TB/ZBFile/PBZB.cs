/*
 * Reads a tender XML file from a subfolder of the project temp folder and copies its attributes
 * into the shared Global_TB._Project._XiangMuInfo._BiaoShu object, turning several codes into
 * flags or display values. It also decodes the base64 CNS entries into temp files and merges them
 * into one PDF, whose path and bytes go onto _ZBFile. The unit name is taken from the selected
 * signing certificate. Last, Init_SGZZJ brings Lst_SGFiles into line with the review-factor list.
 * That call relies on List评审因素列表 having been filled just before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using PrileRia.Model.NJCA;

namespace PrileRia.Model.TB.ZBFile
{
    public class PBZB
    {
        /// <summary>
        /// Most attributes are read with .Value directly, so a missing required node or attribute
        /// throws NullReferenceException. The outer try has no catch, so every exception reaches
        /// the caller. The method returns true only when it runs to the end.
        /// </summary>
        public static bool 获取招标文件中的XML文件信息内容(string folderName)
        {
            try
            {
                XmlDocument xdoczb = new XmlDocument();
                // PBZB_FileFullPath is treated as a path relative to the given folderName under
                // the project temp folder.
                xdoczb.Load(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, folderName + "\\" + Global_TB._Project._ZBFile.PBZB_FileFullPath));

                PrileRia.Model.EntityTB.PBZB.BiaoShu bs = Global_TB._Project._XiangMuInfo._BiaoShu;
                // These root attributes pass through 转换XML特殊字符为实体 before they are stored.
                // ZhaoBiaoDL, JianSheDW and Version must all be present.
                bs.Str招标代理 = CommonUtils.转换XML特殊字符为实体(xdoczb.DocumentElement.Attributes["ZhaoBiaoDL"].Value);
                bs.Str建设单位 = CommonUtils.转换XML特殊字符为实体(xdoczb.DocumentElement.Attributes["JianSheDW"].Value);
                bs.Str版本号 = CommonUtils.转换XML特殊字符为实体(xdoczb.DocumentElement.Attributes["Version"].Value);

                // The ZBInfo node is kept for the GetBookmarkValue lookups near the end of the
                // method.
                XmlNode pbmethod_node8 = xdoczb.SelectSingleNode("/XiangMuInfo/BiaoShu/ZBInfo");

                bool IsAllowZGYS = true;
                XmlNode temp_xmlnode = xdoczb.SelectSingleNode("/XiangMuInfo/BiaoShu/PFMethod/PBBFSet");
                // PBBF picks which child elements supply the review factors. For example, "4"
                // reads every Sgzzsjps element and "3" reads every Techps element. A value outside
                // 0–7 leaves the list empty.
                string str_pbbf = temp_xmlnode.Attributes["PBBF"].Value;

                List<string> list_psys = new List<string>();
                switch (str_pbbf)
                {
                    case "0":
                    case "2":
                    case "3":
                    case "5":
                    case "6":
                        #region Techps

                        XmlNodeList nl_psys = xdoczb.SelectNodes("/XiangMuInfo/BiaoShu/PFMethod/PBBFSet/Techps");
                        foreach (XmlNode ps1 in nl_psys)
                        {
                            // Psys values are trimmed, so the TitleName comparisons in Init_SGZZJ
                            // work on trimmed text.
                            list_psys.Add(ps1.Attributes["Psys"].Value.Trim());
                        }

                        #endregion
                        break;
                    case "1":
                    case "4":
                    case "7":
                        #region Sgzzsjps

                        XmlNodeList nl_psys2 = xdoczb.SelectNodes("/XiangMuInfo/BiaoShu/PFMethod/PBBFSet/Sgzzsjps");
                        foreach (XmlNode ps1 in nl_psys2)
                        {
                            list_psys.Add(ps1.Attributes["Psys"].Value.Trim());
                        }
                        #endregion
                        break;
                }
                // The factor list is replaced rather than added to, so repeated loads do not pile
                // up factors.
                bs.List评审因素列表 = list_psys;

                bs.Str评标办法 = str_pbbf;
                // IsAllowZGYS on PBBFSet becomes the qualification-review mode. "1" and "0" select
                // the ZGHSPS and YJYQPS branches further down.
                bs.Str资格审查方式 = temp_xmlnode.Attributes["IsAllowZGYS"].Value;

                // xm_zb_gm_node is the BiaoShu element. Most attributes read from it below are
                // required.
                XmlNode xm_zb_gm_node = xdoczb.SelectSingleNode("/XiangMuInfo").SelectSingleNode("BiaoShu");
                bs.Str计划工期 = xm_zb_gm_node.Attributes["Jhgq"].Value;

                // The tender-type attribute is looked up first in the zhaobiaoType spelling, then
                // as ZhaoBiaoType. It defaults to "G" when both are absent.
                XmlAttribute str_zb_type_attr = xm_zb_gm_node.Attributes["zhaobiaoType"] == null ? xm_zb_gm_node.Attributes["ZhaoBiaoType"] : xm_zb_gm_node.Attributes["zhaobiaoType"];
                bs.Str招标方式 = str_zb_type_attr != null ? str_zb_type_attr.Value : "G";

                bs.Str质量要求 = CommonUtils.转换XML特殊字符为实体(xm_zb_gm_node.Attributes["Zlyq"].Value);
                // DaoChangType is optional. When it is absent, the value already on the shared
                // object is left untouched.
                if (xm_zb_gm_node.Attributes["DaoChangType"] != null)
                {
                    bs.Str需要人员到场类型 = xm_zb_gm_node.Attributes["DaoChangType"].Value;
                }

                // IsAllowLHT "1" maps to 接受 and anything else maps to 不接受. In that second case the
                // stored seal image name is cleared.
                bs.Str是否允许联合体投标 = xm_zb_gm_node.Attributes["IsAllowLHT"].Value == "1" ? "接受" : "不接受";

                if (bs.Str是否允许联合体投标 == "接受")
                {
                }
                else
                {
                    bs.Str联合体上传的盖章图片的名称 = string.Empty;
                }

                bs.Str本标段最高限价 = xm_zb_gm_node.Attributes["XianJia"].Value;
                bs.Str招标文件发售时间 = xm_zb_gm_node.Attributes["ZBFileDate"].Value;
                bs.Str保证金是否委托中心收取 = xm_zb_gm_node.Attributes["IsWeiTuo"].Value;
                bs.Str需要缴纳的保证金 = xm_zb_gm_node.Attributes["BZJMoney"].Value;
                bs.Str保证金允许缴纳的方式 = xm_zb_gm_node.Attributes["BZJAllowJiaoNa"].Value;

                bs.Str开标时间 = xm_zb_gm_node.Attributes["KaiBiaoDate"].Value;
                bs.Str答疑时间 = xm_zb_gm_node.Attributes["DaYiDate"].Value;

                bs.Str采用的合同范本格式 = xm_zb_gm_node.Attributes["HeTongWenBen"].Value;
                bs.Str招标文件的编制人姓名 = xm_zb_gm_node.Attributes["BZR"].Value.ToString();
                bs.Str招标文件的编制人职称 = xm_zb_gm_node.Attributes["BZR_ZhiCheng"].Value;
                bs.Str招标文件的编制人注册资格 = xm_zb_gm_node.Attributes["BZR_ZhuCeZiGe"].Value;
                bs.Str招标文件的编制人的上岗证号 = xm_zb_gm_node.Attributes["BZR_ShangGangZheng"].Value;

                bs.Str招标文件费用 = xm_zb_gm_node.Attributes["ZBFile_fee"].Value;
                bs.Str投标人解密的截止时间 = xm_zb_gm_node.Attributes["JieMiEnd_Minute"].Value;
                bs.Str是否本市各级政府投资工程建设项目 = xm_zb_gm_node.Attributes["IsZhengFuTouZi"].Value;
                bs.Str是否市和区财政全额投资项目 = xm_zb_gm_node.Attributes["IsAllZhengFuTouzi"].Value;
                bs.Str是否采用远程评标 = xm_zb_gm_node.Attributes["IsUseYCPingBiao"].Value;
                bs.Str投标有效期 = xm_zb_gm_node.Attributes["TouBiaoYouXiao"].Value;

                // Backup3 counts as true unless it is present with the value "0". Backup5 and
                // Backup6 are true only when present with the value "1".
                bs.Is施工组织设计是否要求编制 = true;
                // 施工组织设计是否要求编制
                bs.Is施工组织设计是否要求编制 = xm_zb_gm_node.Attributes["Backup3"] == null || xm_zb_gm_node.Attributes["Backup3"].Value != "0";

                // 是否需要提供行贿犯罪档案查询证明
                bs.Is是否需要提供行贿犯罪档案查询证明 = xm_zb_gm_node.Attributes["Backup5"] != null && xm_zb_gm_node.Attributes["Backup5"].Value == "1";
                // 是否采用技术标横向打分
                bs.Is是否采用技术标横向打分 = xm_zb_gm_node.Attributes["Backup6"] != null && xm_zb_gm_node.Attributes["Backup6"].Value == "1";


                // The XMGLJG child nodes are optional and fall back to "0". When a node is
                // present, its named attribute must exist.
                XmlNode node_xmgljg = xdoczb.SelectSingleNode("/XiangMuInfo/BiaoShu/XMGLJG/XMGLJGZC");
                bs.Str项目管理机构组成所需投标人企业资料库材料 = node_xmgljg != null ? node_xmgljg.Attributes["TBRKCL"].Value : "0";

                XmlNode node_xmfzr = xdoczb.SelectSingleNode("/XiangMuInfo/BiaoShu/XMGLJG/XMJLZG");
                bs.Str项目负责人资格所需中心库材料 = node_xmfzr != null ? node_xmfzr.Attributes["ZXKCL"].Value : "0";
                bs.Str项目负责人资格所需投标人企业资料库材料 = node_xmfzr != null ? node_xmfzr.Attributes["TBRKCL"].Value : "0";

                // In each mode, the ZGHSPS or YJYQPS element must exist because its child is
                // indexed directly. Only the inner child is null-checked, and a missing child
                // leaves the earlier value on the object.
                if (bs.Str资格审查方式 == "1")
                {
                    // 资格后审评审资质条件
                    XmlNode nd_zgzz = xm_zb_gm_node["ZGHSPS"]["ZiZhi"];
                    if (nd_zgzz != null) bs.Str资格后审评审资质条件所需中心库材料 = nd_zgzz.Attributes["ZXKCL"].Value;

                    // 资格后审评审类似工程
                    XmlNode nd_lsgc_zgzz = xm_zb_gm_node["ZGHSPS"]["YeJi"];
                    if (nd_lsgc_zgzz != null) bs.Str资格后审评审类似工程所需中心库材料 = nd_lsgc_zgzz.Attributes["ZXKCL"].Value;

                    // 资格后审评审财务要求
                    XmlNode nd_cwyq_zgzz = xm_zb_gm_node["ZGHSPS"]["CaiWu"];
                    if (nd_cwyq_zgzz != null) bs.Str资格后审评审财务要求所需投标人企业资料库材料 = nd_cwyq_zgzz.Attributes["TBRKCL"].Value;
                }
                else if (bs.Str资格审查方式 == "0")
                {
                    // 业绩要求评审业绩
                    XmlNode nd_yjyq_zgys = xm_zb_gm_node["YJYQPS"]["YeJi"];
                    if (nd_yjyq_zgys != null) bs.Str业绩要求评审业绩所需中心库材料 = nd_yjyq_zgys.Attributes["ZXKCL"].Value;
                }

                bs.Is是否2013清单 = false;
                // 2013清单扩展
                XmlNode xmll = xdoczb.SelectSingleNode("/XiangMuInfo/JingJiBiao");
                if (xmll.Attributes["Qdgf"] != null)
                {
                    bs.Is是否2013清单 = true;
                }

                // Jsfs is read through the Common_Xml helper rather than through the attribute
                // indexer.
                bs.Str计税方法 = Common_Xml.获取属性值(xmll, "Jsfs");



                // 导入承诺书
                XmlNodeList xnl_cns = xm_zb_gm_node.SelectNodes("CNS");
                // The commitment-letter name is reset on every load. It is set again only when at
                // least one CNS node exists.
                bs.Str承诺书 = string.Empty;
                if (xnl_cns != null && xnl_cns.Count > 0)
                {
                    try
                    {
                        // The name is assigned before extraction, so it stays set even if a later
                        // step throws.
                        bs.Str承诺书 = "承诺书.pdf";

                        // 将所有承诺书文件名合并到一个List泛型集合中
                        List<string> list_files = new List<string>();
                        List<string> list_bookmarkName = new List<string>();
                        string str_tp_path = string.Empty;
                        byte[] barr_cns_content = null;
                        foreach (XmlNode xn in xnl_cns)
                        {
                            // Each extracted file gets a NewGuid_Short prefix in front of the
                            // CNSFileName file name, with any directory part dropped by
                            // Path.GetFileName. Two entries with the same name therefore do not
                            // overwrite each other.
                            str_tp_path = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName + "\\\\" + folderName, CommonUtils.NewGuid_Short() + "_" + System.IO.Path.GetFileName(xn.Attributes["CNSFileName"].Value.Trim()));
                            try
                            {
                                // Content is first taken from a CNSContent child. If that fails,
                                // for example because the child is missing or its base64 is
                                // invalid, the node's own trimmed inner text is decoded instead. A
                                // failure in that second attempt propagates.
                                barr_cns_content = Convert.FromBase64String(xn.SelectSingleNode("CNSContent").InnerText);
                                System.IO.File.WriteAllBytes(str_tp_path, barr_cns_content);
                            }
                            catch (Exception)
                            {
                                barr_cns_content = Convert.FromBase64String(xn.InnerText.Trim());
                                System.IO.File.WriteAllBytes(str_tp_path, barr_cns_content);
                            }
                            list_files.Add(str_tp_path);
                            list_bookmarkName.Add("");
                        }

                        // 合并PDF
                        string str_resultF = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "承诺书.pdf");
                        // The pieces are merged in document order into 承诺书.pdf at the temp root.
                        // That file's bytes and path are then stored on _ZBFile.
                        bool isOK = Common_PDF.MergePDF(list_files, str_resultF);

                        Global_TB._Project._ZBFile.CNS_FileContent = CommonUtils.File2Bytes(str_resultF);
                        Global_TB._Project._ZBFile.CNS_FileFullPath = str_resultF;

                        barr_cns_content = null;
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
                // ZBInfoMx bookmark values set the flags. 是否评定分离 is true only for "1". 是否零提供 is
                // set when its bookmark is "1" or the root Version is "4.3", and is otherwise left
                // as it was.
                bs.Str是否评定分离 = GetBookmarkValue(pbmethod_node8, "是否评定分离") == "1" ? true : false;

                if (GetBookmarkValue(pbmethod_node8, "是否零提供") == "1" || bs.Str版本号 == "4.3")
                {
                    bs.Str是否零提供 = true;
                }

                try
                {
                    // If certificate selection or the unit-name lookup throws, the unit name falls
                    // back to empty.
                    DigitalSignCommon.SelectCert(Enum证书用途.签名);
                    bs.Str单位名称 = DigitalSignCommon.GetCertUnitName();
                }
                catch
                {
                    bs.Str单位名称 = string.Empty;
                }
                // The operator number is read whether or not certificate selection succeeded.
                bs.Str加密锁的ID = DigitalSignCommon.GetSelCertOperNo();
                // The creation time is local time in an ISO-like sortable format with no time-zone
                // offset.
                bs.Str工程创建时间 = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");

                //施工组织设计清单
                Init_SGZZJ();
            }
            finally
            {
            }
            return true;
        }
        /// <summary>
        /// Returns the MarkValue of the first ZBInfoMx child whose BookMarkName equals the given
        /// name, or an empty string when none matches. The name is placed inside a single-quoted
        /// XPath literal, so it must not contain a single quote.
        /// </summary>
        public static string GetBookmarkValue(XmlNode xnParent, string strBookmarkName)
        {
            string val = string.Empty;
            XmlNode nd = xnParent.SelectSingleNode("ZBInfoMx[@BookMarkName='" + strBookmarkName + "']");
            if (nd != null)
            {
                val = nd.Attributes["MarkValue"].Value;
            }
            return val;
        }
        /// <summary>
        /// Brings Lst_SGFiles into line with List评审因素列表. Existing entries whose TitleName is still
        /// a factor are kept with their data, new factors are appended at the end, and entries no
        /// longer listed are removed. Example: existing [A, B] with factors [B, C] becomes [B, C].
        /// </summary>
        public static void Init_SGZZJ()
        {
            List<PrileRia.Model.EntityTB.SGZZSJ_ZW> list_sgzzsj_zw = new List<EntityTB.SGZZSJ_ZW>();
            if (Global_TB._Project.Lst_SGFiles.Count == 0)
            {
                // When the project list is empty, one entry is created per factor in factor order.
                // Duplicate factor names give duplicate entries here, while the merge branch adds
                // each name only once.
                foreach (string str_psys in Global_TB._Project._XiangMuInfo._BiaoShu.List评审因素列表)
                {
                    list_sgzzsj_zw.Add(new EntityTB.SGZZSJ_ZW() { TitleName = str_psys });
                }
            }
            else
            {
                // This points at the project's own list, so the additions and removals below
                // change it in place.
                list_sgzzsj_zw = Global_TB._Project.Lst_SGFiles;

                //1.查询字标书中的评审因素，是否已经存在Lst_SGFiles集合中的，不存在的就增加一个上去
                foreach (string str_psys in Global_TB._Project._XiangMuInfo._BiaoShu.List评审因素列表)
                {
                    var model = list_sgzzsj_zw.Find(o => o.TitleName == str_psys);
                    if (model == null)
                    {
                        list_sgzzsj_zw.Add(new EntityTB.SGZZSJ_ZW() { TitleName = str_psys });
                    }
                }

                //2.查询Lst_SGFiles集合中是否有已经存在标书中的，如果没有就删掉
                List<PrileRia.Model.EntityTB.SGZZSJ_ZW> list_delete_zw = new List<EntityTB.SGZZSJ_ZW>();
                foreach (PrileRia.Model.EntityTB.SGZZSJ_ZW zw in list_sgzzsj_zw)
                {
                    if (!Global_TB._Project._XiangMuInfo._BiaoShu.List评审因素列表.Contains(zw.TitleName))
                        list_delete_zw.Add(zw);
                }

                //3.删除Lst_SGFiles集合中的数据
                foreach (PrileRia.Model.EntityTB.SGZZSJ_ZW l in list_delete_zw)
                {
                    list_sgzzsj_zw.Remove(l);
                }
            }
            Global_TB._Project.Lst_SGFiles = list_sgzzsj_zw;
        }
    }
}
