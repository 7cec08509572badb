/*
 * Checks the world model without windows: loading the fish and region bases, location grids and
 * sectors, a save-and-load round trip of a whole lake, and the Alfa reader's formats. AddLocation
 * is a shared builder, also used by ExportTests. It makes a lake when none is current, then adds a
 * gridded location. The assembly attribute below runs test classes one at a time. ExportTests
 * writes world_user.txt into the Data folder that every new WorldMapClass reads, and NotAMap
 * counts through a static field.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using RFLib;
using RRMapEditor;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RRMapEditor.Tests
{
    public class WorldTests
    {
        [Fact]
        public void WorldLoadsTheFishAndRegionBasesBesideTheProgram()
        {
            WorldMapClass world = new WorldMapClass();

            // Compared as a sequence, so the order of the keys counts as well.
            Assert.Equal(new[] { "Карась", "Плотва", "Окунь", "Красноперка", "Лещ", "Щука", "Судак", "Жерех", "Карп" }, world.BaseFishList.Keys);
            Assert.Equal("schuka", world.BaseFishList["Щука"].FishSystemName);
            // User lakes read from world_user.txt are filtered out here; only OfficialType regions
            // remain.
            Assert.Equal(new[] { "ozero", "reka", "prud" },
                world.BaseRegionList.Values.Where(m => m.MapType == WorldMapClass.TypeMapEnum.OfficialType).Select(m => m.MapSystemName));
            WorldMapClass.MapClass reka = world.BaseRegionList["Река Ока"];
            Assert.Equal(new Point(380, 200), reka.IconCoor);
            Assert.Equal(800, reka.DayPrice);
            Assert.Equal(350000, reka.HousePrice);
        }

        /// <summary>
        /// The first call makes lake zaliv with an 800x500 photo and icon at 300,150, and registers
        /// it in MapList. Each new location's icon sits 60 pixels right of the previous one, first
        /// at 40,60 and the second at 100,60. Each location gets bite 80 and an 800x500 photo
        /// before CreateGridInLoc lays a grid of size at top.
        /// </summary>
        internal static WorldMapClass.MapClass.LocationClass AddLocation(WorldMapClass world, string name, string sys, Point top, Point size)
        {
            if (world.CurrentMap == null)
            {
                world.CurrentMap = new WorldMapClass.MapClass("Тихий залив", "zaliv") { MapPhoto = new Bitmap(800, 500), IconCoor = new Point(300, 150) };
                world.MapList.Add("zaliv", world.CurrentMap);
            }
            WorldMapClass.MapClass.LocationClass loc = new WorldMapClass.MapClass.LocationClass(name, sys, new Point(40 + 60 * world.CurrentMap.LocList.Count, 60), 80) { LocPhoto = new Bitmap(800, 500) };
            world.CurrentMap.LocList.Add(sys, loc);
            world.CreateGridInLoc(sys, top, size);
            return loc;
        }

        [Fact]
        public void LocationGridHoldsTheSetSectorsTheGeneratedDepthsAndItsMovedCorner()
        {
            WorldMapClass world = new WorldMapClass();
            WorldMapClass.MapClass.LocationClass loc = AddLocation(world, "Плес", "ples", new Point(10, 10), new Point(95, 65));
            // A 95x65 area at 10,10 becomes 3x3 sectors.
            Assert.Equal(new Point(3, 3), loc.LocDimension);

            // 45,35 hits the middle sector, index 4. 100,70 hits the last one, index 8, which only
            // gets the snag. 101,35 falls just outside the grid and changes nothing.
            world.SetSector("ples", 350, false, new Point(45, 35));
            world.SetSector("ples", 0, true, new Point(100, 70));
            world.SetSector("ples", 500, false, new Point(101, 35));
            Assert.Equal(new[] { 200, 200, 200, 200, 350, 200, 200, 200, 200 }, loc.SectorList.Select(s => s.Depth));
            Assert.Equal(new[] { 8 }, Enumerable.Range(0, 9).Where(i => loc.SectorList[i].Snag));

            // Depths are generated between 100 and 300. The first three sectors get the maximum,
            // and every sector stays in range.
            world.GenDepthMap("ples", 100, 300, 5);
            Assert.Equal(new[] { 300, 300, 300 }, loc.SectorList.Take(3).Select(s => s.Depth));
            Assert.All(loc.SectorList, s => Assert.InRange(s.Depth, 100, 300));

            // 200,150 is taken as given. 790,0 would push the grid past the photo's right edge, so
            // it is pulled back to 710,3.
            Assert.True(world.LocGridMove("ples", new Point(200, 150)));
            Assert.Equal(new Point(200, 150), loc.CoorTop);
            Assert.True(world.LocGridMove("ples", new Point(790, 0)));
            Assert.Equal(new Point(710, 3), loc.CoorTop);
        }

        [Fact]
        public void SavedLakeLoadsBackTheSame()
        {
            WorldMapClass world = new WorldMapClass();
            AddLocation(world, "Плес", "ples", new Point(10, 10), new Point(60, 40));
            AddLocation(world, "Яма", "yama", new Point(100, 200), new Point(90, 20));
            ((Bitmap)world.CurrentMap.MapPhoto).SetPixel(5, 5, Color.Red);
            world.SetSector("ples", 350, false, new Point(45, 35));
            world.SetSector("yama", 0, true, new Point(150, 210));
            world.AddFishToLocation("ples", "Карась");
            world.SetFish("ples", "Карась", 80, 600);
            world.AddFishToLocation("yama", "Щука");
            // Flattens the current map and every location, with its sectors (a star marks a snag)
            // and fish, so one string comparison covers the whole round trip.
            Func<WorldMapClass, string> describe = w => string.Join("|", new[] { w.CurrentMap.MapName, w.CurrentMap.MapSystemName, w.CurrentMap.IconCoor.ToString(),
                w.CurrentMap.MapPhoto.Size.ToString(), ((Bitmap)w.CurrentMap.MapPhoto).GetPixel(5, 5).Name }.Concat(w.CurrentMap.LocList.Values.Select(l =>
                string.Join(" ", l.LocName, l.LocSystemName, l.LocIconCoor, l.BitQuality, l.LocPhoto.Size, l.LocDimension, l.CoorTop,
                    string.Join(",", l.SectorList.Select(s => s.Depth + (s.Snag ? "*" : ""))), string.Join(",", l.FishList.Values.Select(f => f.FishName + ":" + f.FishPerc + ":" + f.FishSize))))));
            string file = Path.GetTempFileName();

            WorldMapClass loaded = new WorldMapClass();
            // Saving and loading must both succeed without showing any box.
            Assert.Empty(Telnorix.Tests.MessageBoxes.Answered(() => Assert.True(world.SaveMap(file) && loaded.LoadMap(file))));
            File.Delete(file);

            Assert.Equal(describe(world), describe(loaded));
            Assert.Same(loaded.CurrentMap, loaded.MapList["zaliv"]);

            // a file holding something else than a map: nothing of it is made, the map stays
            using (FileStream fs = File.Create(file))
                new BinaryFormatter().Serialize(fs, new NotAMap());
            // The load is refused with one box and returns false, leaving loaded's map as it was.
            Assert.Single(Telnorix.Tests.MessageBoxes.Answered(() => Assert.False(loaded.LoadMap(file))));
            File.Delete(file);
            // Made still at 0 shows that no NotAMap object was built from the file.
            Assert.Equal(0, NotAMap.Made);
            Assert.Equal(describe(world), describe(loaded));
        }

        /// <summary>
        /// BinaryFormatter calls OnDeserialization once the object graph holding the instance is
        /// built, so Made counts completed deserializations.
        /// </summary>
        [Serializable]
        class NotAMap : IDeserializationCallback
        {
            public static int Made;

            public void OnDeserialization(object sender)
            {
                Made++;
            }
        }

        /// <summary>
        /// Makes a temp file whose first byte selects the Alfa format and whose remaining bytes are
        /// the body.
        /// </summary>
        static string Write(byte type, byte[] body)
        {
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, new[] { type }.Concat(body).ToArray());
            return file;
        }

        /// <summary>
        /// Reads through Alfa to the end, checks that the reader reports end of stream, deletes the
        /// file, and splits on '\n'. An empty result gives no lines, whereas splitting an empty
        /// string would give one empty line.
        /// </summary>
        static string[] ReadAll(string file)
        {
            Alfa reader = new Alfa();
            reader.Open(file);
            string all = reader.ReadToEnd();
            Assert.True(reader.EndOfStream);
            File.Delete(file);
            return all.Length == 0 ? new string[0] : all.Split('\n');
        }

        [Fact]
        public void AlfaReadsTheFourFormatTypesAndRefusesOthers()
        {
            // Two lines in UTF-8, with Cyrillic letters and a trailing $, which every accepted
            // format must return unchanged.
            byte[] text = Encoding.UTF8.GetBytes("Title:karas\nName:Карась$");
            string[] expected = { "Title:karas", "Name:Карась$" };

            // type 2: 16-byte key, 16-byte IV, AES ciphertext
            byte[] key = Enumerable.Range(1, 16).Select(i => (byte)i).ToArray();
            byte[] iv = Enumerable.Range(100, 16).Select(i => (byte)i).ToArray();
            byte[] cipher;
            // Uses the platform's Rijndael defaults: 128-bit block, CBC and PKCS7 padding. The
            // reader must decrypt with the same settings.
            using (RijndaelManaged aes = new RijndaelManaged())
                cipher = aes.CreateEncryptor(key, iv).TransformFinalBlock(text, 0, text.Length);
            Assert.Equal(expected, ReadAll(Write(2, key.Concat(iv).Concat(cipher).ToArray())));

            // type 4: a 320-byte table giving each character's six bits, then the text in those characters ('{' pads)
            const string alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
            // Each alphabet character's code indexes the table, and its slot holds that
            // character's position. The body is therefore Base64 with '=' padding written as '{'.
            byte[] table = new byte[320];
            for (int i = 0; i < alphabet.Length; i++)
                table[alphabet[i]] = (byte)i;
            byte[] coded = Encoding.ASCII.GetBytes(Convert.ToBase64String(text).Replace('=', '{'));
            Assert.Equal(expected, ReadAll(Write(4, table.Concat(coded).ToArray())));

            // Type 1 is the text as it stands. Type 0 reads as nothing, and type 3 is refused when
            // opened.
            Assert.Equal(expected, ReadAll(Write(1, text)));
            Assert.Empty(ReadAll(Write(0, text)));
            Assert.Throws<InvalidDataException>(() => new Alfa().Open(Write(3, text)));
        }
    }
}
