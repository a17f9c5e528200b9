namespace BelteVia.Class
{
	using System.Windows.Forms;
	using System.Runtime.InteropServices;

	// Structures for Shutdown function 
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct TOKEN_PRIVILEGES
	{
		/// <summary>
		/// Pack 1 with sequential layout matches the native token privilege structure, which holds
		/// a single privilege here.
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
		public int LowPart;
		public int HighPart;
	}

	// Enumeration for restart options 
	public enum RestartOptions:int
	{
		ShutDown=0x00000001,
		LogOff=0x00000000,
		PowerOff=0x00000008,
		Reboot=0x00000002, 
		Suspend=-1, 
		Hibernate=-2
	}
}
