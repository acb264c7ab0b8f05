/*
 * Prepares the bid-document menu tree. It deletes any leftover config file in the project temp
 * folder and fills the project's menu XmlDocument from the embedded SourceTB.TBZWMenuWJ.xml
 * resource when that document is null or empty. TBZhengWen_OP then renders the document into the
 * given TreeView and binds it.
 */
using System.Windows.Forms;
using System.Xml;
using System.IO;
using PrileRia.Model.NJCA;

namespace PrileRia.Model.TB.UControl
{
    public class TBFileMake
    {
        public void Load(Label lbl_TBQDSrc, TreeView treeView_TouiaoFileZhiZuo)
        {
            // The config file path lives under the project temp folder, and any file already there
            // is removed before the menu tree is rebuilt.
            string str_peipath = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._BasicInfo.Str投标文件的配置文件);
            if (System.IO.File.Exists(str_peipath))
                Common_File.FileDelete(str_peipath, true);

            string strFileName = string.Empty;

            #region 载入投标文件菜单

            // A menu document that already has content is kept as is. Otherwise the resource is
            // copied to a GUID-named temp file only so it can be loaded, and the copy is deleted
            // straight after.
            if (Global_TB._Project.xmld_ZWMenu == null || Global_TB._Project.xmld_ZWMenu.InnerXml == "")
            {
                string path_TBtemp = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, CommonUtils.NewGuid() + ".xml");
                CommonUtils.CopyFileFromResources("", "SourceTB.TBZWMenuWJ.xml", path_TBtemp, true);
                Global_TB._Project.xmld_ZWMenu = new XmlDocument();
                Global_TB._Project.xmld_ZWMenu.Load(path_TBtemp);
                Common_File.FileDelete(path_TBtemp, true);
            }

            new TBZhengWen_OP().ConvertToTreeV(treeView_TouiaoFileZhiZuo);

            // 将投标书的一级树与专用条款的一级树绑定在一起
            new TBZhengWen_OP().BindTreeView(treeView_TouiaoFileZhiZuo, false);

            #endregion

        }
    }
}
