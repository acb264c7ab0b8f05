using System.Collections.Generic;
using System.Xml;

//投标人基本情况（资质、信用手册等）
namespace PrileRia.Model.TB.NetInfo
{
    public class Net_QyXinYong
    {
        /// <summary>
        /// 保存投标人基本情况：选中的资料复制到 NetBaseZiLiao/QyXinYongAttach，投标所用资质写入 BiaoShu/NetBaseZiLiao/TBRInfor，
        /// 再生成 TBRJBQK、QTQK 节点并下载图片（File_TBTemp.SaveTBBase）
        /// </summary>
        /// <param name="Lst_RowGuid">选中资料的 Row_ID</param>
        /// <param name="strZZDJBH">投标所用资质编号</param>
        /// <param name="strZZDJ">投标所用资质</param>
        public void 保存投标人情况数据(List<string> Lst_RowGuid, string strZZDJBH, string strZZDJ)
        {
            if (!Global_TB._Project._BasicInfo.网上资料_IsDown)
                return;

            Net_ZiLiaoCommon.复制网上资料("QyXinYongAttach", "Row_ID", Lst_RowGuid, "QyXinYongAttach");

            XmlDocument xmld_Temp = Global_TB._Project.xmld_Temp;
            XmlElement root = xmld_Temp.CreateElement("TBRInfor");
            root.SetAttribute("ZZDJBH", strZZDJBH ?? "");
            root.SetAttribute("ZZDJ", strZZDJ ?? "");
            Net_ZiLiaoCommon.清空节点(xmld_Temp, "/XiangMuInfo/BiaoShu/NetBaseZiLiao", "TBRInfor").AppendChild(root);

            File_TBTemp.SaveTBBase(true);
        }
    }
}
