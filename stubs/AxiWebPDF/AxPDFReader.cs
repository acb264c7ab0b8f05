// Stand-in for the vendor ActiveX PDF signing viewer (AxiWebPDF.AxPDFReader): not the vendor's code; written from its
// callers (CreateZBFile.CheckSignature, the signing controls). Electronic seals are kept in the PDF itself: the Info
// dictionary entry "PrileRiaSeals" holds <Signatures><Signature> elements (SignatureKeySN, SignatureName, SignatureTime,
// ContentLength and ContentHash = length and SHA1 of the file before the seal, SignatureCert, SignatureValue = RSA-SHA1
// signature of those bytes by the present CA key of the CryptoKitLib stand-in). A seal is added as an incremental update,
// so the sealed bytes stay the head of the file; a seal whose bytes no longer head the file (the PDF was changed after
// sealing) is broken and not reported. The control only draws the file name and the seals.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;
using CryptoKitLib;
using iTextSharp.text.pdf;

namespace AxiWebPDF
{
    /// <summary>
    /// PDF 签章阅读器
    /// </summary>
    public class AxPDFReader : Control
    {
        private const string SealKey = "PrileRiaSeals";
        private string _fileName = "";
        private byte[] _pdf;
        private XmlDocument _seals;

        #region 文件

        /// <summary>
        /// 打开本地 PDF 文件（读入内存，不占用文件）
        /// </summary>
        public void WebOpenLocalFile(string fileName)
        {
            byte[] pdf = File.ReadAllBytes(fileName);
            PdfReader reader = new PdfReader(pdf);
            string xml;
            reader.Info.TryGetValue(SealKey, out xml);
            reader.Close();
            _seals = new XmlDocument();
            _seals.LoadXml(string.IsNullOrEmpty(xml) ? "<Signatures/>" : xml);
            foreach (XmlElement seal in _seals.DocumentElement.SelectNodes("Signature").Cast<XmlElement>().ToList())
            {
                int length = int.Parse(seal["ContentLength"].InnerText);
                if (length > pdf.Length || !CryptoAgent.VerifyData(pdf.Take(length).ToArray(), seal["SignatureCert"].InnerText, seal["SignatureValue"].InnerText))
                    _seals.DocumentElement.RemoveChild(seal);
            }
            _pdf = pdf;
            _fileName = fileName;
            Invalidate();
        }

        /// <summary>
        /// 把签章后的内容写回打开的文件
        /// </summary>
        public bool WebSave()
        {
            if (_pdf == null) return false;
            File.WriteAllBytes(_fileName, _pdf);
            return true;
        }

        /// <summary>
        /// 关闭文件（未保存的签章丢弃）
        /// </summary>
        public void WebClose()
        {
            _fileName = "";
            _pdf = null;
            _seals = null;
            Invalidate();
        }

        #endregion 文件

        #region 签章

        /// <summary>
        /// 签章数量
        /// </summary>
        public int SignatureCount()
        {
            return _seals == null ? 0 : _seals.DocumentElement.ChildNodes.Count;
        }

        /// <summary>
        /// 第 index 个签章的 XML；index 为 -1 时返回全部签章（&lt;Signatures&gt;）
        /// </summary>
        public string SignatureItem(int index)
        {
            if (index < 0) return _seals == null ? "<Signatures/>" : _seals.OuterXml;
            return _seals == null || index >= SignatureCount() ? "" : _seals.DocumentElement.ChildNodes[index].OuterXml;
        }

        /// <summary>
        /// 用唯一插入的加密锁在打开的文件上加盖电子签章 signatureName；没有文件、没有锁或多于一把锁时返回 false
        /// </summary>
        public bool WebSignature(string signatureName)
        {
            string[] ids = CryptoAgent.GetDeviceList();
            if (_pdf == null || ids.Length != 1) return false;
            CryptoAgent sc = CryptoAgent.Open(ids[0], 1);
            XmlElement seal = _seals.CreateElement("Signature");
            AddItem(seal, "SignatureKeySN", sc.DeviceID);
            AddItem(seal, "SignatureName", signatureName);
            AddItem(seal, "SignatureTime", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"));
            AddItem(seal, "ContentLength", _pdf.Length.ToString());
            using (SHA1 sha1 = SHA1.Create())
                AddItem(seal, "ContentHash", Convert.ToBase64String(sha1.ComputeHash(_pdf)));
            AddItem(seal, "SignatureCert", sc.GetCert());
            AddItem(seal, "SignatureValue", sc.SignData(_pdf));
            _seals.DocumentElement.AppendChild(seal);

            PdfReader reader = new PdfReader(_pdf);
            MemoryStream ms = new MemoryStream();
            PdfStamper stamper = new PdfStamper(reader, ms, '\0', true);
            var info = reader.Info;
            info[SealKey] = _seals.OuterXml;
            stamper.MoreInfo = info;
            stamper.Close();
            reader.Close();
            _pdf = ms.ToArray();
            Invalidate();
            return true;
        }

        private static void AddItem(XmlElement parent, string name, string value)
        {
            parent.AppendChild(parent.OwnerDocument.CreateElement(name)).InnerText = value;
        }

        #endregion 签章

        /// <summary>
        /// 显示文件名和签章
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string text = _pdf == null ? "未打开PDF文件" : Path.GetFileName(_fileName) + "\r\n签章数：" + SignatureCount();
            if (_seals != null)
                foreach (XmlNode seal in _seals.DocumentElement.ChildNodes)
                    text += "\r\n" + seal["SignatureName"].InnerText + "（" + seal["SignatureKeySN"].InnerText + "）";
            e.Graphics.DrawString(text, Font, Brushes.Black, 8, 8);
        }
    }
}
