using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;

namespace ZenviNex
{
	/// <summary>
	/// The Windows CE calls the screens make for a full screen window, and the remote's page
	/// backgrounds.
	/// </summary>
	public static class ZenviNexService
	{
		[DllImport("coredll.dll")]
		public static extern IntPtr GetCapture();

		[DllImport("aygshell.dll")]
		public static extern bool SHFullScreen(IntPtr hwndRequester, uint dwState);

		/// <summary>
		/// A background picture of the remote's pages, embedded under ZenviNex.Images.NewRemote.
		/// </summary>
		public static Image LoadImage(string file)
		{
			return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ZenviNex.Images.NewRemote." + file));
		}
	}
}
