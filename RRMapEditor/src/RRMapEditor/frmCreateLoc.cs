/*
 * Adds a location to the parent world's current map. The OK handler checks the name and system
 * name, rejects a duplicate system name and a non-numeric bite quality, then places the new icon
 * on a grid. After adding, it clears the text fields, hides the form and calls the parent's
 * RefreshProcessing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RRMapEditor
{
    /// <summary>
    /// Форма новой локации. Создается один раз на водоем и только прячется
    /// </summary>
    public partial class frmCreateLoc : Form
    {
        /// <summary>
        /// Ссылка на родителя
        /// </summary>
        frmMainMenu VarParent;

        public frmCreateLoc(frmMainMenu pParent)
        {
            VarParent = pParent;

            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string Name = txtLocName.Text.Trim();
            string Sys = txtLocSystemName.Text.Trim();
            int BitQual;
            if (Name.Length == 0 || Sys.Length == 0)
            {
                MessageBox.Show("Введите название и системное имя локации!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The system name is the key of LocList, so a duplicate is caught here rather than
            // letting Dictionary.Add throw.
            if (VarParent.MyWorld.CurrentMap.LocList.ContainsKey(Sys))
            {
                MessageBox.Show("Локация с системным именем " + Sys + " уже есть на водоеме!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The combo box is editable, so its text may be anything typed, not only the listed
            // values.
            if (!int.TryParse(lstBitQual.Text, out BitQual))
            {
                MessageBox.Show("Качество клева должно быть числом!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Новые иконки встают в ряд у верхнего края, дальше их перетаскивают
            int Count = VarParent.MyWorld.CurrentMap.LocList.Count;
            // Twelve icons per row, 60 px apart: with 13 locations already, the new icon lands at
            // (20 + 1*60, 20 + 1*60) = (80, 80).
            Point IconCoor = new Point(20 + (Count % 12) * 60, 20 + (Count / 12) * 60);
            VarParent.MyWorld.CurrentMap.LocList.Add(Sys, new WorldMapClass.MapClass.LocationClass(Name, Sys, IconCoor, BitQual));

            // The same instance is reused, so the text fields are cleared for the next location;
            // the quality combo keeps its last value.
            txtLocName.Text = "";
            txtLocSystemName.Text = "";
            Hide();
            VarParent.RefreshProcessing();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Hide();
        }

        private void frmCreateLoc_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Окно нужно редактору водоема снова, поэтому не закрываем, а прячем
            if (e.CloseReason == CloseReason.UserClosing)
            {
                // Only a user close is cancelled; other close reasons, such as application exit,
                // let the form close normally.
                e.Cancel = true;
                Hide();
            }
        }
    }
}
