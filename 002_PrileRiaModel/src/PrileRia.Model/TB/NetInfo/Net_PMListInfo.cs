using System.Collections.Generic;
using System.Xml;

//项目负责人
namespace PrileRia.Model.TB.NetInfo
{
    public class Net_PMListInfo
    {
        /// <summary>
        /// 保存选中的项目负责人：网上资料复制到 NetBaseZiLiao/PMListInfo，标书节点 BiaoShu/NetBaseZiLiao/XMJLZL（附资格证明材料）
        /// </summary>
        /// <param name="strPMGuid">项目负责人（PMGuid）</param>
        /// <param name="PMZhengNO">项目负责人证号</param>
        /// <param name="strZSBH">证书编号</param>
        /// <param name="strZYDJ">专业等级</param>
        /// <param name="strQYZZDJ">企业资质等级</param>
        /// <param name="strBZZZ">投标所用资质</param>
        /// <param name="strBZZZBH">投标所用资质编号</param>
        public void 保存项目负责人信息(string strPMGuid, string PMZhengNO, string strZSBH, string strZYDJ, string strQYZZDJ, string strBZZZ, string strBZZZBH)
        {
            // Nothing is written unless the online data has been downloaded; the existing XMJLZL
            // node is then left as it was.
            if (!Global_TB._Project._BasicInfo.网上资料_IsDown)
                return;

            Net_ZiLiaoCommon.复制网上资料("PMListInfo", "PMGuid", new List<string> { strPMGuid }, "PMListInfo");

            XmlDocument xmld_Temp = Global_TB._Project.xmld_Temp;
            XmlNode xml_root = Net_ZiLiaoCommon.清空节点(xmld_Temp, "/XiangMuInfo/BiaoShu/NetBaseZiLiao", "XMJLZL");
            XmlNode xmln_PM = xmld_Temp.SelectSingleNode("/XiangMuInfo/NetBaseZiLiao/PMListInfo");

            XmlElement root = xmld_Temp.CreateElement("XMJLZL");
            root.SetAttribute("PMGuid", strPMGuid);
            root.SetAttribute("XM", UICommon.GetChildNodeInnerTextByName(xmln_PM, "PMName"));
            root.SetAttribute("PMZhengNO", PMZhengNO);
            root.SetAttribute("ZSBH", strZSBH);
            root.SetAttribute("ZYDJ", strZYDJ);
            root.SetAttribute("QYZZDJ", strQYZZDJ);
            root.SetAttribute("BZZZ", strBZZZ);
            root.SetAttribute("BZZZBH", strBZZZBH);
            xml_root.AppendChild(root);

            // XMJLZL has already been appended by this point, so a missing PMListInfo node skips
            // only the ZGZM attachments, not the entry itself.
            if (xmln_PM == null) return;
            foreach (XmlNode xmln_Attach in xmln_PM.SelectNodes("PMAttach"))
            {
                Net_ZiLiaoCommon.添加资料(root, "ZGZM", xmln_Attach);
            }
        }
    }
}
