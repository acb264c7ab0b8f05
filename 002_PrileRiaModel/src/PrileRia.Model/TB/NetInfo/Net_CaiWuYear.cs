using System.Collections.Generic;
using System.Xml;
using PrileRia.Model.EntityTB.NetBaseZiLiao;

//近年财务状况
namespace PrileRia.Model.TB.NetInfo
{
    public class Net_CaiWuYear
    {
        /// <summary>
        /// 保存选中年度的财务资料到 NetBaseZiLiao/QyCaiWuYearList
        /// </summary>
        /// <param name="lstRowYear">"YearGuid|Row_ID,Row_ID"（没有 Row_ID 时保留该年度全部资料）</param>
        public void SaveToTmpFile(List<string> lstRowYear)
        {
            if (!Global_TB._Project._BasicInfo.网上资料_IsDown)
                return;

            Net_ZiLiaoCommon.复制网上资料("QyCaiWuYearList", "YearGuid", lstRowYear, "QyCaiWuYearList");
        }

        /// <summary>
        /// 保存近年财务状况：年度及其资料写入 GridView/QyCaiWuYearList；标书节点 BiaoShu/NetBaseZiLiao/CWZQ（YearGuid、ND，
        /// 子节点 XMZL），并下载图片
        /// </summary>
        /// <param name="lstCwnd">表格行</param>
        public void 保存网上资料中近年账务状况数据到临时文件(List<QyCaiWuYear_Table> lstCwnd)
        {
            XmlDocument xmld_Temp = Global_TB._Project.xmld_Temp;
            XmlNode xml_Grid = Net_ZiLiaoCommon.清空节点(xmld_Temp, "/XiangMuInfo/GridView", "QyCaiWuYearList");
            XmlNode xml_root = Net_ZiLiaoCommon.清空节点(xmld_Temp, "/XiangMuInfo/BiaoShu/NetBaseZiLiao", "CWZQ");

            foreach (QyCaiWuYear_Table dataRow in lstCwnd)
            {
                XmlNode xmln = xmld_Temp.SelectSingleNode("/XiangMuInfo/NetBaseZiLiao/QyCaiWuYearList[YearGuid = '" + dataRow.YearGuid + "']");
                if (xmln == null) continue;
                xml_Grid.AppendChild(xmln.CloneNode(true));

                XmlElement root = xmld_Temp.CreateElement("CWZQ");
                root.SetAttribute("YearGuid", dataRow.YearGuid);
                root.SetAttribute("ND", UICommon.GetChildNodeInnerTextByName(xmln, "Year"));
                xml_root.AppendChild(root);
                foreach (XmlNode xmln_Attach in xmln.SelectNodes("QyCaiWuAttach"))
                {
                    Net_ZiLiaoCommon.添加资料(root, "XMZL", xmln_Attach);
                }
            }
        }
    }
}
