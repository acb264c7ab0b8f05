using System.Collections.Generic;
using System.Xml;
using PrileRia.Model.EntityTB.NetBaseZiLiao;

//企业、项目负责人获奖
namespace PrileRia.Model.TB.NetInfo
{
    public class Net_QYHuoJiangList
    {
        /// <summary>
        /// 保存选中的获奖资料到 NetBaseZiLiao/[strNodeName]
        /// </summary>
        /// <param name="strNodeName">保存的节点名称</param>
        /// <param name="lstRowGuid">选中获奖资料的 FileGuid</param>
        public void SaveToTmpFile(string strNodeName, List<string> lstRowGuid)
        {
            if (!Global_TB._Project._BasicInfo.网上资料_IsDown)
                return;

            Net_ZiLiaoCommon.复制网上资料("QYHuoJiangList", "FileGuid", lstRowGuid, strNodeName);
        }

        /// <summary>
        /// 保存获奖情况：表格行写入 GridView/[键]；每条获奖资料写入 BiaoShu/NetBaseZiLiao/[strNodeName]
        /// （子节点 ZLMC、ZLYXQ、Guid，生成标书时汇总到 ZCQK），并下载图片
        /// </summary>
        /// <param name="dicRows">键：NetBaseZiLiao 下的节点名称；值：表格行</param>
        /// <param name="strNodeName">标书中的节点名称（HJQK、HJZL）</param>
        public void 保存获奖情况到临时文件(Dictionary<string, List<QYHuoJiangList_Table>> dicRows, string strNodeName)
        {
            XmlDocument xmld_Temp = Global_TB._Project.xmld_Temp;
            XmlNode xml_root = Net_ZiLiaoCommon.清空节点(xmld_Temp, "/XiangMuInfo/BiaoShu/NetBaseZiLiao", strNodeName);
            string[,] 对应 = { { "ZLMC", "JSGC_FileType" }, { "ZLYXQ", "YouXiaoQi" }, { "Guid", "FileGuid" } };

            foreach (KeyValuePair<string, List<QYHuoJiangList_Table>> kv in dicRows)
            {
                XmlNode xml_Grid = Net_ZiLiaoCommon.清空节点(xmld_Temp, "/XiangMuInfo/GridView", kv.Key);
                foreach (QYHuoJiangList_Table dataRow in kv.Value)
                {
                    XmlNode xmln = xmld_Temp.SelectSingleNode("/XiangMuInfo/NetBaseZiLiao/" + kv.Key + "[FileGuid = '" + dataRow.FileGuid + "']");
                    if (xmln == null) continue;
                    xml_Grid.AppendChild(xmln.CloneNode(true));

                    XmlElement root = xmld_Temp.CreateElement(strNodeName);
                    for (int i = 0; i < 对应.GetLength(0); i++)
                    {
                        XmlElement xmle = xmld_Temp.CreateElement(对应[i, 0]);
                        xmle.InnerText = UICommon.GetChildNodeInnerTextByName(xmln, 对应[i, 1]);
                        root.AppendChild(xmle);
                    }
                    xml_root.AppendChild(root);
                    TBR_Info.DownLoadNetPicture(UICommon.GetChildNodeInnerTextByName(xmln, "Row_ID"), UICommon.GetChildNodeInnerTextByName(xmln, "JSGC_FileType"));
                }
            }
        }
    }
}
