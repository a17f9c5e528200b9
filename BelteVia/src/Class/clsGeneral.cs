/*
 * Declares Win32-shaped structures, an enum of shutdown option values, and clsGeneral. The static
 * fields of clsGeneral hold settings and state shared across the program, and its two methods load
 * and store the port and room through ModifyRegistry.
 */
namespace BelteVia.Class
{
	using System.Windows.Forms;
	using System.Runtime.InteropServices;

	// Structures for Shutdown function 
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct TOKEN_PRIVILEGES
	{
		/// <summary>
		/// The sequential, pack-1 layout mirrors Win32 TOKEN_PRIVILEGES with its privilege array as
		/// one inline entry, so the count describes that single entry and is 1 for this layout.
		/// </summary>
		public int PrivilegeCount;
		public LUID_AND_ATTRIBUTES Privileges;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct LUID_AND_ATTRIBUTES
	{
		public LUID pLuid;
		public int Attributes;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct LUID
	{
		/// <summary>
		/// These are the two halves of a 64-bit locally unique identifier, low part first as in the
		/// Win32 LUID.
		/// </summary>
		public int LowPart;
		public int HighPart;
	}

	// Enumeration for restart options 
	public enum RestartOptions:int
	{
		/// <summary>
		/// 0, 1, 2 and 8 are the Win32 ExitWindowsEx flags for log off, shut down, reboot and power
		/// off; the negative values are not among those flags.
		/// </summary>
		ShutDown=0x00000001,
		LogOff=0x00000000,
		PowerOff=0x00000008,
		Reboot=0x00000002, 
		Suspend=-1, 
		Hibernate=-2
	}
	/// <summary>
	/// Settings and the requests that the remoting side (BranonorService) leaves for
	/// frmBelteVia's MediaCenterStatustimerTick, which serves them and leaves its answers here.
	/// </summary>
	public class clsGeneral
	{
		/// <summary>
		/// isRunning is cleared by the settings form's Dispose and isAboutRunning by the about
		/// box's Dispose.
		/// </summary>
		public static bool isRunning = false;
		public static bool isAboutRunning = false;

		public static int m_iPortNumber = 0;
		public static string m_strServerRoom = "Drawing Room";
		public static string m_strServerIpAddress = "";
		/// <summary>
		/// Written by the settings form's start and stop handlers, and read by its Load to choose
		/// which buttons are enabled.
		/// </summary>
		public static bool m_boolConnectionStatus = false;
		public static string m_strError = "";

		public static bool m_isPowerOff = false;
		public static string m_strNowPlayingSongName = "";
		public static bool m_boolAddAndPlayNowPlaying = false;
		public static int m_IndexOfSongToRemove = -1;
		public static string m_strSelectedSongInfo = "";
		public static bool m_boolPlayAfterPause = false;
		public static bool m_isPlayingStatusRequired = false;
		public static int m_intNowPlayingStatus = 0;
		public static string m_strNowPlayingCurrentDuration = "";
		public static bool m_boolPutPosition = false;
		public static double m_dblPutposition = 0;
		public static bool m_MetaDataRequired = false;
		public static int m_MetaData_SongStartIndex = 0;
		public static int m_MetaData_SongEndIndex = 0;
		public static string[] m_strNowPlayingMetaData = null;
		public static int m_noOfSongsInNowPlaying = 0;
		public static bool m_boolPlayRadio = false;
		public static string m_strRadioStationName = "";
		public static bool m_CurrentSongMetaDataReq = false;
		public static string m_strCurrentSong = "";
		public static bool m_boolSetShuffleStatus = false;
		public static bool m_boolGetShuffleStatus = false;
		public static bool m_boolShuffleStatus = false;
		public static bool m_HasToMove = false;

		public static bool m_boolAddAListOfSongs = false;
		public static bool m_boolPreviousTaskRunning = false;
		public static string m_strListType = "";
		public static string m_strListName = "";
		public static string[] m_strSongsList = null;
		// 1 queues the paths of m_strSongsList whole, 2 the library list's paths in batches of 20.
		public static int m_strQueuePlay = 0;
		public static bool m_boolSongsNotSelected = false;

		/// <summary>
		/// Reads the port and room saved by SaveSetting; what is missing keeps its default.
		/// </summary>
		public void ReadSetting()
		{
			// Like SaveSetting, this touches only static fields, so it works on any fresh
			// instance.
			ModifyRegistry objRegistry = new ModifyRegistry();
			string strPort = objRegistry.Read("Port");
			string strRoom = objRegistry.Read("Room");
			if (strPort != null)
			{
				// A stored "8080" becomes 8080; a value that is not a decimal integer makes
				// Convert.ToInt32 throw here.
				m_iPortNumber = System.Convert.ToInt32(strPort);
			}
			if (strRoom != null)
			{
				m_strServerRoom = strRoom;
			}
		}

		public void SaveSetting()
		{
			ModifyRegistry objRegistry = new ModifyRegistry();
			// The port is stored as its decimal text, so 9999 is written as "9999" and ReadSetting
			// parses it back to 9999.
			objRegistry.Write("Port", m_iPortNumber.ToString());
			objRegistry.Write("Room", m_strServerRoom);
		}
	}
}
