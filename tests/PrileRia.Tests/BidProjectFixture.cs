using System;
using System.IO;
using System.Xml;
using CryptoKitLib;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PrileRia.Model;
using PrileRia.Model.EntityZB;
using PrileRia.Model.NJCA;
using PrileRia.Model.TB;
using PrileRia.Model.TB.ZBFile;
using Xunit;

namespace PrileRia.Tests
{
    /// <summary>
    /// 招标人一侧生成的招标文件(.NZF)和答疑文件(.NCF)，按 PrileRia.Model.ZB.CreateZBFile.CreateFile 的步骤：
    /// PBZB\pbzb.xml + 附件 → Rar(-ep) 成 ZB.rar → 用 CA 锁签名 → CreateNZF / CreateDYF
    /// </summary>
    public class BidProjectFixture
    {
        /// <summary>
        /// The NZF carries this section number, and NewBid asserts it.
        /// </summary>
        public const string BdNo = "NJ2024-001";
        public readonly string Dir, Nzf, Ncf, NcfOther;
        private readonly string m_CaDir;

        /// <summary>
        /// UseKey must run before MakeFile, because signing finds the CA key directory through the
        /// environment variable.
        /// </summary>
        public BidProjectFixture()
        {
            TestUtil.InstallProgramFiles();
            Dir = TestUtil.NewTempDir();
            m_CaDir = Path.Combine(Dir, "ca");
            UseKey();

            XmlDocument pbzb = new XmlDocument();
            pbzb.Load(TestUtil.DataFile("bid/PBZB.xml"));
            XmlElement bs = pbzb.DocumentElement["BiaoShu"];
            XmlElement cns = (XmlElement)bs.AppendChild(pbzb.CreateElement("CNS"));
            cns.SetAttribute("CNSFileName", "承诺书1.pdf");
            string cnsPdf = MakePdf(Path.Combine(Dir, "承诺书1.pdf"), "承诺书");
            // The pledge PDF is embedded in the XML as Base64.
            cns.AppendChild(pbzb.CreateElement("CNSContent")).InnerText = Convert.ToBase64String(File.ReadAllBytes(cnsPdf));
            // The NZF is built before the edits below, so only the NCF files carry the raised
            // limit, the extra factor and the Q&A minutes.
            Nzf = MakeFile(pbzb, "招标文件正文.pdf", false, BdNo);

            //答疑：最高限价改了，多了一个评审因素和一份答疑纪要
            bs.SetAttribute("XianJia", "12000000");
            // CloneNode(false) copies the attributes without the children. Only Psys changes,
            // which gives a third chapter after the Q&A import.
            XmlElement ps = (XmlElement)bs.SelectSingleNode("PFMethod/PBBFSet/Sgzzsjps").CloneNode(false);
            ps.SetAttribute("Psys", "安全文明施工措施");
            bs.SelectSingleNode("PFMethod/PBBFSet").AppendChild(ps);
            XmlElement dy = (XmlElement)bs.SelectSingleNode("ZBFileTender").AppendChild(pbzb.CreateElement("ZBFile"));
            dy.SetAttribute("TenderLx", "4");
            dy.SetAttribute("TenderName", "答疑纪要.pdf");
            Ncf = MakeFile(pbzb, "答疑纪要.pdf", true, BdNo);
            // Same content under another section number, so the import must reject it by number.
            NcfOther = MakeFile(pbzb, "答疑纪要.pdf", true, "NJ2024-002");
        }

        /// <summary>
        /// 只插一把 CA 锁（测试专用的锁目录）
        /// </summary>
        public void UseKey()
        {
            // This is process-wide, so every test class sharing it sets it again before it needs
            // the key.
            Environment.SetEnvironmentVariable("PRILERIA_CA_DEVICE_DIR", m_CaDir);
        }

        /// <summary>
        /// 投标工具的“新建”：新工程，导入招标文件，读取 PBZB.xml，绑定招标信息
        /// </summary>
        public void NewBid()
        {
            NewProject();
            Assert.True(NZB_FileAnalysis.Analysis_ZB(Nzf));
            PBZB.获取招标文件中的XML文件信息内容("招标文件");
            new ZB_BaseInfo().BindZB();
        }

        public void NewProject()
        {
            UseKey();
            // Clears the global project so NewFile starts from nothing.
            Global_TB._Project = null;
            new FileOp().NewFile();
        }

        private string MakeFile(XmlDocument pbzb, string pdf, bool isDY, string bdNo)
        {
            // A fresh folder per file, so the three builds don't overwrite each other's pbzb.xml
            // or ZB.rar.
            string work = Path.Combine(Dir, Guid.NewGuid().ToString("N"));
            string folder = Path.Combine(work, "PBZB");
            Directory.CreateDirectory(folder);
            pbzb.Save(Path.Combine(folder, "pbzb.xml"));
            MakePdf(Path.Combine(folder, pdf), Path.GetFileNameWithoutExtension(pdf));
            Common_Compress.CompressRAR_ZB("", folder, work, "ZB");
            string rar = Path.Combine(work, "ZB.rar");

            CryptoAgent signSC = DigitalSignCommon.GetSignSC(0);
            string sign, cert, cert2, unit;
            DigitalSignCommon.SignFile2(rar, signSC, out sign);
            DigitalSignCommon.GetCertConext2(signSC, out cert);
            DigitalSignCommon.GetSelCertEncrypt2(DigitalSignCommon.GetEnCryptSC(0), out cert2);
            DigitalSignCommon.GetSelCertUnitName2(signSC, out unit);

            BasicInfo basic = new BasicInfo { BiaoDuanBianHao = bdNo, ProjectName = "示例小区1号楼施工" };
            // The file name starts with the section number in brackets, followed by the type name.
            string file = Path.Combine(work, "[" + bdNo + "]" + (isDY ? "答疑文件.NCF" : "招标文件电子版.NZF"));
            Assert.True(isDY ? PrileRia.Model.ZB.CreateZBFile.CreateDYF(file, rar, cert, cert2, sign, unit, basic)
                             : PrileRia.Model.ZB.CreateZBFile.CreateNZF(file, rar, cert, cert2, sign, unit, basic));
            return file;
        }

        private static string MakePdf(string path, string text)
        {
            Document doc = new Document(PageSize.A4);
            PdfWriter.GetInstance(doc, new FileStream(path, FileMode.Create));
            doc.Open();
            // STSong-Light with UniGB-UCS2-H renders Chinese without embedding the font, and the
            // tests can read the text back.
            doc.Add(new Paragraph(text, new Font(BaseFont.CreateFont("STSong-Light", "UniGB-UCS2-H", BaseFont.NOT_EMBEDDED), 16)));
            doc.Close();
            return path;
        }
    }
}
