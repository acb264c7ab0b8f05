/*
 * DYCompare holds one chapter-and-title entry of a dynamic-template text comparison, pairing old
 * and new content in plain and HTML form.
 */
using System;

namespace PrileRia.Model.EntityZB
{
    [Serializable]
    public class DYCompare
    {
        public string ZhangJie;
        public string BiaoTi;
        public string Content_Old;
        public string Content_HtmlOld;
        /// <summary>
        /// The new-side fields and IsJson start as empty strings, while the old-side fields stay
        /// null until they are assigned.
        /// </summary>
        public string Content_New = "";
        public string Content_HtmlNew = "";
        public string IsJson = "";
    }
}
