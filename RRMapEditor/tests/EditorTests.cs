/*
 * Drives the map editor's real windows from code. Each test gets a new, shown frmMainMenu, because
 * xUnit builds one class instance per test and disposes it afterwards. Tests click menu items and
 * buttons, type into named controls of the child forms, and replay mouse gestures on picture boxes
 * by calling protected Control handlers through reflection. The helpers must run in the editor's
 * own order: NewLake comes first, AddLocation needs the lake window it opens, and OpenLocation
 * needs a location icon on that window. Steps that show message boxes are wrapped in
 * Telnorix.Tests.MessageBoxes.Answered, and the tests check the world model behind the forms as
 * well as the controls.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RRMapEditor.Tests
{
    /// <summary>
    /// The editor's windows driven as frmMainMenu joins them, on paths that show no message box.
    /// </summary>
    public class EditorTests : IDisposable
    {
        readonly frmMainMenu main = new frmMainMenu();

        public EditorTests()
        {
            main.Show();
        }

        /// <summary>
        /// xUnit calls this after every test, passed or failed, so no main window outlives its
        /// test. The saved flag is raised before the form is disposed.
        /// </summary>
        public void Dispose()
        {
            main.SavedBeforeExit = true;
            main.Dispose();
        }

        /// <summary>
        /// Searches the whole control tree below form, not only its direct children, and takes the
        /// first match. A name with no match throws IndexOutOfRangeException.
        /// </summary>
        static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Raises a mouse event without real input by invoking the protected Control method named
        /// by handler, for example OnMouseDown, in its MouseEventArgs overload. The event is
        /// left-button, at point at, with clicks clicks and no wheel delta. A misspelt handler
        /// makes GetMethod return null, so the call throws.
        /// </summary>
        static void Mouse(Control control, string handler, Point at, int clicks = 1)
        {
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(MouseEventArgs) }, null)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, clicks, at.X, at.Y, 0) });
        }

        /// <summary>
        /// Creates a lake through menuNewMap in the first top-level menu and the form held in
        /// CrMap, with day price 700 and level 3. The result is read back from MyWorld.CurrentMap,
        /// so it is the new lake only if OK was accepted.
        /// </summary>
        WorldMapClass.MapClass NewLake(string name, string sys)
        {
            ((ToolStripMenuItem)main.MainMenuStrip.Items[0]).DropDownItems["menuNewMap"].PerformClick();
            Find<TextBox>(main.CrMap, "txtName").Text = name;
            Find<TextBox>(main.CrMap, "txtSystemName").Text = sys;
            Find<TextBox>(main.CrMap, "txtDayPrice").Text = "700";
            Find<TextBox>(main.CrMap, "txtLevel").Text = "3";
            Find<Button>(main.CrMap, "btnOk").PerformClick();
            return main.MyWorld.CurrentMap;
        }

        /// <summary>
        /// Adds a location through the lake window's btnAddLoc and the form held in CrLoc. Bite
        /// quality 80 is typed as combo text rather than picked from the list. The lookup by system
        /// name throws KeyNotFoundException if the form refused the location.
        /// </summary>
        WorldMapClass.MapClass.LocationClass AddLocation(string name, string sys)
        {
            Find<Button>(main.EditMap, "btnAddLoc").PerformClick();
            Find<TextBox>(main.CrLoc, "txtLocName").Text = name;
            Find<TextBox>(main.CrLoc, "txtLocSystemName").Text = sys;
            Find<ComboBox>(main.CrLoc, "lstBitQual").Text = "80";
            Find<Button>(main.CrLoc, "btnOk").PerformClick();
            return main.MyWorld.CurrentMap.LocList[sys];
        }

        /// <summary>
        /// Double-clicks 5 pixels right of and below the icon's corner, so the point lands on the
        /// icon. Returns the editor the main form files under the location's system name.
        /// </summary>
        frmEditLoc OpenLocation(WorldMapClass.MapClass.LocationClass loc)
        {
            Point at = loc.LocIconCoor + new Size(5, 5);
            Mouse(Find<PictureBox>(main.EditMap, "imgPhoto"), "OnMouseDoubleClick", at, 2);
            return main.EditLocList[loc.LocSystemName];
        }

        [Fact]
        public void NewLakeBecomesTheCurrentMapWithItsParametersAndOpensTheLakeWindow()
        {
            WorldMapClass.MapClass map = NewLake("Тихий залив", "zaliv");

            Assert.Equal("Тихий залив", map.MapName);
            Assert.Equal("zaliv", map.MapSystemName);
            Assert.Equal(700, map.DayPrice);
            Assert.Equal(3, map.LevelNeed);
            // NewLake never types a house price, so 200000 is what a new lake gets without one.
            Assert.Equal(200000, map.HousePrice);
            Assert.Same(map, main.MyWorld.MapList["zaliv"]);
            // After a successful OK the create form is released, and the lake window shows the
            // map's name in its title.
            Assert.Null(main.CrMap);
            Assert.True(main.EditMap.Visible);
            Assert.Equal("Водоем - Тихий залив", main.EditMap.Text);
        }

        [Fact]
        public void NewLakeFormRefusesWhatWorldUserTxtCannotHold()
        {
            ((ToolStripMenuItem)main.MainMenuStrip.Items[0]).DropDownItems["menuNewMap"].PerformClick();
            // Kept so the test can check that a refused OK leaves this same form in place.
            frmCreateMap form = main.CrMap;
            Find<TextBox>(form, "txtSystemName").Text = "zaliv";
            // Both inputs share one system name. The first description holds a colon, the field
            // separator of world_user.txt lines (see ExportTests); the second description is
            // empty.
            foreach (string[] input in new[] { new[] { "Тихий залив", "Глубина: 5 м" }, new[] { "Лесное озеро", "" } })
            {
                Find<TextBox>(form, "txtName").Text = input[0];
                Find<TextBox>(form, "txtDesc").Text = input[1];
                // Each OK must yield exactly one entry, Ошибка, and leave the form open with
                // MapList still empty.
                Assert.Equal(new[] { "Ошибка" }, Telnorix.Tests.MessageBoxes.Answered(Find<Button>(form, "btnOk").PerformClick));
                Assert.Same(form, main.CrMap);
                Assert.Empty(main.MyWorld.MapList);
            }
        }

        [Fact]
        public void LocationAddedThroughItsFormIsDraggedAndOpensOneEditor()
        {
            NewLake("Тихий залив", "zaliv");
            WorldMapClass.MapClass.LocationClass loc = AddLocation("Плес", "ples");
            Assert.Equal("Плес", loc.LocName);
            Assert.Equal(80, loc.BitQuality);
            // The location form is only hidden after OK, unlike the lake form, which is released.
            Assert.False(main.CrLoc.Visible);

            PictureBox lake = Find<PictureBox>(main.EditMap, "imgPhoto");
            Point icon = loc.LocIconCoor;
            // Press 5 pixels inside the icon, move to 105,55 from its corner, then release. The
            // icon must move by the same 100,50, which keeps the 5,5 grab offset, and the dragged
            // location becomes CurLoc.
            Mouse(lake, "OnMouseDown", icon + new Size(5, 5));
            Mouse(lake, "OnMouseMove", icon + new Size(105, 55));
            Mouse(lake, "OnMouseUp", icon + new Size(105, 55));
            Assert.Equal(icon + new Size(100, 50), loc.LocIconCoor);
            Assert.Same(loc, main.MyWorld.CurrentMap.CurLoc);

            // A second double-click on the same icon must return the existing editor rather than
            // open another, so EditLocList holds one entry.
            frmEditLoc editor = OpenLocation(loc);
            Assert.Same(editor, OpenLocation(loc));
            Assert.Single(main.EditLocList);
            Assert.Equal("Плес", Find<TextBox>(editor, "txtLocName").Text);

            // a new lake closes the old lake's windows and forgets them
            main.NowEdit = false;
            NewLake("Пруд", "prud2");
            Assert.Empty(main.EditLocList);
            Assert.True(editor.IsDisposed);
            // Only the location editors go; the lake window the main form holds stays live.
            Assert.False(main.EditMap.IsDisposed);
        }

        [Fact]
        public void FishSourceTextReadsBackAsTheSameFish()
        {
            NewLake("Тихий залив", "zaliv");
            WorldMapClass.MapClass.LocationClass loc = AddLocation("Плес", "ples");
            // SetFish's third argument becomes the percent field and its fourth the middle number,
            // so 80 and 600 show as Карась:600:80%.
            main.MyWorld.AddFishToLocation("ples", "Карась");
            main.MyWorld.SetFish("ples", "Карась", 80, 600);
            main.MyWorld.AddFishToLocation("ples", "Щука");
            main.MyWorld.SetFish("ples", "Щука", 100, 400);
            frmEditLoc editor = OpenLocation(loc);

            // Opens the fish panel and then its source view. The generated text joins rows with
            // \r\n in FishList order.
            Find<Button>(editor, "btnFish").PerformClick();
            Find<Button>(editor, "btnSource").PerformClick();
            Assert.Equal("Карась:600:80%\r\nЩука:400:100%", Find<TextBox>(editor, "txtSource").Text);

            // Щука is removed first, so saving the source has to add it back. The source order,
            // Щука first, becomes FishList's order, with the middle number in FishPerc and the
            // percent in FishSize.
            main.MyWorld.RemoveFish("ples", "Щука");
            // Mono's text box ends a line typed with Enter with "\n" alone
            Find<TextBox>(editor, "txtSource").Text = "Щука:600:100%\nКарась:400:80%";
            // An accepted source shows no box.
            Assert.Empty(Telnorix.Tests.MessageBoxes.Answered(Find<Button>(editor, "btnSaveSource").PerformClick));
            Assert.Equal(new[] { "Щука 600 100", "Карась 400 80" },
                loc.FishList.Values.Select(f => f.FishName + " " + f.FishPerc + " " + f.FishSize));

            // sorted by name, then built again when the panel opens anew: each row keeps its own units and size
            ListView table = Find<ListView>(editor, "lstFish");
            // OnColumnClick is protected, so the header click on column 0, the names, is raised
            // through reflection.
            typeof(ListView).GetMethod("OnColumnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(table, new object[] { new ColumnClickEventArgs(0) });
            Find<Button>(editor, "btnFish").PerformClick();
            Find<Button>(editor, "btnFish").PerformClick();
            Assert.Equal(new[] { "Карась 400 80", "Щука 600 100" },
                table.Items.Cast<ListViewItem>().Select(r => r.Text + " " + r.SubItems[1].Text + " " + r.SubItems[2].Text));
        }

        [Fact]
        public void GridPlacedByAClickWithoutDragIsOneSectorAndABadDepthPaintsNothing()
        {
            NewLake("Тихий залив", "zaliv");
            WorldMapClass.MapClass.LocationClass loc = AddLocation("Плес", "ples");
            frmEditLoc editor = OpenLocation(loc);
            PictureBox photo = Find<PictureBox>(editor, "imgPhoto");

            // btnCreateGrid starts grid placement. A press and release on the same point, 300,200,
            // with no move still makes a 1x1 grid cornered there.
            Find<Button>(editor, "btnCreateGrid").PerformClick();
            Mouse(photo, "OnMouseDown", new Point(300, 200));
            Mouse(photo, "OnMouseUp", new Point(300, 200));
            Assert.Equal(new Point(1, 1), loc.LocDimension);
            Assert.Equal(new Point(300, 200), loc.CoorTop);

            // With the depth box empty, a press inside the single sector at 310,205 shows exactly
            // one box. The drag after it changes nothing, so the sector keeps DefDepth.
            Find<TextBox>(editor, "txtDepth").Text = "";
            Assert.Single(Telnorix.Tests.MessageBoxes.Answered(() => Mouse(photo, "OnMouseDown", new Point(310, 205))));
            Mouse(photo, "OnMouseMove", new Point(312, 207));
            Mouse(photo, "OnMouseUp", new Point(312, 207));
            Assert.Equal(main.MyWorld.DefDepth, loc.SectorList.Single().Depth);
        }

        [Fact]
        public void SaveOfANewLakeAsksForItsFileInsteadOfWritingOverThePreviousLake()
        {
            NewLake("Тихий залив", "zaliv");
            string file = System.IO.Path.GetTempFileName();
            // The first lake is written directly through the world, and its file becomes the main
            // form's current save file.
            Assert.True(main.MyWorld.SaveMap(file));
            main.CurSaveFile = file;
            byte[] saved = System.IO.File.ReadAllBytes(file);

            main.NowEdit = false;
            NewLake("Пруд", "prud2");
            ToolStripItem save = ((ToolStripMenuItem)main.MainMenuStrip.Items[0]).DropDownItems["menuSave"];
            // Saving the second lake must yield one entry, Сохранить карту, and leave the first
            // lake's file byte for byte as it was.
            Assert.Equal(new[] { "Сохранить карту" }, Telnorix.Tests.MessageBoxes.Answered(save.PerformClick));
            Assert.Equal(saved, System.IO.File.ReadAllBytes(file));
            System.IO.File.Delete(file);
        }
    }
}
