namespace Telnorix
{
	/// <summary>
	/// Строка списка файлов: Action;Path;Size;MD5
	/// </summary>
	public class ActionFile
	{
		public string Action;
		public string Path;
		public long Size;
		public string MD5;
	}
}
