/*
 * Reads a downloaded XML file of online personnel records and copies selected parts of it into the
 * project's in-memory temp XML document. The file has a NewDataSet root with one RyListInfo per
 * person, each holding RyAttach attachment children. BindNetTreeView turns the file into
 * RyListInfo objects for a tree, each with its attachments and a de-duplicated list of file types,
 * and labels each attachment with its expiry state. SaveToTmpFile clears
 * /XiangMuInfo/NetBaseZiLiao and refills it with copies of the selected people, keeping only the
 * chosen attachments and tagging each person with a personnel type code and name. 保存项目管理机构人员信息
 * then writes GridView rows and XMGLJGZC entries, reading attachments from the NetBaseZiLiao
 * section that SaveToTmpFile filled, so SaveToTmpFile should run first. BindNetTreeView and
 * SaveToTmpFile return at once when the project's 网上资料_IsDown flag is false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using PrileRia.Model.EntityTB;
using PrileRia.Model.EntityTB.NetBaseZiLiao;

namespace PrileRia.Model.TB.NetInfo
{
    /// <summary>
    /// Holds no state; every method works on the shared project object Global_TB._Project and its
    /// temp document xmld_Temp.
    /// </summary>
    public class Net_XMGLJG
    {
        /// <summary>
        /// 绑定下载获取的网上资料
        /// </summary>
        /// <param name="Lst_RY"></param>
        public void BindNetTreeView(List<RyListInfo> Lst_RY)
        {
            // Without downloaded online data there is no file to read, so Lst_RY is left exactly
            // as passed in.
            if (!Global_TB._Project._BasicInfo.网上资料_IsDown) return;

            /** 读取XML中的网上资料信息*/
            XmlDocument xmlDocument = new XmlDocument();
            // With the resolver set to null, no external resources referenced by the file are
            // fetched while it loads.
            xmlDocument.XmlResolver = null;
            // The file path is the project's temp location combined with the stored relative path
            // of the online data.
            xmlDocument.Load(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._BasicInfo.Str网上资料的路径));
            XmlNodeList RyListInfoList = xmlDocument.SelectNodes("/NewDataSet/RyListInfo");

            /** 绑定网上人员资料信息树*/
            RyListInfo mRyListInfo = new RyListInfo();
            RyAttach mRyAttach = new RyAttach();
            RyFileType mFileType = new RyFileType();

            if (RyListInfoList != null && RyListInfoList.Count > 0)
            {
                DateTime dt有效期 = DateTime.Now;

                foreach (XmlNode o in RyListInfoList)
                {
                    string PeopleGuid = UICommon.GetChildNodeInnerTextByName(o, "PeopleGuid");

                    string PeopleName = UICommon.GetChildNodeInnerTextByName(o, "PeopleName");

                    string Remark = UICommon.GetChildNodeInnerTextByName(o, "Remark");

                    // Selects this person's attachments by matching PeopleGuid, so a person whose
                    // record has no RyAttach children is skipped and never added to Lst_RY.
                    XmlNodeList list = xmlDocument.SelectNodes("/NewDataSet/RyListInfo[PeopleGuid = \"" + PeopleGuid + "\"]/RyAttach");

                    if (list.Count == 0 || list.Count <= 0) continue;

                    //ListInfo
                    mRyListInfo = new RyListInfo();

                    mRyListInfo.Tree_ShowName = PeopleName;
                    mRyListInfo.Tree_ShowID = PeopleGuid;
                    mRyListInfo.Remark = Remark;

                    // Each attachment node becomes one RyAttach child in the tree and may add its
                    // file type to the person's type list.
                    foreach (XmlNode ox in list)
                    {
                        /** 附件信息*/
                        string Row_ID = UICommon.GetChildNodeInnerTextByName(ox, "Row_ID");
                        string JSGC_FileType = UICommon.GetChildNodeInnerTextByName(ox, "JSGC_FileType");
                        string FileName_Remark = UICommon.GetChildNodeInnerTextByName(ox, "FileName");

                        /**
                         * 根据有效期标识材料是否过期
                         */
                        if (ox.SelectSingleNode("YouXiaoQi") != null)
                        {
                            // When the expiry text does not parse as a date, the label stays as
                            // the bare file name. For example, a date earlier than now adds "
                            // 已过期", and a later date such as 2030-01-05 adds " 资料有效期至 2030-01-05".
                            if (DateTime.TryParse(UICommon.GetChildNodeInnerTextByName(ox, "YouXiaoQi"), out dt有效期))
                            {
                                if (dt有效期.CompareTo(DateTime.Now) < 0)
                                    FileName_Remark += "  已过期";
                                else
                                    FileName_Remark = FileName_Remark + " 资料有效期至 " + dt有效期.ToString("yyyy-MM-dd");
                            }
                        }


                        mRyAttach = new RyAttach();

                        mRyAttach.Tree_ShowName = FileName_Remark;
                        // The ID combines person and attachment, so Row_ID "R7" of person "P1"
                        // gives "P1|R7", which stays unique across people.
                        mRyAttach.Tree_ShowID = PeopleGuid + "|" + Row_ID;
                        mRyAttach.Row_ID = Row_ID;

                        mRyListInfo.Lst_Attach.Add(mRyAttach);

                        /** 附件类型*/
                        mFileType = new RyFileType();

                        // Each file type is listed once per person; a second attachment of the
                        // same JSGC_FileType adds no new entry.
                        int TypeExists = mRyListInfo.Lst_FileType.FindAll(c => c.JSGC_FileType == JSGC_FileType).Count;
                        if (TypeExists == 0)
                        {
                            mFileType.JSGC_FileType = JSGC_FileType;
                            mFileType.JSGC_FileTypeName = UICommon.获取材料名称(JSGC_FileType);
                            mRyListInfo.Lst_FileType.Add(mFileType);
                        }

                    }

                    // The URL is built from every attachment node of the person, before any
                    // selection is applied.
                    mRyListInfo.LinkURL = UICommon.取得URL地址(list);
                    Lst_RY.Add(mRyListInfo);
                }
            }
        }

        /// <summary>
        /// 保存选中的网上资料
        /// </summary>
        /// <param name="SelUser01">质检人员</param>
        /// <param name="SelUser02">材料人员</param>
        /// <param name="SelUser03">安全人员</param>
        /// <param name="SelUser04">预算人员</param>
        /// <param name="SelUser05">施工人员</param>
        /// <param name="SelUser99">其他人员</param>
        public void SaveToTmpFile(List<string> SelUser01, List<string> SelUser02, List<string> SelUser03, List<string> SelUser04, List<string> SelUser05, List<string> SelUser99)
        {

            /**非授权企业,不能使用网上资料*/
            if (!Global_TB._Project._BasicInfo.网上资料_IsDown) return;
                        
            /** 读取网上资料内容*/
            XmlDocument xml_Net = new XmlDocument();
            xml_Net.XmlResolver = null;
            // The downloaded file is reloaded on each call, so it reflects the current file on
            // disk rather than objects built by BindNetTreeView.
            xml_Net.Load(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._BasicInfo.Str网上资料的路径));

            XmlDocument xmlDocument = new XmlDocument();
            // This assignment points the variable at the project's shared temp document, so every
            // change below edits that document directly rather than a copy.
            xmlDocument = Global_TB._Project.xmld_Temp;

            /**清空原有网上资料内容*/
            XmlNode xmlNetBaseZiLiao = xmlDocument.SelectSingleNode("/XiangMuInfo/NetBaseZiLiao");
            // Clears the earlier online selection so that repeated saves replace it instead of
            // adding duplicate people.
            XmlNodeList xmlNodeList = xmlDocument.SelectNodes("/XiangMuInfo/NetBaseZiLiao/RyListInfo");
            if (xmlNodeList != null && xmlNodeList.Count > 0)
            {
                foreach (XmlNode xmlNode in xmlNodeList)
                {
                    xmlNetBaseZiLiao.RemoveChild(xmlNode);
                }
            }

            // Runs once per personnel group in a fixed order; each call appends to the same
            // NetBaseZiLiao node, so the saved order follows these calls.
            SaveToTmpFile_Sub("01", GetRYLXMC("01"), SelUser01, xml_Net, xmlDocument, xmlNetBaseZiLiao);
            SaveToTmpFile_Sub("02", GetRYLXMC("02"), SelUser02, xml_Net, xmlDocument, xmlNetBaseZiLiao);
            SaveToTmpFile_Sub("03", GetRYLXMC("03"), SelUser03, xml_Net, xmlDocument, xmlNetBaseZiLiao);
            SaveToTmpFile_Sub("04", GetRYLXMC("04"), SelUser04, xml_Net, xmlDocument, xmlNetBaseZiLiao);
            SaveToTmpFile_Sub("05", GetRYLXMC("05"), SelUser05, xml_Net, xmlDocument, xmlNetBaseZiLiao);
            // The "other" group gets an empty type code, so GetRYLXMC returns an empty name for
            // it.
            SaveToTmpFile_Sub("", GetRYLXMC(""), SelUser99, xml_Net, xmlDocument, xmlNetBaseZiLiao);
        }

        /// <summary>
        /// 保存网上资料内容
        /// </summary>
        /// <param name="RYLX"></param>
        /// <param name="RYLXMC"></param>
        /// <param name="SelUser"></param>
        /// <param name="xml_Net"></param>
        /// <param name="xmlDocument"></param>
        /// <param name="xmlNetBaseZiLiao"></param>
        public void SaveToTmpFile_Sub(string RYLX, string RYLXMC, List<string> SelUser, XmlDocument xml_Net, XmlDocument xmlDocument, XmlNode xmlNetBaseZiLiao)
        {
            string PeopleGuid = "";
            string AttachGuid = "";
            string RowID = "";
            ArrayList RowIDArray = new ArrayList();

            // Each entry is expected as "PeopleGuid|AttachmentIDs", for example "P1|A;B", which
            // gives person "P1" and attachment text "A;B".
            foreach (string str in SelUser)
            {
                //人员guid
                PeopleGuid = str.Split('|')[0];
                //附件guid
                AttachGuid = str.Split('|')[1];
                // Semicolons are turned into commas before the attachment text is converted into
                // the list of kept Row_IDs.
                RowIDArray = CommonUtils.StringToArrayList(AttachGuid.Replace(';', ','));

                /** 将选中的人员、附件信息保存到临时文件中*/
                //根据PeopleGuid 查询人员资料
                XmlNode ryNode = xmlDocument.ImportNode(
                    xml_Net.SelectSingleNode("/NewDataSet/RyListInfo[PeopleGuid = '" + PeopleGuid + "']"),
                    true);

                /** 保留选中的附件信息*/
                XmlNodeList ryAttachNodeList = ryNode.SelectNodes("RyAttach");
                // Deletes every attachment whose Row_ID is not in the selected list, so only the
                // chosen attachments stay on the copied person.
                if (ryAttachNodeList != null && ryAttachNodeList.Count > 0)
                {
                    foreach (XmlNode ryAttachNode in ryAttachNodeList)
                    {
                        RowID = UICommon.GetChildNodeInnerTextByName(ryAttachNode, "Row_ID");
                        if (RowIDArray.Contains(RowID)) continue;
                        /** 删除没有选中的附件信息*/
                        ryNode.RemoveChild(ryAttachNode);
                    }
                }

                // Reuses an existing RYLX attribute when the downloaded record already has one, so
                // the attribute is overwritten rather than duplicated.
                XmlAttribute attribute_RYLX = ryNode.Attributes["RYLX"];
                if (attribute_RYLX == null)
                {
                    attribute_RYLX = xmlDocument.CreateAttribute("RYLX");
                    ryNode.Attributes.Append(attribute_RYLX);
                }
                attribute_RYLX.Value = RYLX;

                XmlAttribute attribute_RYLXMC = ryNode.Attributes["RYLXMC"];
                if (attribute_RYLXMC == null)
                {
                    attribute_RYLXMC = xmlDocument.CreateAttribute("RYLXMC");
                    ryNode.Attributes.Append(attribute_RYLXMC);
                }
                // The type name is stored only when a type code was given, so the "other" group
                // always ends up with an empty RYLXMC.
                if (!string.IsNullOrEmpty(attribute_RYLX.Value))
                    attribute_RYLXMC.Value = RYLXMC;
                else
                    attribute_RYLXMC.Value = string.Empty;

                /** 查询人员当前有效附件对应的URL地址*/
                XmlNode MyURL = ryNode["LinkURL"];
                // The LinkURL is computed after pruning, so it covers only the attachments that
                // were kept; an existing LinkURL from the file is overwritten.
                if (MyURL == null)
                {
                    MyURL = xmlDocument.CreateElement("LinkURL");
                    MyURL.InnerText = UICommon.取得TreeNode对应的URL地址(ryNode, "RyAttach");
                    ryNode.AppendChild(MyURL);
                }
                else
                {
                    MyURL.InnerText = UICommon.取得TreeNode对应的URL地址(ryNode, "RyAttach");
                }

                // Appending the imported node moves it into the temp document's NetBaseZiLiao
                // section that SaveToTmpFile cleared earlier.
                xmlNetBaseZiLiao.AppendChild(ryNode);
            }
        }
        
        /// <summary>
        /// 保存选中的网上人员资料
        /// </summary>
        /// <param name="Lst_RY"></param>
        public void 保存项目管理机构人员信息(List<RyListInfo_Table> Lst_RY)
        {
            /** 读取XML中的网上资料信息*/
            List<RyListInfo> LstNet = new List<RyListInfo>();
            // Rebuilds the person list from the downloaded file. When online data is not enabled
            // the list stays empty, so every AttachGuid below is empty.
            new Net_XMGLJG().BindNetTreeView(LstNet);

            RyListInfo mRyListInfo = new RyListInfo();
            string AttachGuid = "";

            XmlDocument xmlDocument = new XmlDocument();
            // As in SaveToTmpFile, all edits go straight into the shared temp document.
            xmlDocument = Global_TB._Project.xmld_Temp;

            //***保存到临时文件的GridView节点中***
            
            XmlNode pNode = xmlDocument.SelectSingleNode("/XiangMuInfo/GridView");
            XmlNodeList pNodeList = xmlDocument.SelectNodes("/XiangMuInfo/GridView/RyListInfo");
            // Removes the earlier GridView rows back to front, so each removal does not shift the
            // indexes that are still to be visited.
            for (int i = pNodeList.Count - 1; i >= 0; i--)
            {
                pNode.RemoveChild(pNodeList[i]);
            }

            foreach (var dataRow in Lst_RY)
            {
                // Builds one GridView row per input record; ZW and ZC are stored as display names
                // rather than codes.
                XmlNode o = xmlDocument.CreateElement("RyListInfo");


                XmlNode node1 = xmlDocument.CreateElement("RowID");
                node1.InnerText = dataRow.RowID;
                o.AppendChild(node1);

                node1 = xmlDocument.CreateElement("ZW");
                node1.InnerText = GetRYLXMC(dataRow.ZW);
                o.AppendChild(node1);

                node1 = xmlDocument.CreateElement("PeopleName");
                node1.InnerText = dataRow.PeopleName;
                o.AppendChild(node1);

                node1 = xmlDocument.CreateElement("ZC");
                node1.InnerText = Get_XMGL_ZC(dataRow.ZC);
                o.AppendChild(node1);

                node1 = xmlDocument.CreateElement("ZSMC");
                node1.InnerText = dataRow.ZSMC;
                o.AppendChild(node1);

                node1 = xmlDocument.CreateElement("JB");
                node1.InnerText = dataRow.JB;
                o.AppendChild(node1);

                node1 = xmlDocument.CreateElement("ZH");
                node1.InnerText = dataRow.ZH;
                o.AppendChild(node1);

                node1 = xmlDocument.CreateElement("ZY");
                node1.InnerText = dataRow.ZY;
                o.AppendChild(node1);

                node1 = xmlDocument.CreateElement("YLBX");
                node1.InnerText = dataRow.YLBX;
                o.AppendChild(node1);

                node1 = xmlDocument.CreateElement("BZ");
                node1.InnerText = dataRow.BZ;
                o.AppendChild(node1);

                node1 = xmlDocument.CreateElement("PeopleGuid");
                node1.InnerText = dataRow.PeopleGuid;
                o.AppendChild(node1);

                node1 = xmlDocument.CreateElement("URL");
                node1.InnerText = dataRow.URL;
                o.AppendChild(node1);


                AttachGuid = "";
                // Looks up the downloaded person by GUID and joins all of that person's attachment
                // Row_IDs. For example, R1 and R2 give "R1,R2", after the trailing comma is
                // trimmed.
                mRyListInfo = LstNet.Find(info => info.Tree_ShowID == dataRow.PeopleGuid);
                if (mRyListInfo != null)
                {
                    if (mRyListInfo.Lst_Attach != null)
                    {
                        foreach (RyAttach item in mRyListInfo.Lst_Attach)
                            AttachGuid += item.Row_ID + ",";
                    }
                    AttachGuid = AttachGuid.TrimEnd(',');

                }

                // Adds a second URL element next to the one from dataRow.URL. Its value is the
                // ZiLiaoWebServiceUrl app setting followed by "?B8=" and the joined Row_IDs, or by
                // nothing after "?B8=" when the person was not found.
                node1 = xmlDocument.CreateElement("URL");
                node1.InnerText = System.Configuration.ConfigurationManager.AppSettings["ZiLiaoWebServiceUrl"] + "?B8=" + AttachGuid;
                o.AppendChild(node1);

                //新增节点RYLX，RYLXMC
                node1 = xmlDocument.CreateElement("RYLX");
                node1.InnerText = dataRow.RYLX;
                o.AppendChild(node1);

                node1 = xmlDocument.CreateElement("RYLXMC");
                node1.InnerText = dataRow.RYLXMC;
                o.AppendChild(node1);

                // Rows are appended in the order of Lst_RY.
                pNode.AppendChild(o);


            }
 
             
            //***保存到临时文件的标书-NetBaseZiLiao节点中***
            XmlNode xmlBiaoShu = xmlDocument.SelectSingleNode("/XiangMuInfo/BiaoShu");
            XmlNode xmlNetBaseZiLiao = xmlDocument.SelectSingleNode("/XiangMuInfo/BiaoShu/NetBaseZiLiao");
            // The first save creates NetBaseZiLiao under BiaoShu; later saves keep that node but
            // remove its old XMGLJGZC entries, so the section is rebuilt from Lst_RY on each call.
            if (xmlNetBaseZiLiao == null)
            {
                xmlNetBaseZiLiao = xmlDocument.CreateElement("NetBaseZiLiao");
                xmlBiaoShu.AppendChild(xmlNetBaseZiLiao);
            }
            else //二次修改项目清除原有资料
            {
                XmlNodeList xnl = xmlDocument.SelectNodes("/XiangMuInfo/BiaoShu/NetBaseZiLiao/XMGLJGZC");
                for (int i = xnl.Count - 1; i >= 0; i--)
                {
                    xmlNetBaseZiLiao.RemoveChild(xnl[i]);
                }
            }

            foreach (var dataRow in Lst_RY)
            {
                XmlElement ryxx = xmlDocument.CreateElement("XMGLJGZC");
                // The same PeopleGuid links this entry to the top-level NetBaseZiLiao record
                // written by SaveToTmpFile.
                string Guid_strP = dataRow.PeopleGuid;

                ryxx.SetAttribute("PeopleGuid", Guid_strP);
                ryxx.SetAttribute("ZW", GetRYLXMC(dataRow.ZW));
                ryxx.SetAttribute("XM", dataRow.PeopleName);
                ryxx.SetAttribute("ZC", Get_XMGL_ZC(dataRow.ZC));
                ryxx.SetAttribute("RYLX", dataRow.RYLX);
                ryxx.SetAttribute("RYLXMC", dataRow.RYLXMC);

                //插入项目管理机构人员资料
                XmlNodeList ZGZMLIST = xmlDocument.SelectNodes("/XiangMuInfo/NetBaseZiLiao/RyListInfo[PeopleGuid=\"" + Guid_strP + "\"]/RyAttach");
                if (ZGZMLIST != null)
                {
                    // Each attachment kept by SaveToTmpFile becomes a ZGZM child that carries its
                    // file type, expiry text and FileGuid. If no matching person was saved, the
                    // loop does nothing and the entry has no attachments.
                    foreach (XmlNode temp_node in ZGZMLIST)
                    {
                        XmlElement FJGUID = xmlDocument.CreateElement("Guid");//选中的附件
                        FJGUID.SetAttribute("Guid", UICommon.GetChildNodeInnerTextByName(temp_node, "FileGuid"));

                        XmlElement FJ = xmlDocument.CreateElement("ZGZM");//选中的附件
                        FJ.SetAttribute("ZLMC", UICommon.GetChildNodeInnerTextByName(temp_node, "JSGC_FileType"));
                        FJ.SetAttribute("ZLYXQ", UICommon.GetChildNodeInnerTextByName(temp_node, "YouXiaoQi"));
                        FJ.AppendChild(FJGUID);

                        // The attachment file is downloaded through TBR_Info for each attachment
                        // added here, using its Row_ID and file type.
                        ryxx.AppendChild(FJ);

                        //下载附件
                        TBR_Info.DownLoadNetPicture(UICommon.GetChildNodeInnerTextByName(temp_node, "Row_ID"), UICommon.GetChildNodeInnerTextByName(temp_node, "JSGC_FileType"));
                    }
                }

                xmlNetBaseZiLiao.AppendChild(ryxx);
            }
        }

        /// <summary>
        /// 获取人员类型名称
        /// </summary>
        /// <param name="RYLX">人员类型</param>
        /// <returns>类型名称</returns>
        public string GetRYLXMC(string RYLX)
        {
            string RYLXMC = "";

            // Maps the group codes "01" to "05" to role names. Any other code, including the empty
            // code of the "other" group, yields an empty string.
            switch (RYLX)
            {
                case "01": RYLXMC = "质检员"; break;
                case "02": RYLXMC = "材料员"; break;
                case "03": RYLXMC = "安全员"; break;
                case "04": RYLXMC = "预算员"; break;
                case "05": RYLXMC = "施工员"; break;
                default: RYLXMC = ""; break;
            }


            return RYLXMC;

        }

        /// <summary>
        /// 人员职称
        /// </summary>
        /// <param name="ZC">人员职称代号</param>
        /// <returns>职称名称</returns>
        public string Get_XMGL_ZC(string ZC)
        {
            string XMGL_ZC = "";
            // Maps title codes to title names, for example "102" to "工程师". Any code not listed,
            // including null or empty, yields "其他".
            switch (ZC)
            {
                case "101": XMGL_ZC = "高级工程师"; break;
                case "102": XMGL_ZC = "工程师"; break;
                case "103": XMGL_ZC = "助理工程师"; break;
                case "104": XMGL_ZC = "技术员"; break;
                case "201": XMGL_ZC = "高级经济师"; break;
                case "202": XMGL_ZC = "经济师"; break;
                case "203": XMGL_ZC = "助理经济师"; break;
                case "301": XMGL_ZC = "总工程师"; break;
                case "302": XMGL_ZC = "副总工程师"; break;
                case "401": XMGL_ZC = "教授"; break;
                case "402": XMGL_ZC = "副教授"; break;
                case "501": XMGL_ZC = "高级建筑师"; break;
                case "502": XMGL_ZC = "建筑师"; break;
                case "601": XMGL_ZC = "高级讲师"; break;
                case "602": XMGL_ZC = "讲师"; break;
                case "701": XMGL_ZC = "高级会计师"; break;
                case "702": XMGL_ZC = "会计师"; break;
                case "703": XMGL_ZC = "助理会计师"; break;
                case "801": XMGL_ZC = "高级工艺美术师"; break;
                case "901": XMGL_ZC = "高级审计师"; break;
                default: XMGL_ZC = "其他"; break;
            }

            return XMGL_ZC;
        }
    }
}
