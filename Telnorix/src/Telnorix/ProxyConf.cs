namespace Telnorix
{
	/// <summary>
	/// Типы прокси в порядке настройки ProxyType (0 - нет, 1 - HTTP, 2 - SOCKS4, 3 - SOCKS4a, 4 - SOCKS5, 5 - системный)
	/// </summary>
	public enum ProxyTypes { None, Http, Socks4, Socks4a, Socks5, Alternative }

	/// <summary>
	/// Настройки прокси для загрузки файлов
	/// </summary>
	public class ProxyConf
	{
		public ProxyTypes ProxyType = ProxyTypes.None;
		public string ProxyHost = "";
		public int ProxyPort;
		public string UserName = "";
		public string UserPass = "";
	}
}
