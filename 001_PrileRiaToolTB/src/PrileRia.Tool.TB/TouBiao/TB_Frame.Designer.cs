namespace PrileRia.Tool.TB.TouBiao
{
    partial class TB_Frame
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TB_Frame));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.skinPanel_Frame = new CCWin.SkinControl.SkinPanel();
            this.skinPanel_Content = new CCWin.SkinControl.SkinPanel();
            this.tabControl_Content = new System.Windows.Forms.TabControl();
            this.ZhaoBiaoFileInfo = new System.Windows.Forms.TabPage();
            this.uControl_TBZhaoBiaoFileInfo = new PrileRia.Model.Controls.UControl_TBZhaoBiaoFileInfo();
            this.TouBiaoFileZhiZuo = new System.Windows.Forms.TabPage();
            this.uControl_TBFileMake = new PrileRia.Tool.TB.UserControls.UControl_TBFileMake();
            this.TouiaoFileQianZhang = new System.Windows.Forms.TabPage();
            this.uControl_TBFileQianZhang = new PrileRia.Tool.TB.UserControls.UControl_TBFileQianZhang();
            this.TouiaoFilePrint = new System.Windows.Forms.TabPage();
            this.uControl_TBFilePrint = new PrileRia.Tool.TB.UserControls.UControl_TBFilePrint();
            this.skinPanel_Menu = new CCWin.SkinControl.SkinPanel();
            this.PB_Download = new CCWin.SkinControl.SkinPictureBox();
            this.PB_Save = new CCWin.SkinControl.SkinPictureBox();
            this.PB_Open = new CCWin.SkinControl.SkinPictureBox();
            this.PB_New = new CCWin.SkinControl.SkinPictureBox();
            this.skinPanel_Frame.SuspendLayout();
            this.skinPanel_Content.SuspendLayout();
            this.tabControl_Content.SuspendLayout();
            this.ZhaoBiaoFileInfo.SuspendLayout();
            this.TouBiaoFileZhiZuo.SuspendLayout();
            this.TouiaoFileQianZhang.SuspendLayout();
            this.TouiaoFilePrint.SuspendLayout();
            this.skinPanel_Menu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Download)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Save)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Open)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_New)).BeginInit();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(4, 498);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(855, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // skinPanel_Frame
            // 
            this.skinPanel_Frame.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel_Frame.Controls.Add(this.skinPanel_Content);
            this.skinPanel_Frame.Controls.Add(this.skinPanel_Menu);
            this.skinPanel_Frame.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinPanel_Frame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel_Frame.DownBack = null;
            this.skinPanel_Frame.Location = new System.Drawing.Point(4, 28);
            this.skinPanel_Frame.MouseBack = null;
            this.skinPanel_Frame.Name = "skinPanel_Frame";
            this.skinPanel_Frame.NormlBack = null;
            this.skinPanel_Frame.Size = new System.Drawing.Size(855, 470);
            this.skinPanel_Frame.TabIndex = 2;
            // 
            // skinPanel_Content
            // 
            this.skinPanel_Content.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel_Content.Controls.Add(this.tabControl_Content);
            this.skinPanel_Content.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinPanel_Content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinPanel_Content.DownBack = null;
            this.skinPanel_Content.Location = new System.Drawing.Point(0, 32);
            this.skinPanel_Content.MouseBack = null;
            this.skinPanel_Content.Name = "skinPanel_Content";
            this.skinPanel_Content.NormlBack = null;
            this.skinPanel_Content.Size = new System.Drawing.Size(855, 438);
            this.skinPanel_Content.TabIndex = 11;
            // 
            // tabControl_Content
            // 
            this.tabControl_Content.Controls.Add(this.ZhaoBiaoFileInfo);
            this.tabControl_Content.Controls.Add(this.TouBiaoFileZhiZuo);
            this.tabControl_Content.Controls.Add(this.TouiaoFileQianZhang);
            this.tabControl_Content.Controls.Add(this.TouiaoFilePrint);
            this.tabControl_Content.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl_Content.Location = new System.Drawing.Point(0, 0);
            this.tabControl_Content.Name = "tabControl_Content";
            this.tabControl_Content.SelectedIndex = 0;
            this.tabControl_Content.Size = new System.Drawing.Size(855, 438);
            this.tabControl_Content.TabIndex = 1;
            this.tabControl_Content.SelectedIndexChanged += new System.EventHandler(this.tabControl_Content_SelectedIndexChanged);
            // 
            // ZhaoBiaoFileInfo
            // 
            this.ZhaoBiaoFileInfo.Controls.Add(this.uControl_TBZhaoBiaoFileInfo);
            this.ZhaoBiaoFileInfo.Location = new System.Drawing.Point(4, 22);
            this.ZhaoBiaoFileInfo.Name = "ZhaoBiaoFileInfo";
            this.ZhaoBiaoFileInfo.Padding = new System.Windows.Forms.Padding(3);
            this.ZhaoBiaoFileInfo.Size = new System.Drawing.Size(847, 412);
            this.ZhaoBiaoFileInfo.TabIndex = 0;
            this.ZhaoBiaoFileInfo.Text = "招标文件信息";
            this.ZhaoBiaoFileInfo.UseVisualStyleBackColor = true;
            // 
            // uControl_TBZhaoBiaoFileInfo
            // 
            this.uControl_TBZhaoBiaoFileInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uControl_TBZhaoBiaoFileInfo.Location = new System.Drawing.Point(3, 3);
            this.uControl_TBZhaoBiaoFileInfo.Name = "uControl_TBZhaoBiaoFileInfo";
            this.uControl_TBZhaoBiaoFileInfo.Size = new System.Drawing.Size(841, 406);
            this.uControl_TBZhaoBiaoFileInfo.TabIndex = 0;

            // 
            // TouBiaoFileZhiZuo
            // 
            this.TouBiaoFileZhiZuo.Controls.Add(this.uControl_TBFileMake);
            this.TouBiaoFileZhiZuo.Location = new System.Drawing.Point(4, 22);
            this.TouBiaoFileZhiZuo.Name = "TouBiaoFileZhiZuo";
            this.TouBiaoFileZhiZuo.Padding = new System.Windows.Forms.Padding(3);
            this.TouBiaoFileZhiZuo.Size = new System.Drawing.Size(847, 412);
            this.TouBiaoFileZhiZuo.TabIndex = 1;
            this.TouBiaoFileZhiZuo.Text = "投标文件制作";
            this.TouBiaoFileZhiZuo.UseVisualStyleBackColor = true;
            // 
            // uControl_TBFileMake
            // 
            this.uControl_TBFileMake.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uControl_TBFileMake.Location = new System.Drawing.Point(3, 3);
            this.uControl_TBFileMake.Name = "uControl_TBFileMake";
            this.uControl_TBFileMake.Size = new System.Drawing.Size(841, 406);
            this.uControl_TBFileMake.TabIndex = 0;
            // 
            // TouiaoFileQianZhang
            // 
            this.TouiaoFileQianZhang.Controls.Add(this.uControl_TBFileQianZhang);
            this.TouiaoFileQianZhang.Location = new System.Drawing.Point(4, 22);
            this.TouiaoFileQianZhang.Name = "TouiaoFileQianZhang";
            this.TouiaoFileQianZhang.Size = new System.Drawing.Size(847, 412);
            this.TouiaoFileQianZhang.TabIndex = 2;
            this.TouiaoFileQianZhang.Text = "投标文件签章";
            this.TouiaoFileQianZhang.UseVisualStyleBackColor = true;
            // 
            // uControl_TBFileQianZhang
            // 
            this.uControl_TBFileQianZhang.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uControl_TBFileQianZhang.Location = new System.Drawing.Point(0, 0);
            this.uControl_TBFileQianZhang.Name = "uControl_TBFileQianZhang";
            this.uControl_TBFileQianZhang.Size = new System.Drawing.Size(847, 412);
            this.uControl_TBFileQianZhang.TabIndex = 0;
            // 
            // TouiaoFilePrint
            // 
            this.TouiaoFilePrint.Controls.Add(this.uControl_TBFilePrint);
            this.TouiaoFilePrint.Location = new System.Drawing.Point(4, 22);
            this.TouiaoFilePrint.Name = "TouiaoFilePrint";
            this.TouiaoFilePrint.Size = new System.Drawing.Size(847, 412);
            this.TouiaoFilePrint.TabIndex = 3;
            this.TouiaoFilePrint.Text = "浏览打印投标文件";
            this.TouiaoFilePrint.UseVisualStyleBackColor = true;
            // 
            // uControl_TBFilePrint
            // 
            this.uControl_TBFilePrint.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uControl_TBFilePrint.Location = new System.Drawing.Point(0, 0);
            this.uControl_TBFilePrint.Name = "uControl_TBFilePrint";
            this.uControl_TBFilePrint.Size = new System.Drawing.Size(847, 412);
            this.uControl_TBFilePrint.TabIndex = 0;
            // 
            // skinPanel_Menu
            // 
            this.skinPanel_Menu.BackColor = System.Drawing.Color.Transparent;
            this.skinPanel_Menu.Controls.Add(this.PB_Download);
            this.skinPanel_Menu.Controls.Add(this.PB_Save);
            this.skinPanel_Menu.Controls.Add(this.PB_Open);
            this.skinPanel_Menu.Controls.Add(this.PB_New);
            this.skinPanel_Menu.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.skinPanel_Menu.Dock = System.Windows.Forms.DockStyle.Top;
            this.skinPanel_Menu.DownBack = null;
            this.skinPanel_Menu.Location = new System.Drawing.Point(0, 0);
            this.skinPanel_Menu.MouseBack = null;
            this.skinPanel_Menu.Name = "skinPanel_Menu";
            this.skinPanel_Menu.NormlBack = null;
            this.skinPanel_Menu.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.skinPanel_Menu.Size = new System.Drawing.Size(855, 32);
            this.skinPanel_Menu.TabIndex = 10;
            // 
            // PB_Download
            // 
            this.PB_Download.BackColor = System.Drawing.Color.Transparent;
            this.PB_Download.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PB_Download.Image = ((System.Drawing.Image)(resources.GetObject("PB_Download.Image")));
            this.PB_Download.Location = new System.Drawing.Point(143, 0);
            this.PB_Download.Name = "PB_Download";
            this.PB_Download.Size = new System.Drawing.Size(32, 32);
            this.PB_Download.TabIndex = 3;
            this.PB_Download.TabStop = false;
            // 
            // PB_Save
            // 
            this.PB_Save.BackColor = System.Drawing.Color.Transparent;
            this.PB_Save.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PB_Save.Image = ((System.Drawing.Image)(resources.GetObject("PB_Save.Image")));
            this.PB_Save.Location = new System.Drawing.Point(100, 0);
            this.PB_Save.Name = "PB_Save";
            this.PB_Save.Size = new System.Drawing.Size(32, 32);
            this.PB_Save.TabIndex = 2;
            this.PB_Save.TabStop = false;
            // 
            // PB_Open
            // 
            this.PB_Open.BackColor = System.Drawing.Color.Transparent;
            this.PB_Open.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PB_Open.Image = ((System.Drawing.Image)(resources.GetObject("PB_Open.Image")));
            this.PB_Open.Location = new System.Drawing.Point(55, 0);
            this.PB_Open.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
            this.PB_Open.Name = "PB_Open";
            this.PB_Open.Size = new System.Drawing.Size(32, 32);
            this.PB_Open.TabIndex = 1;
            this.PB_Open.TabStop = false;
            // 
            // PB_New
            // 
            this.PB_New.BackColor = System.Drawing.Color.Transparent;
            this.PB_New.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PB_New.Dock = System.Windows.Forms.DockStyle.Left;
            this.PB_New.Image = ((System.Drawing.Image)(resources.GetObject("PB_New.Image")));
            this.PB_New.Location = new System.Drawing.Point(10, 0);
            this.PB_New.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
            this.PB_New.Name = "PB_New";
            this.PB_New.Size = new System.Drawing.Size(32, 32);
            this.PB_New.TabIndex = 0;
            this.PB_New.TabStop = false;

            // 
            // TB_Frame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(863, 524);
            this.Controls.Add(this.skinPanel_Frame);
            this.Controls.Add(this.statusStrip1);
            this.Name = "TB_Frame";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "示例软件";
            this.skinPanel_Frame.ResumeLayout(false);
            this.skinPanel_Content.ResumeLayout(false);
            this.tabControl_Content.ResumeLayout(false);
            this.ZhaoBiaoFileInfo.ResumeLayout(false);
            this.TouBiaoFileZhiZuo.ResumeLayout(false);
            this.TouiaoFileQianZhang.ResumeLayout(false);
            this.TouiaoFilePrint.ResumeLayout(false);
            this.skinPanel_Menu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PB_Download)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Save)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Open)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PB_New)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.StatusStrip statusStrip1;
        private CCWin.SkinControl.SkinPanel skinPanel_Frame;
        private CCWin.SkinControl.SkinPanel skinPanel_Menu;
        private CCWin.SkinControl.SkinPictureBox PB_Download;
        private CCWin.SkinControl.SkinPictureBox PB_Save;
        private CCWin.SkinControl.SkinPictureBox PB_Open;
        private CCWin.SkinControl.SkinPictureBox PB_New;
        private CCWin.SkinControl.SkinPanel skinPanel_Content;
        private System.Windows.Forms.TabControl tabControl_Content;
        private System.Windows.Forms.TabPage ZhaoBiaoFileInfo;
        private PrileRia.Model.Controls.UControl_TBZhaoBiaoFileInfo uControl_TBZhaoBiaoFileInfo;
        private System.Windows.Forms.TabPage TouBiaoFileZhiZuo;
        private PrileRia.Tool.TB.UserControls.UControl_TBFileMake uControl_TBFileMake;
        private System.Windows.Forms.TabPage TouiaoFileQianZhang;
        private PrileRia.Tool.TB.UserControls.UControl_TBFileQianZhang uControl_TBFileQianZhang;
        private System.Windows.Forms.TabPage TouiaoFilePrint;
        private PrileRia.Tool.TB.UserControls.UControl_TBFilePrint uControl_TBFilePrint;

    }
}
