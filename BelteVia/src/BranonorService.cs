using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using BelteVia.Class;

namespace BelteVia
{
	/// <summary>
	/// The remote's service at Branonor.soap. Media Center is driven by its keyboard shortcuts,
	/// sent to its window; library queries go to BranonorPlayer; now-playing requests are left in
	/// clsGeneral for frmBelteVia's MediaCenterStatustimerTick, and what the tick leaves there is
	/// returned.
	/// </summary>
	public class BranonorService : MarshalByRefObject
	{
		private const byte VK_BACK = 0x08, VK_RETURN = 0x0D, VK_SHIFT = 0x10, VK_CONTROL = 0x11, VK_MENU = 0x12;
		private const byte VK_SPACE = 0x20, VK_PRIOR = 0x21, VK_NEXT = 0x22, VK_LEFT = 0x25, VK_UP = 0x26;
		private const byte VK_RIGHT = 0x27, VK_DOWN = 0x28, VK_LWIN = 0x5B, VK_F4 = 0x73, VK_F8 = 0x77;
		private const byte VK_F9 = 0x78, VK_F10 = 0x79, VK_OEM_PERIOD = 0xBE;
		private const int KEYEVENTF_KEYUP = 0x0002;

		// Letters of each digit key while NumericOffOn(true) holds; a key pressed again within
		// a second and a half takes the next letter in place of the last.
		private static readonly string[] m_strKeypadLetters = { " ", ".", "ABC", "DEF", "GHI", "JKL", "MNO", "PQRS", "TUV", "WXYZ" };
		private static bool m_boolNumericOff = false;
		private static int m_iLastDigit = -1;
		private static int m_iLetterIndex = 0;
		private static DateTime m_dtLastDigit = DateTime.MinValue;

		[DllImport("kernel32.dll")]
		private static extern IntPtr GetCurrentProcess();

		[DllImport("advapi32.dll")]
		private static extern int OpenProcessToken(IntPtr ProcessHandle, int DesiredAccess, ref IntPtr TokenHandle);

		[DllImport("advapi32.dll", EntryPoint = "LookupPrivilegeValueA")]
		private static extern int LookupPrivilegeValue(string lpSystemName, string lpName, ref LUID lpLuid);

		[DllImport("advapi32.dll")]
		private static extern int AdjustTokenPrivileges(IntPtr TokenHandle, int DisableAllPrivileges, ref TOKEN_PRIVILEGES NewState, int BufferLength, IntPtr PreviousState, IntPtr ReturnLength);

		[DllImport("powrprof.dll")]
		private static extern int SetSuspendState(int Hibernate, int ForceCritical, int DisableWakeEvent);

		/// <summary>
		/// Served for as long as the channel is registered.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}

		/// <summary>
		/// Presses the keys together on Media Center's window, modifiers first, and lets them go.
		/// </summary>
		private static void PressKeys(params byte[] keys)
		{
			Win32.SetForegroundWindow(Win32.FindMCEWindow());
			foreach (byte key in keys)
			{
				Win32.keybd_event(key, 0, 0, IntPtr.Zero);
			}
			for (int index = keys.Length - 1; index >= 0; index--)
			{
				Win32.keybd_event(keys[index], 0, KEYEVENTF_KEYUP, IntPtr.Zero);
			}
		}

		/// <summary>
		/// Waits for the tick to serve a request, while pending holds; the remote waits 5 seconds.
		/// </summary>
		private static void WaitForTick(Func<bool> pending)
		{
			for (int wait = 0; wait < 45 && pending(); wait++)
			{
				Thread.Sleep(100);
			}
		}

		public bool ConnectionCheck() { return true; }

