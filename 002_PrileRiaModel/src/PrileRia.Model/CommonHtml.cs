/*
 * Writes the page shown in a WinForms WebBrowser to a UTF-8 file: the first HTML element's
 * OuterHtml is prefixed with an XHTML 1.0 Strict doctype, any existing file is made normal and
 * deleted, and the text goes to a newly created file whose stream is closed in the finally block.
 */
using System;
using System.IO;
using System.Text;

namespace PrileRia.Model
{
    public class Common_Html
    {
        /// <summary>
        /// 保存网页到html文件
        /// </summary>
        /// <param name="webBrowser">WebBrowser控件</param>
        /// <param name="htmlFilePath">要保存的Html文件路径</param>
        public void Save(System.Windows.Forms.WebBrowser webBrowser, string htmlFilePath)
        {
            FileStream fileStream = null;
            try
            {
                //获得正在浏览网页的Html对象
                System.Windows.Forms.HtmlElementCollection htmlElementCollection = webBrowser.Document.GetElementsByTagName("HTML");
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Strict//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-strict.dtd\">");
                stringBuilder.Append(htmlElementCollection[0].OuterHtml);
                //如果指定的html文件存在，则先删除，再重新生成
                //否则，直接生成html文件
                if (File.Exists(htmlFilePath))
                {
                    FileInfo fileInfo = new FileInfo(htmlFilePath);
                    if (fileInfo.Attributes != FileAttributes.Normal)
                    {
                        // Attributes such as read-only are cleared so the delete can succeed.
                        fileInfo.Attributes = FileAttributes.Normal;
                    }
                    Common_File.FileDelete(htmlFilePath);
                }
                // CreateNew fails if the file still exists, which is how a delete that FileDelete
                // silently swallowed shows up.
                fileStream = new FileStream(htmlFilePath, FileMode.CreateNew, FileAccess.Write);
                // Encoding.UTF8.GetBytes adds no byte-order mark.
                byte[] bufferByte = Encoding.UTF8.GetBytes(stringBuilder.ToString());
                fileStream.Write(bufferByte, 0, bufferByte.Length);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }
    }
}
