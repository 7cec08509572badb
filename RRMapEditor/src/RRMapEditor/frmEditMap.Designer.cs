namespace RRMapEditor
{
    partial class frmEditMap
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
            this.imgPhoto = new System.Windows.Forms.PictureBox();
            this.FileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.btnLoadFon = new System.Windows.Forms.Button();
            this.btnAddLoc = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.imgPhoto)).BeginInit();
            this.SuspendLayout();
            // 
            // imgPhoto
            // 
            this.imgPhoto.BackColor = System.Drawing.Color.White;
            this.imgPhoto.Location = new System.Drawing.Point(4, 3);
            this.imgPhoto.Name = "imgPhoto";
            this.imgPhoto.Size = new System.Drawing.Size(800, 500);
            this.imgPhoto.TabIndex = 0;
            this.imgPhoto.TabStop = false;
            this.imgPhoto.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imgPhoto_MouseDown);
            this.imgPhoto.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imgPhoto_MouseMove);
            this.imgPhoto.MouseUp += new System.Windows.Forms.MouseEventHandler(this.imgPhoto_MouseUp);
            this.imgPhoto.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.imgPhoto_MouseDoubleClick);
            // 
            // FileDialog1
            // 
            this.FileDialog1.FileName = "";
            // 
            // btnLoadFon
            // 
            this.btnLoadFon.Location = new System.Drawing.Point(12, 510);
            this.btnLoadFon.Name = "btnLoadFon";
            this.btnLoadFon.Size = new System.Drawing.Size(112, 23);
            this.btnLoadFon.TabIndex = 1;
            this.btnLoadFon.Text = "Загрузить фон";
            this.btnLoadFon.UseVisualStyleBackColor = true;
            this.btnLoadFon.Click += new System.EventHandler(this.btnLoadFon_Click);
            // 
            // btnAddLoc
            // 
            this.btnAddLoc.Location = new System.Drawing.Point(130, 510);
            this.btnAddLoc.Name = "btnAddLoc";
            this.btnAddLoc.Size = new System.Drawing.Size(138, 23);
            this.btnAddLoc.TabIndex = 2;
            this.btnAddLoc.Text = "Добавить локацию";
            this.btnAddLoc.UseVisualStyleBackColor = true;
            this.btnAddLoc.Click += new System.EventHandler(this.btnAddLoc_Click);
            // 
            // frmEditMap
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(808, 540);
            this.ControlBox = false;
            this.Controls.Add(this.btnAddLoc);
            this.Controls.Add(this.btnLoadFon);
            this.Controls.Add(this.imgPhoto);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "frmEditMap";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Водоем";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmEditMap_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.imgPhoto)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox imgPhoto;
        private System.Windows.Forms.OpenFileDialog FileDialog1;
        private System.Windows.Forms.Button btnLoadFon;
        private System.Windows.Forms.Button btnAddLoc;
    }
}
