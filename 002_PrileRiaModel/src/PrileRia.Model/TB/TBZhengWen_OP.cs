/*
 * Builds the bid document directory shown in a TreeView from Global_TB._Project.xmld_ZWMenu.
 * ConvertToTreeV first rewrites parts of that XML from project lists: construction-design files
 * under 6.1.2, the 投标函 group, qualification materials under ZGSCZL and scoring attachments under
 * 6.2. It also drops sections the tender excludes. BindTreeView then turns the XML into tree nodes
 * through the recursive BindLeftTree, which applies further visibility rules, and 绑定树节点图标 assigns
 * icons according to whether a node has children. Each TreeNode's Name is the XML id, and its Tag
 * is a TBMenuTreeObject carrying the id, title and pdffilename.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using PrileRia.Model.EntityCommon;
using PrileRia.Model.EntityTB;
using PrileRia.Model.EntityTB.PBZB;
using PrileRia.Model.TB;

namespace PrileRia.Model.TB
{
    public class TBZhengWen_OP
    {
        /// <summary>
        /// 取得投标正文目录
        /// </summary>
        public void  BindTreeView(TreeView tv投标文件目录, bool showSG = false)
        {
            XmlDocument xmld投标文件目录 = new XmlDocument();
            xmld投标文件目录 = Global_TB._Project.xmld_ZWMenu;
            tv投标文件目录.BeginUpdate();
            tv投标文件目录.Nodes.Clear();
            BindLeftTree(xmld投标文件目录.DocumentElement.ChildNodes, tv投标文件目录.Nodes, showSG);
            绑定树节点图标(tv投标文件目录.Nodes);
            tv投标文件目录.EndUpdate();
        }

        public static void BindLeftTree(XmlNodeList xnl投标文件目录, TreeNodeCollection treeNodes,bool showSG=false)
        {
            // strTBType is fixed to "SG", so the id "10" version rule below is in effect.
            string strTBType = "SG";
            PrileRia.Model.EntityTB.PBZB.BiaoShu _BiaoShu =
                Global_TB._Project._XiangMuInfo._BiaoShu;
            foreach (XmlNode xnFolder in xnl投标文件目录)
            {
                string StrId = xnFolder.Attributes["id"].Value;
                // Node id "10" is hidden when Str招标文件版本号 converts to 2.2 or more: a version of
                // "2.1" shows it, while "2.2" or "3.0" hides it, and an empty version keeps it.
                if (xnFolder.NodeType == XmlNodeType.Element && (strTBType != "SG" ||
                    !(xnFolder.Attributes["id"].Value == "10" && !string.IsNullOrEmpty(Global_TB._Project._ZBFile.Str招标文件版本号) &&
                    Convert.ToDecimal(Global_TB._Project._ZBFile.Str招标文件版本号) >= 2.2M)))
                {

                    // 6.1 is hidden when Is施工组织设计是否要求编制 is false unless showSG is true; 6.2 is
                    // hidden in that case whatever showSG is.
                    if (StrId == "6.1" && !_BiaoShu.Is施工组织设计是否要求编制)
                    {
                        if (!showSG)
                        {
                            continue;
                        }
                    }
                    if (StrId == "6.2" && 
                        !_BiaoShu.Is施工组织设计是否要求编制)
                    {
                        continue;
                    }
                    TreeNode tnNew = new TreeNode();
                    string str02 = xnFolder.Attributes["title"].Value;

                    // The 联合体协议书 entry is skipped when Str是否允许联合体投标 equals "不接受".
                    if (str02 == "联合体协议书" && _BiaoShu.Str是否允许联合体投标=="不接受")
                        continue;



                    tnNew.Text = str02;                
                    PrileRia.Model.EntityTB.TBMenuTreeObject _TBMenuTreeObject=new TBMenuTreeObject();
                    _TBMenuTreeObject.StrID = StrId;
                    _TBMenuTreeObject.StrTitle=xnFolder.Attributes["title"].Value;
                    XmlAttribute xaPdffilename = xnFolder.Attributes["pdffilename"];
                    if (xaPdffilename != null)
                        _TBMenuTreeObject.pdffilename = xaPdffilename.Value;
                    tnNew.Tag = _TBMenuTreeObject ;

                    tnNew.Name = StrId;
                    if (xnFolder.HasChildNodes)
                    {
                        // Child levels are bound without showSG, so it falls back to false below
                        // the top level; the id and version rules apply at every depth.
                        BindLeftTree(xnFolder.ChildNodes, tnNew.Nodes);
                    }
                    treeNodes.Add(tnNew);
                    // Each node is expanded as it is added, so the tree opens fully expanded.
                    tnNew.ExpandAll();
                }
            }
        }
        
        /// <summary>
        /// Leaves get image index 2 and nodes with children get index 0, for both the normal and
        /// the selected image, recursing through every level; the indices refer to the TreeView's
        /// ImageList.
        /// </summary>
        public static void 绑定树节点图标(TreeNodeCollection treeNodeList)
        {
            foreach (TreeNode tnNew in treeNodeList)
            {
                if (tnNew.Nodes.Count == 0)
                {
                    tnNew.ImageIndex = 2;
                    tnNew.SelectedImageIndex = 2;
                }
                else
                {
                    tnNew.ImageIndex = 0;
                    tnNew.SelectedImageIndex = 0;
                    绑定树节点图标(tnNew.Nodes);
                }
            }
        }
        /// <summary>
        /// v2.5转换到3.0的本地目录树
        /// </summary>
        /// <param name="tv投标文件目录"></param>
        public void ConvertToTreeV(TreeView tv投标文件目录)
        {
            XmlDocument xmld投标文件目录 = new XmlDocument();
            // Works on xmld_ZWMenu itself, so the changes stay in the project and appear the next
            // time BindTreeView runs.
            xmld投标文件目录 = Global_TB._Project.xmld_ZWMenu;

            #region 获取组织设计xml节点
            ////找到由清单文件转换得出的组织设计在目录树上的节点
            XmlNode xnZuZhiSheJi = Common_Xml.GetXmlNodeByAttributeValue(xmld投标文件目录.DocumentElement.ChildNodes, "id", "6.1.2");
            ////拿到组织设计的选中设置
            List<string> list_ZuZhiSheJi = Global_TB._Project._XiangMuInfo._BiaoShu.List评审因素列表;
            ////创建一个组织设计的选中列表--用于界面上的比较算法
            Dictionary<string, TreeNode> dic_ZuZhiSheJi = new Dictionary<string, TreeNode>();

            #region find在现有的树节点上组织设计节点
            // Children of the existing tree node named 6.1.2 whose trimmed text is in List评审因素列表
            // are gathered into dic_ZuZhiSheJi, keeping the first node for each text.
            TreeNode _ZuZhiSheJi = Common_Tree.GetTreeNodeByName("6.1.2", tv投标文件目录.Nodes);
            if (_ZuZhiSheJi != null)
            {
                foreach (TreeNode zzsjNode in _ZuZhiSheJi.Nodes)
                {
                    if (!list_ZuZhiSheJi.Contains(zzsjNode.Text.Trim()))
                    {
                    }
                    else
                    {
                        if (!dic_ZuZhiSheJi.ContainsKey(zzsjNode.Text.Trim()))
                            dic_ZuZhiSheJi.Add(zzsjNode.Text.Trim(), zzsjNode);
                    }
                }
            }
            #endregion

            #region 先移除所有旧的节点
            // xnZuZhiSheJi must exist here. All of its children are removed so that the list is
            // rebuilt from Lst_SGFiles alone.
            while (xnZuZhiSheJi.HasChildNodes)
            {
                xnZuZhiSheJi.RemoveChild(xnZuZhiSheJi.ChildNodes[0]);
            }
            #endregion

            #region 循环所有的
            for (int i = 0; i < Global_TB._Project.Lst_SGFiles.Count; i++)
            {
                XmlElement xmlZuZhiNode = xmld投标文件目录.CreateElement("TechDoc");
                xmlZuZhiNode.SetAttribute("id", "6.1.2." + (i + 1).ToString());
                xmlZuZhiNode.SetAttribute("title", Global_TB._Project.Lst_SGFiles[i].TitleName.ToString());
                xmlZuZhiNode.SetAttribute("pdffilename", Global_TB._Project.Lst_SGFiles[i].Input_FileFullPath);

                #region 因为有附件再增加1位
                if (Global_TB._Project.Lst_SGFiles[i].Lst_Attach != null && Global_TB._Project.Lst_SGFiles[i].Lst_Attach.Count > 0)
                {
                    for (int j = 0; j < Global_TB._Project.Lst_SGFiles[i].Lst_Attach.Count; j++)
                    {
                        XmlElement xmlZuZhiNode_Att = xmld投标文件目录.CreateElement("TechDoc");
                        xmlZuZhiNode_Att.SetAttribute("id", "6.1.2." + (i + 1).ToString() + "." + (j + 1).ToString());
                        xmlZuZhiNode_Att.SetAttribute("title", Global_TB._Project.Lst_SGFiles[i].Lst_Attach[j].Input_FileName);
                        xmlZuZhiNode_Att.SetAttribute("pdffilename", Global_TB._Project.Lst_SGFiles[i].Lst_Attach[j].Input_FileFullPath);
                        xmlZuZhiNode.AppendChild(xmlZuZhiNode_Att);
                    }
                }
                #endregion
                xnZuZhiSheJi.AppendChild(xmlZuZhiNode);
            }
            #endregion
            #endregion

            #region 投标函及投标函附录
            XmlNode xn0 = Common_Xml.GetXmlNodeByAttributeValue(xmld投标文件目录.DocumentElement.ChildNodes, "id", "TouBiaoHan");
            if (xn0 != null)
            {
                // The 投标函 group is rebuilt with exactly three children, and only TouBiaoHan.1 gets
                // a pdffilename, taken from _QianZhangFiles.
                while (xn0.HasChildNodes)
                    xn0.RemoveChild(xn0.ChildNodes[0]);
                XmlElement xTouBiaoHan = xmld投标文件目录.CreateElement("TechDoc");
                xTouBiaoHan.SetAttribute("id", "TouBiaoHan.0");
                xTouBiaoHan.SetAttribute("title", "投标函");
                xn0.AppendChild(xTouBiaoHan);

                XmlElement xTouBiaoHanfl = xmld投标文件目录.CreateElement("TechDoc");
                xTouBiaoHanfl.SetAttribute("id", "TouBiaoHan.1");
                xTouBiaoHanfl.SetAttribute("title", "投标函附录");
                xTouBiaoHanfl.SetAttribute("pdffilename", Global_TB._Project._QianZhangFiles.投标函附录_FileFullPath_Pdf);
                xn0.AppendChild(xTouBiaoHanfl);

                XmlElement x15 = xmld投标文件目录.CreateElement("TechDoc");
                x15.SetAttribute("id", "TouBiaoHan_DaQi");
                x15.SetAttribute("title", "施工现场大气污染防治措施承诺书");
                xn0.AppendChild(x15);
            }

            #endregion

            #region 资格审查
            //将文件树的资格审查取出,资格审查的列表可能会随着用户的操作变化
            XmlNode xnZigecss = Common_Xml.GetXmlNodeByAttributeValue(xmld投标文件目录.DocumentElement.ChildNodes, "id", "ZGSCZL");
            // ZGSCZL gets five fixed entries, ZGSCZL_1 to ZGSCZL_5, and each Lst_ZGSCZLAttachFiles
            // item is nested under ZGSCZL_5 as ZGSCZL_5.1, ZGSCZL_5.2 and so on.
            if (xnZigecss != null)
            {
                while (xnZigecss.HasChildNodes)
                    xnZigecss.RemoveChild(xnZigecss.ChildNodes[0]);
                XmlElement xNode1 = xmld投标文件目录.CreateElement("TechDoc");
                xNode1.SetAttribute("id", "ZGSCZL_1");
                xNode1.SetAttribute("title", "（一）投标人基本情况表");
                xnZigecss.AppendChild(xNode1);
                XmlElement xNode2 = xmld投标文件目录.CreateElement("TechDoc");
                xNode2.SetAttribute("id", "ZGSCZL_2");
                xNode2.SetAttribute("title", "（二）项目负责人资料表");
                xnZigecss.AppendChild(xNode2);
                XmlElement xNode3 = xmld投标文件目录.CreateElement("TechDoc");
                xNode3.SetAttribute("id", "ZGSCZL_3");
                xNode3.SetAttribute("title", "（三）近年完成的类似项目及获奖情况表");
                xnZigecss.AppendChild(xNode3);
                XmlElement xNode4 = xmld投标文件目录.CreateElement("TechDoc");
                xNode4.SetAttribute("id", "ZGSCZL_4");
                xNode4.SetAttribute("title", "（四）资格审查其他材料");
                xnZigecss.AppendChild(xNode4);
                XmlElement xNode5 = xmld投标文件目录.CreateElement("TechDoc");
                xNode5.SetAttribute("id", "ZGSCZL_5");
                xNode5.SetAttribute("title", "（五）资格审查其他扫描件");
                
                xnZigecss.AppendChild(xNode5);

                for (int i = 0; i < Global_TB._Project.Lst_ZGSCZLAttachFiles.Count; i++)
                {
                    XmlElement xmlZuZhiNode = xmld投标文件目录.CreateElement("TechDoc");
                    xmlZuZhiNode.SetAttribute("id", "ZGSCZL_5." + (i + 1).ToString());
                    xmlZuZhiNode.SetAttribute("title", Global_TB._Project.Lst_ZGSCZLAttachFiles[i].Input_FileName.ToString());
                    xmlZuZhiNode.SetAttribute("pdffilename", Global_TB._Project.Lst_ZGSCZLAttachFiles[i].Input_FileFullPath);
                    xNode5.AppendChild(xmlZuZhiNode);
                }



            }
            #endregion

            #region 技术标横向打分附件
            XmlNode xn02 = Common_Xml.GetXmlNodeByAttributeValue(
                xmld投标文件目录.DocumentElement.ChildNodes, "id", "6.2");
            // The children of 6.2 are replaced one for one by Lst_SGAttachFiles, numbered 6.2.1
            // upward; an empty list leaves 6.2 with no children.
            if (xn02 != null)
            {
                while (xn02.HasChildNodes)
                    xn02.RemoveChild(xn02.ChildNodes[0]);
                for (int i = 0; i < Global_TB._Project.Lst_SGAttachFiles.Count; i++)
                {
                    XmlElement xmlZuZhiNode = xmld投标文件目录.CreateElement("TechDoc");
                    xmlZuZhiNode.SetAttribute("id", "6.2." + (i + 1).ToString());
                    xmlZuZhiNode.SetAttribute("title",
                        Global_TB._Project.Lst_SGAttachFiles[i].Input_FileName.ToString());
                    xmlZuZhiNode.SetAttribute("pdffilename", Global_TB._Project.Lst_SGAttachFiles[i].Input_FileFullPath);
                    xn02.AppendChild(xmlZuZhiNode);
                }
            }
            #endregion

            //针对招标文件的特殊情况做一些特殊处理
            //不接受联合体投标的时候删除联合体协议书
            XmlNode xnRoot = xmld投标文件目录.DocumentElement;
            // When Str是否允许联合体投标 equals "不接受", the LHTXYS node is removed from the document root.
            if (Global_TB._Project._XiangMuInfo._BiaoShu.Str是否允许联合体投标 == "不接受")
            {
                XmlNode xnLianheti = Common_Xml.GetXmlNodeByAttributeValue(
                    xmld投标文件目录.DocumentElement.ChildNodes, "id", "LHTXYS");
                if (xnLianheti != null)
                xnRoot.RemoveChild(xnLianheti);
            }
            //采用技术标横向打分时 删除技术标及横向打分附件
            if (Global_TB._Project._XiangMuInfo._BiaoShu.Is是否采用技术标横向打分)
            {
                XmlNode xn03 = Common_Xml.GetXmlNodeByAttributeValue(
                    xmld投标文件目录.DocumentElement.ChildNodes, "id", "6.2");
                if (xn03 != null)
                xnRoot.RemoveChild(xn03);
            }

            //采取综合评分法 删除差异条款附件
            if (!Global_TB._Project._XiangMuInfo._BiaoShu.Str是否评定分离)
            {
                XmlNode xn04 = Common_Xml.GetXmlNodeByAttributeValue(
                    xmld投标文件目录.DocumentElement.ChildNodes, "id", "DBCL");
                if (xn04 != null)
                xnRoot.RemoveChild(xn04);
            }
        }
    }
}