		#region Media Center keys
		public void Left() { PressKeys(VK_LEFT); }
		public void Up() { PressKeys(VK_UP); }
		public void Right() { PressKeys(VK_RIGHT); }
		public void Down() { PressKeys(VK_DOWN); }
		public void Enter() { PressKeys(VK_RETURN); }
		public void Back() { PressKeys(VK_BACK); }
		public void Volumeup() { PressKeys(VK_F10); }
		public void VolumeDown() { PressKeys(VK_F9); }
		public void Mute() { PressKeys(VK_F8); }
		public void ChannelUp() { PressKeys(VK_PRIOR); }
		public void ChannelDown() { PressKeys(VK_NEXT); }
		public void Play() { PressKeys(VK_CONTROL, VK_SHIFT, (byte)'P'); }
		public void Pause() { PressKeys(VK_CONTROL, (byte)'P'); }
		public void Stop() { PressKeys(VK_CONTROL, VK_SHIFT, (byte)'S'); }
		public void Rewind() { PressKeys(VK_CONTROL, VK_SHIFT, (byte)'B'); }
		public void Forward() { PressKeys(VK_CONTROL, VK_SHIFT, (byte)'F'); }
		public void Next() { PressKeys(VK_CONTROL, (byte)'F'); }
		public void Previous() { PressKeys(VK_CONTROL, (byte)'B'); }
		public void Guide() { PressKeys(VK_CONTROL, (byte)'G'); }
		public void LiveTV() { PressKeys(VK_CONTROL, (byte)'T'); }
		public void DVD() { PressKeys(VK_CONTROL, VK_SHIFT, (byte)'M'); }
		public void RecordTV() { PressKeys(VK_CONTROL, (byte)'O'); }
		public void Record() { PressKeys(VK_CONTROL, (byte)'R'); }
		public void FullScreen() { PressKeys(VK_MENU, VK_RETURN); }
		public void MyMusic() { PressKeys(VK_CONTROL, (byte)'M'); }
		public void MyPictures() { PressKeys(VK_CONTROL, (byte)'I'); }
		public void MyVideos() { PressKeys(VK_CONTROL, (byte)'E'); }
		public void MoreInfo() { PressKeys(VK_CONTROL, (byte)'D'); }

		/// <summary>
		/// The remote's green button: Media Center's start page.
		/// </summary>
		public void WindowsKey() { PressKeys(VK_LWIN, VK_MENU, VK_RETURN); }

		/// <summary>
		/// From the start page to My Music, where what plays is shown.
		/// </summary>
		public void GoToNowPlayingAfterPlay()
		{
			WindowsKey();
			MyMusic();
		}

		public void GoToNowPlaying() { GoToNowPlayingAfterPlay(); }

		public void Button_0() { Digit(0); }
		public void Button_1() { Digit(1); }
		public void Button_2() { Digit(2); }
		public void Button_3() { Digit(3); }
		public void Button_4() { Digit(4); }
		public void Button_5() { Digit(5); }
		public void Button_6() { Digit(6); }
		public void Button_7() { Digit(7); }
		public void Button_8() { Digit(8); }
		public void Button_9() { Digit(9); }

		/// <summary>
		/// True makes the digit keys type letters, false digits again.
		/// </summary>
		public void NumericOffOn(bool pNumericOff)
		{
			m_boolNumericOff = pNumericOff;
			m_iLastDigit = -1;
		}

		private static void Digit(int digit)
		{
			if (!m_boolNumericOff)
			{
				PressKeys((byte)('0' + digit));
				return;
			}
			string letters = m_strKeypadLetters[digit];
			if (digit == m_iLastDigit && DateTime.Now - m_dtLastDigit < TimeSpan.FromSeconds(1.5))
			{
				PressKeys(VK_BACK);
				m_iLetterIndex = (m_iLetterIndex + 1) % letters.Length;
			}
			else
			{
				m_iLetterIndex = 0;
			}
			m_iLastDigit = digit;
			m_dtLastDigit = DateTime.Now;
			char letter = letters[m_iLetterIndex];
			PressKeys(letter == ' ' ? VK_SPACE : letter == '.' ? VK_OEM_PERIOD : (byte)letter);
		}
		#endregion

		#region Media Center itself
		public int FindMCEWindow() { return Win32.FindMCEWindow(); }

		public bool PowerCheck() { return FindMCEWindow() > 0; }

		private static void StartMediaCenter()
		{
			try
			{
				Process.Start(Path.Combine(Environment.GetEnvironmentVariable("windir") ?? "", "ehome\\ehshell.exe"));
			}
			catch
			{
			}
		}

		/// <summary>
		/// Closes Media Center, stopping what plays, or starts it when it is not running.
		/// </summary>
		public void Power()
		{
			if (PowerCheck())
			{
				clsGeneral.m_isPowerOff = true;
				PressKeys(VK_MENU, VK_F4);
			}
			else
			{
				StartMediaCenter();
			}
		}

		/// <summary>
		/// Closes Media Center when it runs and starts it again.
		/// </summary>
		public void ResetMCE()
		{
			if (PowerCheck())
			{
				PressKeys(VK_MENU, VK_F4);
			}
			StartMediaCenter();
		}

		/// <summary>
		/// The remote's LogOff 2, Restart 3, ShutDown 4 and StandBy 5, as this PC's restart options.
		/// </summary>
		public void ExitWindows(int pExitOption)
		{
			switch (pExitOption)
			{
				case 2: ExitWindows(RestartOptions.LogOff); break;
				case 3: ExitWindows(RestartOptions.Reboot); break;
				case 4: ExitWindows(RestartOptions.ShutDown); break;
				case 5: ExitWindows(RestartOptions.Suspend); break;
			}
		}

