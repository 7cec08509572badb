/*
 * Creates a new water body in the parent's world. The constructor fills the price, level, rating
 * and description fields from a MapClass built with empty names, so the user starts from its
 * defaults. OK validates the input, registers the map under its system name, makes it current,
 * applies the parameters through SetMap and calls InitTools with the map name. Both buttons clear
 * the parent's CrMap reference and dispose the form, so each use needs a new instance.
 */
using System;
using System.Windows.Forms;

namespace RRMapEditor
{
    /// <summary>
    /// Форма создания нового водоема
    /// </summary>
    public partial class frmCreateMap : Form
    {
        /// <summary>
        /// Ссылка на родителя
        /// </summary>
        frmMainMenu VarParent;

        public frmCreateMap(frmMainMenu pParent)
        {
            VarParent = pParent;

            InitializeComponent();

            // Параметры по умолчанию берем у нового водоема
            WorldMapClass.MapClass Def = new WorldMapClass.MapClass("", "");
            txtDayPrice.Text = Def.DayPrice.ToString();
            txtHousePrice.Text = Def.HousePrice.ToString();
            txtLevel.Text = Def.LevelNeed.ToString();
            txtRating.Text = Def.Rating.ToString();
            txtDesc.Text = Def.MapDescription;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            int DayPrice, HousePrice, Level, Rating;
            // Names are checked after trimming, so a name of only spaces counts as empty.
            if (txtName.Text.Trim().Length == 0 || txtSystemName.Text.Trim().Length == 0)
            {
                MessageBox.Show("Введите название и системное имя водоема!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Водоем пишется в world_user.txt одной строкой через ':', регионы на карте мира различаются по названию
            if (txtName.Text.Contains(":") || txtDesc.Text.Contains(":"))
            {
                MessageBox.Show("Название и описание водоема не должны содержать символ ':'!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Only the display name is checked against the world map's regions.
            if (VarParent.MyWorld.BaseRegionList.ContainsKey(txtName.Text.Trim()))
            {
                MessageBox.Show("Регион с названием " + txtName.Text.Trim() + " уже есть на карте мира!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // All four fields must parse as integers, for example "12.5" or an empty field fails,
            // and then nothing is created.
            if (!int.TryParse(txtDayPrice.Text, out DayPrice) || !int.TryParse(txtHousePrice.Text, out HousePrice) ||
                !int.TryParse(txtLevel.Text, out Level) || !int.TryParse(txtRating.Text, out Rating))
            {
                MessageBox.Show("Цены, уровень и рейтинг должны быть целыми числами!", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Новый водоем становится текущим
            WorldMapClass.MapClass NewMap = new WorldMapClass.MapClass(txtName.Text.Trim(), txtSystemName.Text.Trim());
            // The map is added and made current before SetMap and InitTools receive its name.
            VarParent.MyWorld.MapList.Add(NewMap.MapSystemName, NewMap);
            VarParent.MyWorld.CurrentMap = NewMap;
            VarParent.MyWorld.SetMap(NewMap.MapName, DayPrice, HousePrice, Level, Rating, txtDesc.Text);

            VarParent.InitTools(NewMap.MapName);

            // The parent's reference is cleared before disposal so it does not keep pointing at a
            // disposed form.
            VarParent.CrMap = null;
            Close();
            Dispose();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel performs the same cleanup as OK without adding anything to the world.
            VarParent.CrMap = null;
            Close();
            Dispose();
        }
    }
}
