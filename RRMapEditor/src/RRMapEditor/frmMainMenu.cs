using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RRMapEditor
{
    /// <summary>
    /// Форма главного меню
    /// </summary>
    public partial class frmMainMenu : Form
    {
        #region Поля

        /// <summary>
        /// Карта мира
        /// </summary>
        public WorldMapClass MyWorld;

        /// <summary>
        /// Начата работа в редакторе
        /// </summary>
        public bool NowWorking;

        /// <summary>
        /// Идет редактирование
        /// </summary>
        public bool NowEdit;

        /// <summary>
        /// Окно создания карты
        /// </summary>
        public frmCreateMap CrMap;

        /// <summary>
        /// Окно редактора карты
        /// </summary>
        public frmEditMap EditMap;

        /// <summary>
        /// Текущее окно редактирования локации
        /// </summary>
        public frmEditLoc EditLoc;

        /// <summary>
        /// Окно создания локации
        /// </summary>
        public frmCreateLoc CrLoc;

        /// <summary>
        /// Окно карты мира
        /// </summary>
        public frmRegion Region;

        /// <summary>
        /// Окно "о программе"
        /// </summary>
        public frmAbout AboutAppl;

        /// <summary>
        /// Окна редактирования локаций
        /// </summary>
        public Dictionary<string, frmEditLoc> EditLocList;

        /// <summary>
        /// Файл сохранения текущей карты
        /// </summary>
        public string CurSaveFile;

        /// <summary>
        /// Сохранено перед выходом
        /// </summary>
        public bool SavedBeforeExit;

        #endregion
        //[]---------------[]
        #region Класс

        /// <summary>
        /// Конструктор
        /// </summary>
        public frmMainMenu()
        {
            InitializeComponent();

            // Создаем карту мира
            MyWorld = new WorldMapClass();

            // Начало работы в редакторе
            NowWorking = false;

            // Нет редактирования
            NowEdit = false;

            // Нет карты
            CrMap = null;

            // Нет окна редактора
            EditMap = null;

            // Нет окна "о программе"
            AboutAppl = null;

            // Нет файда сохранения, в который будет записываться карта
            CurSaveFile = String.Empty;

            // Список локаций на карте
            EditLocList = new Dictionary<string, frmEditLoc>();

            // нет указателя на локациyю
            EditLoc = null;

            // Нельзя сохранить файл
            menuSave.Enabled    = false;
            // Nothing can be saved or exported until a map has been created or loaded.
            menuSaveAs.Enabled  = false;
            menuExport.Enabled  = false;

            // Не сохранено перед выходом
            SavedBeforeExit = false;

            // Нет указателя на карту мира
            Region = null;
        }

        #endregion
        //[]---------------[]
        #region Обработка событий

        /// <summary>
        /// Новая карта водоема
        /// </summary>
        private void menuNewMap_Click(object sender, EventArgs e)
        {
            try
            {
                if (NowEdit)
                {
                    DialogResult IRes = MessageBox.Show("Вы хотите сохранить текущую карту?", "Сохранение", MessageBoxButtons.YesNo);

                    // DialogResult is compared by its enum name in lower case, so DialogResult.Yes
                    // becomes "yes". The same pattern is used for "ok" and "cancel" below.
                    if (IRes.ToString().ToLower() == "yes")
                    {
                        // This prompt has only Yes and No, so creating a new map cannot be
                        // cancelled here. Answering No drops unsaved changes.
                        menuSave_Click(null, EventArgs.Empty);
                    }
                }

                // Close the editors of the current map before the creation window opens, so
                // nothing is left over from the old map.
                RemoveTools();

                // A new map has no file yet, so its first save asks for one.
                CurSaveFile = String.Empty;

                CrMap = new frmCreateMap(this);
                CrMap.MdiParent = this;
                CrMap.Show();
                // The editor counts as started once the creation window is shown. The map data is
                // cleared only after that.
                NowWorking = true;

                // Очищаем переменные
                MyWorld.ClearMaps();

            }
            catch (Exception ex)
            {
                MessageBox.Show("Ошибка инициализации редактора! " + ex.Message, "Ошибка",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Инициализировать панели инструментов
        /// </summary>
        public void InitTools(string pMapCaption)
        {
            // Включаем флаг редактирования
            NowEdit = true;

            // Окно редактора
            EditMap = new frmEditMap(this);
            // InitTools reads MyWorld.CurrentMap, so a current map must exist before it is called.
            EditMap.MdiParent = this;
            // Окно новой локации
            CrLoc = new frmCreateLoc(this);
            CrLoc.MdiParent = this;

            // Сохранять карту теперь можно
            menuSave.Enabled = true;
            // Save, Save As and Export become available only once an editor is open. RemoveTools
            // turns them off again.
            menuSaveAs.Enabled = true;
            menuExport.Enabled = true;

            // Заголовок окна редактора
            EditMap.Text = "Водоем - " + pMapCaption;

            // Передаем указатель на кординаты фотографии
            EditMap.SetParam(MyWorld.CurrentMap.MapPhoto);
            EditMap.Show();

            // Таймер перерисовки
            TimerRefresh.Enabled = true;
        }

        /// <summary>
        /// Удаляет панели инструментов
        /// </summary>
        public void RemoveTools()
        {
            // Отключаем таймер перерисовки
            TimerRefresh.Enabled = false;

            // Выключаем флаг редактирования
            NowEdit = false;

            // Закрываем формы редактирования
            if (EditMap != null)
            {
                EditMap.Close();
                EditMap.Dispose();
                EditMap = null;
            }

            // Карта мира
            if (Region != null)
            {
                Region.Close();
                Region.Dispose();
            }

            // Закрываем окна редактирования локаций
            foreach (frmEditLoc Tl in EditLocList.Values)
            {
                // Отключаем все таймеры
                Tl.StopAllTimers();

                Tl.Close();
                Tl.Dispose();
            }
            EditLocList.Clear();
            EditLoc = null;

            // Закрываем данные для создания карты
            if (CrMap != null)
            {
                CrMap.Close();
                CrMap.Dispose();
                // CrMap is reset to null so the next call does not close it again.
                CrMap = null;
            }

            // Новая локация
            CrLoc = null;

            // Сохранять карту теперь нельзя
            menuSave.Enabled = false;
            menuSaveAs.Enabled = false;
            menuExport.Enabled = false;
        }

        /// <summary>
        /// Обновление вида
        /// </summary>
        public void RefreshProcessing()
        {
            // Обновляем размеры окна редактирвания
            if (EditMap != null)
            {
                // Redrawing happens only while an editor window exists. Otherwise the refresh does
                // nothing.
                EditMap.PrintMap();
            }
        }

        /// <summary>
        /// Если окно редактирования выделено обновляем ее
        /// </summary>
        private void frmMainMenu_Activated(object sender, EventArgs e)
        {
            // Activating the main window redraws the map and the graph of the current location.
            RefreshProcessing();

            // Перерисовываем график
            if (EditLoc != null)
            {
                EditLoc.PrintGraph();
            }
        }

        private void frmMainMenu_Resize(object sender, EventArgs e)
        {
            // Обновляем отрисовку
            if (this.WindowState == FormWindowState.Maximized)
            {
                // Maximizing schedules that one delayed redraw, which gives the child windows time
                // to take their new size before drawing.
                TimerRefresh.Enabled = true;
            }
        }

        private void frmMainMenu_MdiChildActivate(object sender, EventArgs e)
        {
            // Обновляем отрисовку
            RefreshProcessing();
        }

        /// <summary>
        /// Перерисовать графику
        /// </summary>
        private void TimerRefresh_Tick(object sender, EventArgs e)
        {
            // Обновляем отрисовку
            RefreshProcessing();

            // Перерисовываем график
            if (EditLoc != null)
            {
                EditLoc.PrintGraph();
            }

            // TimerRefresh fires once. It turns itself off after the first tick, so enabling it
            // gives one redraw about 200 ms later.
            TimerRefresh.Enabled = false;
        }

        /// <summary>
        /// Обновить маркеры на локации
        /// </summary>
        private void TimerRefreshCicle_Tick(object sender, EventArgs e)
        {
            // Обновляем отрисовку
            RefreshProcessing();
        }

        /// <summary>
        /// Включить зацикленую отрисовку панели рыболова
        /// </summary>
        public void StartRefresh()
        {
            // TimerRefreshCicle keeps running until EndRefresh is called. At 50 ms it redraws
            // about 20 times a second.
            TimerRefreshCicle.Enabled = true;
        }

        /// <summary>
        /// Остановить отрисовку
        /// </summary>
        public void EndRefresh()
        {
            TimerRefreshCicle.Enabled = false;
        }

        private void frmMainMenu_Load(object sender, EventArgs e)
        {
            
        }

        private void frmMainMenu_MouseUp(object sender, MouseEventArgs e)
        {
            
        }

        /// <summary>
        /// Выход из приложения
        /// </summary>
        private void menuExit_Click(object sender, EventArgs e)
        {
            if (NowEdit)
            {
                DialogResult IRes = MessageBox.Show("Вы хотите сохранить текущую карту?", "Сохранение", MessageBoxButtons.YesNoCancel);

                if (IRes.ToString().ToLower() == "yes")
                {
                    menuSave_Click(null, EventArgs.Empty);
                }

                // Cancel aborts the exit. No falls through and exits without saving.
                if (IRes.ToString().ToLower() == "cancel")
                {
                    return;
                }

                // The flag is set before Application.Exit so that FormClosed does not ask about
                // saving a second time.
                SavedBeforeExit = true;
                Application.Exit();
            }
            else
            {
                SavedBeforeExit = true;
                Application.Exit();
            }
        }

        /// <summary>
        /// Сохранить карту
        /// </summary>
        private void menuSave_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty CurSaveFile means no file has been chosen yet, so the user is asked for
                // a path. After that, saves go straight to the stored file.
                if (CurSaveFile.Length == 0)
                {
                    saveFileDialog1.Title = "Сохранить карту";
                    // Saves are suggested in the Editor_Save folder under the program's own
                    // folder.
                    saveFileDialog1.InitialDirectory = Application.StartupPath + "\\Editor_Save\\";                         // стартовый путь
                    saveFileDialog1.FileName = MyWorld.CurrentMap.MapName + ".rfm";
                    saveFileDialog1.Filter = "Файлы сохранений(*.RFM)|*.rfm";
                    DialogResult DRes = saveFileDialog1.ShowDialog();
                    if (DRes.ToString().ToLower() == "ok")
                    {
                        if (!MyWorld.SaveMap(saveFileDialog1.FileName))
                        {
                            MessageBox.Show("Ошибка сохранения карты!");
                        }
                        else
                        {
                            // The path is kept only after a successful save, so a failed first
                            // save asks for a path again next time.
                            CurSaveFile = saveFileDialog1.FileName;
                        }
                    }
                }
                else
                {
                    if (!MyWorld.SaveMap(CurSaveFile))
                    {
                        // Ошибка сохранения
                        MessageBox.Show("Ошибка сохранения карты!");
                    }
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show("Ошибка подготовки к сохранению." + e1.Message);
            }
        }

        /// <summary>
        /// Сохранить карту как
        /// </summary>
        private void menuSaveAs_Click(object sender, EventArgs e)
        {
            try
            {
                saveFileDialog1.Title = "Сохранить карту";
                saveFileDialog1.InitialDirectory = Application.StartupPath + "\\Editor_Save\\";                         // стартовый путь
                saveFileDialog1.FileName = MyWorld.CurrentMap.MapName + ".rfm";
                saveFileDialog1.Filter = "Файлы сохранений(*.RFM)|*.rfm";
                DialogResult DRes = saveFileDialog1.ShowDialog();
                if (DRes.ToString().ToLower() == "ok")
                {
                    if (!MyWorld.SaveMap(saveFileDialog1.FileName))
                    {
                        MessageBox.Show("Ошибка сохранения карты!");
                    }
                    else
                    {
                        // Save As replaces the stored path, so later plain saves write to the new
                        // file.
                        CurSaveFile = saveFileDialog1.FileName;
                    }
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show("Ошибка подготовки к сохранению." + e1.Message);
            }
        }

        /// <summary>
        /// Спросить о сохранении карты перед выходом
        /// </summary>
        private void frmMainMenu_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The prompt appears only when the window is closed some way other than the Exit menu,
            // and only while a map is being edited.
            if (!SavedBeforeExit && NowEdit)
            {
                DialogResult IRes = MessageBox.Show("Вы хотите сохранить текущую карту?", "Сохранение", MessageBoxButtons.YesNo);

                if (IRes.ToString().ToLower() == "yes")
                {
                    // The save runs while the form is closing, so a save dialog can still appear
                    // at this point.
                    menuSave_Click(null, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Загрузить карту
        /// </summary>
        private void menuLoad_Click(object sender, EventArgs e)
        {
            try
            {
                // Сохраняем
                if (!SavedBeforeExit && NowEdit)
                {
                    DialogResult IRes = MessageBox.Show("Вы хотите сохранить текущую карту?", "Сохранение", MessageBoxButtons.YesNoCancel);

                    if (IRes.ToString().ToLower() == "yes")
                    {
                        menuSave_Click(null, EventArgs.Empty);
                    }

                    // Cancel leaves the current map and its windows as they are.
                    if (IRes.ToString().ToLower() == "cancel")
                    {
                        return;
                    }
                }

                // Устанавливаем параметры для хндлера
                openFileDialog1.InitialDirectory = Application.StartupPath + "\\Editor_Save\\";            // стартовый путь
                openFileDialog1.Filter = "Файлы сохранений(*.RFM)|*.rfm";                                    // допустимые расширения
                openFileDialog1.Title = "Выберите файл для загрузки.";                                      //заголовок
                // This clears the designer default name, so the dialog opens with an empty file
                // box.
                openFileDialog1.FileName = "";

                //диалог выбора файла
                DialogResult DRes = openFileDialog1.ShowDialog(this);
                if (DRes.ToString().ToLower() == "ok")
                {
                    //если выбрали и нажали кнопку Ок так же загружаем файл
                    if (MyWorld.LoadMap(openFileDialog1.FileName))
                    {
                        // The old windows are removed only after the load succeeded. A failed load
                        // leaves the current editing session open.
                        RemoveTools();

                        // The path is stored before InitTools so that Save writes back to the
                        // loaded file without asking.
                        CurSaveFile = openFileDialog1.FileName;

                        InitTools(MyWorld.CurrentMap.MapName);
                    }
                    else
                    {
                        MessageBox.Show("Ошибка загрузки карты. Возможно вы пытаетесь загрузить карту, созданную в редакторе старой версии.");
                    }
                }
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
        }

        /// <summary>
        /// Отобразить карту мира
        /// </summary>
        private void картаМираToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Удаляем, если уже есть
                if (Region != null)
                {
                    // Only one world map window is kept at a time.
                    Region.Close();
                    Region.Dispose();
                }

                // Загружаем от изменений
                Region = new frmRegion(this, true);
                Region.MdiParent = this;
                Region.Show();
            }
            catch (Exception e1)
            {
                MessageBox.Show("Ошибка отображения карты мира. " + e1.Message, "Ошибка",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Экспорт одной карты(вырезаем ее из мира и обрамляем локации)
        /// </summary>
        private void menuExport_Click(object sender, EventArgs e)
        {
            try
            {
                // Удаляем, если уже есть
                if (Region != null)
                {
                    Region.Close();
                    Region.Dispose();
                }

                // Загружаем от изменений
                Region = new frmRegion(this, false);
                Region.MdiParent = this;
                Region.Show();
            }
            catch (Exception e1)
            {
                MessageBox.Show("Ошибка отображения карты мира. " + e1.Message, "Ошибка",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Помощь по редактору
        /// </summary>
        private void menuHelp_Click(object sender, EventArgs e)
        {
            try
            {
                // The help page is looked for next to the executable. Any failure to open it is
                // ignored without a message.
                System.Diagnostics.Process.Start(Application.StartupPath + "/Help/editor.html");
            }
            catch
            {
            }
        }

        /// <summary>
        /// О программе.
        /// </summary>
        private void menuAbout_Click(object sender, EventArgs e)
        {
            // Only one About window is kept. A new click closes the old one and shows a fresh one.
            if (AboutAppl != null)
            {
                AboutAppl.Close();
                AboutAppl.Dispose();
            }

            AboutAppl = new frmAbout();
            AboutAppl.Show();
        }

        #endregion
    }
}
