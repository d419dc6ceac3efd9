namespace Mirebex.RMCaption {
	partial class Form1 {
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if ( disposing && (components != null) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.trackBar1 = new System.Windows.Forms.TrackBar();
			this.listView1 = new System.Windows.Forms.ListView();
			this.cmenuList = new System.Windows.Forms.ContextMenuStrip( this.components );
			this.menuAddFilterRegion = new System.Windows.Forms.ToolStripMenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.cmenuPanel = new System.Windows.Forms.ContextMenuStrip( this.components );
			this.menuSplitHere = new System.Windows.Forms.ToolStripMenuItem();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnPlayPause = new System.Windows.Forms.Button();
			this.btnStop = new System.Windows.Forms.Button();
			this.btnForward = new System.Windows.Forms.Button();
			this.btnBack = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.timer1 = new System.Windows.Forms.Timer( this.components );
			this.bgWork = new System.ComponentModel.BackgroundWorker();
			this.cmenuEditCRegion = new System.Windows.Forms.ContextMenuStrip( this.components );
			this.menuZoom = new System.Windows.Forms.ToolStripMenuItem();
			this.menuCenter = new System.Windows.Forms.ToolStripMenuItem();
			this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.menuOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSave = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSaveWithName = new System.Windows.Forms.ToolStripMenuItem();
			this.menuClose = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.menuOpenAvi = new System.Windows.Forms.ToolStripMenuItem();
			this.menuGenerate = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStop = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.menuNextFrame = new System.Windows.Forms.ToolStripMenuItem();
			this.menuBackFrame = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuAddMask = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.menuMoveMask = new System.Windows.Forms.ToolStripMenuItem();
			this.menuMoveMaskUp = new System.Windows.Forms.ToolStripMenuItem();
			this.menuMoveMaskDown = new System.Windows.Forms.ToolStripMenuItem();
			this.menuMoveMaskRight = new System.Windows.Forms.ToolStripMenuItem();
			this.menuMoveMaskLeft = new System.Windows.Forms.ToolStripMenuItem();
			this.menuChangeSize = new System.Windows.Forms.ToolStripMenuItem();
			this.menuChangeSizeUp = new System.Windows.Forms.ToolStripMenuItem();
			this.menuChangeSizeDown = new System.Windows.Forms.ToolStripMenuItem();
			this.menuChangeSizeRight = new System.Windows.Forms.ToolStripMenuItem();
			this.menuChangeSizeLeft = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDeleteMask = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEditMask = new System.Windows.Forms.ToolStripMenuItem();
			this.menuMaskReset = new System.Windows.Forms.ToolStripMenuItem();
			this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
			this.menuVersionInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.menuAviInfo = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDebug = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDebugExport = new System.Windows.Forms.ToolStripMenuItem();
			this.menuChangeExportMethod = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
			this.cmenuList.SuspendLayout();
			this.cmenuPanel.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.cmenuEditCRegion.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// trackBar1
			// 
			this.trackBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.trackBar1.AutoSize = false;
			this.trackBar1.Location = new System.Drawing.Point( 0, 175 );
			this.trackBar1.Margin = new System.Windows.Forms.Padding( 0 );
			this.trackBar1.Name = "trackBar1";
			this.trackBar1.Size = new System.Drawing.Size( 168, 27 );
			this.trackBar1.TabIndex = 2;
			this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.None;
			this.trackBar1.Scroll += new System.EventHandler( this.trackBar1_Scroll );
			// 
			// listView1
			// 
			this.listView1.ContextMenuStrip = this.cmenuList;
			this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView1.Location = new System.Drawing.Point( 0, 0 );
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size( 150, 119 );
			this.listView1.TabIndex = 3;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.List;
			this.listView1.SelectedIndexChanged += new System.EventHandler( this.listView1_SelectedIndexChanged );
			// 
			// cmenuList
			// 
			this.cmenuList.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuAddFilterRegion} );
			this.cmenuList.Name = "cmenuList";
			this.cmenuList.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.cmenuList.ShowImageMargin = false;
			this.cmenuList.Size = new System.Drawing.Size( 86, 26 );
			// 
			// menuAddFilterRegion
			// 
			this.menuAddFilterRegion.Name = "menuAddFilterRegion";
			this.menuAddFilterRegion.Size = new System.Drawing.Size( 85, 22 );
			this.menuAddFilterRegion.Text = "追加(&A)";
			this.menuAddFilterRegion.Click += new System.EventHandler( this.menuAddFilterRegion_Click );
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.ContextMenuStrip = this.cmenuPanel;
			this.panel1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.panel1.Location = new System.Drawing.Point( 0, 202 );
			this.panel1.Margin = new System.Windows.Forms.Padding( 0 );
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size( 296, 40 );
			this.panel1.TabIndex = 4;
			this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler( this.panel1_MouseDown );
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler( this.panel1_Paint );
			// 
			// cmenuPanel
			// 
			this.cmenuPanel.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuSplitHere} );
			this.cmenuPanel.Name = "cmenuPanel";
			this.cmenuPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.cmenuPanel.ShowImageMargin = false;
			this.cmenuPanel.Size = new System.Drawing.Size( 96, 26 );
			// 
			// menuSplitHere
			// 
			this.menuSplitHere.Name = "menuSplitHere";
			this.menuSplitHere.Size = new System.Drawing.Size( 95, 22 );
			this.menuSplitHere.Text = "ここで分割";
			this.menuSplitHere.Click += new System.EventHandler( this.menuSplitHere_Click );
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Location = new System.Drawing.Point( 0, 24 );
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add( this.splitContainer2 );
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add( this.btnNext );
			this.splitContainer1.Panel2.Controls.Add( this.btnPlayPause );
			this.splitContainer1.Panel2.Controls.Add( this.btnStop );
			this.splitContainer1.Panel2.Controls.Add( this.btnForward );
			this.splitContainer1.Panel2.Controls.Add( this.btnBack );
			this.splitContainer1.Panel2.Controls.Add( this.pictureBox1 );
			this.splitContainer1.Panel2.Controls.Add( this.trackBar1 );
			this.splitContainer1.Panel2.Controls.Add( this.panel1 );
			this.splitContainer1.Size = new System.Drawing.Size( 450, 242 );
			this.splitContainer1.SplitterDistance = 150;
			this.splitContainer1.TabIndex = 5;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.Location = new System.Drawing.Point( 0, 0 );
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add( this.listView1 );
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add( this.propertyGrid1 );
			this.splitContainer2.Size = new System.Drawing.Size( 150, 242 );
			this.splitContainer2.SplitterDistance = 119;
			this.splitContainer2.TabIndex = 4;
			// 
			// propertyGrid1
			// 
			this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid1.Location = new System.Drawing.Point( 0, 0 );
			this.propertyGrid1.Name = "propertyGrid1";
			this.propertyGrid1.Size = new System.Drawing.Size( 150, 119 );
			this.propertyGrid1.TabIndex = 0;
			this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler( this.propertyGrid1_PropertyValueChanged );
			// 
			// btnNext
			// 
			this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNext.Location = new System.Drawing.Point( 192, 175 );
			this.btnNext.Margin = new System.Windows.Forms.Padding( 0 );
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size( 24, 27 );
			this.btnNext.TabIndex = 9;
			this.btnNext.Text = ">";
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.MouseDown += new System.Windows.Forms.MouseEventHandler( this.btnNext_MouseDown );
			// 
			// btnPlayPause
			// 
			this.btnPlayPause.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnPlayPause.Location = new System.Drawing.Point( 248, 175 );
			this.btnPlayPause.Margin = new System.Windows.Forms.Padding( 0 );
			this.btnPlayPause.Name = "btnPlayPause";
			this.btnPlayPause.Size = new System.Drawing.Size( 24, 27 );
			this.btnPlayPause.TabIndex = 8;
			this.btnPlayPause.Text = "P";
			this.btnPlayPause.UseVisualStyleBackColor = true;
			this.btnPlayPause.Click += new System.EventHandler( this.btnPlayPause_Click );
			// 
			// btnStop
			// 
			this.btnStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnStop.Location = new System.Drawing.Point( 272, 175 );
			this.btnStop.Margin = new System.Windows.Forms.Padding( 0 );
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size( 24, 27 );
			this.btnStop.TabIndex = 7;
			this.btnStop.Text = "S";
			this.btnStop.UseVisualStyleBackColor = true;
			this.btnStop.Click += new System.EventHandler( this.btnStop_Click );
			// 
			// btnForward
			// 
			this.btnForward.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnForward.Location = new System.Drawing.Point( 216, 175 );
			this.btnForward.Margin = new System.Windows.Forms.Padding( 0 );
			this.btnForward.Name = "btnForward";
			this.btnForward.Size = new System.Drawing.Size( 32, 27 );
			this.btnForward.TabIndex = 6;
			this.btnForward.Text = ">>";
			this.btnForward.UseVisualStyleBackColor = true;
			this.btnForward.MouseDown += new System.Windows.Forms.MouseEventHandler( this.btnForward_MouseDown );
			this.btnForward.MouseUp += new System.Windows.Forms.MouseEventHandler( this.btnForward_MouseUp );
			// 
			// btnBack
			// 
			this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBack.Location = new System.Drawing.Point( 168, 175 );
			this.btnBack.Margin = new System.Windows.Forms.Padding( 0 );
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size( 24, 27 );
			this.btnBack.TabIndex = 5;
			this.btnBack.Text = "<";
			this.btnBack.UseVisualStyleBackColor = true;
			this.btnBack.MouseDown += new System.Windows.Forms.MouseEventHandler( this.btnBack_MouseDown );
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox1.Location = new System.Drawing.Point( 0, 0 );
			this.pictureBox1.Margin = new System.Windows.Forms.Padding( 0 );
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size( 296, 175 );
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 1;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler( this.pictureBox1_MouseDown );
			this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler( this.pictureBox1_MouseMove );
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler( this.pictureBox1_Paint );
			this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler( this.pictureBox1_MouseUp );
			// 
			// timer1
			// 
			this.timer1.Interval = 33;
			this.timer1.Tick += new System.EventHandler( this.timer1_Tick );
			// 
			// bgWork
			// 
			this.bgWork.WorkerReportsProgress = true;
			this.bgWork.DoWork += new System.ComponentModel.DoWorkEventHandler( this.bgWork_DoWork );
			this.bgWork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler( this.bgWork_RunWorkerCompleted );
			this.bgWork.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler( this.bgWork_ProgressChanged );
			// 
			// cmenuEditCRegion
			// 
			this.cmenuEditCRegion.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuZoom,
            this.menuCenter} );
			this.cmenuEditCRegion.Name = "cmenuEditCRegion";
			this.cmenuEditCRegion.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.cmenuEditCRegion.ShowImageMargin = false;
			this.cmenuEditCRegion.Size = new System.Drawing.Size( 137, 48 );
			// 
			// menuZoom
			// 
			this.menuZoom.Name = "menuZoom";
			this.menuZoom.Size = new System.Drawing.Size( 136, 22 );
			this.menuZoom.Text = "ウィンドウにあわせる";
			this.menuZoom.Click += new System.EventHandler( this.menuZoom_Click );
			// 
			// menuCenter
			// 
			this.menuCenter.Name = "menuCenter";
			this.menuCenter.Size = new System.Drawing.Size( 136, 22 );
			this.menuCenter.Text = "原寸";
			this.menuCenter.Click += new System.EventHandler( this.menuCenter_Click );
			// 
			// menuFile
			// 
			this.menuFile.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuOpen,
            this.menuSave,
            this.menuSaveWithName,
            this.menuClose,
            this.toolStripSeparator2,
            this.menuOpenAvi,
            this.menuGenerate,
            this.menuStop,
            this.toolStripSeparator1,
            this.menuExit} );
			this.menuFile.Name = "menuFile";
			this.menuFile.Size = new System.Drawing.Size( 66, 20 );
			this.menuFile.Text = "ファイル(&F)";
			// 
			// menuOpen
			// 
			this.menuOpen.Name = "menuOpen";
			this.menuOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
			this.menuOpen.Size = new System.Drawing.Size( 171, 22 );
			this.menuOpen.Text = "開く(&O)";
			this.menuOpen.Click += new System.EventHandler( this.menuOpen_Click );
			// 
			// menuSave
			// 
			this.menuSave.Name = "menuSave";
			this.menuSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.menuSave.Size = new System.Drawing.Size( 171, 22 );
			this.menuSave.Text = "保存(&S)";
			this.menuSave.Click += new System.EventHandler( this.menuSave_Click );
			// 
			// menuSaveWithName
			// 
			this.menuSaveWithName.Name = "menuSaveWithName";
			this.menuSaveWithName.Size = new System.Drawing.Size( 171, 22 );
			this.menuSaveWithName.Text = "名前をつけて保存(&A)";
			this.menuSaveWithName.Click += new System.EventHandler( this.menuSaveWithName_Click );
			// 
			// menuClose
			// 
			this.menuClose.Name = "menuClose";
			this.menuClose.Size = new System.Drawing.Size( 171, 22 );
			this.menuClose.Text = "閉じる(&C)";
			this.menuClose.Click += new System.EventHandler( this.menuClose_Click );
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size( 168, 6 );
			// 
			// menuOpenAvi
			// 
			this.menuOpenAvi.Name = "menuOpenAvi";
			this.menuOpenAvi.Size = new System.Drawing.Size( 171, 22 );
			this.menuOpenAvi.Text = "AVI を開く(&M)";
			this.menuOpenAvi.Click += new System.EventHandler( this.menuOpenAvi_Click );
			// 
			// menuGenerate
			// 
			this.menuGenerate.Name = "menuGenerate";
			this.menuGenerate.Size = new System.Drawing.Size( 171, 22 );
			this.menuGenerate.Text = "AVI 出力(&G)";
			this.menuGenerate.Click += new System.EventHandler( this.menuGenerate_Click );
			// 
			// menuStop
			// 
			this.menuStop.Name = "menuStop";
			this.menuStop.Size = new System.Drawing.Size( 171, 22 );
			this.menuStop.Text = "出力の中断(&E)";
			this.menuStop.Click += new System.EventHandler( this.menuStop_Click );
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size( 168, 6 );
			// 
			// menuExit
			// 
			this.menuExit.Name = "menuExit";
			this.menuExit.Size = new System.Drawing.Size( 171, 22 );
			this.menuExit.Text = "終了(&X)";
			this.menuExit.Click += new System.EventHandler( this.menuExit_Click );
			// 
			// menuEdit
			// 
			this.menuEdit.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuNextFrame,
            this.menuBackFrame,
            this.toolStripMenuItem1,
            this.menuAddMask,
            this.toolStripMenuItem2,
            this.menuMoveMask,
            this.menuChangeSize,
            this.menuDeleteMask,
            this.menuEditMask,
            this.menuMaskReset} );
			this.menuEdit.Name = "menuEdit";
			this.menuEdit.Size = new System.Drawing.Size( 56, 20 );
			this.menuEdit.Text = "編集(&E)";
			this.menuEdit.DropDownOpening += new System.EventHandler( this.menuEdit_DropDownOpening );
			// 
			// menuNextFrame
			// 
			this.menuNextFrame.Name = "menuNextFrame";
			this.menuNextFrame.Size = new System.Drawing.Size( 184, 22 );
			this.menuNextFrame.Text = "次のフレーム(&F)";
			this.menuNextFrame.Click += new System.EventHandler( this.menuNextFrame_Click );
			// 
			// menuBackFrame
			// 
			this.menuBackFrame.Name = "menuBackFrame";
			this.menuBackFrame.Size = new System.Drawing.Size( 184, 22 );
			this.menuBackFrame.Text = "前のフレーム(&B)";
			this.menuBackFrame.Click += new System.EventHandler( this.menuBackFrame_Click );
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size( 181, 6 );
			// 
			// menuAddMask
			// 
			this.menuAddMask.Name = "menuAddMask";
			this.menuAddMask.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
			this.menuAddMask.Size = new System.Drawing.Size( 184, 22 );
			this.menuAddMask.Text = "マスクを追加(&A)";
			this.menuAddMask.Click += new System.EventHandler( this.menuAddMask_Click );
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size( 181, 6 );
			// 
			// menuMoveMask
			// 
			this.menuMoveMask.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuMoveMaskUp,
            this.menuMoveMaskDown,
            this.menuMoveMaskRight,
            this.menuMoveMaskLeft} );
			this.menuMoveMask.Name = "menuMoveMask";
			this.menuMoveMask.Size = new System.Drawing.Size( 184, 22 );
			this.menuMoveMask.Text = "マスクを移動(&T)";
			// 
			// menuMoveMaskUp
			// 
			this.menuMoveMaskUp.Name = "menuMoveMaskUp";
			this.menuMoveMaskUp.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Up)));
			this.menuMoveMaskUp.Size = new System.Drawing.Size( 162, 22 );
			this.menuMoveMaskUp.Text = "上へ(&U)";
			this.menuMoveMaskUp.Click += new System.EventHandler( this.menuMoveMaskUp_Click );
			// 
			// menuMoveMaskDown
			// 
			this.menuMoveMaskDown.Name = "menuMoveMaskDown";
			this.menuMoveMaskDown.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Down)));
			this.menuMoveMaskDown.Size = new System.Drawing.Size( 162, 22 );
			this.menuMoveMaskDown.Text = "下へ(&D)";
			this.menuMoveMaskDown.Click += new System.EventHandler( this.menuMoveMaskDown_Click );
			// 
			// menuMoveMaskRight
			// 
			this.menuMoveMaskRight.Name = "menuMoveMaskRight";
			this.menuMoveMaskRight.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Right)));
			this.menuMoveMaskRight.Size = new System.Drawing.Size( 162, 22 );
			this.menuMoveMaskRight.Text = "右へ(&R)";
			this.menuMoveMaskRight.Click += new System.EventHandler( this.menuMoveMaskRight_Click );
			// 
			// menuMoveMaskLeft
			// 
			this.menuMoveMaskLeft.Name = "menuMoveMaskLeft";
			this.menuMoveMaskLeft.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Left)));
			this.menuMoveMaskLeft.Size = new System.Drawing.Size( 162, 22 );
			this.menuMoveMaskLeft.Text = "左へ(&L)";
			this.menuMoveMaskLeft.Click += new System.EventHandler( this.menuMoveMaskLeft_Click );
			// 
			// menuChangeSize
			// 
			this.menuChangeSize.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuChangeSizeUp,
            this.menuChangeSizeDown,
            this.menuChangeSizeRight,
            this.menuChangeSizeLeft} );
			this.menuChangeSize.Name = "menuChangeSize";
			this.menuChangeSize.Size = new System.Drawing.Size( 184, 22 );
			this.menuChangeSize.Text = "マスクのサイズ(&S)";
			// 
			// menuChangeSizeUp
			// 
			this.menuChangeSizeUp.Name = "menuChangeSizeUp";
			this.menuChangeSizeUp.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Up)));
			this.menuChangeSizeUp.Size = new System.Drawing.Size( 192, 22 );
			this.menuChangeSizeUp.Text = "縦に小さく(&U)";
			this.menuChangeSizeUp.Click += new System.EventHandler( this.menuChangeSizeUp_Click );
			// 
			// menuChangeSizeDown
			// 
			this.menuChangeSizeDown.Name = "menuChangeSizeDown";
			this.menuChangeSizeDown.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Down)));
			this.menuChangeSizeDown.Size = new System.Drawing.Size( 192, 22 );
			this.menuChangeSizeDown.Text = "縦に大きく(&D)";
			this.menuChangeSizeDown.Click += new System.EventHandler( this.menuChangeSizeDown_Click );
			// 
			// menuChangeSizeRight
			// 
			this.menuChangeSizeRight.Name = "menuChangeSizeRight";
			this.menuChangeSizeRight.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Right)));
			this.menuChangeSizeRight.Size = new System.Drawing.Size( 192, 22 );
			this.menuChangeSizeRight.Text = "横に大きく(&R)";
			this.menuChangeSizeRight.Click += new System.EventHandler( this.menuChangeSizeRight_Click );
			// 
			// menuChangeSizeLeft
			// 
			this.menuChangeSizeLeft.Name = "menuChangeSizeLeft";
			this.menuChangeSizeLeft.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Left)));
			this.menuChangeSizeLeft.Size = new System.Drawing.Size( 192, 22 );
			this.menuChangeSizeLeft.Text = "横に小さく(&L)";
			this.menuChangeSizeLeft.Click += new System.EventHandler( this.menuChangeSizeLeft_Click );
			// 
			// menuDeleteMask
			// 
			this.menuDeleteMask.Name = "menuDeleteMask";
			this.menuDeleteMask.Size = new System.Drawing.Size( 184, 22 );
			this.menuDeleteMask.Text = "マスクを削除(&D)";
			this.menuDeleteMask.Click += new System.EventHandler( this.menuDeleteMask_Click );
			// 
			// menuEditMask
			// 
			this.menuEditMask.Name = "menuEditMask";
			this.menuEditMask.Size = new System.Drawing.Size( 184, 22 );
			this.menuEditMask.Text = "フィルタ形状を編集(&E)";
			this.menuEditMask.Click += new System.EventHandler( this.menuEditMask_Click );
			// 
			// menuMaskReset
			// 
			this.menuMaskReset.Name = "menuMaskReset";
			this.menuMaskReset.Size = new System.Drawing.Size( 184, 22 );
			this.menuMaskReset.Text = "フィルタ形状をリセット(&R)";
			this.menuMaskReset.Click += new System.EventHandler( this.menuMaskReset_Click );
			// 
			// menuHelp
			// 
			this.menuHelp.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuVersionInfo,
            this.menuAviInfo,
            this.menuDebug} );
			this.menuHelp.Name = "menuHelp";
			this.menuHelp.Size = new System.Drawing.Size( 64, 20 );
			this.menuHelp.Text = "その他(&H)";
			this.menuHelp.DropDownOpening += new System.EventHandler( this.menuHelp_DropDownOpening );
			// 
			// menuVersionInfo
			// 
			this.menuVersionInfo.Name = "menuVersionInfo";
			this.menuVersionInfo.Size = new System.Drawing.Size( 188, 22 );
			this.menuVersionInfo.Text = "RMSubscriptについて(&A)";
			this.menuVersionInfo.Click += new System.EventHandler( this.menuVersionInfo_Click );
			// 
			// menuAviInfo
			// 
			this.menuAviInfo.Name = "menuAviInfo";
			this.menuAviInfo.Size = new System.Drawing.Size( 188, 22 );
			this.menuAviInfo.Text = "AVIファイル情報";
			this.menuAviInfo.Click += new System.EventHandler( this.menuAviInfo_Click );
			// 
			// menuDebug
			// 
			this.menuDebug.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuDebugExport,
            this.menuChangeExportMethod} );
			this.menuDebug.Name = "menuDebug";
			this.menuDebug.Size = new System.Drawing.Size( 188, 22 );
			this.menuDebug.Text = "デバッグ";
			this.menuDebug.Visible = false;
			// 
			// menuDebugExport
			// 
			this.menuDebugExport.Name = "menuDebugExport";
			this.menuDebugExport.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
						| System.Windows.Forms.Keys.Alt)
						| System.Windows.Forms.Keys.Q)));
			this.menuDebugExport.Size = new System.Drawing.Size( 287, 22 );
			this.menuDebugExport.Text = "タイムテーブルをエクスポート";
			this.menuDebugExport.Click += new System.EventHandler( this.menuDebugExport_Click );
			// 
			// menuChangeExportMethod
			// 
			this.menuChangeExportMethod.Name = "menuChangeExportMethod";
			this.menuChangeExportMethod.ShortcutKeys = ((System.Windows.Forms.Keys)((((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
						| System.Windows.Forms.Keys.Alt)
						| System.Windows.Forms.Keys.W)));
			this.menuChangeExportMethod.Size = new System.Drawing.Size( 287, 22 );
			this.menuChangeExportMethod.Text = "Exportルーチンの切り替え";
			this.menuChangeExportMethod.Click += new System.EventHandler( this.menuChangeExportMethod_Click );
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuEdit,
            this.menuHelp} );
			this.menuStrip1.Location = new System.Drawing.Point( 0, 0 );
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.menuStrip1.Size = new System.Drawing.Size( 450, 24 );
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size( 450, 266 );
			this.Controls.Add( this.splitContainer1 );
			this.Controls.Add( this.menuStrip1 );
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "Form1";
			this.Text = "RMCaption";
			this.Paint += new System.Windows.Forms.PaintEventHandler( this.Form1_Paint );
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.Form1_FormClosing );
			this.Load += new System.EventHandler( this.Form1_Load );
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
			this.cmenuList.ResumeLayout( false );
			this.cmenuPanel.ResumeLayout( false );
			this.splitContainer1.Panel1.ResumeLayout( false );
			this.splitContainer1.Panel2.ResumeLayout( false );
			this.splitContainer1.ResumeLayout( false );
			this.splitContainer2.Panel1.ResumeLayout( false );
			this.splitContainer2.Panel2.ResumeLayout( false );
			this.splitContainer2.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.cmenuEditCRegion.ResumeLayout( false );
			this.menuStrip1.ResumeLayout( false );
			this.menuStrip1.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.TrackBar trackBar1;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ContextMenuStrip cmenuList;
		private System.Windows.Forms.ToolStripMenuItem menuAddFilterRegion;
		private System.Windows.Forms.ContextMenuStrip cmenuPanel;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.PropertyGrid propertyGrid1;
		private System.Windows.Forms.ToolStripMenuItem menuSplitHere;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnForward;
		private System.Windows.Forms.Button btnPlayPause;
		private System.Windows.Forms.Button btnStop;
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.BackgroundWorker bgWork;
		private System.Windows.Forms.ContextMenuStrip cmenuEditCRegion;
		private System.Windows.Forms.ToolStripMenuItem menuZoom;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.ToolStripMenuItem menuFile;
		private System.Windows.Forms.ToolStripMenuItem menuOpen;
		private System.Windows.Forms.ToolStripMenuItem menuSave;
		private System.Windows.Forms.ToolStripMenuItem menuSaveWithName;
		private System.Windows.Forms.ToolStripMenuItem menuClose;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem menuOpenAvi;
		private System.Windows.Forms.ToolStripMenuItem menuGenerate;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem menuExit;
		private System.Windows.Forms.ToolStripMenuItem menuEdit;
		private System.Windows.Forms.ToolStripMenuItem menuHelp;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem menuVersionInfo;
		private System.Windows.Forms.ToolStripMenuItem menuDebug;
		private System.Windows.Forms.ToolStripMenuItem menuDebugExport;
		private System.Windows.Forms.ToolStripMenuItem menuCenter;
		private System.Windows.Forms.ToolStripMenuItem menuStop;
		private System.Windows.Forms.ToolStripMenuItem menuNextFrame;
		private System.Windows.Forms.ToolStripMenuItem menuBackFrame;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem menuAddMask;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem menuMoveMask;
		private System.Windows.Forms.ToolStripMenuItem menuMoveMaskUp;
		private System.Windows.Forms.ToolStripMenuItem menuMoveMaskDown;
		private System.Windows.Forms.ToolStripMenuItem menuMoveMaskRight;
		private System.Windows.Forms.ToolStripMenuItem menuMoveMaskLeft;
		private System.Windows.Forms.ToolStripMenuItem menuDeleteMask;
		private System.Windows.Forms.ToolStripMenuItem menuChangeSize;
		private System.Windows.Forms.ToolStripMenuItem menuChangeSizeUp;
		private System.Windows.Forms.ToolStripMenuItem menuChangeSizeDown;
		private System.Windows.Forms.ToolStripMenuItem menuChangeSizeRight;
		private System.Windows.Forms.ToolStripMenuItem menuChangeSizeLeft;
		private System.Windows.Forms.ToolStripMenuItem menuEditMask;
		private System.Windows.Forms.ToolStripMenuItem menuMaskReset;
		private System.Windows.Forms.ToolStripMenuItem menuAviInfo;
		private System.Windows.Forms.ToolStripMenuItem menuChangeExportMethod;
	}
}
