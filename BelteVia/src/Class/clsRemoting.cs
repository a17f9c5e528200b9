using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;

namespace BelteVia.Class
{
	/// <summary>
	/// Serves BranonorService at http://host:port/Branonor.soap. The channel is kept in a static
	/// field, so every instance (frmBelteVia's and each settings window's) acts on the same one.
	/// </summary>
	public class clsRemoting
	{
		private static HttpChannel m_objChannel = null;
		private static bool m_boolServiceRegistered = false;

		/// <summary>
		/// Registers the channel on the port in place of the one held; false when the port is taken.
		/// </summary>
		public bool RegisterChannel(int port)
		{
			try
			{
				UnRegisterChannel();
				// The object's URI is registered once a process: a second registration throws.
				if (!m_boolServiceRegistered)
				{
					RemotingConfiguration.RegisterWellKnownServiceType(typeof(BranonorService), "Branonor.soap", WellKnownObjectMode.Singleton);
					m_boolServiceRegistered = true;
				}
				Hashtable properties = new Hashtable();
				properties["port"] = port;
				m_objChannel = new HttpChannel(properties, null, null);
				ChannelServices.RegisterChannel(m_objChannel, false);
				return true;
			}
			catch
			{
				m_objChannel = null;
				return false;
			}
		}

		/// <summary>
		/// Stops the channel held. Gives the connection status that follows: false once no channel
		/// is registered.
		/// </summary>
		public bool UnRegisterChannel()
		{
			if (m_objChannel != null)
			{
				m_objChannel.StopListening(null);
				ChannelServices.UnregisterChannel(m_objChannel);
				m_objChannel = null;
			}
			return false;
		}
	}
}
