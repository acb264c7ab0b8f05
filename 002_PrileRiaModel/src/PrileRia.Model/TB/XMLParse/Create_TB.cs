using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using CryptoKitLib;
using PrileRia.Model.NJCA;
using PrileRia.Model.Splash;
using PrileRia.Model.ZB;

namespace PrileRia.Model.TB.XMLParse
{
    /// <summary>
    /// 生成投标文件：签章检查、生成电子标书
    /// </summary>
    public class Create_TB
    {
        #region 签章检查

        /// <summary>
        /// 检查需要签章的PDF：每个都要有当前（唯一一把）加密锁加盖的签章；问题写入 strError
        /// </summary>
        public static void Validate_PDFSign(ref StringBuilder strError, AxiWebPDF.AxPDFReader axPDFReader)
        {
            string deviceID = HDGetIDCommon.GetDeviceID();
            if (deviceID == "")
            {
                strError.Append("没有检测到CA加密锁，无法进行签章验证！");
                return;
            }
            if (NanJingCACommon.GetHDDevCount() > 1)
            {
                strError.Append("发现1把以上的加密锁！请确认后重新操作！");
                return;
            }
            foreach (KeyValuePair<string, string> file in 签章文件())
            {
                string path = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, file.Value);
                if (!File.Exists(path))
                    strError.Append(file.Key + "未生成PDF！\r\n");
                else
                    strError.Append(CreateZBFile.CheckSignature(1, path, file.Key, deviceID, axPDFReader));
            }
        }

        /// <summary>
        /// 需要签章的PDF：名称 → 临时目录下的文件名（不是联合体投标时没有联合体协议书）
        /// </summary>
        private static Dictionary<string, string> 签章文件()
        {
            EntityTB.QianZhangFiles qz = Global_TB._Project._QianZhangFiles;
            Dictionary<string, string> files = new Dictionary<string, string>();
            files.Add("投标文件封面", qz.投标文件封面_FileFullPath);
            files.Add("投标函及投标函附录", qz.投标函_FileFullPath);
            files.Add("法定代表人身份证明和授权委托书", qz.法定代表人身份证明和授权委托书_FileFullPath);
            if (!string.IsNullOrEmpty(qz.联合体协议书_FileFullPath))
                files.Add("联合体协议书", qz.联合体协议书_FileFullPath);
            files.Add("项目管理机构", qz.项目管理机构_FileFullPath);
            files.Add("资格审查资料", qz.资格审查资料_FileFullPath);
            files.Add("业绩资料", qz.业绩资料_FileFullPath);
            return files;
        }

        #endregion 签章检查

        #region 生成投标文件

        /// <summary>
        /// 用加密锁签名生成投标文件 PBTB_[guid].xml，连同扫描件压缩包放到新的临时文件夹 tbSaveTempPath；成功返回 "1"
        /// </summary>
        /// <param name="ht">生成的文件：PBTB_FileFullPath（全路径）、PBTBHash（SHA1）</param>
        /// <param name="tbSaveTempPath">放投标文件的临时文件夹（调用者复制后删除）</param>
        /// <param name="hwnd">输入加密锁密码时的父窗口</param>
        public string CreateTBFile(ref Hashtable ht, ref string tbSaveTempPath, long hwnd)
        {
            CryptoAgent signSC = DigitalSignCommon.GetSignSC(hwnd);
            if (signSC == null)
            {
                SplashScreen.EndDisplay();
                return "未发现加密锁或发现1把以上的加密锁！";
            }
            try
            {
                if (!Create_PBTB.CreatNoJiaMiFile(signSC))
                    return "0";
            }
            catch (Exception ex)
            {
                //XSD验证失败等
                LogUtil.WriterExceptionLog("生成投标文件出错", ex);
                CommonMessageBox.ShowWarning(ex.Message);
                return "0";
            }

            tbSaveTempPath = CommonUtils.FilePathCombine(CommonUtils.NewGuid(), "");
            foreach (string name in new string[] { Global_TB._Project._TB_Files.PBTB_FileFullPath, Global_TB._Project._QianZhangFiles.扫描件_FileFullPath })
            {
                string src = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, name);
                if (name != "" && File.Exists(src))
                    File.Copy(src, Path.Combine(tbSaveTempPath, name), true);
            }
            string pbtb = Path.Combine(tbSaveTempPath, Global_TB._Project._TB_Files.PBTB_FileFullPath);
            ht["PBTB_FileFullPath"] = pbtb;
            ht["PBTBHash"] = CommonUtils.ComputeSHA1(pbtb);
            return "1";
        }

        #endregion 生成投标文件
    }
}
