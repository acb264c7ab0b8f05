using System;
using System.Configuration;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PrileRia.Pdf
{
    /// <summary>
    /// 报表字体：所有报表共用一个中文字体（IDENTITY_H，嵌入）
    /// </summary>
    public static class ITextPdfHelper
    {
        private static BaseFont m_BaseFont;
        private static readonly object m_Lock = new object();

        /// <summary>
        /// 字体文件的候选：环境变量 PRILERIA_PDF_FONT、配置项 PdfFontPath、Linux 文泉驿微米黑、Windows 宋体
        /// </summary>
        private static string[] 字体候选()
        {
            return new string[]
            {
                Environment.GetEnvironmentVariable("PRILERIA_PDF_FONT"),
                ConfigurationManager.AppSettings["PdfFontPath"],
                "/usr/share/fonts/truetype/wqy/wqy-microhei.ttc,0",
                Path.Combine(Environment.GetEnvironmentVariable("windir") ?? @"C:\Windows", "Fonts", "simsun.ttc") + ",0"
            };
        }

        /// <summary>
        /// 默认的中文基础字体
        /// </summary>
        public static BaseFont DefaultBaseFont
        {
            get
            {
                lock (m_Lock)
                {
                    if (m_BaseFont == null)
                    {
                        foreach (string str字体 in 字体候选())
                        {
                            if (string.IsNullOrEmpty(str字体)) continue;
                            int i逗号 = str字体.LastIndexOf(',');
                            string str文件 = str字体.EndsWith(".ttc", StringComparison.OrdinalIgnoreCase) || i逗号 < 0 ? str字体 : str字体.Substring(0, i逗号);
                            if (!File.Exists(str文件)) continue;
                            string str名称 = str文件.EndsWith(".ttc", StringComparison.OrdinalIgnoreCase) ? str文件 + ",0" : str字体;
                            m_BaseFont = BaseFont.CreateFont(str名称, BaseFont.IDENTITY_H, BaseFont.EMBEDDED);
                            break;
                        }
                        if (m_BaseFont == null)
                        {
                            m_BaseFont = BaseFont.CreateFont("STSong-Light", "UniGB-UCS2-H", BaseFont.NOT_EMBEDDED);
                        }
                    }
                    return m_BaseFont;
                }
            }
        }

        /// <summary>
        /// 取得指定大小的中文字体
        /// </summary>
        public static Font GetFont(float size)
        {
            return new Font(DefaultBaseFont, size);
        }

        /// <summary>
        /// 取得指定大小、样式（如 Font.BOLD）的中文字体
        /// </summary>
        public static Font GetFont(float size, int style)
        {
            return new Font(DefaultBaseFont, size, style);
        }
    }
}
