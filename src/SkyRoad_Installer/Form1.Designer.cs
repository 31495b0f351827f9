namespace SkyRoad_Installer {
    partial class Form1 {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.browseBtn = new System.Windows.Forms.Button();
            this.dirTxt = new System.Windows.Forms.TextBox();
            this.folderBrsDlg = new System.Windows.Forms.FolderBrowserDialog();
            this.ButtonImages = new System.Windows.Forms.ImageList(this.components);
            this.XList = new System.Windows.Forms.ImageList(this.components);
            this.linkLblPb = new System.Windows.Forms.PictureBox();
            this.XBtn = new ButtonEx();
            this.UninstallBtn = new ButtonEx();
            this.InstallBtn = new ButtonEx();
            this.helpBtn = new ButtonEx();
            ((System.ComponentModel.ISupportInitialize)(this.linkLblPb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.XBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UninstallBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InstallBtn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpBtn)).BeginInit();
            this.SuspendLayout();
            // 
            // browseBtn
            // 
            this.browseBtn.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.browseBtn.ForeColor = System.Drawing.Color.Black;
            this.browseBtn.Location = new System.Drawing.Point(416, 146);
            this.browseBtn.Name = "browseBtn";
            this.browseBtn.Size = new System.Drawing.Size(107, 21);
            this.browseBtn.TabIndex = 0;
            this.browseBtn.Text = "Browse";
            this.browseBtn.UseVisualStyleBackColor = true;
            this.browseBtn.Click += new System.EventHandler(this.browseBtn_Click);
            // 
            // dirTxt
            // 
            this.dirTxt.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dirTxt.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(161)));
            this.dirTxt.ForeColor = System.Drawing.SystemColors.GrayText;
            this.dirTxt.Location = new System.Drawing.Point(24, 146);
            this.dirTxt.Name = "dirTxt";
            this.dirTxt.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.dirTxt.Size = new System.Drawing.Size(386, 21);
            this.dirTxt.TabIndex = 1;
            this.dirTxt.Text = "<GTA San Andreas Folder>";
            this.dirTxt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.dirTxt.DragDrop += new System.Windows.Forms.DragEventHandler(this.Form1_DirTxt_DragDrop);
            this.dirTxt.DragEnter += new System.Windows.Forms.DragEventHandler(this.Form1_DirTxt_DragEnter);
            this.dirTxt.DragLeave += new System.EventHandler(this.Form1_DirTxt_DragLeave);
            this.dirTxt.Enter += new System.EventHandler(this.dirTxt_Enter);
            this.dirTxt.Leave += new System.EventHandler(this.dirTxt_Leave);
            // 
            // folderBrsDlg
            // 
            this.folderBrsDlg.Description = "Please locate your GTA San Andreas folder:";
            this.folderBrsDlg.ShowNewFolderButton = false;
            // 
            // ButtonImages
            // 
            this.ButtonImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ButtonImages.ImageStream")));
            this.ButtonImages.TransparentColor = System.Drawing.Color.Transparent;
            this.ButtonImages.Images.SetKeyName(0, "Install.png");
            this.ButtonImages.Images.SetKeyName(1, "Uninstall.png");
            // 
            // XList
            // 
            this.XList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("XList.ImageStream")));
            this.XList.TransparentColor = System.Drawing.Color.Transparent;
            this.XList.Images.SetKeyName(0, "XBlackGlossy.png");
            this.XList.Images.SetKeyName(1, "XBlackGlossy2.png");
            this.XList.Images.SetKeyName(2, "About.png");
            // 
            // linkLblPb
            // 
            this.linkLblPb.BackColor = System.Drawing.Color.Transparent;
            this.linkLblPb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLblPb.Image = global::SkyRoad_Installer.Properties.Resources.gtagarageLbl;
            this.linkLblPb.Location = new System.Drawing.Point(358, 284);
            this.linkLblPb.Name = "linkLblPb";
            this.linkLblPb.Size = new System.Drawing.Size(194, 9);
            this.linkLblPb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.linkLblPb.TabIndex = 10;
            this.linkLblPb.TabStop = false;
            this.linkLblPb.Click += new System.EventHandler(this.linkLblPb_Click);
            this.linkLblPb.MouseEnter += new System.EventHandler(this.linkLblPb_MouseEnter);
            this.linkLblPb.MouseLeave += new System.EventHandler(this.linkLblPb_MouseLeave);
            // 
            // XBtn
            // 
            this.XBtn.BackColor = System.Drawing.Color.Transparent;
            this.XBtn.Image = global::SkyRoad_Installer.Properties.Resources.XNormal;
            this.XBtn.Location = new System.Drawing.Point(468, 61);
            this.XBtn.Name = "XBtn";
            this.XBtn.OnMouseDownImage = global::SkyRoad_Installer.Properties.Resources.XDown;
            this.XBtn.OnMouseOverImage = global::SkyRoad_Installer.Properties.Resources.XOver;
            this.XBtn.Size = new System.Drawing.Size(41, 30);
            this.XBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.XBtn.TabIndex = 12;
            this.XBtn.TabStop = false;
            this.XBtn.Click += new System.EventHandler(this.XBtn_Click);
            // 
            // UninstallBtn
            // 
            this.UninstallBtn.BackColor = System.Drawing.Color.Transparent;
            this.UninstallBtn.Image = global::SkyRoad_Installer.Properties.Resources.UninstallBtn;
            this.UninstallBtn.Location = new System.Drawing.Point(202, 232);
            this.UninstallBtn.Name = "UninstallBtn";
            this.UninstallBtn.OnMouseDownImage = global::SkyRoad_Installer.Properties.Resources.UninstallBtnDown;
            this.UninstallBtn.OnMouseOverImage = global::SkyRoad_Installer.Properties.Resources.UninstallBtnOver;
            this.UninstallBtn.Size = new System.Drawing.Size(111, 33);
            this.UninstallBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.UninstallBtn.TabIndex = 13;
            this.UninstallBtn.TabStop = false;
            this.UninstallBtn.Click += new System.EventHandler(this.uninstallBtn_Click);
            // 
            // InstallBtn
            // 
            this.InstallBtn.BackColor = System.Drawing.Color.Transparent;
            this.InstallBtn.Image = global::SkyRoad_Installer.Properties.Resources.InstallBtn;
            this.InstallBtn.Location = new System.Drawing.Point(76, 232);
            this.InstallBtn.Name = "InstallBtn";
            this.InstallBtn.OnMouseDownImage = global::SkyRoad_Installer.Properties.Resources.InstallBtnDown;
            this.InstallBtn.OnMouseOverImage = global::SkyRoad_Installer.Properties.Resources.InstallBtnOver;
            this.InstallBtn.Size = new System.Drawing.Size(111, 33);
            this.InstallBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.InstallBtn.TabIndex = 19;
            this.InstallBtn.TabStop = false;
            this.InstallBtn.Click += new System.EventHandler(this.installBtn_Click);
            // 
            // helpBtn
            // 
            this.helpBtn.BackColor = System.Drawing.Color.Transparent;
            this.helpBtn.Image = global::SkyRoad_Installer.Properties.Resources.AboutNormal;
            this.helpBtn.Location = new System.Drawing.Point(469, 92);
            this.helpBtn.Name = "helpBtn";
            this.helpBtn.OnMouseDownImage = global::SkyRoad_Installer.Properties.Resources.AboutDown;
            this.helpBtn.OnMouseOverImage = global::SkyRoad_Installer.Properties.Resources.AboutOver;
            this.helpBtn.Size = new System.Drawing.Size(41, 27);
            this.helpBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.helpBtn.TabIndex = 20;
            this.helpBtn.TabStop = false;
            this.helpBtn.Click += new System.EventHandler(this.helpBtn_Click);
            // 
            // Form1
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.SlateGray;
            this.BackgroundImage = global::SkyRoad_Installer.Properties.Resources.skyroad_BIG2;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(563, 300);
            this.Controls.Add(this.helpBtn);
            this.Controls.Add(this.InstallBtn);
            this.Controls.Add(this.UninstallBtn);
            this.Controls.Add(this.XBtn);
            this.Controls.Add(this.linkLblPb);
            this.Controls.Add(this.dirTxt);
            this.Controls.Add(this.browseBtn);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.Tag = "";
            this.Text = "Sky Road Installer";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(101)))), ((int)(((byte)(101)))), ((int)(((byte)(101)))));
            this.Load += new System.EventHandler(this.Form1_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Form1_DirTxt_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Form1_DirTxt_DragEnter);
            this.DragLeave += new System.EventHandler(this.Form1_DirTxt_DragLeave);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Form1_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.linkLblPb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.XBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UninstallBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InstallBtn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.helpBtn)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        
        private System.Windows.Forms.Button browseBtn;
        private System.Windows.Forms.TextBox dirTxt;
        private System.Windows.Forms.FolderBrowserDialog folderBrsDlg;
        private System.Windows.Forms.ImageList XList;
        private System.Windows.Forms.ImageList ButtonImages;
        private System.Windows.Forms.PictureBox linkLblPb;
        private ButtonEx XBtn;
        private ButtonEx UninstallBtn;
        private ButtonEx InstallBtn;
        private ButtonEx helpBtn;
    }
}
