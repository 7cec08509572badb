namespace RRMapEditor
{
    partial class frmEditLoc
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
            this.components = new System.ComponentModel.Container();
            this.imgPhoto = new System.Windows.Forms.PictureBox();
            this.FileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.timerDrawGrid = new System.Windows.Forms.Timer(this.components);
            this.lblSetColor = new System.Windows.Forms.Label();
            this.lblCurColor = new System.Windows.Forms.Label();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioSnag = new System.Windows.Forms.RadioButton();
            this.radioDep = new System.Windows.Forms.RadioButton();
            this.txtDepth = new System.Windows.Forms.TextBox();
            this.timerDrawBrush = new System.Windows.Forms.Timer(this.components);
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lstFilter = new System.Windows.Forms.ComboBox();
            this.txtMaxDep = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtMinDep = new System.Windows.Forms.TextBox();
            this.pnlFish = new System.Windows.Forms.Panel();
            this.pnlSource = new System.Windows.Forms.Panel();
            this.txtSource = new System.Windows.Forms.TextBox();
            this.pnlSet = new System.Windows.Forms.GroupBox();
            this.lblFishName = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtEditKolVo = new System.Windows.Forms.TextBox();
            this.lstEditSize = new System.Windows.Forms.ComboBox();
            this.lblValsPerc = new System.Windows.Forms.Label();
            this.lstBaseFish = new System.Windows.Forms.ListBox();
            this.lstFish = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.label5 = new System.Windows.Forms.Label();
            this.txtLocName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.lstBitQual = new System.Windows.Forms.ComboBox();
            this.btnLoadFon = new System.Windows.Forms.Button();
            this.btnCreateGrid = new System.Windows.Forms.Button();
            this.btnFish = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSgenDep = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnSource = new System.Windows.Forms.Button();
            this.btnAddFish = new System.Windows.Forms.Button();
            this.btnCloseSource = new System.Windows.Forms.Button();
            this.btnCopyToBuffer = new System.Windows.Forms.Button();
            this.btnSaveSource = new System.Windows.Forms.Button();
            this.btnSetOk = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.imgPhoto)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.pnlFish.SuspendLayout();
            this.pnlSource.SuspendLayout();
            this.pnlSet.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgPhoto
            // 
            this.imgPhoto.BackColor = System.Drawing.Color.White;
            this.imgPhoto.Location = new System.Drawing.Point(4, 3);
            this.imgPhoto.Name = "imgPhoto";
            this.imgPhoto.Size = new System.Drawing.Size(800, 500);
            this.imgPhoto.TabIndex = 1;
            this.imgPhoto.TabStop = false;
            this.imgPhoto.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imgPhoto_MouseMove);
            this.imgPhoto.Click += new System.EventHandler(this.imgPhoto_Click);
            this.imgPhoto.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imgPhoto_MouseDown);
            this.imgPhoto.MouseUp += new System.Windows.Forms.MouseEventHandler(this.imgPhoto_MouseUp);
            // 
            // FileDialog1
            // 
            this.FileDialog1.FileName = "openFileDialog1";
            // 
            // timerDrawGrid
            // 
            this.timerDrawGrid.Interval = 50;
            this.timerDrawGrid.Tick += new System.EventHandler(this.timerDrawGrid_Tick);
            // 
            // lblSetColor
            // 
            this.lblSetColor.AutoSize = true;
            this.lblSetColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSetColor.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblSetColor.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblSetColor.Location = new System.Drawing.Point(399, 596);
            this.lblSetColor.Name = "lblSetColor";
            this.lblSetColor.Size = new System.Drawing.Size(37, 16);
            this.lblSetColor.TabIndex = 19;
            this.lblSetColor.Text = "Цвет";
            this.lblSetColor.Click += new System.EventHandler(this.lblSetColor_Click);
            // 
            // lblCurColor
            // 
            this.lblCurColor.BackColor = System.Drawing.Color.DimGray;
            this.lblCurColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblCurColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCurColor.Location = new System.Drawing.Point(442, 596);
            this.lblCurColor.Name = "lblCurColor";
            this.lblCurColor.Size = new System.Drawing.Size(32, 19);
            this.lblCurColor.TabIndex = 20;
            this.lblCurColor.Click += new System.EventHandler(this.lblCurColor_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioSnag);
            this.groupBox1.Controls.Add(this.radioDep);
            this.groupBox1.Controls.Add(this.txtDepth);
            this.groupBox1.Location = new System.Drawing.Point(242, 509);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(226, 70);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Кисть";
            // 
            // radioSnag
            // 
            this.radioSnag.AutoSize = true;
            this.radioSnag.Location = new System.Drawing.Point(12, 43);
            this.radioSnag.Name = "radioSnag";
            this.radioSnag.Size = new System.Drawing.Size(123, 18);
            this.radioSnag.TabIndex = 3;
            this.radioSnag.Text = "Установить корягу";
            this.radioSnag.UseVisualStyleBackColor = true;
            // 
            // radioDep
            // 
            this.radioDep.AutoSize = true;
            this.radioDep.Checked = true;
            this.radioDep.Location = new System.Drawing.Point(12, 16);
            this.radioDep.Name = "radioDep";
            this.radioDep.Size = new System.Drawing.Size(130, 18);
            this.radioDep.TabIndex = 2;
            this.radioDep.TabStop = true;
            this.radioDep.Text = "Установить глубину";
            this.radioDep.UseVisualStyleBackColor = true;
            // 
            // txtDepth
            // 
            this.txtDepth.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtDepth.Location = new System.Drawing.Point(148, 15);
            this.txtDepth.Name = "txtDepth";
            this.txtDepth.Size = new System.Drawing.Size(64, 22);
            this.txtDepth.TabIndex = 1;
            // 
            // timerDrawBrush
            // 
            this.timerDrawBrush.Interval = 50;
            this.timerDrawBrush.Tick += new System.EventHandler(this.timerDrawBrush_Tick);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnSgenDep);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.lstFilter);
            this.groupBox2.Controls.Add(this.txtMaxDep);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.txtMinDep);
            this.groupBox2.Location = new System.Drawing.Point(474, 509);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(328, 70);
            this.groupBox2.TabIndex = 22;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Автоматическая генерация глубин";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 14);
            this.label3.TabIndex = 7;
            this.label3.Text = "Фильтр";
            // 
            // lstFilter
            // 
            this.lstFilter.FormattingEnabled = true;
            this.lstFilter.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.lstFilter.Location = new System.Drawing.Point(95, 41);
            this.lstFilter.Name = "lstFilter";
            this.lstFilter.Size = new System.Drawing.Size(63, 22);
            this.lstFilter.TabIndex = 6;
            this.lstFilter.Text = "5";
            this.lstFilter.SelectedIndexChanged += new System.EventHandler(this.lstFilter_SelectedIndexChanged);
            // 
            // txtMaxDep
            // 
            this.txtMaxDep.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtMaxDep.Location = new System.Drawing.Point(251, 16);
            this.txtMaxDep.Name = "txtMaxDep";
            this.txtMaxDep.Size = new System.Drawing.Size(63, 20);
            this.txtMaxDep.TabIndex = 5;
            this.txtMaxDep.Text = "300";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(167, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(78, 14);
            this.label2.TabIndex = 4;
            this.label2.Text = "Макс. глубина";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 14);
            this.label1.TabIndex = 3;
            this.label1.Text = "Мин. глубина";
            // 
            // txtMinDep
            // 
            this.txtMinDep.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtMinDep.Location = new System.Drawing.Point(95, 16);
            this.txtMinDep.Name = "txtMinDep";
            this.txtMinDep.Size = new System.Drawing.Size(63, 20);
            this.txtMinDep.TabIndex = 2;
            this.txtMinDep.Text = "100";
            // 
            // pnlFish
            // 
            this.pnlFish.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlFish.Controls.Add(this.btnAddFish);
            this.pnlFish.Controls.Add(this.btnSource);
            this.pnlFish.Controls.Add(this.btnExit);
            this.pnlFish.Controls.Add(this.pnlSource);
            this.pnlFish.Controls.Add(this.pnlSet);
            this.pnlFish.Controls.Add(this.lblValsPerc);
            this.pnlFish.Controls.Add(this.lstBaseFish);
            this.pnlFish.Controls.Add(this.lstFish);
            this.pnlFish.Location = new System.Drawing.Point(73, 16);
            this.pnlFish.Name = "pnlFish";
            this.pnlFish.Size = new System.Drawing.Size(643, 473);
            this.pnlFish.TabIndex = 24;
            this.pnlFish.Visible = false;
            this.pnlFish.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlFish_Paint);
            // 
            // pnlSource
            // 
            this.pnlSource.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSource.Controls.Add(this.btnSaveSource);
            this.pnlSource.Controls.Add(this.btnCopyToBuffer);
            this.pnlSource.Controls.Add(this.btnCloseSource);
            this.pnlSource.Controls.Add(this.txtSource);
            this.pnlSource.Location = new System.Drawing.Point(22, 43);
            this.pnlSource.Name = "pnlSource";
            this.pnlSource.Size = new System.Drawing.Size(368, 315);
            this.pnlSource.TabIndex = 40;
            this.pnlSource.Visible = false;
            // 
            // txtSource
            // 
            this.txtSource.Location = new System.Drawing.Point(10, 9);
            this.txtSource.Multiline = true;
            this.txtSource.Name = "txtSource";
            this.txtSource.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSource.Size = new System.Drawing.Size(347, 272);
            this.txtSource.TabIndex = 0;
            this.txtSource.TextChanged += new System.EventHandler(this.txtSource_TextChanged);
            // 
            // pnlSet
            // 
            this.pnlSet.Controls.Add(this.btnRemove);
            this.pnlSet.Controls.Add(this.btnSetOk);
            this.pnlSet.Controls.Add(this.lblFishName);
            this.pnlSet.Controls.Add(this.label4);
            this.pnlSet.Controls.Add(this.txtEditKolVo);
            this.pnlSet.Controls.Add(this.lstEditSize);
            this.pnlSet.Location = new System.Drawing.Point(13, 367);
            this.pnlSet.Name = "pnlSet";
            this.pnlSet.Size = new System.Drawing.Size(387, 68);
            this.pnlSet.TabIndex = 38;
            this.pnlSet.TabStop = false;
            this.pnlSet.Text = "Инструменты";
            // 
            // lblFishName
            // 
            this.lblFishName.AutoSize = true;
            this.lblFishName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblFishName.ForeColor = System.Drawing.Color.Maroon;
            this.lblFishName.Location = new System.Drawing.Point(152, 16);
            this.lblFishName.Name = "lblFishName";
            this.lblFishName.Size = new System.Drawing.Size(96, 15);
            this.lblFishName.TabIndex = 37;
            this.lblFishName.Text = "Редактировать:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(82, 40);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 14);
            this.label4.TabIndex = 32;
            this.label4.Text = "Редактировать:";
            // 
            // txtEditKolVo
            // 
            this.txtEditKolVo.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtEditKolVo.Location = new System.Drawing.Point(187, 38);
            this.txtEditKolVo.Name = "txtEditKolVo";
            this.txtEditKolVo.Size = new System.Drawing.Size(73, 21);
            this.txtEditKolVo.TabIndex = 33;
            this.txtEditKolVo.Text = "120";
            this.txtEditKolVo.TextChanged += new System.EventHandler(this.txtEditKolVo_TextChanged);
            // 
            // lstEditSize
            // 
            this.lstEditSize.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lstEditSize.FormattingEnabled = true;
            this.lstEditSize.Items.AddRange(new object[] {
            "100%",
            "95%",
            "90%",
            "85%",
            "80%",
            "75%",
            "70%",
            "65%",
            "60%",
            "55%",
            "50%",
            "45%",
            "40%",
            "35%",
            "30%",
            "25%",
            "20%",
            "15%",
            "10%",
            "5%"});
            this.lstEditSize.Location = new System.Drawing.Point(266, 37);
            this.lstEditSize.Name = "lstEditSize";
            this.lstEditSize.Size = new System.Drawing.Size(65, 22);
            this.lstEditSize.TabIndex = 34;
            this.lstEditSize.Text = "100%";
            // 
            // lblValsPerc
            // 
            this.lblValsPerc.AutoSize = true;
            this.lblValsPerc.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblValsPerc.Location = new System.Drawing.Point(122, 448);
            this.lblValsPerc.Name = "lblValsPerc";
            this.lblValsPerc.Size = new System.Drawing.Size(96, 15);
            this.lblValsPerc.TabIndex = 35;
            this.lblValsPerc.Text = "Редактировать:";
            // 
            // lstBaseFish
            // 
            this.lstBaseFish.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lstBaseFish.FormattingEnabled = true;
            this.lstBaseFish.ItemHeight = 16;
            this.lstBaseFish.Items.AddRange(new object[] {
            "Карась",
            "Плотва",
            "Окунь",
            "Красноперка",
            "Лещ",
            "Щука",
            "Судак",
            "Жерех",
            "Карп"});
            this.lstBaseFish.Location = new System.Drawing.Point(419, 17);
            this.lstBaseFish.Name = "lstBaseFish";
            this.lstBaseFish.Size = new System.Drawing.Size(207, 308);
            this.lstBaseFish.TabIndex = 29;
            this.lstBaseFish.SelectedIndexChanged += new System.EventHandler(this.lstBaseFish_SelectedIndexChanged);
            // 
            // lstFish
            // 
            this.lstFish.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lstFish.FullRowSelect = true;
            this.lstFish.GridLines = true;
            this.lstFish.Location = new System.Drawing.Point(13, 17);
            this.lstFish.Name = "lstFish";
            this.lstFish.Size = new System.Drawing.Size(387, 347);
            this.lstFish.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstFish.TabIndex = 28;
            this.lstFish.UseCompatibleStateImageBehavior = false;
            this.lstFish.View = System.Windows.Forms.View.Details;
            this.lstFish.SelectedIndexChanged += new System.EventHandler(this.lstFish_SelectedIndexChanged);
            this.lstFish.Leave += new System.EventHandler(this.lstFish_Leave);
            this.lstFish.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstFish_ColumnClick);
            this.lstFish.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lstFish_ItemSelectionChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Рыба";
            this.columnHeader1.Width = 200;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Кол. ед.";
            this.columnHeader2.Width = 70;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Размер (%)";
            this.columnHeader3.Width = 80;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 521);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 14);
            this.label5.TabIndex = 25;
            this.label5.Text = "Название";
            // 
            // txtLocName
            // 
            this.txtLocName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.txtLocName.Location = new System.Drawing.Point(71, 517);
            this.txtLocName.MaxLength = 100;
            this.txtLocName.Name = "txtLocName";
            this.txtLocName.Size = new System.Drawing.Size(162, 22);
            this.txtLocName.TabIndex = 26;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(5, 552);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 14);
            this.label6.TabIndex = 27;
            this.label6.Text = "Качество клева";
            // 
            // lstBitQual
            // 
            this.lstBitQual.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lstBitQual.FormattingEnabled = true;
            this.lstBitQual.Items.AddRange(new object[] {
            "100",
            "95",
            "90",
            "85",
            "80",
            "75",
            "70",
            "65",
            "60",
            "55",
            "50",
            "45",
            "40",
            "35",
            "30",
            "25",
            "20",
            "15",
            "10",
            "5"});
            this.lstBitQual.Location = new System.Drawing.Point(168, 547);
            this.lstBitQual.Name = "lstBitQual";
            this.lstBitQual.Size = new System.Drawing.Size(65, 22);
            this.lstBitQual.TabIndex = 35;
            this.lstBitQual.Text = "100";
            // 
            // btnLoadFon
            // 
            this.btnLoadFon.Location = new System.Drawing.Point(12, 594);
            this.btnLoadFon.Name = "btnLoadFon";
            this.btnLoadFon.Size = new System.Drawing.Size(112, 23);
            this.btnLoadFon.TabIndex = 36;
            this.btnLoadFon.Text = "Загрузить фон";
            this.btnLoadFon.UseVisualStyleBackColor = true;
            this.btnLoadFon.Click += new System.EventHandler(this.btnLoadFon_Click);
            // 
            // btnCreateGrid
            // 
            this.btnCreateGrid.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.btnCreateGrid.ForeColor = System.Drawing.Color.Black;
            this.btnCreateGrid.Location = new System.Drawing.Point(130, 594);
            this.btnCreateGrid.Name = "btnCreateGrid";
            this.btnCreateGrid.Size = new System.Drawing.Size(138, 23);
            this.btnCreateGrid.TabIndex = 37;
            this.btnCreateGrid.Text = "Построить карту дна";
            this.btnCreateGrid.UseVisualStyleBackColor = true;
            this.btnCreateGrid.Click += new System.EventHandler(this.btnCreateGrid_Click);
            // 
            // btnFish
            // 
            this.btnFish.Location = new System.Drawing.Point(274, 594);
            this.btnFish.Name = "btnFish";
            this.btnFish.Size = new System.Drawing.Size(86, 23);
            this.btnFish.TabIndex = 38;
            this.btnFish.Text = "Рыба";
            this.btnFish.UseVisualStyleBackColor = true;
            this.btnFish.Click += new System.EventHandler(this.btnFish_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(614, 594);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(86, 23);
            this.btnSave.TabIndex = 39;
            this.btnSave.Text = "Сохранить";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(716, 594);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(86, 23);
            this.btnCancel.TabIndex = 40;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSgenDep
            // 
            this.btnSgenDep.Location = new System.Drawing.Point(170, 42);
            this.btnSgenDep.Name = "btnSgenDep";
            this.btnSgenDep.Size = new System.Drawing.Size(144, 23);
            this.btnSgenDep.TabIndex = 41;
            this.btnSgenDep.Text = "Сгенерировать";
            this.btnSgenDep.UseVisualStyleBackColor = true;
            this.btnSgenDep.Click += new System.EventHandler(this.btnSgenDep_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(548, 443);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(86, 23);
            this.btnExit.TabIndex = 41;
            this.btnExit.Text = "Сохранить";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnSource
            // 
            this.btnSource.Location = new System.Drawing.Point(13, 443);
            this.btnSource.Name = "btnSource";
            this.btnSource.Size = new System.Drawing.Size(86, 23);
            this.btnSource.TabIndex = 42;
            this.btnSource.Text = "Исходник";
            this.btnSource.UseVisualStyleBackColor = true;
            this.btnSource.Click += new System.EventHandler(this.btnSource_Click);
            // 
            // btnAddFish
            // 
            this.btnAddFish.Location = new System.Drawing.Point(465, 335);
            this.btnAddFish.Name = "btnAddFish";
            this.btnAddFish.Size = new System.Drawing.Size(113, 23);
            this.btnAddFish.TabIndex = 43;
            this.btnAddFish.Text = "<< Добавить";
            this.btnAddFish.UseVisualStyleBackColor = true;
            this.btnAddFish.Click += new System.EventHandler(this.btnAddFish_Click);
            // 
            // btnCloseSource
            // 
            this.btnCloseSource.Location = new System.Drawing.Point(264, 286);
            this.btnCloseSource.Name = "btnCloseSource";
            this.btnCloseSource.Size = new System.Drawing.Size(93, 23);
            this.btnCloseSource.TabIndex = 44;
            this.btnCloseSource.Text = "Закрыть";
            this.btnCloseSource.UseVisualStyleBackColor = true;
            this.btnCloseSource.Click += new System.EventHandler(this.btnCloseSource_Click);
            // 
            // btnCopyToBuffer
            // 
            this.btnCopyToBuffer.Location = new System.Drawing.Point(113, 286);
            this.btnCopyToBuffer.Name = "btnCopyToBuffer";
            this.btnCopyToBuffer.Size = new System.Drawing.Size(145, 23);
            this.btnCopyToBuffer.TabIndex = 45;
            this.btnCopyToBuffer.Text = "Копировать в буфер";
            this.btnCopyToBuffer.UseVisualStyleBackColor = true;
            this.btnCopyToBuffer.Click += new System.EventHandler(this.btnCopyToBuffer_Click);
            // 
            // btnSaveSource
            // 
            this.btnSaveSource.Location = new System.Drawing.Point(13, 286);
            this.btnSaveSource.Name = "btnSaveSource";
            this.btnSaveSource.Size = new System.Drawing.Size(93, 23);
            this.btnSaveSource.TabIndex = 46;
            this.btnSaveSource.Text = "Сохранить";
            this.btnSaveSource.UseVisualStyleBackColor = true;
            this.btnSaveSource.Click += new System.EventHandler(this.btnSaveSource_Click);
            // 
            // btnSetOk
            // 
            this.btnSetOk.Location = new System.Drawing.Point(337, 36);
            this.btnSetOk.Name = "btnSetOk";
            this.btnSetOk.Size = new System.Drawing.Size(40, 23);
            this.btnSetOk.TabIndex = 44;
            this.btnSetOk.Text = "Ok";
            this.btnSetOk.UseVisualStyleBackColor = true;
            this.btnSetOk.Click += new System.EventHandler(this.btnSetOk_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(6, 16);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(74, 23);
            this.btnRemove.TabIndex = 45;
            this.btnRemove.Text = "Удалить";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // frmEditLoc
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(808, 627);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnFish);
            this.Controls.Add(this.btnCreateGrid);
            this.Controls.Add(this.btnLoadFon);
            this.Controls.Add(this.lstBitQual);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtLocName);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.pnlFish);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblCurColor);
            this.Controls.Add(this.lblSetColor);
            this.Controls.Add(this.imgPhoto);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "frmEditLoc";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Локация";
            this.Load += new System.EventHandler(this.frmEditLoc_Load);
            this.Activated += new System.EventHandler(this.frmEditLoc_Activated);
            this.Resize += new System.EventHandler(this.frmEditLoc_Resize);
            this.LocationChanged += new System.EventHandler(this.frmEditLoc_LocationChanged);
            ((System.ComponentModel.ISupportInitialize)(this.imgPhoto)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.pnlFish.ResumeLayout(false);
            this.pnlFish.PerformLayout();
            this.pnlSource.ResumeLayout(false);
            this.pnlSource.PerformLayout();
            this.pnlSet.ResumeLayout(false);
            this.pnlSet.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox imgPhoto;
        private System.Windows.Forms.OpenFileDialog FileDialog1;
        private System.Windows.Forms.Timer timerDrawGrid;
        private System.Windows.Forms.Label lblSetColor;
        private System.Windows.Forms.Label lblCurColor;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioSnag;
        private System.Windows.Forms.RadioButton radioDep;
        private System.Windows.Forms.TextBox txtDepth;
        private System.Windows.Forms.Timer timerDrawBrush;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtMinDep;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtMaxDep;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox lstFilter;
        private System.Windows.Forms.Panel pnlFish;
        private System.Windows.Forms.ComboBox lstEditSize;
        private System.Windows.Forms.TextBox txtEditKolVo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ListBox lstBaseFish;
        private System.Windows.Forms.ListView lstFish;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Label lblValsPerc;
        private System.Windows.Forms.Label lblFishName;
        private System.Windows.Forms.GroupBox pnlSet;
        private System.Windows.Forms.Panel pnlSource;
        private System.Windows.Forms.TextBox txtSource;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtLocName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox lstBitQual;
        private System.Windows.Forms.Button btnLoadFon;
        private System.Windows.Forms.Button btnCreateGrid;
        private System.Windows.Forms.Button btnFish;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSgenDep;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnSource;
        private System.Windows.Forms.Button btnAddFish;
        private System.Windows.Forms.Button btnCloseSource;
        private System.Windows.Forms.Button btnCopyToBuffer;
        private System.Windows.Forms.Button btnSaveSource;
        private System.Windows.Forms.Button btnSetOk;
        private System.Windows.Forms.Button btnRemove;
    }
}
