/*
 * Renders a bill-of-quantities XML file to a PDF with PrileRia.Pdf. The file extension selects the
 * BidKind; header fields come from the bid project for 投标 files and from Global_ZB's project
 * otherwise; PDFCreater then builds and saves the pages along with the optional summary and
 * stamp-page PDFs.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using PrileRia.Model.EntityZB;

namespace PrileRia.Model.TB
{
    public class UpLoadTBQD
    {
        public void CreateFullPdf(string TBQDFullFilePath, string PdfFileFullPath, string Pdf_ZsmPath, string Pdf_FjPath)
        {

            string result = "";
            // 释放不用的资源
            GC.Collect();
            XmlDocument xmldoc清单 = new XmlDocument();
            xmldoc清单.XmlResolver = null;
            xmldoc清单.Load(TBQDFullFilePath);
            // 释放不用的资源
            GC.Collect();
            OutputLog.WriteInfoMessage("", "", "---start---生成工程量清单PDF");

            Splash.SplashScreen.EndDisplay();
            // The kind defaults to 标底 and is set by extension regardless of case: .enbf keeps 标底,
            // .enzf gives 招标 and .entf gives 投标, while any other extension keeps 标底.
            PrileRia.Pdf.BidKind qdType = Pdf.BidKind.标底;
            //增加判断正向工程量清单
            if (TBQDFullFilePath.ToLower().EndsWith(".enbf"))
            {
                qdType = Pdf.BidKind.标底;
            }
            else if (TBQDFullFilePath.ToLower().EndsWith(".enzf"))
            {
                qdType = Pdf.BidKind.招标;
            }
            else if (TBQDFullFilePath.ToLower().EndsWith(".entf"))
            {
                qdType = Pdf.BidKind.投标;
            }


            PrileRia.Pdf.PageMaker_NJ PM = new PrileRia.Pdf.PageMaker_NJ(qdType);

            // Only the 投标 kind reads Global_TB. The other kinds read Global_ZB._Project, which
            // must then be loaded, and they set 计税方法 to "1".
            if (qdType == Pdf.BidKind.投标)
            {
                PM.Str标段编号 = Global_TB._Project._ZBFile.BiaoDuanNo;
                PM.Str标段名称 = Global_TB._Project._ZBFile.BiaoDuanName;
                PM.Str建设单位 = Global_TB._Project._XiangMuInfo._BiaoShu.Str建设单位;
                PM.Str招标代理 = Global_TB._Project._XiangMuInfo._BiaoShu.Str招标代理;
                PM.Str计税方法 = Global_TB._Project._XiangMuInfo._BiaoShu.Str计税方法;

            }
            else
            {
                PM.Str标段编号 = PrileRia.Model.ZB.Global_ZB._Project._BasicInfo.BiaoDuanBianHao;
                PM.Str标段名称 = PrileRia.Model.ZB.Global_ZB._Project._BasicInfo.ProjectName;
                PM.Str建设单位 = PrileRia.Model.ZB.Global_ZB._Project._BasicInfo.ZB_DanWeiName;
                PM.Str招标代理 = PrileRia.Model.ZB.Global_ZB._Project._BasicInfo.DL_DanWeiName;
                PM.Str计税方法 = "1";
            }

            PM.XmlDoc清单 = xmldoc清单;
            PM.Str清单总说明Pdf = Pdf_ZsmPath;
            PM.Str执业印章页Pdf = Pdf_FjPath;

            // Pdf_ZsmPath and Pdf_FjPath reach the page maker unchanged; PDFOp passes empty
            // strings for both.
            PrileRia.Pdf.TextSharp.PDFCreater pdf = new PrileRia.Pdf.TextSharp.PDFCreater(PdfFileFullPath, new PrileRia.Pdf.HeaderEvent(), PM);
            pdf.CreatePages();
            result = pdf.Save();
        }
    }
}
