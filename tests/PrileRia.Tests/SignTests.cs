using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using AxiWebPDF;
using PrileRia.Model;
using PrileRia.Model.EntityTB;
using PrileRia.Model.NJCA;
using PrileRia.Model.TB;
using PrileRia.Model.TB.XMLParse;
using Xunit;

namespace PrileRia.Tests
{
    /// <summary>文件签章（Create_TB.Validate_PDFSign）和生成标书（Create_TB.CreateTBFile）</summary>
    [Collection("Global")]
    public class SignTests : IClassFixture<WebDataFixture>, IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test and disposes it afterwards, so each test's lock
        /// directory change is undone.
        /// </summary>
        private readonly string m_OldCaDir = Environment.GetEnvironmentVariable("PRILERIA_CA_DEVICE_DIR");

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PRILERIA_CA_DEVICE_DIR", m_OldCaDir);
        }

        /// <summary>
        /// Validate_PDFSign appends its errors to sb; "" means every check passed.
        /// </summary>
        private static string Validate()
        {
            StringBuilder sb = new StringBuilder();
            using (AxPDFReader reader = new AxPDFReader())
                Create_TB.Validate_PDFSign(ref sb, reader);
            return sb.ToString();
        }

        private static string CreateTBFile(out string folder, out Hashtable ht)
        {
            ht = new Hashtable();
            folder = "";
            // Returns "1" on success and fills folder and ht.
            return new Create_TB().CreateTBFile(ref ht, ref folder, 0);
        }

        /// <summary>工程生成、签章后生成标书，返回标书 PBTB_[guid].xml</summary>
        private static string BuildBid(out string folder, out Hashtable ht, Action<Project> change = null)
        {
            Project p = SignFixture.NewProject();
            change?.Invoke(p);
            SignFixture.插入加密锁(1);
            using (AxPDFReader reader = new AxPDFReader()) SignFixture.签章(reader);
            // The bid build needs a connected network state, so the test fails early with this
            // message if none is found.
            Assert.True(CommonUtils.InternetGetConnectedState(out uint state, 0), "生成标书要检测到网络（有在用的网卡）");
            Assert.Equal("1", CreateTBFile(out folder, out ht));
            // ht carries the bid path under PBTB_FileFullPath.
            return (string)ht["PBTB_FileFullPath"];
        }

        [Fact]
        public void 签章后的PDF通过签章检查()
        {
            SignFixture.NewProject();
            SignFixture.插入加密锁(1);
            using (AxPDFReader reader = new AxPDFReader()) SignFixture.签章(reader);

            Assert.Equal("", Validate());
        }

        [Fact]
        public void 生成标书_签名的PDF_网上资料_扫描件_Hash()
        {
            string pbtb = BuildBid(out string folder, out Hashtable ht);

            // The name is PBTB_ followed by a 36-character GUID.
            Assert.Matches(@"^PBTB_[0-9a-f-]{36}\.xml$", Path.GetFileName(pbtb));
            Assert.Equal(folder, Path.GetDirectoryName(pbtb));
            XmlDocument doc = new XmlDocument();
            doc.Load(pbtb);
            XmlNode bs = doc.SelectSingleNode("/XiangMuInfo/BiaoShu");
            XmlNode hash = Global_TB._Project.xmld_Temp.SelectSingleNode("/XiangMuInfo/TBFileHash");
            Project p = Global_TB._Project;
            // Maps each element path in BiaoShu to its file in the temp folder; the last entries
            // come from the project.
            string[,] files = { { "FengMian", "封面.pdf" }, { "TouBiaoHan", "投标函.pdf" }, { "FRZhengMingAndSQWeiTuo", "授权委托书.pdf" },
                { "TBBaoZhengJin", p._QianZhangFiles.投标保证金_PDFFileFullPath }, { "XMManager", "项目管理机构.pdf" }, { "FenBaoQingKuang", "拟分包.pdf" },
                { "ZiGeShenCha", "资格审查.pdf" }, { "YeJiZiLiao", "业绩.pdf" }, { "JiShuBiao/TBFiles[1]", p.Lst_SGFiles[0].Input_FileFullPath },
                { "JiShuBiao/TBFiles[2]", p.Lst_SGFiles[0].Lst_Attach[0].Input_FileFullPath }, { "JiShuBiao/TBFiles[3]", p.Lst_SGFiles[1].Input_FileFullPath } };
            for (int i = 0; i < files.GetLength(0); i++)
            {
                XmlElement e = (XmlElement)bs.SelectSingleNode(files[i, 0]);
                string src = SignFixture.Temp(files[i, 1]), copy = Path.Combine(TestUtil.NewTempDir(), files[i, 1]);
                // The first child holds the file as base64; decoded, it must equal the temp file
                // byte for byte.
                File.WriteAllBytes(copy, Convert.FromBase64String(e.FirstChild.InnerText));
                Assert.Equal(File.ReadAllBytes(src), File.ReadAllBytes(copy));
                // Each embedded file is checked against its own key and signature; the element
                // path names the failure.
                Assert.True(DSVerifyCommon.FileVerify2(copy, null, e.GetAttribute("PbSignatureKey"), e.GetAttribute("FileSignature")), files[i, 0]);
                // Each source file's MD5 must also be recorded in TBFileHash.
                Assert.NotNull(hash.SelectSingleNode("TBFile[@hashCode='" + CommonUtils.ComputeMD5(src) + "']"));
            }
            Assert.Equal("平面布置图 1.01.1", bs.SelectSingleNode("JiShuBiao/TBFiles[2]/@FileName").Value + " " + bs.SelectSingleNode("JiShuBiao/TBFiles[2]/@FileCatalog").Value);   // 施组第一章的附件
            // 应急文件：生成签章文件时另存的未签章的项目管理机构、资格审查资料和（页面上选了业绩）业绩资料
            Assert.Equal(3, bs.SelectNodes("YingJiFileList").Count);
            string[,] 应急 = { { "XMManager", "项目管理机构.pdf" }, { "ZiGeShenCha", p._QianZhangFiles.资格审查资料不包含其他附件_FileFullPath }, { "YeJiZiLiao", "业绩.pdf" } };
            for (int i = 0; i < 应急.GetLength(0); i++)
            {
                XmlElement e = (XmlElement)bs.SelectSingleNode("YingJiFileList[@YingJiFileName='" + 应急[i, 0] + "']");
                string copy = Path.Combine(TestUtil.NewTempDir(), "应急.pdf");
                File.WriteAllBytes(copy, Convert.FromBase64String(e.GetAttribute("FileContent")));
                Assert.True(DSVerifyCommon.FileVerify2(copy, null, e.GetAttribute("PbSignatureKey"), e.GetAttribute("FileSignature")), 应急[i, 0]);
                // The emergency copies are compared by their extracted text, not by bytes.
                Assert.Equal(TestUtil.PdfText(SignFixture.Temp(应急[i, 1])), TestUtil.PdfText(copy));
            }

            Assert.Equal("2030-12-31T00:00:00", bs.SelectSingleNode("NetBaseZiLiao/XMGLJGZC/ZGZM/@ZLYXQ").Value);   // 网上资料中证书的有效期，空的记为 9999-12-31
            Assert.Equal("9999-12-31T00:00:00", bs.SelectSingleNode("NetBaseZiLiao/TBRJBQK/@ZLYXQ").Value);
            Assert.NotNull(bs.SelectSingleNode("NetBaseZiLiao/XMJLZL"));
            Assert.Equal("77662.68", doc.SelectSingleNode("/XiangMuInfo/JingJiBiao/TouBiaoXx/@Tbzj").Value);

            XmlElement scan = (XmlElement)bs.SelectSingleNode("ScanFileList");
            // The scan list file is opened as a zip archive.
            string rar = Path.Combine(folder, scan.GetAttribute("ScanFileListName"));
            Assert.True(DSVerifyCommon.FileVerify2(rar, null, scan.GetAttribute("PbSignatureKey"), scan.GetAttribute("FileSignature")));
            using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(rar))
                Assert.Contains(zip.Cast<ICSharpCode.SharpZipLib.Zip.ZipEntry>(), z => z.Name == "A0/XY-A002.jpg");   // 下载的网上资料图片：营业执照

            // The hash is the SHA1 of the final bid file, so any later change to it breaks the
            // match.
            Assert.Equal(CommonUtils.ComputeSHA1(pbtb), hash.Attributes["PBTBHash"].Value);
            Assert.Equal(hash.Attributes["PBTBHash"].Value, ht["PBTBHash"]);
            Assert.True(new XmlReaderSetting().XsdXmlValidation(CommonUtils.FilePathCombine_Src("TB", "PBTB2016.xsd"), pbtb));
        }

        [Fact]
        public void 再次生成标书时工程中只留新标书的Hash()
        {
            BuildBid(out string folder, out Hashtable ht);
            // A second build on the same project must replace the first hash, not add a second
            // one.
            Assert.Equal("1", CreateTBFile(out folder, out ht));

            XmlNodeList hashes = Global_TB._Project.xmld_Temp.SelectNodes("/XiangMuInfo/TBFileHash");
            Assert.Equal(1, hashes.Count);
            Assert.Equal(ht["PBTBHash"], hashes[0].Attributes["PBTBHash"].Value);
        }

        [Fact]
        public void 不要求编制施组时标书带上统一的施工组织设计()
        {
            string pbtb = BuildBid(out string folder, out Hashtable ht, p => p._XiangMuInfo._BiaoShu.Is施工组织设计是否要求编制 = false);

            XmlDocument doc = new XmlDocument();
            doc.Load(pbtb);
            byte[] pdf = Convert.FromBase64String(doc.SelectSingleNode("/XiangMuInfo/BiaoShu/JiShuBiao/TechFile/TechMainFile").InnerText);
            File.WriteAllBytes(Path.Combine(folder, "施组.pdf"), pdf);
            Assert.Contains("不要求编制施工组织设计", TestUtil.PdfText(Path.Combine(folder, "施组.pdf")));
        }

        [Fact]
        public void 签章检查报告未签章_其他锁签章_签章后改过的PDF()
        {
            SignFixture.NewProject();
            string dir = SignFixture.插入加密锁(1);
            using (AxPDFReader reader = new AxPDFReader())
            {
                SignFixture.签章(reader);
                // Changed after signing, so it counts as unsigned.
                SignFixture.ChangePdf(SignFixture.Temp("投标函.pdf"));
                // Rewritten without a signature.
                SignFixture.WritePdf(SignFixture.Temp("业绩.pdf"), "new");
                SignFixture.WritePdf(SignFixture.Temp("项目管理机构.pdf"), "new");
                SignFixture.插入加密锁(1);
                // Rewritten and then signed with a second lock.
                SignFixture.签章(reader, "项目管理机构.pdf");
            }
            // Restores the first lock as the current one, so only 项目管理机构 was signed with a
            // different lock. The cover is untouched and must pass.
            Environment.SetEnvironmentVariable("PRILERIA_CA_DEVICE_DIR", dir);

            string error = Validate();
            Assert.Contains("投标函及投标函附录需要1个签章", error);
            Assert.Contains("业绩资料需要1个签章", error);
            Assert.Contains("项目管理机构签章投标人印章所用加密锁和当前加密锁不一致", error);
            Assert.DoesNotContain("投标文件封面", error);
        }

        [Theory]
        [InlineData(0, "没有检测到CA加密锁")]
        [InlineData(2, "发现1把以上的加密锁")]
        public void 没有锁或多把锁时不签章检查也不生成标书(int keys, string message)
        {
            SignFixture.NewProject();
            SignFixture.插入加密锁(keys);

            Assert.StartsWith(message, Validate());
            Assert.NotEqual("1", CreateTBFile(out string folder, out Hashtable ht));
            // folder stays "" and no bid path is recorded.
            Assert.Equal("", folder);
            Assert.Equal("", Global_TB._Project._TB_Files.PBTB_FileFullPath);
        }

        [Fact]
        public void 不符合PBTB2016_xsd的标书验证不通过()
        {
            string pbtb = BuildBid(out string folder, out Hashtable ht);
            XmlDocument doc = new XmlDocument();
            doc.Load(pbtb);
            ((XmlElement)doc.SelectSingleNode("/XiangMuInfo/BiaoShu/FengMian")).RemoveAttribute("FileSignature");
            doc.Save(pbtb);

            // XsdXmlValidation throws on failure instead of returning false.
            Exception ex = Assert.Throws<Exception>(() => new XmlReaderSetting().XsdXmlValidation(CommonUtils.FilePathCombine_Src("TB", "PBTB2016.xsd"), pbtb));
            Assert.StartsWith("验证失败", ex.Message);
            Assert.Contains("FileSignature", ex.Message);
        }
    }
}
