/*
 * Edits one map location: a grid drawn over a background picture, depths and snags painted with a
 * mouse brush, generated depths, and the location's fish list. Each edit goes straight to the
 * parent's MyWorld under the location's system name, and the picture is redrawn by asking the
 * world to print the location into imgPhoto. Mouse handling runs on the IsReadyCreateGrid,
 * IsMoveBrush and IsMoveGrid flags: a press starts a mode, a move continues it, and a release ends
 * it, while two 50 ms timers redraw during drags. The fish panel rebuilds its lists from the world
 * after each change and keeps the units left of 1000, which caps the edited count. Save writes the
 * name and bite quality, Cancel restores the location from the world's reserve copy, and both
 * unregister the form from the parent before closing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RRMapEditor
{
    public partial class frmEditLoc : Form
    {
        /// <summary>
        /// Owning main-menu form; through it the editor reaches MyWorld, the registry of open
        /// editors and the active-editor slot.
        /// </summary>
        frmMainMenu VarParent;
        /// <summary>
        /// System name of the edited location, used as the key in every world call.
        /// </summary>
        string VarSystemNameLoc = "";

        #region Процедуры и функции

        /// <summary>
        /// Stores the parent and the location's system name before building the controls, then
        /// resets the mouse-mode flags, grid points, remaining fish units and chosen fish names.
        /// </summary>
        public frmEditLoc(frmMainMenu pParent, 
                                    string pSystemLocName)
        {
            VarParent = pParent;
            VarSystemNameLoc = pSystemLocName;

            InitializeComponent();

            IsReadyCreateGrid = false;
            StartPointGrid = new Point(0, 0);
            EndPointGrid = new Point(0, 0);
            IsMoveBrush = false;
            IsMoveGrid = false;
            VarOstatokForFish = 0;

            VarCurFishBaseName = string.Empty;
            VarCurFishName = string.Empty;
        }   

        private void lblLoadFon_Click(object sender, EventArgs e)
        {

        }

        private void lblCancel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs on every change of the form's position, so the parent's refresh can run many times
        /// during one drag of the window.
        /// </summary>
        private void frmEditLoc_LocationChanged(object sender, EventArgs e)
        {
            VarParent.RefreshProcessing();
        }

        private void lblCreateGrid_Click(object sender, EventArgs e)
        {

        }

        private void imgPhoto_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The press picks one of three modes in this order: grid creation when that mode is armed,
        /// grid dragging when the world accepts the point as a grid handle, and otherwise painting
        /// with the brush.
        /// </summary>
        private void imgPhoto_MouseDown(object sender, MouseEventArgs e)
        {
            if (IsReadyCreateGrid)
            {
                int tmp_X = e.X;
                int tmp_Y = e.Y;
                
                //Подкласс граничных условий
                {
                    // Keeps the start corner at least 3 pixels from the left and top edges; a
                    // press at (1, 10) starts the grid at (3, 10).
                    if (tmp_X < 3) { tmp_X = 3; }
                    if (tmp_Y < 3) { tmp_Y = 3; }
                }

                StartPointGrid = new Point(tmp_X, tmp_Y);
                // The size is reset, so the timer's first rectangle has zero width and height
                // until the mouse moves.
                EndPointGrid = new Point(0, 0);
                timerDrawGrid.Enabled = true;
            }
            else
            {
                // CheckCoorMove decides from the world's data whether the point grabs the grid;
                // the same test drives the hand cursor in MouseMove.
                if (VarParent.MyWorld.CheckCoorMove(VarSystemNameLoc,
                                                    new Point(e.X,
                                                    e.Y)))
                {
                    IsMoveGrid = true;
                    timerDrawBrush.Enabled = true;
                }
                else
                {
                    //Кисть
                    //1. Устанавливаем в точке корягу
                    if (radioSnag.Checked)
                    {
                        // A snag is set with depth 0 and the flag true, and only on the press:
                        // MouseMove paints depth only, so dragging with the snag option leaves a
                        // single snag.
                        VarParent.MyWorld.SetSector(VarSystemNameLoc, 
                                                    0, 
                                                    true,
                                                    new Point(e.X,
                                                    e.Y));
                    }

                    //2. Устанавливаем в точке глубину
                    if (radioDep.Checked)
                    {
                        // A depth that is not a number paints nothing, and the brush does not start.
                        int VarDepth;
                        if (!Int32.TryParse(txtDepth.Text, out VarDepth))
                        {
                            MessageBox.Show("Данные были введены не верно!");
                            return;
                        }
                        VarParent.MyWorld.SetSector(VarSystemNameLoc, 
                                                    VarDepth,
                                                    false,
                                                    new Point(e.X, e.Y));
                    }
                    //Конец

                    PrintGraph();
                    // The brush drag lasts until MouseUp; meanwhile the brush timer redraws the
                    // picture every 50 ms.
                    IsMoveBrush = true;
                    timerDrawBrush.Enabled = true;
                }
            }
        }

        private void imgPhoto_MouseMove(object sender, MouseEventArgs e)
        {
            if (IsReadyCreateGrid)
            {
                int tmp_X = e.X;
                int tmp_Y = e.Y;
                int r_X = 0;
                int r_Y = 0;

                //Подкласс граничных условий
                {
                    // Clamps the pointer to the 800 by 500 picture, that is to at most 799 and
                    // 499.
                    if (tmp_X > 799) { tmp_X = 799; }
                    if (tmp_Y > 499) { tmp_Y = 499; }
                }

                // EndPointGrid holds a width and height measured from the start corner, not a
                // second corner, and DrawRectangle and CreateGridInLoc receive it in that form.
                // With the start at (100, 50) and the pointer at (900, 600), clamping gives (799,
                // 499) and a size of 699 by 449.
                r_X = tmp_X - StartPointGrid.X;
                r_Y = tmp_Y - StartPointGrid.Y;

                //Подкласс граничных условий
                {
                    // A pointer left of or above the start gives a size of 0 in that direction, so
                    // the grid can only be drawn down and to the right.
                    if (r_Y < 0) { r_Y = 0; }
                    if (r_X < 0) { r_X = 0; }
                    if (r_Y > 500) { r_Y = 500; }
                    if (r_X > 800) { r_X = 800; }
                }

                EndPointGrid = new Point(r_X,r_Y);
            }
            else
            {
                // During a brush drag only depth is painted, at each point the pointer passes, and
                // the depth text is parsed again on every move.
                if (IsMoveBrush)
                {
                    //Глубина
                    if (radioDep.Checked)
                    {
                        VarParent.MyWorld.SetSector(VarSystemNameLoc, 
                                                    Int32.Parse(txtDepth.Text),
                                                    false,
                                                    new Point(e.X, e.Y));
                    }
                }
                else
                {
                    if (IsMoveGrid)
                    {
                        // Passes the current pointer position to the world, which moves the grid;
                        // the brush timer supplies the redraw.
                        VarParent.MyWorld.LocGridMove(VarSystemNameLoc, 
                                                      new Point(e.X, e.Y));
                    }
                    else
                    {
                        //Здесь тест на отображение перемещений
                        if (VarParent.MyWorld.CheckCoorMove(VarSystemNameLoc,
                                                            new Point(e.X,
                                                            e.Y)))
                        {
                            // The cursor is set only when it differs, so hovering does not
                            // reassign it on every move.
                            if (imgPhoto.Cursor != Cursors.Hand)
                            {
                                imgPhoto.Cursor = Cursors.Hand;
                            }
                        }
                        else
                        {
                            if (imgPhoto.Cursor != Cursors.Default)
                            {
                                imgPhoto.Cursor = Cursors.Default;
                            }
                        }
                    }
                }
            }
        }

        private void imgPhoto_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing ends grid creation: the world builds the grid from the start corner and
            // size, the mode, cross cursor and red button are switched off, and the picture is
            // cleared of the rubber-band rectangle before the location is drawn.
            if (IsReadyCreateGrid)
            {
                VarParent.MyWorld.CreateGridInLoc(VarSystemNameLoc,
                                                  StartPointGrid,
                                                  EndPointGrid);

                IsReadyCreateGrid = false;
                this.Cursor = Cursors.Default;
                btnCreateGrid.ForeColor = Color.Black;
                timerDrawGrid.Enabled = false;
                imgPhoto.Refresh();

                VarParent.MyWorld.PrintLocation(VarSystemNameLoc, imgPhoto);
            }

            // A brush or grid drag ends on release, whatever mode the press started.
            IsMoveBrush = false;
            timerDrawBrush.Enabled = false;

            IsMoveGrid = false;
            PrintGraph();
        }

        private void timerDrawGrid_Tick(object sender, EventArgs e)
        {
            // Refresh repaints the picture and erases the last rectangle; the new one is drawn on
            // a temporary Graphics and is not kept, so the next Refresh or paint removes it.
            imgPhoto.Refresh();

            using (Graphics VarGraphics = imgPhoto.CreateGraphics())
            using (Pen VarPen = new Pen(Brushes.LawnGreen, 2f))
            {
                VarGraphics.DrawRectangle(VarPen,
                                          (float)StartPointGrid.X, 
                                          (float)StartPointGrid.Y,
                                          (float)EndPointGrid.X,
                                          (float)EndPointGrid.Y);
            }
        }

        //Задание начальных параметров при старте программы
        public void SetParam(Image pPhoto, 
                             Color pColorGrid, 
                             int pDepth, 
                             string pNormalName, int pBitQ)
        {
            // Fills the background picture, grid colour swatch, brush depth, name and bite quality
            // from the caller's values; an exception while setting them is shown in a message box,
            // and the remaining values are skipped.
            try
            {
                imgPhoto.BackgroundImage = pPhoto;

                lblCurColor.BackColor = pColorGrid;
                txtDepth.Text = pDepth.ToString();
                txtLocName.Text = pNormalName;
                // Sets the combo's text rather than a selected index, so a value outside its list
                // of 100 down to 5 is still shown.
                lstBitQual.Text = pBitQ.ToString();
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        private void frmEditLoc_Activated(object sender, EventArgs e)
        {
            // Each activation makes this location the world's current one and registers the form
            // as the parent's active editor before redrawing, so switching between open editors
            // retargets the world.
            VarParent.MyWorld.SetCurLocation(VarSystemNameLoc);
            VarParent.EditLoc = this;
            PrintGraph();
        }

        //Печатаем графику
        public void PrintGraph()
        {
            // The world does all the drawing; this form only supplies the target picture box.
            VarParent.MyWorld.PrintLocation(VarSystemNameLoc, imgPhoto);
        }

        private void frmEditLoc_Resize(object sender, EventArgs e)
        {
        }

        private void lblSetColor_Click(object sender, EventArgs e)
        {
            // The result is compared by its lower-cased name, so only OK applies the colour;
            // Cancel leaves the swatch and the grid colour unchanged.
            DialogResult dr = colorDialog1.ShowDialog(this);
            string tmpres = dr.ToString().ToLower();
            if (tmpres == "ok")
            {
                Color tmpclr = colorDialog1.Color;
                lblCurColor.BackColor = tmpclr;

                // The colour is stored on the world object, and the redraw shows it at once.
                VarParent.MyWorld.GridColor = tmpclr;
                PrintGraph();
            }
        }

        private void lblSave_Click(object sender, EventArgs e)
        {

        }

        private void lblCurColor_Click(object sender, EventArgs e)
        {
            // Clicking the swatch opens the same dialog as the colour link and applies the choice
            // the same way.
            DialogResult dr = colorDialog1.ShowDialog(this);
            string tmpres = dr.ToString().ToLower();
            if(tmpres=="ok")
            {
                Color tmpclr = colorDialog1.Color;
                lblCurColor.BackColor = tmpclr;

                VarParent.MyWorld.GridColor = tmpclr;
                PrintGraph();
            }
        }

        private void timerDrawBrush_Tick(object sender, EventArgs e)
        {
            // Runs every 50 ms while a brush or grid drag is on, so painted depths and the moved
            // grid show during the drag.
            PrintGraph();
        }

        private void frmEditLoc_Load(object sender, EventArgs e)
        {
            
        }

        private void lstFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        private void lblSgenDep_Click(object sender, EventArgs e)
        {
            
        }

        private void lblEditFish_Click(object sender, EventArgs e)
        {
        }

        //Процедура переобновления информации по рыбам
        private void ViewCurFIsh()
        {
            // Rebuilds both fish lists from the world's dictionary of the location's fish, keyed
            // by fish name, and recomputes the unit totals; SortFish receives the dictionary
            // before the rows are filled.
            Dictionary<string, WorldMapClass.MapClass.LocationClass.FishClass> tmp = VarParent.MyWorld.GetFishList(VarSystemNameLoc);
            WorldMapClass.SortFish(tmp);
            if (tmp != null)
            {
                lstFish.Items.Clear();
                int KolVo = 0;
                foreach (WorldMapClass.MapClass.LocationClass.FishClass tmp_Val in tmp.Values)
                {
                    // The row that Add returns is filled: with name sorting on, the list puts a new row in its
                    // sorted place, not at the end.
                    ListViewItem VarItem = lstFish.Items.Add(tmp_Val.FishName);
                    VarItem.SubItems.Add(tmp_Val.FishPerc.ToString());
                    VarItem.SubItems.Add(tmp_Val.FishSize.ToString());
                    // FishPerc is the unit count shown in the second column, and the sum over all
                    // rows is checked against the limit of 1000.
                    KolVo += tmp_Val.FishPerc;
                }
                if (lstFish.Items.Count > 0)
                {
                    // Only focus is set on the first row; no row is selected.
                    lstFish.Items[0].Focused = true;
                }

                lstBaseFish.Items.Clear();

                // The base list shows only the fish the location lacks: with base fish A, B and C
                // and location fish B, it lists A and C.
                foreach (WorldMapClass.MapClass.LocationClass.FishClass tmp_Val in VarParent.MyWorld.BaseFishList.Values)
                {
                    WorldMapClass.MapClass.LocationClass.FishClass tmp_r;
                    if (!tmp.TryGetValue(tmp_Val.FishName, out tmp_r))
                    {
                        lstBaseFish.Items.Add(tmp_Val.FishName);
                    }
                }

                if (lstBaseFish.Items.Count > 0)
                {
                    // Selecting the first entry raises lstBaseFish_SelectedIndexChanged, which
                    // shows the add button and records the fish to add.
                    lstBaseFish.SetSelected(0, true);
                }


                lblValsPerc.Text ="Суммарное кол-во едениц: " + KolVo.ToString() + " из 1000";
                // The total shows black under 1000 units and red at 1000 or more.
                if (KolVo < 1000)
                {
                    lblValsPerc.ForeColor = Color.Black;
                }
                else
                {
                    lblValsPerc.ForeColor = Color.Red;
                }

                // Name order uses the list's own ascending sort; the other orders switch list
                // sorting off, so rows keep the order in which they were added.
                if (WorldMapClass.VarTypeSortFish == WorldMapClass.TypeFishSortEnum.NameSort)
                {
                    lstFish.Sorting = SortOrder.Ascending;
                }

                // Units still free for this location: with 850 used it is 150, and it goes
                // negative when the location already holds more than 1000.
                VarOstatokForFish = 1000 - KolVo;
            }
        }

        //Процедура вывода рыбы исходным текстом (строки "имя:количество:размер%")
        private void ViewSourceFIsh()
        {
            // Builds one line per fish from its name, units and size with a percent sign, joined
            // by CR LF; a fish with 120 units at 95% gives name:120:95%. A null list leaves the
            // text as it was.
            Dictionary<string, WorldMapClass.MapClass.LocationClass.FishClass> tmp = VarParent.MyWorld.GetFishList(VarSystemNameLoc);
            if (tmp != null)
            {
                List<string> lines = new List<string>();
                foreach (WorldMapClass.MapClass.LocationClass.FishClass tmp_Val in tmp.Values)
                {
                    lines.Add(tmp_Val.FishName + ":" + tmp_Val.FishPerc.ToString() + ":" + tmp_Val.FishSize.ToString() + "%");
                }
                txtSource.Text = String.Join("\r\n", lines.ToArray());
            }
        }

        private void lblExit_Click(object sender, EventArgs e)
        {
        }

        private void lstFish_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A change with no focused row (the list cleared while rebuilt) picks no fish.
            if (lstFish.FocusedItem == null)
            {
                return;
            }
            // The edit panel is shown and the source panel hidden, so only one of the two is on
            // screen.
            ShowButtons();
            pnlSource.Visible = false;
            VarCurFishName = lstFish.FocusedItem.Text;
            lblFishName.Text = VarCurFishName;
            Dictionary<string, WorldMapClass.MapClass.LocationClass.FishClass> tmp = VarParent.MyWorld.GetFishList(VarSystemNameLoc);
            if (tmp != null)
            {
                WorldMapClass.MapClass.LocationClass.FishClass tmp_r;
                // The row's text is the lookup key; a row whose fish is no longer in the world
                // hides the edit panel.
                if (tmp.TryGetValue(VarCurFishName, out tmp_r))
                {
                    txtEditKolVo.Text = tmp_r.FishPerc.ToString();
                    // The size gets its percent sign back so it matches the entries of the size
                    // list.
                    lstEditSize.Text = tmp_r.FishSize.ToString() + "%";
                }
                else
                {
                    HideButtons();
                }
            }
        }

        private void lstBaseFish_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstBaseFish.SelectedIndex >= 0)
            {
                // Any selection in the base list reveals the add button and records the fish that
                // btnAddFish_Click will add.
                btnAddFish.Visible = true;
                VarCurFishBaseName =lstBaseFish.Text;
            }
        }

        private void lblAddFish_Click(object sender, EventArgs e)
        {
        }

        private void lstFish_Leave(object sender, EventArgs e)
        {
        }

        private void lstFish_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            
        }

        private void lblSetOk_Click(object sender, EventArgs e)
        {
            
        }

        private void txtEditKolVo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The cap is the free units plus the units the edited fish holds now, because its
                // own units go back to the pool. With 150 free and the fish at 120, the cap is
                // 270, and typing 300 turns the text into 270.
                int tmp = VarOstatokForFish + VarParent.MyWorld.GetFishKolVo(VarSystemNameLoc, VarCurFishName);
                if (int.Parse(txtEditKolVo.Text) > tmp)
                {
                    // Setting Text raises this handler again, but the new value equals the cap, so
                    // it stops there. Text that is not a number throws, and the empty catch leaves
                    // it in place.
                    txtEditKolVo.Text = tmp.ToString();
                }
            }
            catch
            {

            }
        }

        private void HideButtons()
        {
            // pnlSet holds the remove button, count box, size list and Ok button for the chosen
            // fish.
            pnlSet.Visible = false;
        }

        private void ShowButtons()
        {
            pnlSet.Visible = true;
        }

        private void lstFish_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // List sorting is switched off first so the world's count and size orders are not
            // re-sorted by name; ViewCurFIsh switches it back on for the name column.
            lstFish.Sorting = SortOrder.None;
            // e.Column is an int compared through its string form: 0 is name, 1 is units, 2 is
            // size, and any other column keeps the current sort type.
            if (e.Column.ToString() == "0")
            {
                WorldMapClass.VarTypeSortFish = WorldMapClass.TypeFishSortEnum.NameSort;
            }
            else if (e.Column.ToString() == "1") 
            {
                WorldMapClass.VarTypeSortFish = WorldMapClass.TypeFishSortEnum.PercSort;
            }
            else if (e.Column.ToString() == "2") 
            {
                WorldMapClass.VarTypeSortFish = WorldMapClass.TypeFishSortEnum.SizeSort;
            }
            
            // The edit panel is hidden because the rebuilt list has no chosen row.
            ViewCurFIsh();
            HideButtons();
        }

        private void lblRemove_Click(object sender, EventArgs e)
        {
        }

        private void lblSource_Click(object sender, EventArgs e)
        {
        }

        private void lblCloseSource_Click(object sender, EventArgs e)
        {
        }

        private void lblSaveSource_Click(object sender, EventArgs e)
        {
        }

        private void txtBitQual_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Stops both redraw timers; it is public so it can be called from outside the form.
        /// </summary>
        public void StopAllTimers()
        {
            timerDrawBrush.Enabled = false;
            timerDrawGrid.Enabled = false;
        }

        private void label7_Click(object sender, EventArgs e)
        {

        }

        private void txtSource_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void btnLoadFon_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog opens in the application folder and lists JPG files only.
                FileDialog1.InitialDirectory = Application.StartupPath + "\\";
                FileDialog1.Filter = "Файлы изображений(*.JPG)|*.jpg";
                DialogResult dr = FileDialog1.ShowDialog(this);
                string tmpres = dr.ToString().ToLower();
                if (tmpres == "ok")
                {
                    // The file is read twice: once for the picture's background and once as a
                    // separate image for the world, which receives it only while a current map
                    // exists.
                    imgPhoto.BackgroundImage = Image.FromFile(FileDialog1.FileName);
                    if (VarParent.MyWorld.CurrentMap != null)
                    {
                        VarParent.MyWorld.SetLocPhoto(VarSystemNameLoc, 
                                                      Image.FromFile(FileDialog1.FileName));
                    }
                    
                    PrintGraph();
                    VarParent.RefreshProcessing();
                }
            }
            catch(Exception E)
            {
                MessageBox.Show(E.Message);
            }
        }

        private void btnCreateGrid_Click(object sender, EventArgs e)
        {
            // Toggles grid-creation mode; the cross cursor and red button text mark it as on, and
            // MouseUp on the picture also switches it off once a grid is made.
            if (!IsReadyCreateGrid)
            {
                IsReadyCreateGrid = true;
                this.Cursor = Cursors.Cross;
                btnCreateGrid.ForeColor = Color.Red;
            }
            else
            {
                IsReadyCreateGrid = false;
                this.Cursor = Cursors.Default;
                btnCreateGrid.ForeColor = Color.Black;
            }
        }

        private void btnFish_Click(object sender, EventArgs e)
        {
            if (pnlFish.Visible)
            {
                pnlFish.Visible = false;
            }
            else
            {
                // Opening the panel hides the source view, rebuilds the lists, and hides the edit
                // panel until a fish row is chosen.
                pnlSource.Visible = false;
                ViewCurFIsh();
                pnlFish.Visible = true;
                HideButtons();
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // A bite quality that does not parse stays 0.
            int resint = 0;
            try
            {
                resint = Int32.Parse(lstBitQual.Text);
            }
            catch
            {

            }

            // Name and bite quality are written together only when the name is not empty and the
            // quality is positive; otherwise neither is written, while other edits already made in
            // the world remain.
            if (txtLocName.Text.Length > 0 && resint > 0)
            {
                VarParent.MyWorld.SetLocSettings(VarSystemNameLoc, 
                                                 txtLocName.Text, 
                                                 resint);
            }

            frmEditLoc t;
            // Before closing, the form removes itself from the parent's list of open editors and
            // clears the parent's active editor if it points to this form.
            if(VarParent.EditLocList.TryGetValue(VarSystemNameLoc,out t))
            {
                VarParent.EditLocList.Remove(VarSystemNameLoc);
            }
            if (VarParent.EditLoc == this)
            {
                VarParent.EditLoc = null;
            }

            this.Hide();
            Close();
            base.Dispose();
             
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Asks for confirmation; only OK reverts and closes, and Cancel leaves the editor open
            // with its changes.
            DialogResult dr = MessageBox.Show("Вы хотите отменить изменения?",
                                              "Отменить изменения",
                                              MessageBoxButtons.OKCancel,
                                              MessageBoxIcon.Question);
            string tmpres = dr.ToString().ToLower();
            if (tmpres == "ok")
            {
                // The world restores this location from its reserve copy, and then the same
                // unregistering and closing as in Save follows.
                VarParent.MyWorld.RestoreFromReserveCopy(VarSystemNameLoc);
                frmEditLoc t;
                if (VarParent.EditLocList.TryGetValue(VarSystemNameLoc, out t))
                {
                    VarParent.EditLocList.Remove(VarSystemNameLoc);
                }
                if (VarParent.EditLoc == this)
                {
                    VarParent.EditLoc = null;
                }

                this.Hide();
                Close();
                base.Dispose();
            }
        }

        #endregion

        #region Переменные

        /// <summary>
        /// Armed by btnCreateGrid_Click; while true, mouse press, move and release draw and build a
        /// grid instead of painting.
        /// </summary>
        bool IsReadyCreateGrid = false;
        /// <summary>
        /// True from a brush press until release; MouseMove keeps painting depth while it is set.
        /// </summary>
        bool IsMoveBrush = false;
        /// <summary>
        /// True while the grid is dragged after a press on a point that CheckCoorMove accepts.
        /// </summary>
        bool IsMoveGrid = false;
        /// <summary>
        /// Top-left corner of the grid being drawn, in picture pixels.
        /// </summary>
        Point StartPointGrid = new Point(0, 0);
        /// <summary>
        /// Width and height of the grid being drawn, not its far corner.
        /// </summary>
        Point EndPointGrid = new Point(0, 0);

        #endregion

        private void btnSgenDep_Click(object sender, EventArgs e)
        {
            try
            {
                // A parse failure in the minimum, maximum or filter value, or an exception from
                // GenDepthMap, ends in the same message with no redraw. The defaults are 100 and
                // 300, with filter 5 chosen from 1 to 10.
                VarParent.MyWorld.GenDepthMap(VarSystemNameLoc,
                                              Int32.Parse(txtMinDep.Text),
                                              Int32.Parse(txtMaxDep.Text),
                                              Int32.Parse(lstFilter.Text));
                PrintGraph();
            }
            catch
            {
                MessageBox.Show("Данные были введены не верно!");
            }
        }

        /// <summary>
        /// Units left of the 1000 limit; ViewCurFIsh sets it and txtEditKolVo_TextChanged reads it
        /// to cap the count.
        /// </summary>
        private int VarOstatokForFish = 0;

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Only hides the panel; the add, set and remove buttons have already put the fish
            // changes into the world.
            pnlFish.Visible = false;
        }

        private void pnlFish_Paint(object sender, PaintEventArgs e)
        {

        }

        private void btnSource_Click(object sender, EventArgs e)
        {
            // The text is filled from the world only when the panel opens, so edits in the box
            // last while it stays open.
            if (!pnlSource.Visible)
            {
                HideButtons();
                ViewSourceFIsh();
                pnlSource.Visible = true;
            }
        }

        private void btnAddFish_Click(object sender, EventArgs e)
        {
            // Sorting is switched off in the world and in the list, so after the add the list
            // keeps the world's order.
            WorldMapClass.VarTypeSortFish = WorldMapClass.TypeFishSortEnum.Off;
            lstFish.Sorting = SortOrder.None;

            if (VarParent.MyWorld.AddFishToLocation(VarSystemNameLoc, 
                                                    VarCurFishBaseName))
            {
                pnlSource.Visible = false;
                ViewCurFIsh();
            }
        }

        private void btnCloseSource_Click(object sender, EventArgs e)
        {
            pnlSource.Visible = false;
        }

        private void btnCopyToBuffer_Click(object sender, EventArgs e)
        {
            // Copies the box's current text, including edits not yet saved.
            Clipboard.SetDataObject(txtSource.Text);
        }

        private void btnSaveSource_Click(object sender, EventArgs e)
        {
            // The world parses the text; on failure a message is shown, but either way the lists
            // are rebuilt and the panel closes, and the next opening refills the box from the
            // world.
            if (!VarParent.MyWorld.SetFishFromSource(VarSystemNameLoc, txtSource.Text))
            {
                MessageBox.Show("Исходный текст сформирован не верно!");
            }
            WorldMapClass.VarTypeSortFish = WorldMapClass.TypeFishSortEnum.Off;
            lstFish.Sorting = SortOrder.None;
            ViewCurFIsh();
            pnlSource.Visible = false;
        }

        /// <summary>
        /// Name of the fish chosen in lstFish, set by lstFish_SelectedIndexChanged and used by set
        /// and remove.
        /// </summary>
        private string VarCurFishName = "";
        /// <summary>
        /// Name of the base fish chosen in lstBaseFish, the one btnAddFish_Click adds.
        /// </summary>
        private string VarCurFishBaseName = "";
        private void btnSetOk_Click(object sender, EventArgs e)
        {
            try
            {
                // The percent sign is stripped from the size, so 85% becomes 85, and SetFish
                // receives the size before the units. A value that does not parse throws, and the
                // empty catch leaves everything as it was.
                string tmpfish = lstEditSize.Text.Replace("%", "");
                if (VarParent.MyWorld.SetFish(VarSystemNameLoc, 
                                              VarCurFishName, 
                                              Int32.Parse(tmpfish), 
                                              Int32.Parse(txtEditKolVo.Text)))
                {
                    ViewCurFIsh();
                    HideButtons();
                }
            }
            catch
            {

            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Runs only once a fish has been chosen; a successful removal switches sorting off and
            // rebuilds the lists, so a removed base fish shows again among those that can be
            // added.
            if (VarCurFishName.Length > 0)
            {
                if (VarParent.MyWorld.RemoveFish(VarSystemNameLoc,
                                                 VarCurFishName))
                {
                    WorldMapClass.VarTypeSortFish = WorldMapClass.TypeFishSortEnum.Off;
                    lstFish.Sorting = SortOrder.None;
                    ViewCurFIsh();
                    HideButtons();
                }
            }
        }
    }
}
