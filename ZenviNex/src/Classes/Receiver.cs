using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace ZenviNex.Classes
{
	/// <summary>
	/// Finds the servers on the network, the counterpart of the server's Sender: a request goes to
	/// the group and port the servers listen on, and each answers BRANONOR&room&ip&port there.
	/// </summary>
	public class Receiver : IDisposable
	{
		// Settings: the group and port that discovery uses, unless the environment names others.
		string mcastGroup = Environment.GetEnvironmentVariable("BRANONOR_DISCOVERY_GROUP") ?? "239.255.255.250";
		string port = Environment.GetEnvironmentVariable("BRANONOR_DISCOVERY_PORT") ?? "4567";

		private Socket m_objSocket = null;
		// "room&ip&port" of each server found, in the order of the rooms in the list.
		private ArrayList m_arrServers = new ArrayList();

		/// <summary>
		/// Sends the message to the group, then listens there for the answers. Both sockets are
		/// made ready first and this one is bound only after the message has gone, so on one machine
		/// the message reaches the server's socket and the answer, which follows within a
		/// millisecond, this one.
		/// </summary>
		public void Sendme(string message)
		{
			byte[] data = Encoding.ASCII.GetBytes(message);
			IPEndPoint group = new IPEndPoint(IPAddress.Parse(mcastGroup), int.Parse(port));
			lock (this)
			{
				Socket listener = m_objSocket;
				if (listener == null)
				{
					listener = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
					listener.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, 1);
					try
					{
						listener.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(group.Address, IPAddress.Any));
					}
					catch
					{
						// An address that is no group has no membership.
					}
					listener.ReceiveTimeout = 500;
				}
				using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
				{
					socket.Connect(group);
					socket.Send(data);
					if (m_objSocket == null)
					{
						listener.Bind(new IPEndPoint(IPAddress.Any, group.Port));
						m_objSocket = listener;
					}
				}
			}
		}

		/// <summary>
		/// Adds the room of each server that answers to the list, until
		/// clsMessage.boolContinueReceiving turns false.
		/// </summary>
		public void Receiveme(ComboBox rooms)
		{
			clsMessage.boolContinueReceiving = true;
			ClearMessages();
			byte[] buffer = new byte[1024];
			while (clsMessage.boolContinueReceiving)
			{
				Socket socket = m_objSocket;
				int length = 0;
				try
				{
					if (socket == null)
					{
						Thread.Sleep(50);
						continue;
					}
					length = socket.Receive(buffer);
				}
				catch
				{
					continue;
				}
				string[] answer = Encoding.Unicode.GetString(buffer, 0, length).Split('&');
				if (answer.Length == 4 && answer[0] == "BRANONOR")
				{
					string info = answer[1] + "&" + answer[2] + "&" + answer[3];
					if (!m_arrServers.Contains(info))
					{
						m_arrServers.Add(info);
						rooms.Items.Add(answer[1]);
					}
				}
			}
		}

		/// <summary>
		/// "room&ip&port" of the server in this row of the list.
		/// </summary>
		public string getServerInfo(int index)
		{
			return (string)m_arrServers[index];
		}

		public void ClearMessages()
		{
			m_arrServers.Clear();
		}

		public void DestructSocket()
		{
			lock (this)
			{
				if (m_objSocket != null)
				{
					m_objSocket.Close();
					m_objSocket = null;
				}
			}
		}

		public void Dispose()
		{
			DestructSocket();
		}
	}
}