		/// <summary>
		/// Suspends or hibernates through the power profile; otherwise ends the session with the
		/// shutdown privilege enabled.
		/// </summary>
		private static void ExitWindows(RestartOptions how)
		{
			if (how == RestartOptions.Suspend || how == RestartOptions.Hibernate)
			{
				SetSuspendState(how == RestartOptions.Hibernate ? 1 : 0, 0, 0);
				return;
			}
			const int TOKEN_ADJUST_PRIVILEGES = 0x20, TOKEN_QUERY = 0x8, SE_PRIVILEGE_ENABLED = 0x2;
			IntPtr token = IntPtr.Zero;
			TOKEN_PRIVILEGES privileges = new TOKEN_PRIVILEGES();
			OpenProcessToken(GetCurrentProcess(), TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY, ref token);
			LookupPrivilegeValue(null, "SeShutdownPrivilege", ref privileges.Privileges.pLuid);
			privileges.PrivilegeCount = 1;
			privileges.Privileges.Attributes = SE_PRIVILEGE_ENABLED;
			AdjustTokenPrivileges(token, 0, ref privileges, 0, IntPtr.Zero, IntPtr.Zero);
			frmBelteVia.ExitWindowsEx((int)how | frmBelteVia.EWX_FORCE, 0);
		}
		#endregion

		#region Library
		private static T Library<T>(Func<BranonorPlayer, T> query)
		{
			using (BranonorPlayer player = new BranonorPlayer())
			{
				return query(player);
			}
		}

		public int NoOfAlbum() { return Library(p => p.GetNoOfAlbum("Album", "Audio")); }
		public string[] GetAlbums(int pStartIndex, int pEndIndex) { return Library(p => p.GetAlbumList("Album", "Audio", pStartIndex, pEndIndex)); }
		public int NoOfArtists() { return Library(p => p.GetNoOfArtist("Artist", "Audio")); }
		public string[] GetArtists(int pStartIndex, int pEndIndex) { return Library(p => p.GetArtistList("Artist", "Audio", pStartIndex, pEndIndex)); }
		public int NoOfGenres() { return Library(p => p.GetNoOfGenres("Genre", "Audio")); }
		public string[] GetGenres(int pStartIndex, int pEndIndex) { return Library(p => p.getGenres("Genre", "Audio", pStartIndex, pEndIndex)); }
		public int NoOfPlayLists() { return Library(p => p.GetNoOfPlayLists()); }
		public string[] GetPlayLists(int pStartIndex, int pEndIndex) { return Library(p => p.GetPlayLists(pStartIndex, pEndIndex)); }
		public int TotalNoOfSongs() { return Library(p => p.TotalNoOfSongs()); }
		public string[] GetAllSongs(int pStartIndex, int pEndIndex) { return Library(p => p.GetSongs(pStartIndex, pEndIndex)); }
		public int NoOfSongsInAPlayList(int pPlayListIndex) { return Library(p => p.GetNoOfSongsInAPlayList(pPlayListIndex)); }
		public string[] GetSongsWithPlayListIndex(int pPlayListIndex, int pStartIndex, int pEndIndex) { return Library(p => p.GetSongsForAPlayList(pPlayListIndex, pStartIndex, pEndIndex)); }
		public int NoOfSongsInAnArtist(string pArtistName) { return Library(p => p.GetNoOfSongsInAnArtist(pArtistName)); }
		public string[] GetSongsWithArtist(string pArtistName, int pStartIndex, int pEndIndex) { return Library(p => p.GetSongsForAnArtist(pArtistName, pStartIndex, pEndIndex)); }
		public int NoOfSongsInAnAlbum(string pAlbumName) { return Library(p => p.GetNoOfSongsInAnAlbum(pAlbumName)); }
		public string[] GetSongsWithAlbum(string pAlbumName, int pStartIndex, int pEndIndex) { return Library(p => p.GetSongsForAnAlbum(pAlbumName, pStartIndex, pEndIndex)); }
		public int NoOfSongsInAGenre(string pGenreName) { return Library(p => p.GetNoOfSongsInAGenre(pGenreName)); }
		public string[] GetSongsWithGenre(string pGenreName, int pStartIndex, int pEndIndex) { return Library(p => p.GetSongsForAGenre(pGenreName, pStartIndex, pEndIndex)); }
		public int NoOfSongsBySearch(string pSearchValue) { return Library(p => p.noOfSongsBySearch(pSearchValue)); }
		/// <summary>
		/// "value:Attribute" and "name:Song:index" records, each closed by the '@' after which the
		/// remote reads no more.
		/// </summary>
		public string[] GetSongsBySearch(string pSearchValue, int pStartIndex, int pEndIndex)
		{
			return Array.ConvertAll(Library(p => p.GetSongsBySearch(pSearchValue, pStartIndex, pEndIndex)) ?? new string[0], r => r == null ? null : r + "@");
		}
		public string GetSongsForSearch(int pStartIndex) { return Library(p => p.GetSongForSearch(pStartIndex)); }
		public string getAlbumImage(string pSongPath) { return Library(p => p.GetAlbumImage(pSongPath)); }
		public string[] GetRadioStations() { return Library(p => p.GetRadio("MediaType", "Radio")); }
		#endregion

