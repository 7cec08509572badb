/*
 * A dialog that shows a region map over a background picture and, in edit mode, lets the user drag
 * a map icon to mark a water body's location and then export the map. The constructor sets the
 * mode and loads the background. All drawing is handed to the parent's MyWorld.PrintRegion, which
 * runs on form paint, on timer ticks during a drag, and on mouse release. Each path that closes
 * the form first clears the parent's Region reference.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RRMapEditor
{
    public class frmRegion : Form
    {
        /// <summary>
        /// Ссылка на родителя
        /// </summary>
        private frmMainMenu VarParent;

        // Режим наблюдения или редактирования
        private bool IsReadOnly;

        // Происходит сейчас перемещение иконки или нет
        bool IsIcoMove;
        private System.ComponentModel.IContainer components = null;
        private PictureBox imgPhoto;
        private Label lblDesc;
        /// <summary>
        /// Runs only while an icon is being dragged, redrawing every 50 ms.
        /// </summary>
        private Timer timerDraw;
        private Button btnNo;
        private Button btnYes;

        /// <summary>
        /// Конструктор
        /// </summary>
        public frmRegion(frmMainMenu pParent, bool pReadOnly)
        {
            // Сохраняем ссылку на родителя
            VarParent = pParent;

            // сохраняем значения глобальных переменных
            IsReadOnly = pReadOnly;

            // Обязательная инициализация визуальных элементов
            InitializeComponent();

            // Загружаем изображение фона
            LoadFon();

            // Если режим только для чтения ...
            if (IsReadOnly)
            {
                // In read-only mode one button just closes the form and the cancel button is
                // hidden.
                btnYes.Text = "Закрыть";
                btnNo.Visible = false;
                lblDesc.Text = "";
            }
            // или режим редактирования
            else
            {
                lblDesc.Text = "Укажите расположение водоема";
                btnYes.Text = "Экспортировать";
                btnNo.Visible = true;
            }

            // Иконка не перемещается по умолчанию
            IsIcoMove = false;
        }

        /// <summary>
        /// Процедура загружает изображение фонового изображения
        /// учитывая, что картинки лежат в каталоге Images/Reg
        /// </summary>
        private void LoadFon()
        {
            try
            {
                // The path is built from the startup folder. If loading fails, a message is shown
                // and the form still opens without a background.
                imgPhoto.BackgroundImage = Image.FromFile(Application.StartupPath + "/Images/Reg/podmoskovie.jpg");

            }
            catch (Exception e)
            {
                MessageBox.Show("Ошибка загрузки фона. " + e.Message, "Ошибка", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        private void lblYes_Click(object sender, EventArgs e)
        {
            // Пусто
        }

        private void lblNo_Click(object sender, EventArgs e)
        {
            // Пусто
        }

        private void imgPhoto_Click(object sender, EventArgs e)
        {
            // Пусто        
        }

        private void imgPhoto_Paint(object sender, PaintEventArgs e)
        {
            // Пусто            
        }

        /// <summary>
        /// Процедура выводит графику на фоновое поле области
        /// </summary>
        private void PrintGraph()
        {
            // The read-only flag is passed through so the world drawing can match the current
            // mode.
            VarParent.MyWorld.PrintRegion(imgPhoto, IsReadOnly);
        }

        private void frmRegion_Paint(object sender, PaintEventArgs e)
        {
            PrintGraph();
        }

        private void timerDraw_Tick(object sender, EventArgs e)
        {
            PrintGraph();
        }

        private void imgPhoto_MouseDown(object sender, MouseEventArgs e)
        {
            // No drag can start in read-only mode, so IsIcoMove stays false there.
            if (!IsReadOnly)
            {
                if (VarParent.MyWorld.MapIcoSearch(new Point(e.X, e.Y)))
                {
                    IsIcoMove = true;
                    // The move handler only updates the position, so the timer provides redraws
                    // while dragging.
                    timerDraw.Enabled = true;
                }

            }
        }

        private void imgPhoto_MouseMove(object sender, MouseEventArgs e)
        {
            if (IsIcoMove)
                VarParent.MyWorld.MapIconMove(new Point(e.X, e.Y));

            // Cursor feedback runs in both modes, including read-only, because MapIcoSearch is
            // called regardless of IsReadOnly.
            if (VarParent.MyWorld.MapIcoSearch(new Point(e.X, e.Y)))
            {
                // The checks keep the cursor from being reassigned on every move event.
                if (imgPhoto.Cursor != Cursors.Hand)
                    imgPhoto.Cursor = Cursors.Hand;
            }
            else
            {
                if (imgPhoto.Cursor != Cursors.Default)
                    imgPhoto.Cursor = Cursors.Default;
            }
        }

        private void imgPhoto_MouseUp(object sender, MouseEventArgs e)
        {
            // Stops the drag and the timer, then draws once more so the icon's final position is
            // painted.
            IsIcoMove = false;
            timerDraw.Enabled = false;
            PrintGraph();
        }

        #region Визуальные события
        private void btnYes_Click(object sender, EventArgs e)
        {
            // Если режим только для чтения
            if (IsReadOnly)
            {
                // The parent's Region is cleared before closing so it no longer points to this
                // disposed form.
                VarParent.Region = null;
                Close();
                Dispose();
                
            }
            else
            {
                // If the export fails, the form stays open and nothing else is shown here.
                if (VarParent.MyWorld.ExportMap())
                {
                    MessageBox.Show("Водоем успешно экспортирован в игру!", "Операция выполнена", 
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    VarParent.Region = null;
                    Close();
                    Dispose();
                }
            }
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            VarParent.Region = null;
            Close();
            Dispose();
        }
        #endregion

        #region Designer stuff
        protected override void Dispose(bool disposing)
        {
            // The timer was created with components as its container, so it is disposed here along
            // with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imgPhoto = new System.Windows.Forms.PictureBox();
            this.lblDesc = new System.Windows.Forms.Label();
            this.timerDraw = new System.Windows.Forms.Timer(this.components);
            this.btnNo = new System.Windows.Forms.Button();
            this.btnYes = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.imgPhoto)).BeginInit();
            this.SuspendLayout();
            // 
            // imgPhoto
            // 
            this.imgPhoto.BackColor = System.Drawing.Color.White;
            this.imgPhoto.Location = new System.Drawing.Point(1, 1);
            this.imgPhoto.Name = "imgPhoto";
            this.imgPhoto.Size = new System.Drawing.Size(640, 383);
            this.imgPhoto.TabIndex = 0;
            this.imgPhoto.TabStop = false;
            this.imgPhoto.MouseMove += new System.Windows.Forms.MouseEventHandler(this.imgPhoto_MouseMove);
            this.imgPhoto.Click += new System.EventHandler(this.imgPhoto_Click);
            this.imgPhoto.MouseDown += new System.Windows.Forms.MouseEventHandler(this.imgPhoto_MouseDown);
            this.imgPhoto.Paint += new System.Windows.Forms.PaintEventHandler(this.imgPhoto_Paint);
            this.imgPhoto.MouseUp += new System.Windows.Forms.MouseEventHandler(this.imgPhoto_MouseUp);
            // 
            // lblDesc
            // 
            this.lblDesc.AutoSize = true;
            this.lblDesc.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblDesc.Location = new System.Drawing.Point(12, 387);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(41, 15);
            this.lblDesc.TabIndex = 17;
            this.lblDesc.Text = "label1";
            // 
            // timerDraw
            // 
            this.timerDraw.Interval = 50;
            this.timerDraw.Tick += new System.EventHandler(this.timerDraw_Tick);
            // 
            // btnNo
            // 
            this.btnNo.Location = new System.Drawing.Point(392, 416);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(105, 23);
            this.btnNo.TabIndex = 22;
            this.btnNo.Text = "Отмена";
            this.btnNo.UseVisualStyleBackColor = true;
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // btnYes
            // 
            this.btnYes.Location = new System.Drawing.Point(530, 416);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(108, 23);
            this.btnYes.TabIndex = 21;
            this.btnYes.Text = "Закрыть";
            this.btnYes.UseVisualStyleBackColor = true;
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // frmRegion
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(643, 443);
            this.ControlBox = false;
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.imgPhoto);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "frmRegion";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Карта мира";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmRegion_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.imgPhoto)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

            #endregion

        }
    }
}
