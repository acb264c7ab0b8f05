namespace PrileRia.Tool.TB.TouBiao
{
    partial class TB_Main
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TB_Main));
            this.panel_Menu = new System.Windows.Forms.Panel();
            this.menu_top = new System.Windows.Forms.MenuStrip();
            this.New = new System.Windows.Forms.ToolStripMenuItem();
            this.Open = new System.Windows.Forms.ToolStripMenuItem();
            this.Save = new System.Windows.Forms.ToolStripMenuItem();
            this.Export = new System.Windows.Forms.ToolStripMenuItem();
            this.Export_ENZF = new System.Windows.Forms.ToolStripMenuItem();
            this.Export_ZBFile = new System.Windows.Forms.ToolStripMenuItem();
            this.panel_Main = new System.Windows.Forms.Panel();
            this.panel_Top = new System.Windows.Forms.Panel();
            this.btn_UnL = new CCWin.SkinControl.SkinButton();
            this.skinTabControl_Main = new CCWin.SkinControl.SkinTabControl();
            this.TabPage招标信息 = new CCWin.SkinControl.SkinTabPage();
            this.pannel_1_Center = new System.Windows.Forms.Panel();
            this.uControl_TBZhaoBiaoFileInfo1 = new PrileRia.Model.Controls.UControl_TBZhaoBiaoFileInfo();
            this.pannel_1_T = new System.Windows.Forms.Panel();
            this.files_KZJ = new PrileRia.Tool.TB.UserControls.UControl_FileSel();
            this.files_DY = new PrileRia.Tool.TB.UserControls.UControl_FileSel();
            this.files_ZB = new PrileRia.Tool.TB.UserControls.UControl_FileSel();
            this.skinLabel2 = new CCWin.SkinControl.SkinLabel();
            this.TabPage投标正文 = new CCWin.SkinControl.SkinTabPage();
            this.uControl_TBFileMake1 = new PrileRia.Tool.TB.UserControls.UControl_TBFileMake();
            this.TabPage文件检查 = new CCWin.SkinControl.SkinTabPage();
            this.ucontrol_filecheck = new PrileRia.Tool.TB.UserControls.UControl_FileCheck();
            this.TabPage文件签章 = new CCWin.SkinControl.SkinTabPage();
            this.uControl_TBFileQianZhang1 = new PrileRia.Tool.TB.UserControls.UControl_TBFileQianZhang();
            this.TabPage生成标书 = new CCWin.SkinControl.SkinTabPage();
            this.uControl_FileCreate1 = new PrileRia.Tool.TB.UserControls.UControl_FileCreate();
            this.TabPage文件上传 = new CCWin.SkinControl.SkinTabPage();
            this.uControl_FileLoad1 = new PrileRia.Model.Controls.UControl_FileLoad();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.miniToolStrip = new CCWin.SkinControl.SkinToolStrip();
            this.toolStripButton27 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton28 = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.skinToolStrip5 = new CCWin.SkinControl.SkinToolStrip();
            this.skinAnimatorImg3 = new CCWin.SkinControl.SkinAnimatorImg();
            this.panel_B = new System.Windows.Forms.Panel();
            this.lbl_b_Right = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.btnQQ1 = new System.Windows.Forms.Button();
            this.lbl_B_info = new System.Windows.Forms.Label();
            this.panel_Wszl = new System.Windows.Forms.Panel();
            this.lblWszl = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel_Menu.SuspendLayout();
            this.menu_top.SuspendLayout();
            this.panel_Main.SuspendLayout();
            this.panel_Top.SuspendLayout();
            this.skinTabControl_Main.SuspendLayout();
            this.TabPage招标信息.SuspendLayout();
            this.pannel_1_Center.SuspendLayout();
            this.pannel_1_T.SuspendLayout();
            this.TabPage投标正文.SuspendLayout();
            this.TabPage文件检查.SuspendLayout();
            this.TabPage文件签章.SuspendLayout();
            this.TabPage生成标书.SuspendLayout();
            this.TabPage文件上传.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.panel_B.SuspendLayout();
            this.panel_Wszl.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_Menu
            // 
            this.panel_Menu.Controls.Add(this.menu_top);
            this.panel_Menu.Location = new System.Drawing.Point(240, 1);
            this.panel_Menu.Name = "panel_Menu";
            this.panel_Menu.Size = new System.Drawing.Size(400, 25);
            this.panel_Menu.TabIndex = 0;
            // 
            // menu_top
            // 
            this.menu_top.BackColor = System.Drawing.Color.Transparent;
            this.menu_top.Dock = System.Windows.Forms.DockStyle.Fill;
            this.menu_top.Font = new System.Drawing.Font("Microsoft YaHei UI", 10F);
            this.menu_top.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.New,
            this.Open,
            this.Save,
            this.Export});
            this.menu_top.Location = new System.Drawing.Point(0, 0);
            this.menu_top.Name = "menu_top";
            this.menu_top.Padding = new System.Windows.Forms.Padding(6, 1, 0, 2);
            this.menu_top.Size = new System.Drawing.Size(400, 25);
            this.menu_top.TabIndex = 1;
            this.menu_top.Text = "menuStrip2";
            // 
            // New
            // 
            this.New.BackColor = System.Drawing.Color.Transparent;
            this.New.ForeColor = System.Drawing.Color.Black;
            this.New.Name = "New";
            this.New.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.N)));
            this.New.Size = new System.Drawing.Size(70, 22);
            this.New.Text = "新建(N)";
            this.New.Click += new System.EventHandler(this.New_Click);
            // 
            // Open
            // 
            this.Open.BackColor = System.Drawing.Color.Transparent;
            this.Open.ForeColor = System.Drawing.Color.Black;
            this.Open.Name = "Open";
            this.Open.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.O)));
            this.Open.Size = new System.Drawing.Size(70, 22);
            this.Open.Text = "打开(O)";
            this.Open.Click += new System.EventHandler(this.Open_Click);
            // 
            // Save
            // 
            this.Save.BackColor = System.Drawing.Color.Transparent;
            this.Save.ForeColor = System.Drawing.Color.Black;
            this.Save.Name = "Save";
            this.Save.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.S)));
            this.Save.Size = new System.Drawing.Size(67, 22);
            this.Save.Text = "保存(S)";
            this.Save.Click += new System.EventHandler(this.Save_Click);
            // 
            // Export
            // 
            this.Export.BackColor = System.Drawing.Color.Transparent;
            this.Export.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Export_ENZF,
            this.Export_ZBFile});
            this.Export.ForeColor = System.Drawing.Color.Black;
            this.Export.Name = "Export";
            this.Export.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.E)));
            this.Export.Size = new System.Drawing.Size(67, 22);
            this.Export.Text = "导出(E)";
            // 
            // Export_ENZF
            // 
            this.Export_ENZF.Name = "Export_ENZF";
            this.Export_ENZF.Size = new System.Drawing.Size(176, 24);
            this.Export_ENZF.Text = "导出工程量清单";
            this.Export_ENZF.Click += new System.EventHandler(this.Export_ENZF_Click);
            // 
            // Export_ZBFile
            // 
            this.Export_ZBFile.Name = "Export_ZBFile";
            this.Export_ZBFile.Size = new System.Drawing.Size(176, 24);
            this.Export_ZBFile.Text = "导出招标文件";
            this.Export_ZBFile.Click += new System.EventHandler(this.Export_ZBFile_Click);
            // 
            // panel_Main
            // 
            this.panel_Main.Controls.Add(this.panel_Top);
            this.panel_Main.Controls.Add(this.skinTabControl_Main);
            this.panel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Main.Location = new System.Drawing.Point(4, 28);
            this.panel_Main.Name = "panel_Main";
            this.panel_Main.Padding = new System.Windows.Forms.Padding(0, 0, 0, 26);
            this.panel_Main.Size = new System.Drawing.Size(1052, 600);
            this.panel_Main.TabIndex = 3;
            // 
            // panel_Top
            // 
            this.panel_Top.BackColor = System.Drawing.Color.Transparent;
            this.panel_Top.Controls.Add(this.btn_UnL);
            this.panel_Top.Location = new System.Drawing.Point(545, 41);
            this.panel_Top.Name = "panel_Top";
            this.panel_Top.Size = new System.Drawing.Size(85, 30);
            this.panel_Top.TabIndex = 167;
            // 
            // btn_UnL
            // 
            this.btn_UnL.BackColor = System.Drawing.Color.Transparent;
            this.btn_UnL.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btn_UnL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_UnL.DownBack = ((System.Drawing.Image)(resources.GetObject("btn_UnL.DownBack")));
            this.btn_UnL.DrawType = CCWin.SkinControl.DrawStyle.Img;
            this.btn_UnL.Location = new System.Drawing.Point(0, 0);
            this.btn_UnL.MouseBack = ((System.Drawing.Image)(resources.GetObject("btn_UnL.MouseBack")));
            this.btn_UnL.Name = "btn_UnL";
            this.btn_UnL.NormlBack = ((System.Drawing.Image)(resources.GetObject("btn_UnL.NormlBack")));
            this.btn_UnL.Size = new System.Drawing.Size(85, 30);
            this.btn_UnL.TabIndex = 166;
            this.btn_UnL.Text = "解除锁定";
            this.btn_UnL.UseVisualStyleBackColor = false;
            this.btn_UnL.Click += new System.EventHandler(this.btn_UnL_Click);
            // 
            // skinTabControl_Main
            // 
            this.skinTabControl_Main.AnimatorType = CCWin.SkinControl.AnimationType.HorizSlide;
            this.skinTabControl_Main.CloseRect = new System.Drawing.Rectangle(2, 2, 12, 12);
            this.skinTabControl_Main.Controls.Add(this.TabPage招标信息);
            this.skinTabControl_Main.Controls.Add(this.TabPage投标正文);
            this.skinTabControl_Main.Controls.Add(this.TabPage文件检查);
            this.skinTabControl_Main.Controls.Add(this.TabPage文件签章);
            this.skinTabControl_Main.Controls.Add(this.TabPage生成标书);
            this.skinTabControl_Main.Controls.Add(this.TabPage文件上传);
            this.skinTabControl_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.skinTabControl_Main.HeadBack = ((System.Drawing.Image)(resources.GetObject("skinTabControl_Main.HeadBack")));
            this.skinTabControl_Main.ImageList = this.imageList;
            this.skinTabControl_Main.ImgSize = new System.Drawing.Size(48, 48);
            this.skinTabControl_Main.ImgTxtOffset = new System.Drawing.Point(0, 0);
            this.skinTabControl_Main.ItemSize = new System.Drawing.Size(80, 75);
            this.skinTabControl_Main.Location = new System.Drawing.Point(0, 0);
            this.skinTabControl_Main.Margin = new System.Windows.Forms.Padding(0);
            this.skinTabControl_Main.Name = "skinTabControl_Main";
            this.skinTabControl_Main.Padding = new System.Drawing.Point(0, 0);
            this.skinTabControl_Main.PageArrowDown = ((System.Drawing.Image)(resources.GetObject("skinTabControl_Main.PageArrowDown")));
            this.skinTabControl_Main.PageArrowHover = ((System.Drawing.Image)(resources.GetObject("skinTabControl_Main.PageArrowHover")));
            this.skinTabControl_Main.PageCloseHover = ((System.Drawing.Image)(resources.GetObject("skinTabControl_Main.PageCloseHover")));
            this.skinTabControl_Main.PageCloseNormal = ((System.Drawing.Image)(resources.GetObject("skinTabControl_Main.PageCloseNormal")));
            this.skinTabControl_Main.PageDown = ((System.Drawing.Image)(resources.GetObject("skinTabControl_Main.PageDown")));
            this.skinTabControl_Main.PageHover = ((System.Drawing.Image)(resources.GetObject("skinTabControl_Main.PageHover")));
            this.skinTabControl_Main.PageImagePosition = CCWin.SkinControl.SkinTabControl.ePageImagePosition.Top;
            this.skinTabControl_Main.PageNorml = null;
            this.skinTabControl_Main.PageTextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.skinTabControl_Main.SelectedIndex = 0;
            this.skinTabControl_Main.Size = new System.Drawing.Size(1052, 574);
            this.skinTabControl_Main.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.skinTabControl_Main.TabIndex = 141;
            this.skinTabControl_Main.Click += new System.EventHandler(this.skinTabControl_Main_Click);
            // 
            // TabPage招标信息
            // 
            this.TabPage招标信息.BackColor = System.Drawing.Color.White;
            this.TabPage招标信息.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.TabPage招标信息.Controls.Add(this.pannel_1_Center);
            this.TabPage招标信息.Controls.Add(this.pannel_1_T);
            this.TabPage招标信息.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabPage招标信息.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TabPage招标信息.ForeColor = System.Drawing.Color.White;
            this.TabPage招标信息.ImageIndex = 0;
            this.TabPage招标信息.Location = new System.Drawing.Point(0, 75);
            this.TabPage招标信息.Margin = new System.Windows.Forms.Padding(0);
            this.TabPage招标信息.Name = "TabPage招标信息";
            this.TabPage招标信息.Size = new System.Drawing.Size(1052, 499);
            this.TabPage招标信息.TabIndex = 0;
            this.TabPage招标信息.TabItemImage = null;
            this.TabPage招标信息.Text = "基本信息";
            // 
            // pannel_1_Center
            // 
            this.pannel_1_Center.Controls.Add(this.uControl_TBZhaoBiaoFileInfo1);
            this.pannel_1_Center.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pannel_1_Center.Location = new System.Drawing.Point(0, 55);
            this.pannel_1_Center.Name = "pannel_1_Center";
            this.pannel_1_Center.Size = new System.Drawing.Size(1052, 444);
            this.pannel_1_Center.TabIndex = 170;
            // 
            // uControl_TBZhaoBiaoFileInfo1
            // 
            this.uControl_TBZhaoBiaoFileInfo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uControl_TBZhaoBiaoFileInfo1.Location = new System.Drawing.Point(0, 0);
            this.uControl_TBZhaoBiaoFileInfo1.Margin = new System.Windows.Forms.Padding(4);
            this.uControl_TBZhaoBiaoFileInfo1.Name = "uControl_TBZhaoBiaoFileInfo1";
            this.uControl_TBZhaoBiaoFileInfo1.Padding = new System.Windows.Forms.Padding(13, 14, 13, 14);
            this.uControl_TBZhaoBiaoFileInfo1.Size = new System.Drawing.Size(1052, 444);
            this.uControl_TBZhaoBiaoFileInfo1.TabIndex = 0;
            // 
            // pannel_1_T
            // 
            this.pannel_1_T.BackColor = System.Drawing.Color.LightCyan;
            this.pannel_1_T.Controls.Add(this.files_KZJ);
            this.pannel_1_T.Controls.Add(this.files_DY);
            this.pannel_1_T.Controls.Add(this.files_ZB);
            this.pannel_1_T.Controls.Add(this.skinLabel2);
            this.pannel_1_T.Dock = System.Windows.Forms.DockStyle.Top;
            this.pannel_1_T.Location = new System.Drawing.Point(0, 0);
            this.pannel_1_T.Name = "pannel_1_T";
            this.pannel_1_T.Size = new System.Drawing.Size(1052, 55);
            this.pannel_1_T.TabIndex = 169;
            // 
            // files_KZJ
            // 
            this.files_KZJ.BackColor = System.Drawing.Color.Transparent;
            this.files_KZJ.btnFileSelWidth = 75;
            this.files_KZJ.btnText = "选择文件";
            this.files_KZJ.FilePath = null;
            this.files_KZJ.FileType = null;
            this.files_KZJ.Location = new System.Drawing.Point(721, 13);
            this.files_KZJ.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.files_KZJ.Name = "files_KZJ";
            this.files_KZJ.Size = new System.Drawing.Size(77, 28);
            this.files_KZJ.TabIndex = 171;
            this.files_KZJ.txtFilePathVisible = true;
            this.files_KZJ.Visible = false;
            // 
            // files_DY
            // 
            this.files_DY.BackColor = System.Drawing.Color.Transparent;
            this.files_DY.btnFileSelWidth = 75;
            this.files_DY.btnText = "选择文件";
            this.files_DY.FilePath = null;
            this.files_DY.FileType = null;
            this.files_DY.Location = new System.Drawing.Point(134, 12);
            this.files_DY.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.files_DY.Name = "files_DY";
            this.files_DY.Size = new System.Drawing.Size(544, 28);
            this.files_DY.TabIndex = 170;
            this.files_DY.txtFilePathVisible = true;
            // 
            // files_ZB
            // 
            this.files_ZB.BackColor = System.Drawing.Color.Transparent;
            this.files_ZB.btnFileSelWidth = 75;
            this.files_ZB.btnText = "选择文件";
            this.files_ZB.FilePath = null;
            this.files_ZB.FileType = null;
            this.files_ZB.Location = new System.Drawing.Point(828, 12);
            this.files_ZB.Margin = new System.Windows.Forms.Padding(5, 6, 5, 6);
            this.files_ZB.Name = "files_ZB";
            this.files_ZB.Size = new System.Drawing.Size(77, 28);
            this.files_ZB.TabIndex = 169;
            this.files_ZB.txtFilePathVisible = true;
            this.files_ZB.Visible = false;
            // 
            // skinLabel2
            // 
            this.skinLabel2.ArtTextStyle = CCWin.SkinControl.ArtTextStyle.None;
            this.skinLabel2.AutoSize = true;
            this.skinLabel2.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel2.BorderColor = System.Drawing.Color.White;
            this.skinLabel2.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel2.ForeColor = System.Drawing.Color.Black;
            this.skinLabel2.Location = new System.Drawing.Point(51, 14);
            this.skinLabel2.Name = "skinLabel2";
            this.skinLabel2.Size = new System.Drawing.Size(84, 20);
            this.skinLabel2.TabIndex = 168;
            this.skinLabel2.Text = "答疑文件：";
            // 
            // TabPage投标正文
            // 
            this.TabPage投标正文.BackColor = System.Drawing.Color.White;
            this.TabPage投标正文.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.TabPage投标正文.Controls.Add(this.uControl_TBFileMake1);
            this.TabPage投标正文.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabPage投标正文.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TabPage投标正文.ForeColor = System.Drawing.Color.White;
            this.TabPage投标正文.ImageIndex = 1;
            this.TabPage投标正文.Location = new System.Drawing.Point(0, 75);
            this.TabPage投标正文.Margin = new System.Windows.Forms.Padding(0);
            this.TabPage投标正文.Name = "TabPage投标正文";
            this.TabPage投标正文.Size = new System.Drawing.Size(1052, 499);
            this.TabPage投标正文.TabIndex = 1;
            this.TabPage投标正文.TabItemImage = null;
            this.TabPage投标正文.Text = "投标正文";
            // 
            // uControl_TBFileMake1
            // 
            this.uControl_TBFileMake1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uControl_TBFileMake1.Location = new System.Drawing.Point(0, 0);
            this.uControl_TBFileMake1.Margin = new System.Windows.Forms.Padding(4);
            this.uControl_TBFileMake1.Name = "uControl_TBFileMake1";
            this.uControl_TBFileMake1.Size = new System.Drawing.Size(1052, 499);
            this.uControl_TBFileMake1.TabIndex = 0;
            // 
            // TabPage文件检查
            // 
            this.TabPage文件检查.BackColor = System.Drawing.Color.White;
            this.TabPage文件检查.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.TabPage文件检查.Controls.Add(this.ucontrol_filecheck);
            this.TabPage文件检查.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabPage文件检查.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TabPage文件检查.ForeColor = System.Drawing.Color.White;
            this.TabPage文件检查.ImageIndex = 3;
            this.TabPage文件检查.Location = new System.Drawing.Point(0, 75);
            this.TabPage文件检查.Margin = new System.Windows.Forms.Padding(0);
            this.TabPage文件检查.Name = "TabPage文件检查";
            this.TabPage文件检查.Size = new System.Drawing.Size(1052, 499);
            this.TabPage文件检查.TabIndex = 3;
            this.TabPage文件检查.TabItemImage = null;
            this.TabPage文件检查.Text = "文件检查";
            // 
            // ucontrol_filecheck
            // 
            this.ucontrol_filecheck.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucontrol_filecheck.Location = new System.Drawing.Point(0, 0);
            this.ucontrol_filecheck.Margin = new System.Windows.Forms.Padding(4);
            this.ucontrol_filecheck.Name = "ucontrol_filecheck";
            this.ucontrol_filecheck.Size = new System.Drawing.Size(1052, 499);
            this.ucontrol_filecheck.TabIndex = 0;
            // 
            // TabPage文件签章
            // 
            this.TabPage文件签章.BackColor = System.Drawing.Color.White;
            this.TabPage文件签章.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.TabPage文件签章.Controls.Add(this.uControl_TBFileQianZhang1);
            this.TabPage文件签章.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabPage文件签章.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TabPage文件签章.ForeColor = System.Drawing.Color.White;
            this.TabPage文件签章.ImageIndex = 4;
            this.TabPage文件签章.Location = new System.Drawing.Point(0, 75);
            this.TabPage文件签章.Margin = new System.Windows.Forms.Padding(0);
            this.TabPage文件签章.Name = "TabPage文件签章";
            this.TabPage文件签章.Size = new System.Drawing.Size(1052, 499);
            this.TabPage文件签章.TabIndex = 4;
            this.TabPage文件签章.TabItemImage = null;
            this.TabPage文件签章.Text = "文件签章";
            // 
            // uControl_TBFileQianZhang1
            // 
            this.uControl_TBFileQianZhang1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uControl_TBFileQianZhang1.Location = new System.Drawing.Point(0, 0);
            this.uControl_TBFileQianZhang1.Margin = new System.Windows.Forms.Padding(4);
            this.uControl_TBFileQianZhang1.Name = "uControl_TBFileQianZhang1";
            this.uControl_TBFileQianZhang1.Size = new System.Drawing.Size(1052, 499);
            this.uControl_TBFileQianZhang1.TabIndex = 0;
            // 
            // TabPage生成标书
            // 
            this.TabPage生成标书.BackColor = System.Drawing.Color.White;
            this.TabPage生成标书.Controls.Add(this.uControl_FileCreate1);
            this.TabPage生成标书.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabPage生成标书.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TabPage生成标书.ForeColor = System.Drawing.Color.White;
            this.TabPage生成标书.ImageIndex = 2;
            this.TabPage生成标书.Location = new System.Drawing.Point(0, 75);
            this.TabPage生成标书.Margin = new System.Windows.Forms.Padding(0);
            this.TabPage生成标书.Name = "TabPage生成标书";
            this.TabPage生成标书.Size = new System.Drawing.Size(1052, 499);
            this.TabPage生成标书.TabIndex = 5;
            this.TabPage生成标书.TabItemImage = null;
            this.TabPage生成标书.Text = "生成标书";
            // 
            // uControl_FileCreate1
            // 
            this.uControl_FileCreate1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uControl_FileCreate1.Location = new System.Drawing.Point(0, 0);
            this.uControl_FileCreate1.Margin = new System.Windows.Forms.Padding(4);
            this.uControl_FileCreate1.Name = "uControl_FileCreate1";
            this.uControl_FileCreate1.Size = new System.Drawing.Size(1052, 499);
            this.uControl_FileCreate1.TabIndex = 0;
            // 
            // TabPage文件上传
            // 
            this.TabPage文件上传.BackColor = System.Drawing.Color.White;
            this.TabPage文件上传.Controls.Add(this.uControl_FileLoad1);
            this.TabPage文件上传.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabPage文件上传.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TabPage文件上传.ForeColor = System.Drawing.Color.White;
            this.TabPage文件上传.ImageIndex = 5;
            this.TabPage文件上传.Location = new System.Drawing.Point(0, 75);
            this.TabPage文件上传.Margin = new System.Windows.Forms.Padding(0);
            this.TabPage文件上传.Name = "TabPage文件上传";
            this.TabPage文件上传.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.TabPage文件上传.Size = new System.Drawing.Size(1052, 499);
            this.TabPage文件上传.TabIndex = 6;
            this.TabPage文件上传.TabItemImage = null;
            this.TabPage文件上传.Text = "文件上传";
            // 
            // uControl_FileLoad1
            // 
            this.uControl_FileLoad1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uControl_FileLoad1.Location = new System.Drawing.Point(0, 0);
            this.uControl_FileLoad1.Margin = new System.Windows.Forms.Padding(4);
            this.uControl_FileLoad1.Name = "uControl_FileLoad1";
            this.uControl_FileLoad1.Size = new System.Drawing.Size(1052, 499);
            this.uControl_FileLoad1.TabIndex = 0;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "基本信息.jpg");
            this.imageList.Images.SetKeyName(1, "投标正文.jpg");
            this.imageList.Images.SetKeyName(2, "文件标书.jpg");
            this.imageList.Images.SetKeyName(3, "文件检查.jpg");
            this.imageList.Images.SetKeyName(4, "文件签章.jpg");
            this.imageList.Images.SetKeyName(5, "文件上传.jpg");
            this.imageList.Images.SetKeyName(6, "招标附件.jpg");
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 50);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(-32614, 111);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(146, 118);
            this.pictureBox2.TabIndex = 6;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Location = new System.Drawing.Point(0, 0);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(100, 50);
            this.pictureBox6.TabIndex = 0;
            this.pictureBox6.TabStop = false;
            // 
            // miniToolStrip
            // 
            this.miniToolStrip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.miniToolStrip.Arrow = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.miniToolStrip.AutoSize = false;
            this.miniToolStrip.Back = System.Drawing.Color.White;
            this.miniToolStrip.BackColor = System.Drawing.Color.Transparent;
            this.miniToolStrip.BackRadius = 4;
            this.miniToolStrip.BackRectangle = new System.Drawing.Rectangle(5, 5, 5, 5);
            this.miniToolStrip.Base = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.miniToolStrip.BaseFore = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(71)))), ((int)(((byte)(71)))));
            this.miniToolStrip.BaseForeAnamorphosis = false;
            this.miniToolStrip.BaseForeAnamorphosisBorder = 4;
            this.miniToolStrip.BaseForeAnamorphosisColor = System.Drawing.Color.White;
            this.miniToolStrip.BaseForeOffset = new System.Drawing.Point(0, 0);
            this.miniToolStrip.BaseHoverFore = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(71)))), ((int)(((byte)(71)))));
            this.miniToolStrip.BaseItemAnamorphosis = true;
            this.miniToolStrip.BaseItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(123)))), ((int)(((byte)(123)))), ((int)(((byte)(123)))));
            this.miniToolStrip.BaseItemBorderShow = true;
            this.miniToolStrip.BaseItemDown = ((System.Drawing.Image)(resources.GetObject("miniToolStrip.BaseItemDown")));
            this.miniToolStrip.BaseItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(30)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.miniToolStrip.BaseItemMouse = ((System.Drawing.Image)(resources.GetObject("miniToolStrip.BaseItemMouse")));
            this.miniToolStrip.BaseItemNorml = null;
            this.miniToolStrip.BaseItemPressed = System.Drawing.Color.Transparent;
            this.miniToolStrip.BaseItemRadius = 2;
            this.miniToolStrip.BaseItemRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.miniToolStrip.BaseItemSplitter = System.Drawing.Color.Transparent;
            this.miniToolStrip.BindTabControl = null;
            this.miniToolStrip.CanOverflow = false;
            this.miniToolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.miniToolStrip.DropDownImageSeparator = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.miniToolStrip.Fore = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(71)))), ((int)(((byte)(71)))));
            this.miniToolStrip.GripMargin = new System.Windows.Forms.Padding(0);
            this.miniToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.miniToolStrip.HoverFore = System.Drawing.Color.White;
            this.miniToolStrip.ItemAnamorphosis = false;
            this.miniToolStrip.ItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.miniToolStrip.ItemBorderShow = false;
            this.miniToolStrip.ItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.miniToolStrip.ItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.miniToolStrip.ItemRadius = 3;
            this.miniToolStrip.ItemRadiusStyle = CCWin.SkinClass.RoundStyle.None;
            this.miniToolStrip.Location = new System.Drawing.Point(152, 3);
            this.miniToolStrip.Name = "miniToolStrip";
            this.miniToolStrip.Padding = new System.Windows.Forms.Padding(0);
            this.miniToolStrip.RadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.miniToolStrip.Size = new System.Drawing.Size(395, 25);
            this.miniToolStrip.SkinAllColor = true;
            this.miniToolStrip.TabIndex = 171;
            this.miniToolStrip.TitleAnamorphosis = false;
            this.miniToolStrip.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.miniToolStrip.TitleRadius = 4;
            this.miniToolStrip.TitleRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            // 
            // toolStripButton27
            // 
            this.toolStripButton27.Name = "toolStripButton27";
            this.toolStripButton27.Size = new System.Drawing.Size(23, 23);
            // 
            // toolStripButton28
            // 
            this.toolStripButton28.Name = "toolStripButton28";
            this.toolStripButton28.Size = new System.Drawing.Size(23, 23);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(23, 23);
            // 
            // skinToolStrip5
            // 
            this.skinToolStrip5.Arrow = System.Drawing.Color.Black;
            this.skinToolStrip5.Back = System.Drawing.Color.White;
            this.skinToolStrip5.BackRadius = 4;
            this.skinToolStrip5.BackRectangle = new System.Drawing.Rectangle(10, 10, 10, 10);
            this.skinToolStrip5.Base = System.Drawing.Color.FromArgb(((int)(((byte)(105)))), ((int)(((byte)(200)))), ((int)(((byte)(254)))));
            this.skinToolStrip5.BaseFore = System.Drawing.Color.Black;
            this.skinToolStrip5.BaseForeAnamorphosis = false;
            this.skinToolStrip5.BaseForeAnamorphosisBorder = 4;
            this.skinToolStrip5.BaseForeAnamorphosisColor = System.Drawing.Color.White;
            this.skinToolStrip5.BaseForeOffset = new System.Drawing.Point(0, 0);
            this.skinToolStrip5.BaseHoverFore = System.Drawing.Color.White;
            this.skinToolStrip5.BaseItemAnamorphosis = true;
            this.skinToolStrip5.BaseItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.skinToolStrip5.BaseItemBorderShow = true;
            this.skinToolStrip5.BaseItemDown = ((System.Drawing.Image)(resources.GetObject("skinToolStrip5.BaseItemDown")));
            this.skinToolStrip5.BaseItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.skinToolStrip5.BaseItemMouse = ((System.Drawing.Image)(resources.GetObject("skinToolStrip5.BaseItemMouse")));
            this.skinToolStrip5.BaseItemNorml = null;
            this.skinToolStrip5.BaseItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.skinToolStrip5.BaseItemRadius = 4;
            this.skinToolStrip5.BaseItemRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.skinToolStrip5.BaseItemSplitter = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.skinToolStrip5.BindTabControl = null;
            this.skinToolStrip5.DropDownImageSeparator = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            this.skinToolStrip5.Fore = System.Drawing.Color.Black;
            this.skinToolStrip5.HoverFore = System.Drawing.Color.White;
            this.skinToolStrip5.ItemAnamorphosis = true;
            this.skinToolStrip5.ItemBorder = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.skinToolStrip5.ItemBorderShow = true;
            this.skinToolStrip5.ItemHover = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.skinToolStrip5.ItemPressed = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(148)))), ((int)(((byte)(212)))));
            this.skinToolStrip5.ItemRadius = 4;
            this.skinToolStrip5.ItemRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.skinToolStrip5.Location = new System.Drawing.Point(0, 0);
            this.skinToolStrip5.Name = "skinToolStrip5";
            this.skinToolStrip5.RadiusStyle = CCWin.SkinClass.RoundStyle.All;
            this.skinToolStrip5.Size = new System.Drawing.Size(100, 25);
            this.skinToolStrip5.SkinAllColor = true;
            this.skinToolStrip5.TabIndex = 0;
            this.skinToolStrip5.TitleAnamorphosis = true;
            this.skinToolStrip5.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(228)))), ((int)(((byte)(236)))));
            this.skinToolStrip5.TitleRadius = 4;
            this.skinToolStrip5.TitleRadiusStyle = CCWin.SkinClass.RoundStyle.All;
            // 
            // skinAnimatorImg3
            // 
            this.skinAnimatorImg3.Image = null;
            this.skinAnimatorImg3.Location = new System.Drawing.Point(0, 0);
            this.skinAnimatorImg3.Name = "skinAnimatorImg3";
            this.skinAnimatorImg3.OneFrame = 2;
            this.skinAnimatorImg3.Size = new System.Drawing.Size(200, 100);
            this.skinAnimatorImg3.TabIndex = 0;
            // 
            // panel_B
            // 
            this.panel_B.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(172)))), ((int)(((byte)(218)))));
            this.panel_B.Controls.Add(this.lbl_b_Right);
            this.panel_B.Controls.Add(this.button1);
            this.panel_B.Controls.Add(this.btnQQ1);
            this.panel_B.Controls.Add(this.lbl_B_info);
            this.panel_B.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_B.Location = new System.Drawing.Point(4, 603);
            this.panel_B.Name = "panel_B";
            this.panel_B.Size = new System.Drawing.Size(1052, 25);
            this.panel_B.TabIndex = 4;
            // 
            // lbl_b_Right
            // 
            this.lbl_b_Right.AutoSize = true;
            this.lbl_b_Right.Dock = System.Windows.Forms.DockStyle.Right;
            this.lbl_b_Right.Font = new System.Drawing.Font("宋体", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_b_Right.ForeColor = System.Drawing.Color.White;
            this.lbl_b_Right.Location = new System.Drawing.Point(1002, 0);
            this.lbl_b_Right.Name = "lbl_b_Right";
            this.lbl_b_Right.Padding = new System.Windows.Forms.Padding(0, 4, 50, 0);
            this.lbl_b_Right.Size = new System.Drawing.Size(50, 15);
            this.lbl_b_Right.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("button1.BackgroundImage")));
            this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(600, 1);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(99, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "QQ 12345678";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnQQ1
            // 
            this.btnQQ1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnQQ1.BackgroundImage")));
            this.btnQQ1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnQQ1.FlatAppearance.BorderSize = 0;
            this.btnQQ1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQQ1.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQQ1.ForeColor = System.Drawing.Color.White;
            this.btnQQ1.Location = new System.Drawing.Point(500, 1);
            this.btnQQ1.Name = "btnQQ1";
            this.btnQQ1.Size = new System.Drawing.Size(99, 23);
            this.btnQQ1.TabIndex = 1;
            this.btnQQ1.Text = "QQ 12345678";
            this.btnQQ1.UseVisualStyleBackColor = true;
            this.btnQQ1.Click += new System.EventHandler(this.btnQQ1_Click);
            // 
            // lbl_B_info
            // 
            this.lbl_B_info.BackColor = System.Drawing.Color.Transparent;
            this.lbl_B_info.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_B_info.ForeColor = System.Drawing.Color.White;
            this.lbl_B_info.Location = new System.Drawing.Point(3, 0);
            this.lbl_B_info.Name = "lbl_B_info";
            this.lbl_B_info.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.lbl_B_info.Size = new System.Drawing.Size(674, 20);
            this.lbl_B_info.TabIndex = 0;
            this.lbl_B_info.Text = "电话：13812341234，13812341234";
            // 
            // panel_Wszl
            // 
            this.panel_Wszl.BackColor = System.Drawing.Color.Transparent;
            this.panel_Wszl.Controls.Add(this.lblWszl);
            this.panel_Wszl.Location = new System.Drawing.Point(573, 4);
            this.panel_Wszl.Name = "panel_Wszl";
            this.panel_Wszl.Size = new System.Drawing.Size(382, 22);
            this.panel_Wszl.TabIndex = 168;
            // 
            // lblWszl
            // 
            this.lblWszl.BackColor = System.Drawing.Color.Transparent;
            this.lblWszl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWszl.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWszl.ForeColor = System.Drawing.Color.Black;
            this.lblWszl.Location = new System.Drawing.Point(0, 0);
            this.lblWszl.Name = "lblWszl";
            this.lblWszl.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.lblWszl.Size = new System.Drawing.Size(382, 22);
            this.lblWszl.TabIndex = 167;
            this.lblWszl.Text = "网上资料";
            // 
            // timer1
            // 
            this.timer1.Interval = 30000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // TB_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1060, 632);
            this.Controls.Add(this.panel_Wszl);
            this.Controls.Add(this.panel_B);
            this.Controls.Add(this.panel_Main);
            this.Controls.Add(this.panel_Menu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TB_Main";
            this.Text = "南京建设工程网上投标工具1.3.1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TB_Main_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TB_Main_FormClosed);
            this.Load += new System.EventHandler(this.TB_Main_Load);
            this.panel_Menu.ResumeLayout(false);
            this.panel_Menu.PerformLayout();
            this.menu_top.ResumeLayout(false);
            this.menu_top.PerformLayout();
            this.panel_Main.ResumeLayout(false);
            this.panel_Top.ResumeLayout(false);
            this.skinTabControl_Main.ResumeLayout(false);
            this.TabPage招标信息.ResumeLayout(false);
            this.pannel_1_Center.ResumeLayout(false);
            this.pannel_1_T.ResumeLayout(false);
            this.pannel_1_T.PerformLayout();
            this.TabPage投标正文.ResumeLayout(false);
            this.TabPage文件检查.ResumeLayout(false);
            this.TabPage文件签章.ResumeLayout(false);
            this.TabPage生成标书.ResumeLayout(false);
            this.TabPage文件上传.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.panel_B.ResumeLayout(false);
            this.panel_B.PerformLayout();
            this.panel_Wszl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_Menu;
        private System.Windows.Forms.MenuStrip menu_top;
        private System.Windows.Forms.ToolStripMenuItem New;
        private System.Windows.Forms.ToolStripMenuItem Open;
        private System.Windows.Forms.ToolStripMenuItem Save;
        private System.Windows.Forms.Panel panel_Main;
        public CCWin.SkinControl.SkinTabControl skinTabControl_Main;
        private System.Windows.Forms.PictureBox pictureBox6;
        private CCWin.SkinControl.SkinTabPage TabPage文件检查;
        private CCWin.SkinControl.SkinTabPage TabPage文件签章;
        private CCWin.SkinControl.SkinTabPage TabPage生成标书;
        private CCWin.SkinControl.SkinTabPage TabPage文件上传;
        private System.Windows.Forms.ImageList imageList;
        private CCWin.SkinControl.SkinTabPage TabPage招标信息;
        private CCWin.SkinControl.SkinToolStrip miniToolStrip;
        private System.Windows.Forms.ToolStripButton toolStripButton27;
        private System.Windows.Forms.ToolStripButton toolStripButton28;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private CCWin.SkinControl.SkinToolStrip skinToolStrip5;
        private CCWin.SkinControl.SkinTabPage TabPage投标正文;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private CCWin.SkinControl.SkinButton btn_UnL;
        private CCWin.SkinControl.SkinAnimatorImg skinAnimatorImg3;
        private System.Windows.Forms.Panel panel_Top;
        private System.Windows.Forms.Panel panel_B;
        private System.Windows.Forms.ToolStripMenuItem Export;
        private System.Windows.Forms.ToolStripMenuItem Export_ENZF;
        private System.Windows.Forms.Label lbl_B_info;
        private System.Windows.Forms.Button btnQQ1;
        private System.Windows.Forms.Label lbl_b_Right;
        private CCWin.SkinControl.SkinLabel skinLabel2;
        private System.Windows.Forms.Panel pannel_1_T;
        private System.Windows.Forms.Panel pannel_1_Center;
        private System.Windows.Forms.ToolStripMenuItem Export_ZBFile;
        public PrileRia.Tool.TB.UserControls.UControl_TBFileMake uControl_TBFileMake1;
        private PrileRia.Tool.TB.UserControls.UControl_FileCheck ucontrol_filecheck;
        private PrileRia.Model.Controls.UControl_TBZhaoBiaoFileInfo uControl_TBZhaoBiaoFileInfo1;
        private PrileRia.Tool.TB.UserControls.UControl_TBFileQianZhang uControl_TBFileQianZhang1;
        private PrileRia.Tool.TB.UserControls.UControl_FileCreate uControl_FileCreate1;
        private System.Windows.Forms.Panel panel_Wszl;
        private System.Windows.Forms.Label lblWszl;
        private System.Windows.Forms.Timer timer1;
        private PrileRia.Tool.TB.UserControls.UControl_FileSel files_KZJ;
        private PrileRia.Tool.TB.UserControls.UControl_FileSel files_DY;
        private PrileRia.Tool.TB.UserControls.UControl_FileSel files_ZB;
        private PrileRia.Model.Controls.UControl_FileLoad uControl_FileLoad1;
        private System.Windows.Forms.Button button1;
    }
}
