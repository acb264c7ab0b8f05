// Stand-in for Microsoft.Office.Interop.Word (enums): not the vendor's code; only the members the callers use,
// with Word's documented numeric values.
namespace Microsoft.Office.Interop.Word
{
    public enum WdSaveFormat { wdFormatDocument = 0, wdFormatFilteredHTML = 10, wdFormatPDF = 17 }
    public enum WdSaveOptions { wdDoNotSaveChanges = 0 }
    public enum WdExportFormat { wdExportFormatPDF = 17 }
    public enum WdExportOptimizeFor { wdExportOptimizeForPrint = 0 }
    public enum WdExportRange { wdExportAllDocument = 0 }
    public enum WdExportItem { wdExportDocumentContent = 0 }
    public enum WdExportCreateBookmarks { wdExportCreateHeadingBookmarks = 1 }
    public enum WdUnits { wdLine = 5 }
    public enum WdBreakType { wdSectionBreakNextPage = 2, wdSectionBreakContinuous = 3 }
    public enum WdColor { wdColorBlack = 0, wdColorRed = 255 }
    public enum WdUnderline { wdUnderlineSingle = 1 }
    public enum WdFieldType { wdFieldTOC = 13, wdFieldEmbed = 58, wdFieldFormTextInput = 70 }
    public enum WdViewType { wdPrintView = 3 }
}
