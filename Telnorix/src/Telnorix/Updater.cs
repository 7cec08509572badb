/*
 * Checks a game install against a gzip-compressed manifest and brings it up to date. DoUpdate
 * downloads the manifest and a server list, picks a mirror, and hands off to a self-update if the
 * updater's own manifest entry has a different hash. Otherwise it hashes each listed file, asks
 * for confirmation, applies the directory and removal actions, and downloads changed files with
 * retries. Subscribers to the events receive progress, status text and the final result. Up2to3
 * runs last, and access failures can relaunch the program elevated with "update continue".
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO.Compression;
using System.Web;
using System.Drawing;

namespace Telnorix
{
	public class Updater
	{

		public string MainServer = "http://static.updates.example/coordinator/";
		public string InstallPath = @"c:\Games\RF3\";
		/// <summary>
		/// Both list names are appended to MainServer, and both files are gzip-compressed.
		/// </summary>
		private string fileListName = "flist.rfn.gz";
		private string serversFileName = "srvn.rfn.gz";
		private string selfName = "Updater.exe";
		/// <summary>
		/// Relative paths of files the user edits; one of these is replaced only when it is
		/// missing, even if its hash differs from the manifest. The match is an exact,
		/// case-sensitive List.Contains against the manifest path.
		/// </summary>
		private List<string> _noRef;
		/// <summary>
		/// Sum of the manifest sizes of the queued files, passed to ConfirmDownload as totalBytes.
		/// </summary>
		private long fullSize = 0;

		public ProxyConf pc = new ProxyConf();

		/// <summary>
		/// "Big" values count files; "small" values are bytes received within the current download.
		/// </summary>
		public delegate void ProgressChanged(int maxBig, int curBig, int maxSmall, int curSmall);
		/// <summary>
		/// Returning false cancels the update before anything is changed.
		/// </summary>
		public delegate bool ReadyToDownload(long filesCount, long totalBytes);
		public delegate void CurrentActionChanged(string Action);
		/// <summary>
		/// Returning true goes ahead with a folder that has no recognised game files; false ends
		/// the update with Finish(false, ...).
		/// </summary>
		public delegate bool FolderError(string Folder);
		public delegate void ActionFinished(bool res, string status);
		public delegate void CanInform();

		public event ProgressChanged SetProgress;
		public event ReadyToDownload ConfirmDownload;
		public event CurrentActionChanged CurAct;
		public event FolderError MissingFolder;
		public event ActionFinished Finish;
		public event CanInform InformProgress;
		FileDownloader downloader;

		public Updater()
		{
			// Lowercased so it can be compared with manifest paths that are also lowercased at the
			// self-check.
			selfName = Path.GetFileName(Application.ExecutablePath).ToLower();
			_noRef = new List<string>() { @"Data\Config.txt",@"Profiles\Note.txt",@"Profiles\OnlineSettings.cfg",@"Data\Tabrecords.txt",@"Data\world_user.txt"};
		} 

		public static bool IsRFRunning()
		{
			foreach (Process p in Process.GetProcesses())
				// A process that exits while the list is read has no name under Mono any more.
				try { if ((p.ProcessName == "RF2") | (p.ProcessName == "RF3")) return true; }
				catch (InvalidOperationException) { }
			return false;
		}

		/// <summary>
		/// Any single marker file or folder is enough to accept the folder.
		/// </summary>
		public static bool TestFolderToUpdate(string InstallPath)
		{
			//RF2.exe - to delete
			if (File.Exists(Path.Combine(InstallPath, "RF2.exe"))) return true;
			//RF3.exe - to test
			if (File.Exists(Path.Combine(InstallPath, "RF3.exe"))) return true;
			// Telnorix Editor
			if (File.Exists(Path.Combine(InstallPath, "RF2MapEditor.exe"))) return true;
			if (File.Exists(Path.Combine(InstallPath,"Data\\Dev\\Dev.txt")))return true;
			// Data present
			if(Directory.Exists(Path.Combine(InstallPath,"Data")))return true;
			// Profiles present
			if(Directory.Exists(Path.Combine(InstallPath,"Profiles")))return true;
			return false;
		}

		/// <summary>
		/// Acts only while RF2.exe still exists. Without admin rights it relaunches elevated with
		/// "update" and exits, because some shortcuts are in all-users folders. All errors are
		/// swallowed, so a failure here never fails the update.
		/// </summary>
		public void Up2to3()
		{
			try
			{ 
				if (!File.Exists(Path.Combine(InstallPath, "RF2.exe"))) return;
				if (CurAct != null) CurAct("Исправление ссылок...");
				if (!Utils.IsAdmin())
				{ Utils.RunElevated(Application.ExecutablePath, "update"); Application.Exit(); return; }
				// Поменять в ярлыках rf2 на rf3 
				List<string> links = new List<string>(){
					Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),"Русская рыбалка.lnk"),
					Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.StartMenu),"Русская рыбалка 2\\Русская рыбалка.lnk"),
					Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Programs),"Русская рыбалка 2\\Русская рыбалка.lnk"),
					Environment.GetEnvironmentVariable("SystemDrive")+@"\ProgramData\Microsoft\Windows\Start Menu\Programs\Русская рыбалка 2\Русская рыбалка.lnk",
					Environment.GetEnvironmentVariable("SystemDrive")+@"\Users\Public\Desktop\Русская рыбалка.lnk"};
				foreach (string s in links)
					if (File.Exists(s))
					{
						Shortcut l=new Shortcut(); l.Load(s);
						// Replace is an ordinal, case-sensitive substring swap, so a target
						// spelled "rf2.exe" is left as it is.
						l.Path = l.Path.Replace("RF2.exe", "RF3.exe");
						l.Save(s);
					}
				File.Delete(Path.Combine(InstallPath, "RF2.exe"));
			}
			catch
			{ }
		}


		public void DoUpdate()
		{
		
			try
			{
				// With no MissingFolder subscriber, an unrecognised folder is updated anyway.
				if (!TestFolderToUpdate(InstallPath))
				{ if (MissingFolder != null) { if (!MissingFolder(InstallPath)) { if (Finish != null) { Finish(false, "Неправильно указан каталог."); } return; } } }

				downloader = new FileDownloader(pc);

				List<ActionFile> filesToBeDownloaded = new List<ActionFile>();
				int i = 0;
				// The handler captures i and filesToBeDownloaded, so it reports their current
				// values. During the list downloads both are still 0.
				downloader.Progress += delegate(long received, long total)
				{
					if (SetProgress != null) SetProgress(filesToBeDownloaded.Count, i, (int)total, (int)received);
				};

				string ServersFileTemp = Path.GetTempFileName();
				string TempFilePath = Path.GetTempFileName();

				if (CurAct != null) CurAct( "Размышляю о вечном...");

				if (SetProgress != null) SetProgress(1, 1, 1, 1);

				downloader.DownloadFile(MainServer + fileListName , TempFilePath);
				downloader.DownloadFile(MainServer + serversFileName, ServersFileTemp);
				//Download Server List
				List<string> _servers = new List<string>();
				string currentServer = "";
				using (StreamReader sr = new StreamReader(new GZipStream(new FileStream(ServersFileTemp, FileMode.Open), CompressionMode.Decompress)))
				{
					while (!sr.EndOfStream)
					{
						_servers.Add(sr.ReadLine());
					}
				}
				File.Delete(ServersFileTemp);
				// One server is used directly; with more, Next(0, Count) picks an index below
				// Count, e.g. 0..2 for three servers.
				if (_servers.Count < 1) throw new Exception("Не найдены сервера обновлений.");
				if (_servers.Count == 1) currentServer = _servers[0];
				if (_servers.Count > 1)
				{
					Random trand = new Random(DateTime.Now.Millisecond);
					currentServer = _servers[trand.Next(0, _servers.Count)];
				}

				// Checked after the lists are fetched but before any local file is touched.
				if (IsRFRunning())
					throw new Exception("Перед началом обновления необходимо закрыть игру.");

				if (InformProgress != null) InformProgress();

				List<ActionFile> files = new List<ActionFile>();
				if (CurAct != null) CurAct("Проверка файлов...");

				using (StreamReader sr = new StreamReader(new GZipStream(new FileStream(TempFilePath, FileMode.Open), CompressionMode.Decompress), System.Text.Encoding.UTF8))
				{
					while (!sr.EndOfStream)
					{
						// Each line is action;path;size;md5. A line with fewer than four fields
						// throws, which ends up in ManageError through the general catch.
						string[] actionstr = sr.ReadLine().Split(';');
						//Проверяем себя
						if (actionstr[1].ToLower().EndsWith(selfName))
							if (Utils.GetFileMD5(Application.ExecutablePath) != actionstr[3])
							{
								if (CurAct != null) CurAct("Самообновление...");
								StartSelfUpdate(currentServer + actionstr[1].Replace(@"\","/") , actionstr[3]); 
																return;
							}
						// Entries whose path resolves outside InstallPath are dropped.
						if (!IsInInstallPath(actionstr[1]))
							continue;
						files.Add(new ActionFile { Action = actionstr[0], Path = actionstr[1], Size = long.Parse(actionstr[2]), MD5 = actionstr[3] });
					}
				}
				File.Delete(TempFilePath);

				// i now counts checked files for the status text.
				i = 0;
				foreach (ActionFile file in files)
				{
					i++;
					if (CurAct != null) CurAct("Проверка файлов: "+i+" из "+files.Count);
					if (SetProgress != null) SetProgress(files.Count, i, 1, 1);
					// Only AFile entries are hashed. A file is queued unless it is listed in
					// _noRef and already exists.
					if (file.Action == "AFile")
						if (Utils.GetFileMD5(Path.Combine(InstallPath, file.Path)) != file.MD5)
							if ((!_noRef.Contains(file.Path))||(!File.Exists(Path.Combine(InstallPath, file.Path))))
							{
								filesToBeDownloaded.Add(file);
								fullSize += file.Size;
							}
				}
				if (filesToBeDownloaded.Count == 0) 
				{
					if (Finish != null) Finish(true, "Обновление не требуется.");
					if (SetProgress != null) SetProgress(1, 0, 1, 0);
					return;
				}
				
				// With no ConfirmDownload subscriber, the download proceeds.
				if ((ConfirmDownload != null)&&(!ConfirmDownload(filesToBeDownloaded.Count, fullSize)))
				{ 
					if (Finish!=null) Finish(false,""); 
					return; 
				}

				// i becomes the one-based index of the file being downloaded. This second handler
				// adds byte-count text, and both handlers fire.
				i = 1;
				downloader.Progress += delegate(long received, long total)
				{
					if (CurAct != null) CurAct(String.Format("Скачивается файл: {0} из {1}\r\nСкачано {2}kb из {3}kb ",  i, filesToBeDownloaded.Count,received / 1024, total / 1024));
				};
				// Non-AFile actions are applied in manifest order before any download, so ADir
				// folders exist first. Errors are swallowed per entry, and Directory.Delete
				// without recursion fails, silently, on a folder that is not empty.
				foreach (ActionFile file in files)
					try
					{
						if (file.Action == "AFile")
							continue;
						if (file.Action == "RFile")
							if (File.Exists(Path.Combine(InstallPath, file.Path)))
								File.Delete(Path.Combine(InstallPath, file.Path));
						if (file.Action == "RDir")
							if (Directory.Exists(Path.Combine(InstallPath, file.Path)))
								Directory.Delete(Path.Combine(InstallPath, file.Path));
						if (file.Action == "ADir")
							if (!Directory.Exists(Path.Combine(InstallPath, file.Path)))
								Directory.CreateDirectory(Path.Combine(InstallPath, file.Path));
					}
					catch (Exception) { }
				//Скачиваем файлы
				foreach (ActionFile file in filesToBeDownloaded)
				{
					// The do-while downloads once, then the check _count-- > 0 passes for 5, 4, 3,
					// 2, 1, so there are at most six attempts. After the sixth the counter check
					// fails first and the hash is not recomputed.
					int _count = 5;
					//Down Loop
					do{
						downloader.DownloadFile(currentServer + file.Path.Replace(@"\", "/"), Path.Combine(InstallPath, file.Path));
					}
					while ((_count-- > 0)&&(Utils.GetFileMD5(Path.Combine(InstallPath, file.Path)) != file.MD5));
					// Final hash check, which also covers the sixth attempt.
					if (Utils.GetFileMD5(Path.Combine(InstallPath, file.Path)) != file.MD5)
						throw new Exception("Ошибка загрузки файла "+Path.Combine(InstallPath, file.Path));
					i++;
				}

				Up2to3();
				if (Finish != null) Finish(true, "Обновление успешно установлено.");

			}
			catch (UnauthorizedAccessException e)
			{
				// Access errors most often come from files held open by the running game, so that
				// case is reported first.
				if (IsRFRunning())
				{ ManageError(new Exception("Перед началом обновления необходимо закрыть игру.")); return; }
				if (Utils.IsAdmin()) { ManageError(e); return; }
				if (DialogResult.Yes != MessageBox.Show("Для продолжения обновления необходимы права администратора.\r\nПродолжить обновление с правами администратора?", "Обновление", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				{ ManageError(e); return; }
				// "continue" is passed so the elevated instance can carry on with the update.
				Utils.RunElevated(Application.ExecutablePath, "update continue");
				Application.Exit();
			}
			catch (System.Threading.ThreadAbortException) { if (Finish != null) Finish(false, "");  return; }
			catch (Exception e) { ManageError(e);}
			finally { if (SetProgress != null) SetProgress(1, 0, 1, 0); }
			
		}

		/// <summary>
		/// Example: InstallPath c:\Games\RF3\ gives base "c:\Games\RF3\". "..\x.dll" resolves to
		/// c:\Games\x.dll, which fails the prefix test. The added separator stops a sibling such as
		/// c:\Games\RF3x from matching. An empty InstallPath falls back to the current directory.
		/// </summary>
		private bool IsInInstallPath(string relativePath)
		{
			string basePath = Path.GetFullPath(string.IsNullOrEmpty(InstallPath) ? "." : InstallPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string fullPath = Path.GetFullPath(Path.Combine(InstallPath, relativePath));
			return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Reports through both the Finish event and a message box.
		/// </summary>
		void ManageError(Exception ex)
			{
				if (Finish != null) Finish(false, "Обновление не удалось: " + ex.Message);
				MessageBox.Show(ex.Message, "Обновление не удалось", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

		void StartSelfUpdate(string url, string md5)
			{
				// The download goes next to the running exe with "u.exe" appended, e.g.
				// Updater.exe becomes Updater.exeu.exe. A hash mismatch throws into DoUpdate's
				// catch, which reports it through ManageError.
				String FilePath = string.Format("{0}u.exe",Application.ExecutablePath);
				downloader.DownloadFile(url, FilePath);
				if (Utils.GetFileMD5(FilePath) != md5) throw new Exception("Ошибка самообновления."); // если md5 не верное, то ошибка
				Process p = new Process();
				p.StartInfo.FileName = FilePath;
				p.Start();
				Application.Exit();
			}

	}
}
