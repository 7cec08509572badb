/*
 * Shows the current map's photo and lets the user drag location icons and open their editors.
 * Mouse down asks the world which location is under the cursor, remembers its system name and grab
 * offset, and calls StartRefresh. Mouse move drags that icon through LocIconMove and switches the
 * cursor over icons, and mouse up clears the drag and calls EndRefresh. Drawing always goes
 * through the world's PrintMap onto the picture box. Double-clicking an icon activates that
 * location's open editor, or makes a reserve copy and opens a new one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RRMapEditor
{
    /// <summary>
    /// Окно редактора водоема: фото водоема и иконки локаций
    /// </summary>
    public partial class frmEditMap : Form
    {
        /// <summary>
        /// Ссылка на родителя
        /// </summary>
        frmMainMenu VarParent;

        // Системное имя перемещаемой локации (пусто - перемещения нет)
        string VarMoveLoc = string.Empty;

        // Смещение курсора от угла иконки при перетаскивании
        Point VarMoveOffset;

        public frmEditMap(frmMainMenu pParent)
        {
            VarParent = pParent;

            InitializeComponent();
        }

        /// <summary>
        /// Передаем фото водоема
        /// </summary>
        public void SetParam(Image pPhoto)
        {
            imgPhoto.BackgroundImage = pPhoto;
        }

        /// <summary>
        /// Печатаем графику
        /// </summary>
        public void PrintMap()
        {
            VarParent.MyWorld.PrintMap(imgPhoto);
        }

        private void btnLoadFon_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog starts in the program folder and lists only .jpg files.
                FileDialog1.InitialDirectory = Application.StartupPath + "\\";
                FileDialog1.Filter = "Файлы изображений(*.JPG)|*.jpg";
                if (FileDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    // The photo becomes both the picture box background and the current map's
                    // MapPhoto.
                    Image Photo = Image.FromFile(FileDialog1.FileName);
                    imgPhoto.BackgroundImage = Photo;
                    VarParent.MyWorld.CurrentMap.MapPhoto = Photo;
                    PrintMap();
                }
            }
            catch (Exception E)
            {
                // Any failure, such as an unreadable file, is shown as a message, and the previous
                // photo stays.
                MessageBox.Show(E.Message);
            }
        }

        private void btnAddLoc_Click(object sender, EventArgs e)
        {
            // CrLoc is one shared instance that is shown again each time instead of being created
            // anew.
            VarParent.CrLoc.Show();
            // Под Mono спрятанное и снова показанное окно остается под окном водоема, поэтому поднимаем его явно
            VarParent.CrLoc.SendToBack();
            VarParent.CrLoc.BringToFront();
            VarParent.CrLoc.Activate();
        }

        private void imgPhoto_MouseDown(object sender, MouseEventArgs e)
        {
            // An empty result means no location was hit; the map is redrawn either way.
            string Sys = VarParent.MyWorld.SelectLocation(e.Location);
            if (Sys.Length > 0)
            {
                // Иконка тянется за курсором с той же точки, за которую ее взяли
                Point Icon = VarParent.MyWorld.CurrentMap.LocList[Sys].LocIconCoor;
                // With the icon at (100, 40) and a click at (110, 55), the offset is (10, 15);
                // moving the mouse to (200, 100) then puts the icon at (190, 85).
                VarMoveOffset = new Point(e.X - Icon.X, e.Y - Icon.Y);
                VarMoveLoc = Sys;
                VarParent.StartRefresh();
            }
            PrintMap();
        }

        private void imgPhoto_MouseMove(object sender, MouseEventArgs e)
        {
            if (VarMoveLoc.Length > 0)
            {
                VarParent.MyWorld.LocIconMove(VarMoveLoc, new Point(e.X - VarMoveOffset.X, e.Y - VarMoveOffset.Y));
            }

            // The cursor is assigned only when it differs, so it is not reset on every mouse move.
            if (VarParent.MyWorld.LocIcoSearch(e.Location).Length > 0)
            {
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
            // Clearing the name ends the drag, so later moves only update the cursor.
            VarMoveLoc = string.Empty;
            VarParent.EndRefresh();
            PrintMap();
        }

        /// <summary>
        /// Двойной клик по иконке открывает редактор локации
        /// </summary>
        private void imgPhoto_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            string Sys = VarParent.MyWorld.LocIcoSearch(e.Location);
            if (Sys.Length == 0)
            {
                return;
            }

            frmEditLoc EditLoc;
            // EditLocList is keyed by system name, so each location has at most one open editor.
            if (VarParent.EditLocList.TryGetValue(Sys, out EditLoc))
            {
                EditLoc.Activate();
                return;
            }

            // Резервная копия для кнопки "Отмена" редактора локации
            VarParent.MyWorld.CreateReserveCopy(Sys);
            WorldMapClass.MapClass.LocationClass Loc = VarParent.MyWorld.CurrentMap.LocList[Sys];
            EditLoc = new frmEditLoc(VarParent, Sys);
            // The editor opens as an MDI child of the main form.
            EditLoc.MdiParent = VarParent;
            EditLoc.Text = "Локация - " + Loc.LocName;
            EditLoc.SetParam(VarParent.MyWorld.GetLocPhoto(Sys), VarParent.MyWorld.GridColor, VarParent.MyWorld.DefDepth, Loc.LocName, Loc.BitQuality);
            // Registering the editor makes the next double-click on this icon activate it rather
            // than open a second one.
            VarParent.EditLocList.Add(Sys, EditLoc);
            EditLoc.Show();
        }

        private void frmEditMap_Paint(object sender, PaintEventArgs e)
        {
            // Each repaint of the form redraws the photo and icons through the world.
            PrintMap();
        }
    }
}
