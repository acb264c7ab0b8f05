/*
 * Main window that opens maximized and, on every tab switch, calls SaveWebBrowser on the
 * file-making control.
 */
using CCWin;
using CCWin.SkinClass;
using PrileRia.Model.Controls;
using System;
using System.Windows.Forms;
using PrileRia.Tool.TB.UserControls;

namespace PrileRia.Tool.TB.TouBiao
{
    public partial class TB_Frame : CCSkinMain
    {
        public TB_Frame()
        {
            InitializeComponent();
            // Set after InitializeComponent so maximizing overrides the designer's 863x524 client
            // size.
            this.WindowState = FormWindowState.Maximized;
        }

        private void tabControl_Content_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs for every tab change, whichever tab is left or entered.
            uControl_TBFileMake.SaveWebBrowser();
        }

    }
}
