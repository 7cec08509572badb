using System;
using System.Drawing;
using System.IO;
using System.Linq;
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

            Assert.Equal(new[] { "Карась", "Плотва", "Окунь", "Красноперка", "Лещ", "Щука", "Судак", "Жерех", "Карп" }, world.BaseFishList.Keys);
            Assert.Equal("schuka", world.BaseFishList["Щука"].FishSystemName);
            Assert.Equal(new[] { "ozero", "reka", "prud" },
                world.BaseRegionList.Values.Where(m => m.MapType == WorldMapClass.TypeMapEnum.OfficialType).Select(m => m.MapSystemName));
            WorldMapClass.MapClass reka = world.BaseRegionList["Река Ока"];
            Assert.Equal(new Point(380, 200), reka.IconCoor);
            Assert.Equal(800, reka.DayPrice);
            Assert.Equal(350000, reka.HousePrice);
        }

        static string Write(byte type, byte[] body)
        {
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, new[] { type }.Concat(body).ToArray());
            return file;
        }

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
            byte[] text = Encoding.UTF8.GetBytes("Title:karas\nName:Карась$");
            string[] expected = { "Title:karas", "Name:Карась$" };

            // type 2: 16-byte key, 16-byte IV, AES ciphertext
            byte[] key = Enumerable.Range(1, 16).Select(i => (byte)i).ToArray();
            byte[] iv = Enumerable.Range(100, 16).Select(i => (byte)i).ToArray();
            byte[] cipher;
            using (RijndaelManaged aes = new RijndaelManaged())
                cipher = aes.CreateEncryptor(key, iv).TransformFinalBlock(text, 0, text.Length);
            Assert.Equal(expected, ReadAll(Write(2, key.Concat(iv).Concat(cipher).ToArray())));

            // type 4: a 320-byte table giving each character's six bits, then the text in those characters ('{' pads)
            const string alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
            byte[] table = new byte[320];
            for (int i = 0; i < alphabet.Length; i++)
                table[alphabet[i]] = (byte)i;
            byte[] coded = Encoding.ASCII.GetBytes(Convert.ToBase64String(text).Replace('=', '{'));
            Assert.Equal(expected, ReadAll(Write(4, table.Concat(coded).ToArray())));

            Assert.Equal(expected, ReadAll(Write(1, text)));
            Assert.Empty(ReadAll(Write(0, text)));
            Assert.Throws<InvalidDataException>(() => new Alfa().Open(Write(3, text)));
        }
    }
}
