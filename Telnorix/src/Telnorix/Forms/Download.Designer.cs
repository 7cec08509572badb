namespace Telnorix.Forms
{
    partial class Download
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Download));
            this.pgbSmall = new System.Windows.Forms.ProgressBar();
            this.pgbBig = new System.Windows.Forms.ProgressBar();
            this.lblStatus = new System.Windows.Forms.Label();
            this.webNews = new System.Windows.Forms.WebBrowser();
            this.picSettings = new System.Windows.Forms.PictureBox();
            this.picUpdate = new System.Windows.Forms.PictureBox();
            this.picMin = new System.Windows.Forms.PictureBox();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMin)).BeginInit();
            this.SuspendLayout();
            // 
            // pgbSmall
            // 
            this.pgbSmall.Location = new System.Drawing.Point(21, 515);
            this.pgbSmall.Name = "pgbSmall";
            this.pgbSmall.Size = new System.Drawing.Size(758, 11);
            this.pgbSmall.TabIndex = 2;
            // 
            // pgbBig
            // 
            this.pgbBig.Location = new System.Drawing.Point(21, 476);
            this.pgbBig.Name = "pgbBig";
            this.pgbBig.Size = new System.Drawing.Size(758, 33);
            this.pgbBig.TabIndex = 3;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Location = new System.Drawing.Point(18, 426);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(254, 13);
            this.lblStatus.TabIndex = 4;
            this.lblStatus.Text = "Нажмите \"Обновить\" для проверки обновлений.";
            // 
            // webNews
            // 
            this.webNews.AllowWebBrowserDrop = false;
            this.webNews.IsWebBrowserContextMenuEnabled = false;
            this.webNews.Location = new System.Drawing.Point(21, 40);
            this.webNews.MinimumSize = new System.Drawing.Size(20, 20);
            this.webNews.Name = "webNews";
            this.webNews.ScriptErrorsSuppressed = true;
            this.webNews.Size = new System.Drawing.Size(764, 369);
            this.webNews.TabIndex = 5;
            this.webNews.TabStop = false;
            this.webNews.Url = new System.Uri("http://www.fishing-news.example/index_lite.php?pg=onlinemagazine", System.UriKind.Absolute);
            this.webNews.Visible = false;
            this.webNews.WebBrowserShortcutsEnabled = false;
            this.webNews.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webNews_DocumentCompleted);
            // 
            // picSettings
            // 
            this.picSettings.BackColor = System.Drawing.Color.Transparent;
            this.picSettings.Image = global::Telnorix.Properties.Resources.set;
            this.picSettings.InitialImage = null;
            this.picSettings.Location = new System.Drawing.Point(21, 544);
            this.picSettings.Name = "picSettings";
            this.picSettings.Size = new System.Drawing.Size(89, 29);
            this.picSettings.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picSettings.TabIndex = 7;
            this.picSettings.TabStop = false;
            this.picSettings.MouseLeave += new System.EventHandler(this.picSettings_MouseLeave);
            this.picSettings.Click += new System.EventHandler(this.picSettings_Click);
            this.picSettings.MouseEnter += new System.EventHandler(this.picSettings_MouseEnter);
            // 
            // picUpdate
            // 
            this.picUpdate.BackColor = System.Drawing.Color.Transparent;
            this.picUpdate.Image = global::Telnorix.Properties.Resources.Up;
            this.picUpdate.InitialImage = null;
            this.picUpdate.Location = new System.Drawing.Point(690, 544);
            this.picUpdate.Name = "picUpdate";
            this.picUpdate.Size = new System.Drawing.Size(89, 29);
            this.picUpdate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picUpdate.TabIndex = 8;
            this.picUpdate.TabStop = false;
            this.picUpdate.MouseLeave += new System.EventHandler(this.picUpdate_MouseLeave);
            this.picUpdate.Click += new System.EventHandler(this.picUpdate_Click);
            this.picUpdate.MouseEnter += new System.EventHandler(this.picUpdate_MouseEnter);
            // 
            // picMin
            // 
            this.picMin.BackColor = System.Drawing.Color.Transparent;
            this.picMin.Image = global::Telnorix.Properties.Resources.Min;
            this.picMin.InitialImage = null;
            this.picMin.Location = new System.Drawing.Point(715, 1);
            this.picMin.Name = "picMin";
            this.picMin.Size = new System.Drawing.Size(32, 33);
            this.picMin.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picMin.TabIndex = 9;
            this.picMin.TabStop = false;
            this.picMin.MouseLeave += new System.EventHandler(this.picMin_MouseLeave);
            this.picMin.Click += new System.EventHandler(this.picMin_Click);
            this.picMin.MouseEnter += new System.EventHandler(this.picMin_MouseEnter);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.BackgroundImage = global::Telnorix.Properties.Resources.Close;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnClose.Location = new System.Drawing.Point(753, 1);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(32, 33);
            this.btnClose.TabIndex = 1;
            this.btnClose.TabStop = false;
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.MouseLeave += new System.EventHandler(this.btnClose_MouseLeave);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.MouseEnter += new System.EventHandler(this.btnClose_MouseEnter);
            // 
            // Download
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::Telnorix.Properties.Resources.MainBack;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(800, 585);
            this.Controls.Add(this.picMin);
            this.Controls.Add(this.picUpdate);
            this.Controls.Add(this.picSettings);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.webNews);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.pgbBig);
            this.Controls.Add(this.pgbSmall);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Download";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Download";
            this.Load += new System.EventHandler(this.Download_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Download_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.picSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMin)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ProgressBar pgbSmall;
        private System.Windows.Forms.ProgressBar pgbBig;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.WebBrowser webNews;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.PictureBox picSettings;
        private System.Windows.Forms.PictureBox picUpdate;
        private System.Windows.Forms.PictureBox picMin;
    }
}
