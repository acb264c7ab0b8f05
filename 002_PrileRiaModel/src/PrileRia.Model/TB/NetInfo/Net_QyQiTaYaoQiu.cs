using System.Collections.Generic;

//其他要求的资料
namespace PrileRia.Model.TB.NetInfo
{
    public class Net_QyQiTaYaoQiu
    {
        /// <summary>
        /// 保存选中的其他资料到 NetBaseZiLiao/QyQiTaYaoQiuAttach，再生成 TBRJBQK、QTQK 节点并下载图片（File_TBTemp.SaveTBBase）
        /// </summary>
        /// <param name="Lst_RowID">选中资料的 Row_ID</param>
        public void SaveToTmpFile_QT(List<string> Lst_RowID)
        {
            if (!Global_TB._Project._BasicInfo.网上资料_IsDown)
                return;

            Net_ZiLiaoCommon.复制网上资料("QyQiTaYaoQiuAttach", "Row_ID", Lst_RowID, "QyQiTaYaoQiuAttach");
            File_TBTemp.SaveTBBase(true);
        }
    }
}
