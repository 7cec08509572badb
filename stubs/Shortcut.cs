// Заглушка: стоит вместо объекта ярлыка Windows (Shell Link), которым Updater.Up2to3 меняет
// цель ярлыков игры. Читает путь цели из LinkInfo (LocalBasePath) файла .lnk и записывает
// файл обратно с новым путем. Только то, что вызывает Updater: Load, Path, Save.
using System;
using System.IO;
using System.Text;

namespace Telnorix
{
    public class Shortcut
    {
        byte[] data;
        int infoStart;

        /// <summary>
        /// Путь к цели ярлыка
        /// </summary>
        public string Path { get; set; }

        public void Load(string path)
        {
            data = File.ReadAllBytes(path);
            int flags = BitConverter.ToInt32(data, 20);
            // Заголовок 76 байт, за ним при флаге HasLinkTargetIDList идет IDList со своим размером
            infoStart = 76;
            if ((flags & 1) != 0) infoStart += 2 + BitConverter.ToUInt16(data, 76);
            if ((flags & 2) == 0) throw new InvalidDataException("В ярлыке нет LinkInfo: " + path);
            int start = infoStart + Field(16);
            Path = Encoding.Default.GetString(data, start, Array.IndexOf(data, (byte)0, start) - start);
        }

        public void Save(string path)
        {
            int pathStart = Field(16);
            int pathEnd = Array.IndexOf(data, (byte)0, infoStart + pathStart);
            byte[] newPath = Encoding.Default.GetBytes(Path);
            int delta = newPath.Length - (pathEnd - infoStart - pathStart);
            using (MemoryStream ms = new MemoryStream())
            {
                ms.Write(data, 0, infoStart + pathStart);
                ms.Write(newPath, 0, newPath.Length);
                ms.Write(data, pathEnd, data.Length - pathEnd);
                byte[] result = ms.ToArray();
                // Размер LinkInfo и смещения частей, что лежат за путем, сдвигаются на разницу длин
                Put(result, 0, Field(0) + delta);
                for (int f = 12; f < Field(4); f += 4)
                    if (Field(f) > pathStart) Put(result, f, Field(f) + delta);
                File.WriteAllBytes(path, result);
            }
        }

        int Field(int offset)
        {
            return BitConverter.ToInt32(data, infoStart + offset);
        }

        void Put(byte[] target, int offset, int value)
        {
            BitConverter.GetBytes(value).CopyTo(target, infoStart + offset);
        }
    }
}
