/*
 * Listens on a UDP port for discovery requests and answers each one by multicasting this server's
 * room, address and port. Receiveme loops forever. Whenever the shared ServerSocket is null, it
 * creates a listener bound to the discovery port on any address, with address reuse and group
 * membership. When a datagram's first &-separated field is HI_BRANONOR, it closes and nulls that
 * socket and calls Sendme. Sendme builds its own connected socket, sends the reply, then closes
 * and nulls it, so the next loop pass binds a fresh listener.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Runtime.Remoting.Messaging ;

namespace BelteVia.Class
{
	/// <summary>
	/// Answers HI_BRANONOR multicast requests on the group and port with this server's room, address
	/// and port.
	/// </summary>
	class Sender
	{

		/// <summary>
		/// Shared by all three methods; null is the signal for Receiveme to build and bind a new
		/// listener.
		/// </summary>
		public Socket ServerSocket ;
		// Settings: the group and port that discovery uses, unless the environment names others.
		string mcastGroup = Environment.GetEnvironmentVariable("BRANONOR_DISCOVERY_GROUP") ?? "239.255.255.250" ;
		/// <summary>
		/// Kept as text and parsed with int.Parse at each use.
		/// </summary>
		string port = Environment.GetEnvironmentVariable("BRANONOR_DISCOVERY_PORT") ?? "4567";

		public Sender()
		{
			
			
		}
		
		
		
		
		public void initSocket()
		{
			try
			{
				
				IPAddress IP = IPAddress.Parse(mcastGroup);
				ServerSocket = new Socket(AddressFamily.InterNetwork ,SocketType.Dgram  , ProtocolType.Udp );
				
				try
				{
					ServerSocket.SetSocketOption(SocketOptionLevel.IP , SocketOptionName.AddMembership , new MulticastOption(IP));	
					ServerSocket.SetSocketOption(SocketOptionLevel.IP , SocketOptionName.MulticastTimeToLive , 8);	
				}
			    catch(Exception ex)
				{
					ex.ToString();
				}
				IPEndPoint EP = new IPEndPoint(IPAddress.Parse(mcastGroup) , int.Parse(port));
				// Connecting a UDP socket fixes its default destination, so a later Send needs no
				// endpoint.
				ServerSocket.Connect(EP);
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
		}


		/// <summary>
		/// Replaces whatever ServerSocket held with a new socket, and its finally block leaves the
		/// field null.
		/// </summary>
		public void Sendme( Object state )
		{
			try
			{
				try
				{
					IPAddress IP = IPAddress.Parse(mcastGroup);
					ServerSocket = new Socket(AddressFamily.InterNetwork ,SocketType.Dgram  , ProtocolType.Udp );
				
					try
					{
						ServerSocket.SetSocketOption(SocketOptionLevel.IP , SocketOptionName.AddMembership , new MulticastOption(IP , IPAddress.Any));	
					}
					catch(Exception ex)
					{
						ex.ToString();
					}
				
					try				
					{
						ServerSocket.SetSocketOption(SocketOptionLevel.IP , SocketOptionName.MulticastTimeToLive , 100000);	
					}
					catch(Exception ex)
					{
						ex.ToString();
					}
				
					IPEndPoint EP = new IPEndPoint(IPAddress.Parse(mcastGroup) , int.Parse(port));
					if (ServerSocket != null ) ServerSocket.Connect(EP);
				} 
				catch(Exception ex)
				{
					ex.ToString();
				}
			
				try
				{
					try
					{	
						
						// Reply format is BRANONOR&room&ip&port, encoded as UTF-16
						// (Encoding.Unicode), while incoming requests are decoded as ASCII.
						string BranonorRequest = "BRANONOR&"+ clsGeneral.m_strServerRoom.Trim() +"&"+ clsGeneral.m_strServerIpAddress  +"&"+ clsGeneral.m_iPortNumber.ToString().Trim();
						byte[] data = Encoding.Unicode.GetBytes(BranonorRequest.Trim()); 
					
						if ( ServerSocket != null )
							ServerSocket.Send(data , data.Length , SocketFlags.None);
					}
					catch(Exception ex)
					{
						ex.ToString();
					}
				}
				finally
				{
					// Leaving the field null makes Receiveme rebind a listening socket on its next
					// pass.
					ServerSocket.Close();
					ServerSocket = null;
				}
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
		}

		
		public void Receiveme( )
		{
			
			while (true )
			{
				if (ServerSocket == null)
				{
					ServerSocket = new Socket(AddressFamily.InterNetwork ,SocketType.Dgram , ProtocolType.Udp);
					IPEndPoint EP = new IPEndPoint(IPAddress.Any , int.Parse(port));
			
					try
					{
						// Lets this bind share the port with other sockets on the same host.
						ServerSocket.SetSocketOption(SocketOptionLevel.Socket , SocketOptionName.ReuseAddress , 1);					
					}
					catch(Exception ex)
					{
						ex.ToString();
					}
			

					try
					{
						ServerSocket.Bind(EP);
					}
					catch(Exception ex)
					{
						// An unbound socket would never receive: it is closed, and the next pass,
						// a second on, binds a new one.
						ex.ToString();
						ServerSocket.Close();
						ServerSocket = null;
						System.Threading.Thread.Sleep(1000);
						continue;
					}

			
					try
					{
						IPAddress IP = IPAddress.Parse(mcastGroup);
						ServerSocket.SetSocketOption(SocketOptionLevel.IP , SocketOptionName.AddMembership , new MulticastOption(IP , IPAddress.Any));	
					}	
					catch(Exception ex)
					{
						ex.ToString();
					}

				}
			
				byte[] bytes = new byte[1024];
				int Recv = 0;
				try	
				{
					// Blocks until a datagram arrives; if it throws, Recv stays 0 and the loop
					// waits again on the same socket.
					Recv = ServerSocket.Receive(bytes);
				}
				catch(Exception ex)
				{
					
					ex.ToString();
				}

				if (Recv > 0)
				{
					// Decodes the whole buffer, not just Recv bytes. The buffer is new each pass,
					// so the unused tail is zero bytes, which the Replace below strips.
					string t = Encoding.ASCII.GetString(bytes , 0 , bytes.Length).Trim();
					// Split always yields at least one element, so strArray[0] exists even for a
					// message with no &.
					string[] strArray = t.Replace("\0" , "").Trim().Split("&".ToCharArray());					
			
					if (strArray[0].Trim().Equals("HI_BRANONOR"))
					{
						try
						{
							// The listener is dropped before replying because Sendme reuses the
							// same field for its sending socket.
							ServerSocket.Close();
							ServerSocket = null;
						}	
						catch(Exception ex)
						{
							ex.ToString();
						}
			
						finally
						{
								Sendme(false);
						}
					}
				}
			}
		}
	}
}
