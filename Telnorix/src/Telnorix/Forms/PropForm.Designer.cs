namespace Telnorix.Forms
{
    partial class PropForm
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
            this.chkRunAsAdmin = new System.Windows.Forms.CheckBox();
            this.chkAutostartUpdate = new System.Windows.Forms.CheckBox();
            this.chkStartGame = new System.Windows.Forms.CheckBox();
            this.chkAutoClose = new System.Windows.Forms.CheckBox();
            this.chkWarnDLSize = new System.Windows.Forms.CheckBox();
            this.grpProxy = new System.Windows.Forms.GroupBox();
            this.lblProxyType = new System.Windows.Forms.Label();
            this.cmbProxyType = new System.Windows.Forms.ComboBox();
            this.lblProxyAdress = new System.Windows.Forms.Label();
            this.txtProxyAdress = new System.Windows.Forms.TextBox();
            this.lblProxyPort = new System.Windows.Forms.Label();
            this.numProxyPort = new System.Windows.Forms.NumericUpDown();
            this.lblProxyUser = new System.Windows.Forms.Label();
            this.txtProxyUser = new System.Windows.Forms.TextBox();
            this.lblProxyPass = new System.Windows.Forms.Label();
            this.txtProxyPass = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpProxy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numProxyPort)).BeginInit();
            this.SuspendLayout();
            // 
            // chkRunAsAdmin
            // 
            this.chkRunAsAdmin.AutoSize = true;
            this.chkRunAsAdmin.Location = new System.Drawing.Point(12, 12);
            this.chkRunAsAdmin.Name = "chkRunAsAdmin";
            this.chkRunAsAdmin.TabIndex = 0;
            this.chkRunAsAdmin.Text = "Запускать с правами администратора";
            this.chkRunAsAdmin.UseVisualStyleBackColor = true;
            // 
            // chkAutostartUpdate
            // 
            this.chkAutostartUpdate.AutoSize = true;
            this.chkAutostartUpdate.Location = new System.Drawing.Point(12, 35);
            this.chkAutostartUpdate.Name = "chkAutostartUpdate";
            this.chkAutostartUpdate.TabIndex = 1;
            this.chkAutostartUpdate.Text = "Начинать обновление при запуске";
            this.chkAutostartUpdate.UseVisualStyleBackColor = true;
            // 
            // chkStartGame
            // 
            this.chkStartGame.AutoSize = true;
            this.chkStartGame.Location = new System.Drawing.Point(12, 58);
            this.chkStartGame.Name = "chkStartGame";
            this.chkStartGame.TabIndex = 2;
            this.chkStartGame.Text = "Запускать игру после обновления";
            this.chkStartGame.UseVisualStyleBackColor = true;
            // 
            // chkAutoClose
            // 
            this.chkAutoClose.AutoSize = true;
            this.chkAutoClose.Location = new System.Drawing.Point(12, 81);
            this.chkAutoClose.Name = "chkAutoClose";
            this.chkAutoClose.TabIndex = 3;
            this.chkAutoClose.Text = "Закрывать программу после обновления";
            this.chkAutoClose.UseVisualStyleBackColor = true;
            // 
            // chkWarnDLSize
            // 
            this.chkWarnDLSize.AutoSize = true;
            this.chkWarnDLSize.Location = new System.Drawing.Point(12, 104);
            this.chkWarnDLSize.Name = "chkWarnDLSize";
            this.chkWarnDLSize.TabIndex = 4;
            this.chkWarnDLSize.Text = "Спрашивать перед загрузкой обновления";
            this.chkWarnDLSize.UseVisualStyleBackColor = true;
            // 
            // grpProxy
            // 
            this.grpProxy.Controls.Add(this.lblProxyType);
            this.grpProxy.Controls.Add(this.cmbProxyType);
            this.grpProxy.Controls.Add(this.lblProxyAdress);
            this.grpProxy.Controls.Add(this.txtProxyAdress);
            this.grpProxy.Controls.Add(this.lblProxyPort);
            this.grpProxy.Controls.Add(this.numProxyPort);
            this.grpProxy.Controls.Add(this.lblProxyUser);
            this.grpProxy.Controls.Add(this.txtProxyUser);
            this.grpProxy.Controls.Add(this.lblProxyPass);
            this.grpProxy.Controls.Add(this.txtProxyPass);
            this.grpProxy.Location = new System.Drawing.Point(12, 130);
            this.grpProxy.Name = "grpProxy";
            this.grpProxy.Size = new System.Drawing.Size(330, 150);
            this.grpProxy.TabIndex = 5;
            this.grpProxy.TabStop = false;
            this.grpProxy.Text = "Прокси-сервер";
            // 
            // lblProxyType
            // 
            this.lblProxyType.AutoSize = true;
            this.lblProxyType.Location = new System.Drawing.Point(8, 25);
            this.lblProxyType.Name = "lblProxyType";
            this.lblProxyType.Text = "Тип";
            // 
            // cmbProxyType
            // 
            this.cmbProxyType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProxyType.Items.AddRange(new object[] {
            "Без прокси",
            "HTTP",
            "SOCKS4",
            "SOCKS4a",
            "SOCKS5",
            "Системные настройки"});
            this.cmbProxyType.Location = new System.Drawing.Point(110, 22);
            this.cmbProxyType.Name = "cmbProxyType";
            this.cmbProxyType.Size = new System.Drawing.Size(205, 20);
            this.cmbProxyType.TabIndex = 6;
            // 
            // lblProxyAdress
            // 
            this.lblProxyAdress.AutoSize = true;
            this.lblProxyAdress.Location = new System.Drawing.Point(8, 50);
            this.lblProxyAdress.Name = "lblProxyAdress";
            this.lblProxyAdress.Text = "Адрес";
            // 
            // txtProxyAdress
            // 
            this.txtProxyAdress.Location = new System.Drawing.Point(110, 47);
            this.txtProxyAdress.Name = "txtProxyAdress";
            this.txtProxyAdress.Size = new System.Drawing.Size(205, 20);
            this.txtProxyAdress.TabIndex = 7;
            // 
            // lblProxyPort
            // 
            this.lblProxyPort.AutoSize = true;
            this.lblProxyPort.Location = new System.Drawing.Point(8, 75);
            this.lblProxyPort.Name = "lblProxyPort";
            this.lblProxyPort.Text = "Порт";
            // 
            // numProxyPort
            // 
            this.numProxyPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numProxyPort.Location = new System.Drawing.Point(110, 72);
            this.numProxyPort.Name = "numProxyPort";
            this.numProxyPort.Size = new System.Drawing.Size(80, 20);
            this.numProxyPort.TabIndex = 8;
            // 
            // lblProxyUser
            // 
            this.lblProxyUser.AutoSize = true;
            this.lblProxyUser.Location = new System.Drawing.Point(8, 100);
            this.lblProxyUser.Name = "lblProxyUser";
            this.lblProxyUser.Text = "Пользователь";
            // 
            // txtProxyUser
            // 
            this.txtProxyUser.Location = new System.Drawing.Point(110, 97);
            this.txtProxyUser.Name = "txtProxyUser";
            this.txtProxyUser.Size = new System.Drawing.Size(205, 20);
            this.txtProxyUser.TabIndex = 9;
            // 
            // lblProxyPass
            // 
            this.lblProxyPass.AutoSize = true;
            this.lblProxyPass.Location = new System.Drawing.Point(8, 125);
            this.lblProxyPass.Name = "lblProxyPass";
            this.lblProxyPass.Text = "Пароль";
            // 
            // txtProxyPass
            // 
            this.txtProxyPass.UseSystemPasswordChar = true;
            this.txtProxyPass.Location = new System.Drawing.Point(110, 122);
            this.txtProxyPass.Name = "txtProxyPass";
            this.txtProxyPass.Size = new System.Drawing.Size(205, 20);
            this.txtProxyPass.TabIndex = 10;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(186, 290);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 11;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(267, 290);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // PropForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(354, 325);
            this.Controls.Add(this.chkRunAsAdmin);
            this.Controls.Add(this.chkAutostartUpdate);
            this.Controls.Add(this.chkStartGame);
            this.Controls.Add(this.chkAutoClose);
            this.Controls.Add(this.chkWarnDLSize);
            this.Controls.Add(this.grpProxy);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PropForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Настройки";
            this.grpProxy.ResumeLayout(false);
            this.grpProxy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numProxyPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkRunAsAdmin;
        private System.Windows.Forms.CheckBox chkAutostartUpdate;
        private System.Windows.Forms.CheckBox chkStartGame;
        private System.Windows.Forms.CheckBox chkAutoClose;
        private System.Windows.Forms.CheckBox chkWarnDLSize;
        private System.Windows.Forms.GroupBox grpProxy;
        private System.Windows.Forms.Label lblProxyType;
        private System.Windows.Forms.ComboBox cmbProxyType;
        private System.Windows.Forms.Label lblProxyAdress;
        private System.Windows.Forms.TextBox txtProxyAdress;
        private System.Windows.Forms.Label lblProxyPort;
        private System.Windows.Forms.NumericUpDown numProxyPort;
        private System.Windows.Forms.Label lblProxyUser;
        private System.Windows.Forms.TextBox txtProxyUser;
        private System.Windows.Forms.Label lblProxyPass;
        private System.Windows.Forms.TextBox txtProxyPass;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
