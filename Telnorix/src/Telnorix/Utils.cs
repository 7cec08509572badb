using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;

namespace Telnorix
{
	public static class Utils
	{
		/// <summary>
		/// Текущий пользователь входит в группу администраторов
		/// </summary>
		public static bool IsAdmin()
		{
			return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
		}

		/// <summary>
		/// Запуск файла с запросом повышения прав
		/// </summary>
		public static void RunElevated(string file, string args)
		{
			ProcessStartInfo psi = new ProcessStartInfo(file, args) { Verb = "runas", UseShellExecute = true };
			Process.Start(psi);
		}

		/// <summary>
		/// MD5 файла (32 строчные шестнадцатеричные цифры); пустая строка, если файла нет
		/// </summary>
		public static string GetFileMD5(string path)
		{
			if (!File.Exists(path)) return "";
			using (MD5 md5 = MD5.Create())
			using (FileStream fs = File.OpenRead(path))
			{
				StringBuilder sb = new StringBuilder();
				foreach (byte b in md5.ComputeHash(fs))
					sb.Append(b.ToString("x2"));
				return sb.ToString();
			}
		}
	}
}
