/*
 * Concatenates PDF files with PdfSharp: each input is opened in import mode, its pages are
 * appended in list order to one new document, and the result is saved to the output path. MergePDF
 * only joins pages, while MergePDF_ZGSC also builds a bookmark tree whose entries point at fixed
 * page positions of the first two inputs. Both methods return a bool, log any exception and save
 * only after every page has been added, so a failure before the save writes nothing.
 */
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace PrileRia.Model
{
    /// <summary>
    /// PDFSharp重组工具类
    /// 
    /// </summary>
    public class Common_PDFSharp : Page
    {
        /// <summary>
        /// 合并PDF文件
        /// </summary>
        /// <param name="fileList"></param>
        /// <param name="outMergeFile"></param>
        /// <returns></returns>
        public static bool MergePDF(List<string> fileList, string outMergeFile)
        {
            // Any failure, such as a missing input or an unwritable output path, is logged and
            // turned into false instead of being thrown.
            try
            {
                PdfDocument outPDFDocument = new PdfDocument();

                foreach (string fileName in fileList)//合并文件
                {
                    //打开要合并的文件
                    PdfDocument inputPDFDocument = PdfReader.Open(fileName, PdfDocumentOpenMode.Import);
                    int count = inputPDFDocument.PageCount;
                    for (int idx = 0; idx < count; idx++)
                    {
                        PdfPage page = inputPDFDocument.Pages[idx];
                        // Pages are appended in list order and, within one file, in page order.
                        outPDFDocument.AddPage(page);
                    }
                }
                outPDFDocument.Save(outMergeFile);
                return true;
            }
            catch (Exception ex)
            {
                //日志方便查找错误
                LogUtil.WriterExceptionLog("合并pdf出错", ex);
                return false;
            }

        }

        /// <summary>
        /// 合并PDF文件(资格审查专用)
        /// </summary>
        /// <param name="fileList"></param>
        /// <param name="outMergeFile"></param>
        /// <returns></returns>
        public static bool MergePDF_ZGSC(List<string> fileList, string outMergeFile)
        {
            try
            {
                PdfDocument outPDFDocument = new PdfDocument();
                PdfOutline outline = new PdfOutline();
                for (int i = 0; i < fileList.Count; i++)//合并文件
                {
                    //打开要合并的文件
                    PdfDocument inputPDFDocument = PdfReader.Open(fileList[i], PdfDocumentOpenMode.Import);
                    int count = inputPDFDocument.PageCount;

                    //插入书签相关逻辑
                    int num = count - 3;

                    int num1 = 2;
                    if (num == 2)
                    {
                        num1 = 1;
                    }

                    // For the first file the branches below are tested in the order shown, so
                    // where two bookmark targets fall on the same page only the first match adds
                    // an entry.
                    for (int idx = 0; idx < count; idx++)
                    {
                        PdfPage page = inputPDFDocument.Pages[idx];
                        PdfPage pdfpage = outPDFDocument.AddPage(page);

                        //插入书签相关逻辑
                        if (i == 0)
                        {
                            if (idx == 0)
                            {
                                // The bold red top-level entry is created once, on the first page,
                                // and kept in outline so that every later sub-entry, including the
                                // one for the second file, nests under it.
                                outline = outPDFDocument.Outlines.Add("九、资格审查资料", pdfpage, true, PdfOutlineStyle.Bold, XColors.Red);
                                outline.Outlines.Add("（一）投标人基本情况表", pdfpage, true);
                            }
                            else if (idx == num1)
                            {
                                outline.Outlines.Add("（二）项目负责人资料表", pdfpage, true);
                            }
                            else if (idx == num)
                            {
                                outline.Outlines.Add("（三）近年完成的类似项目及获奖情况表", pdfpage, true);
                            }
                            else if (idx == (count - 1))
                            {
                                outline.Outlines.Add("（四）资格审查其他资料", pdfpage, true);
                            }
                        }
                        else if (i == 1)
                        {
                            if (idx == 0)
                            {
                                // The second file's first page gets one sub-entry under the same
                                // top-level outline.
                                outline.Outlines.Add("（五）资格审查其他扫描件", pdfpage, true);
                            }
                        }
                    }
                }
                outPDFDocument.Save(outMergeFile);
                return true;
            }
            catch (Exception ex)
            {
                //日志方便查找错误
                LogUtil.WriterExceptionLog("合并pdf出错", ex);
                return false;
            }

        }

    }
}
