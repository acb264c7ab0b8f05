/*
 * Turns the downloaded online project-performance records into display objects and saves the
 * chosen ones into the project's shared XML document in two stages. BindNetTreeView builds one
 * QyYejiList per downloaded record, keeping at most one attachment per file type and adding a
 * LinkURL. SaveToTmpFile copies whole selected records under /XiangMuInfo/NetBaseZiLiao, using an
 * element name the caller chooses. 保存业绩数据到临时文件 then rewrites the GridView rows and the
 * BiaoShu/NetBaseZiLiao summary. It uses its dictionary keys as that element name when it looks up
 * the saved copies, so the copies must be saved first under matching names.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using PrileRia.Model.EntityTB.NetBaseZiLiao;

//企业业绩
namespace PrileRia.Model.TB.NetInfo
{
    public class Net_QyYejiList
    {
        /// <summary>
        /// 将传入的获取到的Xml数据绑定到 各个对象中
        /// </summary>
        /// <param name="Lst_QyYejiList"></param>
        public void BindNetTreeView(List<QyYejiList> Lst_QyYejiList)
        {
            // Nothing is added when no online data has been downloaded. 保存业绩数据到临时文件 tolerates
            // this, because an empty list only makes it fall back to the bare service URL.
            if (!Global_TB._Project._BasicInfo.网上资料_IsDown)
                return;
            XmlDocument xmld_Temp_Temp = new XmlDocument();
            xmld_Temp_Temp.Load(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._BasicInfo.Str网上资料的路径));
            QyYejiList QyYeji = new QyYejiList();
            QyYejiList_Attach QyYeji1_Zl = new QyYejiList_Attach();
            XmlNodeList xmln = xmld_Temp_Temp.SelectNodes("/NewDataSet/QyYejiList");

            if (xmln != null && xmln.Count > 0)
            {
                DateTime d = DateTime.Now;
                foreach (XmlNode xmln_Temp in xmln)
                {
                    string RowGuid = UICommon.GetChildNodeInnerTextByName(xmln_Temp, "RowGuid");
                    string BiaoDuanName = UICommon.GetChildNodeInnerTextByName(xmln_Temp, "BiaoDuanName");
                    string Pname = UICommon.GetChildNodeInnerTextByName(xmln_Temp, "PName");
                    string strJSDW = UICommon.GetChildNodeInnerTextByName(xmln_Temp, "JianSheDanWeiName");
                    string BiaoDuanMoney = UICommon.GetChildNodeInnerTextByName(xmln_Temp, "BiaoDuanMoney");
                    string ZhongBiaoDate = UICommon.GetChildNodeInnerTextByName(xmln_Temp, "ZhongBiaoDate");

                    // A record is added even when it has no attachments, unlike the in-progress
                    // project list, which skips such projects.
                    QyYeji = new QyYejiList();
                    QyYeji.Tree_ShowName = BiaoDuanName;
                    QyYeji.Tree_ShowID = RowGuid;
                    QyYeji.PMName = Pname;
                    QyYeji.JSDW = strJSDW;
                    QyYeji.BiaoDuanMoney = BiaoDuanMoney;
                    QyYeji.ZhongBiaoDate = ZhongBiaoDate;

                    // Attachments are re-queried from the whole document by RowGuid. Records that
                    // share a RowGuid would therefore each receive the attachments of all of them.
                    XmlNodeList xmln_YeJiZiLiao = xmld_Temp_Temp.SelectNodes("/NewDataSet/QyYejiList[RowGuid = \"" + RowGuid + "\"]/QyYeJiAttach");
                    if (xmln_YeJiZiLiao != null && xmln_YeJiZiLiao.Count > 0)
                    {
                        foreach (XmlNode xmln_Temp_ZiLiao in xmln_YeJiZiLiao)
                        {
                            string ZlRowGuid = UICommon.GetChildNodeInnerTextByName(xmln_Temp_ZiLiao, "Row_ID");
                            string JSGC_FileType = UICommon.GetChildNodeInnerTextByName(xmln_Temp_ZiLiao, "JSGC_FileType");
                            string Zlname = UICommon.获取材料名称(JSGC_FileType) + "(" + UICommon.GetChildNodeInnerTextByName(xmln_Temp_ZiLiao, "FileName") + ")";

                            // Here the date is parsed without first checking for a YouXiaoQi
                            // child. A value that does not parse leaves the name without a suffix;
                            // otherwise the suffix is 已过期 for a past date or the yyyy-MM-dd date.
                            if (DateTime.TryParse(UICommon.GetChildNodeInnerTextByName(xmln_Temp_ZiLiao, "YouXiaoQi"), out d))
                            {
                                if (d.CompareTo(DateTime.Now) < 0)
                                    Zlname += "  已过期";
                                else
                                    Zlname += " 资料有效期至 " + d.ToString("yyyy-MM-dd");
                            }

                            QyYeji1_Zl = new QyYejiList_Attach();
                            QyYeji1_Zl.Tree_ShowName = Zlname;
                            QyYeji1_Zl.Tree_ShowID = ZlRowGuid;

                            #region 每种资料类型只保留一个
                            {
                                // Only the first attachment of each type is kept, so types 0101,
                                // 0101 and 0202 give two entries. The count compares against the
                                // stored JSGC_FileType. That field holds the raw code only when
                                // the code is at least two characters long and is blank otherwise.
                                int IntFind = QyYeji.Lst_Attach.FindAll(delegate(QyYejiList_Attach o) { return o.JSGC_FileType == JSGC_FileType; }).Count;
                                if (IntFind == 0)
                                {
                                    if (JSGC_FileType.Length >= 2)
                                    {
                                        QyYeji1_Zl.JSGC_FileType = JSGC_FileType;
                                        QyYeji1_Zl.JSGC_FileTypeName = UICommon.获取材料名称(JSGC_FileType);
                                        // The URL takes the first two characters of the type code,
                                        // then this attachment's Row_ID.
                                        QyYeji1_Zl.URL = System.Configuration.ConfigurationManager.AppSettings["ZiLiaoServiceUrl"] + "?" + JSGC_FileType.Substring(0, 2) + "=" + ZlRowGuid + "";
                                    }
                                    else
                                    {
                                        QyYeji1_Zl.JSGC_FileType = "";
                                        QyYeji1_Zl.URL = "";
                                    }
                                    QyYeji.Lst_Attach.Add(QyYeji1_Zl);
                                }
                            }
                            #endregion

                        }
                    }
                    // LinkURL is built from every attachment node of the record, including those
                    // dropped by the one-per-type rule.
                    QyYeji.LinkURL = UICommon.取得URL地址(xmln_YeJiZiLiao);
                    Lst_QyYejiList.Add(QyYeji);
                }

            }
        }

        /// <summary>
        /// 保存到临时文件中的业绩
        /// </summary>
        /// <param name="strSave节点名称"></param>
        /// <param name="Lst_RowGuid"></param>
        public void SaveToTmpFile(string strSave节点名称, List<string> Lst_RowGuid)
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
            // strSave节点名称 is the element name used both to find old copies and to create new ones,
            // so different names keep separate selections side by side.
            XmlNodeList xmlsOld = xmld_后台_Temp.SelectNodes("/XiangMuInfo/NetBaseZiLiao/" + strSave节点名称);

            #region 先删除 所有 旧节点
            // The loop walks from the last index down, so each removal leaves the indexes still to
            // visit unchanged.
            for (int i = xmlsOld.Count - 1; i >= 0; i--)
            {
                xml_root.RemoveChild(xmlsOld[i]);
            }
            #endregion

            foreach (string strRowGuid in Lst_RowGuid)
            {
                // There is no empty-id filter here. Every id must match a downloaded RowGuid, or
                // xmls is null and reading its InnerXml throws.
                XmlNode xmls = xmld_Temp_Temp.SelectSingleNode("/NewDataSet/QyYejiList[RowGuid = \"" + strRowGuid + "\"]");
                XmlNode root = xmld_后台_Temp.CreateElement(strSave节点名称);
                root.InnerXml = xmls.InnerXml;
                xml_root.AppendChild(root);

                //判断URL
                XmlNode xmlURL = root["LinkURL"];
                if (xmlURL == null)
                {
                    xmlURL = xmld_后台_Temp.CreateElement("LinkURL");
                    // LinkURL is rewritten from the copied QyYeJiAttach children whether or not
                    // the record brought one.
                    xmlURL.InnerText = UICommon.取得TreeNode对应的URL地址(root, "QyYeJiAttach");
                    root.AppendChild(xmlURL);
                }
                else
                {
                    xmlURL.InnerText = UICommon.取得TreeNode对应的URL地址(root, "QyYeJiAttach");
                }
                // root is already the last child of xml_root, so appending it again moves it in
                // place and leaves a single copy.
                xml_root.AppendChild(root);

            }
        }

        /// <summary>
        /// 保存业绩数据到临时文件
        /// </summary>
        /// <param name="dict业绩情况"></param>
        /// <param name="str节点名称"></param>
        public void 保存业绩数据到临时文件(Dictionary<string, List<QyYejiList_Table>> dict业绩情况, string str节点名称)
        {
            //查询下载的网上数据：用以查找 LINKurl
            List<QyYejiList> Lst_Project = new List<QyYejiList>();
            // The display objects are rebuilt only to look up each record's LinkURL by RowGuid. If
            // no online data was downloaded the list stays empty and every row uses the fallback
            // URL.
            this.BindNetTreeView(Lst_Project);
            QyYejiList __QyYeji = new QyYejiList();

            string strURL = "";

            XmlDocument XmlTemp = new XmlDocument();
            XmlTemp = Global_TB._Project.xmld_Temp;
            //保存数据的节点
            XmlNode xml_root = XmlTemp.SelectSingleNode("/XiangMuInfo/BiaoShu/NetBaseZiLiao");
            // Old summary entries are cleared once, before the key loop. Entries from all keys
            // therefore accumulate in the same section.
            XmlNodeList xmlsOld = XmlTemp.SelectNodes("/XiangMuInfo/BiaoShu/NetBaseZiLiao/" + str节点名称);
            //先删除 所有 旧节点
            for (int i = xmlsOld.Count - 1; i >= 0; i--)
            {
                xml_root.RemoveChild(xmlsOld[i]);
            }

            //提交每一题的数据
            foreach (string key in dict业绩情况.Keys)
            {
                List<QyYejiList_Table> Lst_RY = dict业绩情况[key];

                // A null list skips its key entirely. Its existing GridView rows stay in place and
                // no summary entry is written for it.
                if (Lst_RY != null)
                {
                    //拆解 GridView
                    XmlNode xmlsMainNew_GridNode = XmlTemp.SelectSingleNode("/XiangMuInfo/GridView");
                    // The GridView rows for this key are removed and replaced with one row per
                    // table item, so rows missing from the list disappear.
                    XmlNodeList xmlsNew_FirstNode = XmlTemp.SelectNodes("/XiangMuInfo/GridView/" + key);
                    for (int i = xmlsNew_FirstNode.Count - 1; i >= 0; i--)
                    {
                        xmlsMainNew_GridNode.RemoveChild(xmlsNew_FirstNode[i]);
                    }

                    #region 增加新的 Grid节点
                    foreach (QyYejiList_Table dataRow in Lst_RY)
                    {
                        // Each grid row element is named after the dictionary key.
                        XmlNode root = XmlTemp.CreateElement(key); //增加新的：QyYejiList值
                        XmlNode xml_xmln = XmlTemp.CreateElement("BiaoDuanName");
                        xml_xmln.InnerText = dataRow.BiaoDuanName;
                        root.AppendChild(xml_xmln);

                        xml_xmln = XmlTemp.CreateElement("JSGM");
                        xml_xmln.InnerText = dataRow.JSGM;
                        root.AppendChild(xml_xmln);

                        xml_xmln = XmlTemp.CreateElement("KJGRQ");
                        xml_xmln.InnerText = dataRow.KJGRQ;
                        root.AppendChild(xml_xmln);

                        xml_xmln = XmlTemp.CreateElement("XMMS");
                        xml_xmln.InnerText = dataRow.XMMS;
                        root.AppendChild(xml_xmln);

                        xml_xmln = XmlTemp.CreateElement("PName");
                        xml_xmln.InnerText = dataRow.PName;
                        root.AppendChild(xml_xmln);

                        xml_xmln = XmlTemp.CreateElement("BiaoDuanMoney");
                        xml_xmln.InnerText = dataRow.BiaoDuanMoney;
                        root.AppendChild(xml_xmln);

                        xml_xmln = XmlTemp.CreateElement("QTSM");
                        xml_xmln.InnerText = dataRow.QTSM;
                        root.AppendChild(xml_xmln);


                        #region 增加LINKurl - Item节点
                        //获取查询链接，赋值
                        strURL = System.Configuration.ConfigurationManager.AppSettings["ZiLiaoServiceUrl"] + "?";

                        // The table row is matched to a downloaded record by RowGuid. A missing
                        // record or an empty LinkURL both end in ZiLiaoServiceUrl followed by ?.
                        __QyYeji = Lst_Project.Find(delegate(QyYejiList o) { return o.Tree_ShowID == dataRow.RowGuid; });
                        if (__QyYeji != null)
                            strURL = __QyYeji.LinkURL;
                        if (string.IsNullOrEmpty(strURL))
                            strURL = System.Configuration.ConfigurationManager.AppSettings["ZiLiaoServiceUrl"] + "?";

                        xml_xmln = XmlTemp.CreateElement("LinkURL");
                        xml_xmln.InnerText = strURL;
                        root.AppendChild(xml_xmln);
                        #endregion

                        xml_xmln = XmlTemp.CreateElement("RowGuid");
                        xml_xmln.InnerText = dataRow.RowGuid;
                        root.AppendChild(xml_xmln);

                        xmlsMainNew_GridNode.AppendChild(root);
                    }
                    #endregion
                    //同时存储数据到Project.xml
                    #region 存储到Project.xml

                    if (Lst_RY.Count > 0)
                    {
                        foreach (QyYejiList_Table ritem in Lst_RY)
                        {
                            string RowGui = ritem.RowGuid;

                            // This looks up the copy that SaveToTmpFile saved under NetBaseZiLiao
                            // with the key as element name. XMMC and PMName come from that saved
                            // copy, not from the edited table row.
                            XmlNode xmls = XmlTemp.SelectSingleNode("/XiangMuInfo/NetBaseZiLiao/" + key + "[RowGuid = \"" + RowGui + "\"]");
                            XmlElement root = XmlTemp.CreateElement(str节点名称);
                            root.SetAttribute("YeJiGuid", RowGui);
                            root.SetAttribute("XMMC", UICommon.GetChildNodeInnerTextByName(xmls, "BiaoDuanName"));
                            root.SetAttribute("PMName", UICommon.GetChildNodeInnerTextByName(xmls, "PName"));
                            // Only the YJZL section records the kind of performance. Key
                            // YJYQPSYeJi gives 1, and any other key gives 2.
                            if (str节点名称 == "YJZL")
                            {
                                root.SetAttribute("YeJiType", key == "YJYQPSYeJi" ? "1" : "2");
                            }
                            // Every attachment of the saved copy becomes an XMZL element holding
                            // its type, validity date and a Guid child with the file Guid. The
                            // picture call is made with its Row_ID and type code.
                            XmlNodeList xmlsZiLiao = XmlTemp.SelectNodes("/XiangMuInfo/NetBaseZiLiao/" + key + "[RowGuid = \"" + RowGui + "\"]/QyYeJiAttach");
                            foreach (XmlNode xmlzl in xmlsZiLiao)
                            {
                                XmlElement xmlq = XmlTemp.CreateElement("Guid");
                                xmlq.SetAttribute("Guid", UICommon.GetChildNodeInnerTextByName(xmlzl, "FileGuid"));
                                XmlElement xmlr = XmlTemp.CreateElement("XMZL");
                                xmlr.SetAttribute("ZLMC", UICommon.GetChildNodeInnerTextByName(xmlzl, "JSGC_FileType"));
                                xmlr.SetAttribute("ZLYXQ", UICommon.GetChildNodeInnerTextByName(xmlzl, "YouXiaoQi"));
                                xmlr.AppendChild(xmlq);
                                root.AppendChild(xmlr);
                                TBR_Info.DownLoadNetPicture(UICommon.GetChildNodeInnerTextByName(xmlzl, "Row_ID"), UICommon.GetChildNodeInnerTextByName(xmlzl, "JSGC_FileType"));
                            }
                            xml_root.AppendChild(root);
                        }

                    }
                    else
                    {
                        // An empty but non-null list still writes one placeholder entry with blank
                        // attributes and a blank XMZL/Guid pair. Under YJZL it also includes
                        // YeJiType.
                        XmlElement root = XmlTemp.CreateElement(str节点名称);
                        root.SetAttribute("YeJiGuid", "");
                        root.SetAttribute("XMMC", "");
                        root.SetAttribute("PMName", "");
                        if (str节点名称 == "YJZL")
                        {
                            root.SetAttribute("YeJiType", key == "YJYQPSYeJi" ? "1" : "2");
                        }
                        XmlElement xmlq = XmlTemp.CreateElement("Guid");
                        xmlq.SetAttribute("Guid", "");
                        XmlElement xmlr = XmlTemp.CreateElement("XMZL");
                        xmlr.SetAttribute("ZLMC", "");
                        xmlr.SetAttribute("ZLYXQ", "");
                        xmlr.AppendChild(xmlq);
                        root.AppendChild(xmlr);
                        xml_root.AppendChild(root);
                    }
                    #endregion
                }
            }
        }
    }
}
