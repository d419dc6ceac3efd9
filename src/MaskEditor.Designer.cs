namespace RMCaption {
	partial class MaskEditor {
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
			this.panelTool = new System.Windows.Forms.Panel();
			this.lblScale = new System.Windows.Forms.Label();
			this.numScale = new System.Windows.Forms.NumericUpDown();
			this.btnColor = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.panelImage = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelTool.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numScale)).BeginInit();
			this.panelImage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// panelTool
			// 
			this.panelTool.Controls.Add( this.lblScale );
			this.panelTool.Controls.Add( this.numScale );
			this.panelTool.Controls.Add( this.btnColor );
			this.panelTool.Controls.Add( this.btnOK );
			this.panelTool.Controls.Add( this.btnCancel );
			this.panelTool.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelTool.Location = new System.Drawing.Point( 0, 0 );
			this.panelTool.Name = "panelTool";
			this.panelTool.Size = new System.Drawing.Size( 424, 32 );
			this.panelTool.TabIndex = 0;
			// 
			// lblScale
			// 
			this.lblScale.AutoSize = true;
			this.lblScale.Location = new System.Drawing.Point( 6, 10 );
			this.lblScale.Name = "lblScale";
			this.lblScale.Size = new System.Drawing.Size( 41, 12 );
			this.lblScale.TabIndex = 0;
			this.lblScale.Text = "拡大率";
			// 
			// numScale
			// 
			this.numScale.Location = new System.Drawing.Point( 53, 6 );
			this.numScale.Maximum = new decimal( new int[] {
            32,
            0,
            0,
            0} );
			this.numScale.Minimum = new decimal( new int[] {
            1,
            0,
            0,
            0} );
			this.numScale.Name = "numScale";
			this.numScale.Size = new System.Drawing.Size( 48, 19 );
			this.numScale.TabIndex = 1;
			this.numScale.Value = new decimal( new int[] {
            4,
            0,
            0,
            0} );
			this.numScale.ValueChanged += new System.EventHandler( this.numScale_ValueChanged );
			// 
			// btnColor
			// 
			this.btnColor.Location = new System.Drawing.Point( 107, 4 );
			this.btnColor.Name = "btnColor";
			this.btnColor.Size = new System.Drawing.Size( 100, 23 );
			this.btnColor.TabIndex = 2;
			this.btnColor.Text = "マスクの色(&C)...";
			this.btnColor.UseVisualStyleBackColor = true;
			this.btnColor.Click += new System.EventHandler( this.btnColor_Click );
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point( 262, 4 );
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size( 75, 23 );
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point( 343, 4 );
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size( 75, 23 );
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "キャンセル";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// panelImage
			// 
			this.panelImage.AutoScroll = true;
			this.panelImage.Controls.Add( this.pictureBox1 );
			this.panelImage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelImage.Location = new System.Drawing.Point( 0, 32 );
			this.panelImage.Name = "panelImage";
			this.panelImage.Size = new System.Drawing.Size( 424, 266 );
			this.panelImage.TabIndex = 1;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point( 0, 0 );
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size( 100, 50 );
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler( this.pictureBox1_Paint );
			this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler( this.pictureBox1_MouseMove );
			this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler( this.pictureBox1_MouseMove );
			// 
			// MaskEditor
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size( 424, 298 );
			this.Controls.Add( this.panelImage );
			this.Controls.Add( this.panelTool );
			this.MinimizeBox = false;
			this.Name = "MaskEditor";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "フィルタ形状の編集";
			this.panelTool.ResumeLayout( false );
			this.panelTool.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numScale)).EndInit();
			this.panelImage.ResumeLayout( false );
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout( false );
		}

		private System.Windows.Forms.Panel panelTool;
		private System.Windows.Forms.Label lblScale;
		private System.Windows.Forms.NumericUpDown numScale;
		private System.Windows.Forms.Button btnColor;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Panel panelImage;
		private System.Windows.Forms.PictureBox pictureBox1;
	}
}
