using System;
using System.IO;
using System.Linq;
using System.Threading;
using CryptoKitLib;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PrileRia.Model;
using PrileRia.Model.NJCA;
using PrileRia.Pdf;
using Xunit;

namespace PrileRia.Tests
{
    /// <summary>002 公共层：工程文件打包、压缩、PDF 合并、签名、Word 转 PDF、超时</summary>
    [Collection("Global")]
    public class ModelCommonTests
    {
        /// <summary>
        /// One page per string. The NewPage before the first text adds no blank page, so "a" has 1
        /// page and "b" has 2.
        /// </summary>
        private static string MakePdf(string path, params string[] pages)
        {
            var doc = new Document(PageSize.A4);
            using (var fs = new FileStream(path, FileMode.Create))
            {
                PdfWriter.GetInstance(doc, fs);
                doc.Open();
                foreach (string text in pages)
                {
                    doc.NewPage();
                    doc.Add(new Paragraph(text, ITextPdfHelper.GetFont(12)));
                }
                doc.Close();
            }
            return path;
        }

        [Fact]
        public void 工程内容打包_还原出原文()
        {
            string json = "{\"TempFileName\":\"标段-001\",\"FileFullPath\":\"a.hptb\"}";
            string packed = Common_Compress.Handle2File(json);
            // The packed form must not reveal the text, and must round-trip exactly.
            Assert.DoesNotContain("标段-001", packed);
            Assert.Equal(json, Common_Compress.Handle2Str(packed));
        }

        [Fact]
        public void Rar压缩_解压得到同样的文件_密码不对则失败()
        {
            TestUtil.InstallProgramFiles();
            string dir = TestUtil.NewTempDir();
            string src = Path.Combine(dir, "src");
            Directory.CreateDirectory(Path.Combine(src, "招标文件"));
            File.WriteAllText(Path.Combine(src, "FILE.EXT"), "工程内容");
            File.WriteAllText(Path.Combine(src, "招标文件", "PBZB.xml"), "<XiangMuInfo/>");

            string hptb = Path.Combine(dir, "工程.HPTB");
            // The source folder ends in a backslash.
            Assert.True(Common_Compress.CompressRAR("", src + "\\", hptb));
            string back = Path.Combine(dir, "back");
            // An empty password opens the archive that has no password.
            CommonUtils.UnCompress7zZip(hptb, back, string.Empty);
            Assert.Equal("工程内容", File.ReadAllText(Path.Combine(back, "FILE.EXT")));
            Assert.Equal("<XiangMuInfo/>", File.ReadAllText(Path.Combine(back, "招标文件", "PBZB.xml")));

            Common_Compress.CompressRAR("", src + "\\", dir, "加密", "-hp<ARCHIVE_PASSWORD>");
            string rar = Path.Combine(dir, "加密.rar");
            CommonUtils.UnCompress7zZip(rar, Path.Combine(dir, "ok"), "<ARCHIVE_PASSWORD>");
            Assert.True(File.Exists(Path.Combine(dir, "ok", "FILE.EXT")));
            // A wrong password must throw rather than yield files.
            Assert.ThrowsAny<Exception>(() => CommonUtils.UnCompress7zZip(rar, Path.Combine(dir, "bad"), "wrong"));
        }

        [Fact]
        public void 合并PDF_按清单顺序()
        {
            string dir = TestUtil.NewTempDir();
            string a = MakePdf(Path.Combine(dir, "a.pdf"), "封面第一页");
            string b = MakePdf(Path.Combine(dir, "b.pdf"), "投标函第一页", "投标函第二页");
            string dest = Path.Combine(dir, "合并.pdf");
            Common_PDF.MergePDF(dest, "<MergeLst><file bname='封面'>" + a + "</file><file bname='投标函'>" + b + "</file></MergeLst>");
            // 1 + 2 pages gives 3, and the order follows the file elements in the list.
            Assert.Equal(3, Common_PDF.GetPDFPages(dest));
            string text = TestUtil.PdfText(dest);
            Assert.True(text.IndexOf("封面第一页") < text.IndexOf("投标函第二页"));
        }

        [Fact]
        public void 签名文件_验证通过_改动后失败()
        {
            string device = TestUtil.NewTempDir();
            string old = Environment.GetEnvironmentVariable("PRILERIA_CA_DEVICE_DIR");
            // Uses its own key directory and restores the old value in finally, so later tests
            // keep theirs.
            Environment.SetEnvironmentVariable("PRILERIA_CA_DEVICE_DIR", device);
            try
            {
                CryptoAgent.CreateKey("示例建设有限公司");
                string file = Path.Combine(TestUtil.NewTempDir(), "投标函.pdf");
                File.WriteAllText(file, "投标函内容");
                CryptoAgent sc = DigitalSignCommon.GetSignSC(0);
                DigitalSignCommon.SignFile2(file, sc, out string sig);
                DigitalSignCommon.GetCertConext2(sc, out string cert);
                Assert.True(DSVerifyCommon.FileVerify2(file, sc, cert, sig));
                // One appended character must break verification.
                File.AppendAllText(file, "改");
                Assert.False(DSVerifyCommon.FileVerify2(file, sc, cert, sig));
            }
            finally
            {
                Environment.SetEnvironmentVariable("PRILERIA_CA_DEVICE_DIR", old);
            }
        }

        [Fact]
        public void Word转PDF()
        {
            string dir = TestUtil.NewTempDir();
            string doc = Path.Combine(dir, "投标函.doc");
            // Plain text saved under a .doc name; conversion must still return 0.
            File.WriteAllText(doc, "# 投标函\n致：南京市某某学校\n");
            string pdf = Path.Combine(dir, "投标函.pdf");
            Assert.Equal(0, Common_Word.word2Pdf(doc, pdf));
            Assert.Contains("南京市某某学校", TestUtil.PdfText(pdf));
        }

        [Fact]
        public void 超时_工作超时返回false()
        {
            var fast = new PrileRia.Model.Timeout { Do = () => { } };
            // The fast job finishes well inside 2 s.
            Assert.True(fast.DoWithTimeout(TimeSpan.FromSeconds(2)));
            var slow = new PrileRia.Model.Timeout { Do = () => Thread.Sleep(3000) };
            // A 3000 ms sleep against a 300 ms limit must report a timeout.
            Assert.False(slow.DoWithTimeout(TimeSpan.FromMilliseconds(300)));
        }
    }
}
