// Stand-in for Microsoft.Office.Interop.Word (Application, Documents and the small option objects): not the
// vendor's code; a plain in-process "Word" that opens the plain-text documents described in Document.cs.
// Members called late-bound by Common_Word.Word2Html (Documents.Open with 3 arguments, Document.SaveAs with 2,
// Application.Quit with none) have plain overloads, since reflection does not fill in optional arguments.
using System;

namespace Microsoft.Office.Interop.Word
{
    public class Application
    {
        Documents _documents;
        Selection _selection;
        internal Document ActiveDocument;

        public string Caption { get; set; }
        public bool Visible { get; set; }
        public bool ScreenUpdating { get; set; }
        public Options Options { get; } = new Options();
        public Template NormalTemplate { get; } = new Template();
        public Documents Documents { get { return _documents ?? (_documents = new Documents(this)); } }
        public Selection Selection { get { return _selection ?? (_selection = new Selection(this)); } }

        public void Quit(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument) { Quit(); }

        public void Quit() { ActiveDocument = null; }
    }

    /// <summary>The coclass that callers create with new ApplicationClass().</summary>
    public class ApplicationClass : Application { }

    public class Options
    {
        public bool CheckSpellingAsYouType { get; set; }
        public bool CheckGrammarAsYouType { get; set; }
    }

    public class Template
    {
        public bool Saved { get; set; }
    }

    public class Documents
    {
        readonly Application _app;
        internal Documents(Application app) { _app = app; }

        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible,
            ref object OpenAndRepair, ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            return Open(FileName, ConfirmConversions, ReadOnly);
        }

        public Document Open(object FileName, object ConfirmConversions, object ReadOnly)
        {
            var doc = new Document(_app, Convert.ToString(FileName));
            doc.Activate();
            return doc;
        }
    }

    public class Window
    {
        public View View { get; } = new View();
    }

    public class View
    {
        public WdViewType Type { get; set; }
    }
}
