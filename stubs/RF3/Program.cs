// Заглушка: стоит вместо игры RF3.exe, которую запускает программа обновления.
// Только отмечает, что ее запустили (строка в stdout и в RF3.log рядом с собой), и выходит.
using System;
using System.IO;

namespace RF3
{
    static class Program
    {
        static void Main(string[] args)
        {
            string line = DateTime.Now.ToString("s") + " RF3 started " + string.Join(" ", args);
            Console.WriteLine(line);
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RF3.log"), line + Environment.NewLine);
        }
    }
}
