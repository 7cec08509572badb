/*
 * Exports a lake built in memory into the Data folder beside the test program and checks what is
 * written: the map picture, each location's picture and text, pref.txt and the lake's line in
 * world_user.txt. Dispose deletes the Maps folder and world_user.txt after each test, so every run
 * starts without earlier exports.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RRMapEditor.Tests
{
    public class ExportTests : IDisposable
    {
        readonly string data = Path.Combine(Application.StartupPath, "Data");

        public void Dispose()
        {
            Directory.Delete(Path.Combine(data, "Maps"), true);
            File.Delete(Path.Combine(data, "world_user.txt"));
        }

        [Fact]
        public void ExportWritesTheLakeIntoTheGameDataAndKeepsOneWorldLinePerLake()
        {
            WorldMapClass world = new WorldMapClass();
            // A 2x2 grid at 10,10. Sector 1 gets a snag and sector 3 a depth of 350; the others
            // keep 200.
            WorldMapClass.MapClass.LocationClass loc = WorldTests.AddLocation(world, "Плес", "ples", new Point(10, 10), new Point(60, 40));
            WorldMapClass.MapClass map = world.CurrentMap;
            loc.SectorList[1].Snag = true;
            loc.SectorList[3].Depth = 350;
            world.AddFishToLocation("ples", "Карась");
            world.SetFish("ples", "Карась", 80, 600);
            world.AddFishToLocation("ples", "Щука");
            world.SetFish("ples", "Щука", 100, 400);

            Assert.True(world.ExportMap());

            string dir = Path.Combine(data, "Maps", "zaliv");
            Assert.True(File.Exists(Path.Combine(dir, "map.jpg")));
            Assert.Equal(new Size(800, 500), Image.FromFile(Path.Combine(dir, "ples.jpg")).Size);
            // Lines hold the icon as x:y (AddLocation puts the first icon at 40,60), the bite,
            // then the grid as columns:rows:corner. One depth:snag line follows per sector in list
            // order, then each fish by system name with its middle and percent numbers.
            Assert.Equal(new[] { "name:Плес", "system:ples", "icon:40:60", "bite:80", "grid:2:2:10:10",
                "sector:200:0", "sector:200:1", "sector:200:0", "sector:350:0", "fish:karas:600:80", "fish:schuka:400:100" },
                File.ReadAllLines(Path.Combine(dir, "ples.txt")));
            string[] pref = File.ReadAllLines(Path.Combine(dir, "pref.txt"));
            // Nine lines, each naming all eight listed lures followed by a colon, and each
            // containing Крючок.
            Assert.Equal(9, pref.Length);
            Assert.All(pref, line => Assert.Equal(new[] { 8, 0 }, new[] {
                new[] { "Вертушка Aglia 2", "Вертушка Long 3", "Колебалка Атом", "Колебалка Байкал", "Воблер Минноу 60", "Воблер Крэнк 50", "Твистер белый 5 см", "Твистер желтый 7 см" }.Count(b => line.Contains(b + ":")),
                line.Contains("Крючок") ? 1 : 0 }));
            // The lake's line begins with system name, name and icon corner 300:150. Exporting
            // again after the icon moves rewrites this line instead of adding one, and a new
            // WorldMapClass reads the moved icon back.
            Assert.Equal(new[] { "zaliv:Тихий залив:300:150:500::5:1:200000" }, File.ReadAllLines(Path.Combine(data, "world_user.txt")));
            Assert.Equal(WorldMapClass.TypeMapEnum.UserType, world.BaseRegionList["Тихий залив"].MapType);
            Assert.Equal(new Point(300, 150), world.BaseRegionList["Тихий залив"].IconCoor);

            map.IconCoor = new Point(320, 160);
            Assert.True(world.ExportMap());
            Assert.Equal(new[] { "zaliv:Тихий залив:320:160:500::5:1:200000" }, File.ReadAllLines(Path.Combine(data, "world_user.txt")));
            Assert.Equal(new Point(320, 160), new WorldMapClass().BaseRegionList["Тихий залив"].IconCoor);
        }
    }
}
