using System;
using System.IO;
using System.Xml;
using PrileRia.Model.TB.ZBFile;

namespace PrileRia.Model.TB.DYFile
{
    /// <summary>
    /// 答疑文件（.NCF，招标人用 CreateZBFile.CreateDYF 生成）的导入
    /// </summary>
    public class File_DY
    {
        /// <summary>
        /// 导入答疑文件：DYFileContent 解压到临时目录的 答疑文件\，从其中的 PBZB.xml 重新读取标书信息和招标清单(.ENZF)，
        /// 答疑文件复制到临时目录并记入 _DYFile。不是本标段的答疑文件或文件已损坏时提示原因并返回 false，工程不变
        /// </summary>
        /// <param name="str答疑文件">答疑文件(.NCF)全路径</param>
        public bool ImportDY(string str答疑文件)
        {
            PrileRia.Model.EntityTB.Project project = Global_TB._Project;
            string strNewFold = CommonUtils.FilePathCombine(project.TempFileName, "答疑文件_" + CommonUtils.NewGuid_Short());
            string strTempZip = strNewFold + ".zip";
            string strPBZB = string.Empty;
            string strBiaoDuanNo = null;
            const string str无效文件 = "所选文件不是有效的答疑文件或文件已损坏，不能导入！";
            try
            {
                using (XmlTextReader r = new XmlTextReader(str答疑文件))
                {
                    r.XmlResolver = null;
                    r.MoveToContent();
                    if (r.Name != "DYFile")
                    {
                        CommonMessageBox.ShowWarning(str无效文件);
                        return false;
                    }
                    while (r.Read())
                    {
                        if (r.NodeType != XmlNodeType.Element) continue;
                        if (r.Name == "DYFileContent")
                        {
                            File.WriteAllBytes(strTempZip, Convert.FromBase64String(r.ReadString()));
                            CommonUtils.UnCompress7zZip(strTempZip, strNewFold, string.Empty);
                            strPBZB = NZB_FileAnalysis.GetPBZBFileName(strNewFold);
                        }
                        else if (r.Name == "BiaoDuanNo")
                            strBiaoDuanNo = CommonUtils.转换XML特殊字符为实体(r.ReadString());
                    }
                }
                //答疑文件必须带有 PBZB.xml，且是本标段的
                if (strPBZB == "" || strBiaoDuanNo != project._ZBFile.BiaoDuanNo)
                    strPBZB = string.Empty;
            }
            catch (Exception)
            {
                strPBZB = string.Empty;
            }
            finally
            {
                Common_File.FileDelete(strTempZip, true);
            }
            if (strPBZB == "")
            {
                CommonUtils.TryDeleteFolder(strNewFold);
                if (strBiaoDuanNo != null && strBiaoDuanNo != project._ZBFile.BiaoDuanNo)
                    CommonMessageBox.ShowWarning(string.Format("所选答疑文件的标段编号为{0}，不是本标段（标段编号：{1}）的答疑文件，不能导入！", strBiaoDuanNo, project._ZBFile.BiaoDuanNo));
                else
                    CommonMessageBox.ShowWarning(str无效文件);
                return false;
            }

            //替换上一次导入的答疑文件
            string strDYFold = CommonUtils.FilePathCombine(project.TempFileName, "答疑文件");
            CommonUtils.TryDeleteFolder(strDYFold);
            Directory.Move(strNewFold, strDYFold);

            project._DYFile.NCF_FileFullPath = string.Format("答疑文件_{0}.NCF", CommonUtils.NewGuid());
            Common_File.FileCopy(str答疑文件, CommonUtils.FilePathCombine(project.TempFileName, project._DYFile.NCF_FileFullPath), true);
            project._DYFile.NCF_FileFullPath_Src = str答疑文件;
            project._ZBFile.PBZB_FileFullPath = strPBZB;

            //答疑后的标书信息、施工组织设计评审因素
            PBZB.获取招标文件中的XML文件信息内容("答疑文件");

            //答疑后的招标清单
            string strENZF = string.Format("招标清单文件_{0}.ENZF", CommonUtils.NewGuid());
            NZB_FileAnalysis.SaveENZF(CommonUtils.FilePathCombine(project.TempFileName, "答疑文件\\" + strPBZB), CommonUtils.FilePathCombine(project.TempFileName, strENZF));
            project._XiangMuInfo.ENZF_FileName = strENZF;
            return true;
        }
    }
}