		#region Now playing, served by frmBelteVia's MediaCenterStatustimerTick
		/// <summary>
		/// pSongPath is name&path: the song becomes what plays.
		/// </summary>
		public void AddAndPlayASong(string pSongPath)
		{
			clsGeneral.m_boolAddAndPlayNowPlaying = true;
			clsGeneral.m_strNowPlayingSongName = pSongPath;
		}

		/// <summary>
		/// pSongInfo is name&index in the now-playing list.
		/// </summary>
		public void PlayASelectedSong(string pSongInfo) { clsGeneral.m_strSelectedSongInfo = pSongInfo; }
		public void RemoveASong(int SongIndex) { clsGeneral.m_IndexOfSongToRemove = SongIndex; }
		public void PlayAfterPause() { clsGeneral.m_boolPlayAfterPause = true; }
		public string GetMediaCurrentPosition() { return clsGeneral.m_strNowPlayingCurrentDuration; }

		public void PutMediaCurrentPosition(double position)
		{
			clsGeneral.m_dblPutposition = position;
			clsGeneral.m_boolPutPosition = true;
		}

		public int NoOfSongsInNowPlaying()
		{
			clsGeneral.m_noOfSongsInNowPlaying = -1;
			WaitForTick(() => clsGeneral.m_noOfSongsInNowPlaying < 0);
			return clsGeneral.m_noOfSongsInNowPlaying;
		}

		public string[] GetNowPlayingMetaData(int pSongStartingIndex, int pSongEndingIndex)
		{
			clsGeneral.m_MetaData_SongStartIndex = pSongStartingIndex;
			clsGeneral.m_MetaData_SongEndIndex = pSongEndingIndex;
			clsGeneral.m_strNowPlayingMetaData = null;
			clsGeneral.m_MetaDataRequired = true;
			WaitForTick(() => clsGeneral.m_MetaDataRequired);
			return clsGeneral.m_strNowPlayingMetaData;
		}

		public string GetCurrentSongInfo()
		{
			clsGeneral.m_CurrentSongMetaDataReq = true;
			WaitForTick(() => clsGeneral.m_CurrentSongMetaDataReq);
			return clsGeneral.m_strCurrentSong;
		}

		public bool GetShuffle()
		{
			clsGeneral.m_boolGetShuffleStatus = true;
			WaitForTick(() => clsGeneral.m_boolGetShuffleStatus);
			return clsGeneral.m_boolShuffleStatus;
		}

		public void SetShuffle(bool pShuffleStatus)
		{
			clsGeneral.m_boolShuffleStatus = pShuffleStatus;
			clsGeneral.m_boolSetShuffleStatus = true;
		}

		public void PlayRadio(string RadioStationName)
		{
			clsGeneral.m_strRadioStationName = RadioStationName;
			clsGeneral.m_boolPlayRadio = true;
		}

		/// <summary>
		/// Queues a library list (ALBUM, ARTIST, PLAYLIST, GENRE, SEARCH or ALLSONGS and its name).
		/// </summary>
		public void AddAListOfSongs(string pListType, string pListName)
		{
			clsGeneral.m_strListType = pListType;
			clsGeneral.m_strListName = pListName;
			clsGeneral.m_strQueuePlay = 2;
			clsGeneral.m_boolAddAListOfSongs = true;
		}

		/// <summary>
		/// As AddAListOfSongs, after AddAndPlayASong has started the list's first song: that song,
		/// queued again behind itself, is taken out.
		/// </summary>
		public void AddAListOfSongsandPlay(string pListType, string pListName)
		{
			clsGeneral.m_boolSongsNotSelected = true;
			AddAListOfSongs(pListType, pListName);
		}

		/// <summary>
		/// Queues the songs at these paths.
		/// </summary>
		public void AddAListOfSongs(string[] pSongsList)
		{
			clsGeneral.m_strSongsList = pSongsList;
			clsGeneral.m_strListType = "";
			clsGeneral.m_strListName = "";
			clsGeneral.m_strQueuePlay = 1;
			clsGeneral.m_boolAddAListOfSongs = true;
		}
		#endregion
	}
}
