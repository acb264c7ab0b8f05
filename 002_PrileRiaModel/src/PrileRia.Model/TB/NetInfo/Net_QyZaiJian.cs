/*
 * Lists the downloaded online in-progress projects with their attachments and saves the user's
 * selection into the project's shared XML document. BindNetTreeView gives each attachment an ID
 * made of the project XMGuid and the attachment Row_ID joined by |. SaveToTmpFile splits selection
 * strings on that same | to copy the project record and keep only the chosen attachments.
 * 保存正在施工和新承接项目数据到临时文件 then rewrites the GridView rows from the edited table. It also rebuilds the
 * SGCJQK summary from the copies SaveToTmpFile stored, so it has to run after that save to pick up
 * the attachments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

using PrileRia.Model.EntityTB.NetBaseZiLiao;

//企业在建项目
namespace PrileRia.Model.TB.NetInfo
{
    public class Net_QyZaiJian
    {
        /// <summary>
        /// 将传入的获取到的Xml数据绑定到 各个对象中
        /// </summary>
        /// <param name="Lst_RY"></param>
        public void BindNetTreeView(List<QyZaiJian> Lst_RY)
        {
            if (!Global_TB._Project._BasicInfo.网上资料_IsDown)
                return;
            XmlDocument xmld_Temp_Temp = new XmlDocument();
            xmld_Temp_Temp.Load(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._BasicInfo.Str网上资料的路径));
            XmlNodeList xmln = xmld_Temp_Temp.SelectNodes("/NewDataSet/QyZaiJianList");

            QyZaiJian QY = new QyZaiJian();
            QyZaiJian_Attach QY2_Zl = new QyZaiJian_Attach();
            if (xmln != null && xmln.Count > 0)
            {
                DateTime d = DateTime.Now;
                foreach (XmlNode xmln_Temp in xmln)
                {
                        string XMGuid = UICommon.GetChildNodeInnerTextByName(xmln_Temp, "XMGuid");
                        string XMName = UICommon.GetChildNodeInnerTextByName(xmln_Temp, "XMName");

                        // Projects are matched by XMGuid across the whole document. A project with
                        // no attachments is skipped and never appears in the list.
                        XmlNodeList xmln_QyZaiJianAttach = xmld_Temp_Temp.SelectNodes("/NewDataSet/QyZaiJianList[XMGuid = \"" + XMGuid + "\"]/QyZaiJianAttach");
                        if (xmln_QyZaiJianAttach.Count == 0 || xmln_QyZaiJianAttach.Count <= 0)
                            continue;

                        QY = new QyZaiJian();
                        QY.Tree_ShowName = XMName;
                        QY.Tree_ShowID = XMGuid;
                            foreach (XmlNode xmln_Temp_Attach in xmln_QyZaiJianAttach)
                            {
                                string YiJianGuid = UICommon.GetChildNodeInnerTextByName(xmln_Temp_Attach, "Row_ID");
                                string JSGC_FileType = UICommon.GetChildNodeInnerTextByName(xmln_Temp_Attach, "JSGC_FileType");
                                string Zlname = UICommon.获取材料名称(JSGC_FileType) + "(" + UICommon.GetChildNodeInnerTextByName(xmln_Temp_Attach, "FileName") + ")";

                                #region 资料有效期
                                // A suffix is added only when YouXiaoQi exists and parses: 已过期 for
                                // a past date, otherwise the yyyy-MM-dd date.
                                if (xmln_Temp_Attach.SelectSingleNode("YouXiaoQi") != null)
                                {
                                    if (DateTime.TryParse(UICommon.GetChildNodeInnerTextByName(xmln_Temp_Attach, "YouXiaoQi"), out d))
                                    {
                                        if (d.CompareTo(DateTime.Now) < 0)
                                            Zlname += "  已过期";
                                        else
                                            Zlname += " 资料有效期至 " + d.ToString("yyyy-MM-dd");
                                    }
                                }
                                #endregion

                                QY2_Zl = new QyZaiJian_Attach();
                                QY2_Zl.Tree_ShowName = Zlname;
                                // The composite ID, for example P1|R9, lets one selection string
                                // name both the project and the attachment.
                                QY2_Zl.Tree_ShowID = XMGuid + "|" + YiJianGuid;
                                if (JSGC_FileType.Length >= 2)
                                    QY2_Zl.URL = System.Configuration.ConfigurationManager.AppSettings["ZiLiaoServiceUrl"] + "?" + JSGC_FileType.Substring(0, 2) + "=" + YiJianGuid + "";
                                else
                                    QY2_Zl.URL = "";
                                QY.Lst_Attach.Add(QY2_Zl);
                            }
                            // LinkURL is built from all of the project's attachment nodes.
                            QY.LinkURL = UICommon.取得URL地址(xmln_QyZaiJianAttach);

                        Lst_RY.Add(QY);
                }

            }
        }

        /// <summary>
        /// 保存到临时文件中的在建项目
        /// </summary>
        /// <param name="SelUser01"></param>
        public void SaveToTmpFile(List<string> SelUser01)
        {
            //通过保存勾选的数据查找整个xml节点。
            if (!Global_TB._Project._BasicInfo.网上资料_IsDown)
                return;

            XmlDocument xmld_Temp_Temp = new XmlDocument();
            xmld_Temp_Temp.Load(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._BasicInfo.Str网上资料的路径));
            XmlDocument xmld_后台_Temp = new XmlDocument();
            xmld_后台_Temp = Global_TB._Project.xmld_Temp;

            //保存数据的节点
            XmlNode xml_root = xmld_后台_Temp.SelectSingleNode("/XiangMuInfo/NetBaseZiLiao");
            // All earlier copies are removed so that the section matches the current selection.
            XmlNodeList xmlsOld = xmld_后台_Temp.SelectNodes("/XiangMuInfo/NetBaseZiLiao/QyZaiJianList");
            //先删除 所有 节点
            if (xmlsOld != null && xmlsOld.Count > 0)
            {
                foreach (XmlNode xmln in xmlsOld)
                {
                    xml_root.RemoveChild(xmln);
                }
            }
            string strXMGuid = "";
            string strZiLiaoGuid = "";
            string strRowGuid = "";
            foreach (string str in SelUser01)
            {
                // The text before the first | is the project XMGuid, and the second part holds the
                // chosen attachment ids. StringToArrayList turns those ids into the list checked
                // against each Row_ID. A string without | makes the [1] index throw.
                strXMGuid = str.Split('|')[0];
                strZiLiaoGuid = str.Split('|')[1];

                //选中的资料
                ArrayList Lst_RowGuid = CommonUtils.StringToArrayList(strZiLiaoGuid);

                //查找出分类json后的资料查询结果xml
                XmlNode xml_xmln = xmld_Temp_Temp.SelectSingleNode("/NewDataSet/QyZaiJianList[XMGuid = '" + strXMGuid + "']");
                //新建根节点
                XmlNode root = xmld_后台_Temp.CreateElement("QyZaiJianList");
                //把 网上数据中某一节点添加到根节点中
                root.InnerXml = xml_xmln.InnerXml;

                //判断是否排除资料内容
                XmlNodeList xmln_Attachs = root.SelectNodes("QyZaiJianAttach");
                // An empty id list keeps every attachment. Otherwise, attachments whose Row_ID is
                // not listed are removed from the copy; for example, ids R1 against attachments R1
                // and R2 keep only R1.
                if (xmln_Attachs != null && xmln_Attachs.Count > 0 && Lst_RowGuid.Count > 0)
                {
                    foreach (XmlNode xmln_Attach in xmln_Attachs)
                    {
                        strRowGuid = UICommon.GetChildNodeInnerTextByName(xmln_Attach, "Row_ID");
                        if (!Lst_RowGuid.Contains(strRowGuid))
                            root.RemoveChild(xmln_Attach);
                    }
                }

                //把URL地址冲入xml
                XmlNode xmln_XiangMuMiaoShu = root["LinkURL"];
                // LinkURL is computed after filtering, so it reflects only the attachments that
                // were kept.
                if (xmln_XiangMuMiaoShu == null)
                {
                    xmln_XiangMuMiaoShu = xmld_后台_Temp.CreateElement("LinkURL");
                    xmln_XiangMuMiaoShu.InnerText = UICommon.取得TreeNode对应的URL地址(root, "QyZaiJianAttach");
                    root.AppendChild(xmln_XiangMuMiaoShu);
                }
                else
                {
                    xmln_XiangMuMiaoShu.InnerText = UICommon.取得TreeNode对应的URL地址(root, "QyZaiJianAttach");
                }

                xml_root.AppendChild(root);
            }

        }

        /// <summary>
        /// 保存正在施工和新承接项目数据到临时文件
        /// </summary>
        /// <param name="Lst_RY"></param>
        public void 保存正在施工和新承接项目数据到临时文件(List<QyZaiJian_Table> Lst_RY)
        {
            //查询下载的网上数据：用以查找 LINKurl
            XmlDocument xmlTemp = new XmlDocument();
            // Changes are made directly to the project's shared document.
            xmlTemp = Global_TB._Project.xmld_Temp;

            #region [XiangMuInfo] 节点覆盖重新赋值
            XmlNode xmlsMainNew_GridNode = xmlTemp.SelectSingleNode("/XiangMuInfo/GridView");
            XmlNodeList xmlsNew_FirstNode = xmlTemp.SelectNodes("/XiangMuInfo/GridView/QyZaiJianList");
            // All GridView QyZaiJianList rows are dropped and rebuilt from Lst_RY, so rows missing
            // from the list disappear.
            for (int i = xmlsNew_FirstNode.Count - 1; i >= 0; i--)
            {
                xmlsMainNew_GridNode.RemoveChild(xmlsNew_FirstNode[i]);
            }

            QyZaiJian I企业在建 = new QyZaiJian();
            List<QyZaiJian> Lst_Project = new List<QyZaiJian>();
            // This list is used only to look up LinkURL by XMGuid. Projects without attachments
            // are absent from it and fall back to the bare service URL.
            this.BindNetTreeView(Lst_Project);

            string strNetGuid = "";

            //增加新的 Grid节点
            foreach (QyZaiJian_Table dataRow in Lst_RY)
            {
                XmlNode root = xmlTemp.CreateElement("QyZaiJianList"); //增加新的：QyZaiJianList值
                //添加子节点
                XmlNode xml_xmln = xmlTemp.CreateElement("XMGuid");
                xml_xmln.InnerText = dataRow.XMGuid;     //GUID
                root.AppendChild(xml_xmln);

                xml_xmln = xmlTemp.CreateElement("XMName");
                xml_xmln.InnerText = dataRow.XMName;    //XMName
                root.AppendChild(xml_xmln);

                #region json的URL

                strNetGuid = System.Configuration.ConfigurationManager.AppSettings["ZiLiaoServiceUrl"] + "?";
                // A missing project or an empty LinkURL both end in ZiLiaoServiceUrl followed by
                // ?.
                I企业在建 = Lst_Project.Find(delegate(QyZaiJian o) { return o.Tree_ShowID == dataRow.XMGuid; });
                if (I企业在建 != null)
                    strNetGuid = I企业在建.LinkURL;
                if (strNetGuid == null || strNetGuid == "")
                    strNetGuid = System.Configuration.ConfigurationManager.AppSettings["ZiLiaoServiceUrl"] + "?";

                xml_xmln = xmlTemp.CreateElement("LinkURL");
                xml_xmln.InnerText = strNetGuid;    //URL地址
                root.AppendChild(xml_xmln);

                #endregion

                xml_xmln = xmlTemp.CreateElement("JSGM");
                xml_xmln.InnerText = dataRow.JSGM;    //建设规模
                root.AppendChild(xml_xmln);

                xml_xmln = xmlTemp.CreateElement("KJGRQ");
                xml_xmln.InnerText = dataRow.KJGRQ;    //开竣工日期
                root.AppendChild(xml_xmln);

                xml_xmln = xmlTemp.CreateElement("XMMS");
                xml_xmln.InnerText = dataRow.XMMS;   //项目描述
                root.AppendChild(xml_xmln);

                xml_xmln = xmlTemp.CreateElement("BiaoDuanMoney");
                xml_xmln.InnerText = dataRow.BiaoDuanMoney;   //施工标段金额
                root.AppendChild(xml_xmln);

                xml_xmln = xmlTemp.CreateElement("QTSM");
                xml_xmln.InnerText = dataRow.QTSM;   //项目其他说明
                root.AppendChild(xml_xmln);

                xmlsMainNew_GridNode.AppendChild(root);
            }
            #endregion

            #region [Project]节点覆盖重新赋值
            XmlNode xnNetBaseZiLiao = xmlTemp.SelectSingleNode("/XiangMuInfo/BiaoShu/NetBaseZiLiao");
            XmlNodeList xnlSGCJQK = xmlTemp.SelectNodes("/XiangMuInfo/BiaoShu/NetBaseZiLiao/SGCJQK");
            // The SGCJQK entries are cleared and rebuilt from the same Lst_RY.
            for (int i = xnlSGCJQK.Count - 1; i >= 0; i--)
            {
                xnNetBaseZiLiao.RemoveChild(xnlSGCJQK[i]);
            }
            if (Lst_RY.Count > 0)
            {
                foreach (QyZaiJian_Table dataRow in Lst_RY)
                {
                    string xmguid = dataRow.XMGuid;
                    XmlElement root = xmlTemp.CreateElement("SGCJQK");
                    xnNetBaseZiLiao.AppendChild(root);
                    root.SetAttribute("XMGuid", xmguid);         //XMGuid
                    root.SetAttribute("XMMC", dataRow.XMName);   //XMName



                    // Attachments come from the copy that SaveToTmpFile saved, while XMMC comes
                    // from the table row. A row with no saved copy gets an SGCJQK with no XMZL
                    // children.
                    XmlNodeList xmln_zl = xmlTemp.SelectNodes("/XiangMuInfo/NetBaseZiLiao/QyZaiJianList[XMGuid = \"" + xmguid + "\"]/QyZaiJianAttach");
                    if (xmln_zl != null && xmln_zl.Count > 0)
                    {
                        foreach (XmlNode xmlzl in xmln_zl)
                        {
                            XmlElement xmlq = xmlTemp.CreateElement("XMZL");
                            xmlq.SetAttribute("ZLMC", UICommon.GetChildNodeInnerTextByName(xmlzl, "JSGC_FileType"));
                            xmlq.SetAttribute("ZLYXQ", UICommon.GetChildNodeInnerTextByName(xmlzl, "YouXiaoQi"));

                            XmlElement xmlq21 = xmlTemp.CreateElement("Guid");
                            xmlq.AppendChild(xmlq21);
                            xmlq21.SetAttribute("Guid", UICommon.GetChildNodeInnerTextByName(xmlzl, "FileGuid"));


                            root.AppendChild(xmlq);

                            // The picture call is made once per attachment, with its Row_ID and
                            // type code.
                            TBR_Info.DownLoadNetPicture(UICommon.GetChildNodeInnerTextByName(xmlzl, "Row_ID"), UICommon.GetChildNodeInnerTextByName(xmlzl, "JSGC_FileType"));
                        }
                    }
                }
            }
            else
            {

                // An empty list still writes one SGCJQK with blank attributes and a blank
                // XMZL/Guid pair, so the section is never empty.
                XmlElement root = xmlTemp.CreateElement("SGCJQK");
                xnNetBaseZiLiao.AppendChild(root);
                root.SetAttribute("XMGuid", "");         //XMGuid
                root.SetAttribute("XMMC", "");   //XMName

                XmlElement xmlq = xmlTemp.CreateElement("XMZL");
                xmlq.SetAttribute("ZLMC", "");
                xmlq.SetAttribute("ZLYXQ", "");

                XmlElement xmlq21 = xmlTemp.CreateElement("Guid");
                xmlq.AppendChild(xmlq21);
                xmlq21.SetAttribute("Guid", "");

                root.AppendChild(xmlq);
            }



            #endregion
        }
    }
}
