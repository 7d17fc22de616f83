/*
 * Opens a telnet session on port 23 to the first address a host name resolves to, and exchanges
 * ASCII text one send or receive call at a time.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.IO;
using System.Threading;

namespace SharedClasses
{
	/// <summary>
	/// used to execute validly issued telnet commands.
	/// </summary>
	public class TelnetInterface
	{
		private IPHostEntry RemoteServer;
		private IPAddress[] Address;
		private Socket socket;
		private string IPAddress;
		public TelnetInterface(string remote)
		{
			RemoteServer = Dns.Resolve(remote);
			Address = RemoteServer.AddressList;

		}
		
		public string getIPAddress()
		{
			IPAddress = Address[0].ToString();
			return IPAddress;
		}

		public bool OpenConnection()
		{
			IPEndPoint ep = new IPEndPoint(Address[0], 23);
			socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			socket.Connect(ep);
			return socket.Connected;
		}

		public int sendData(string sendMe)
		{
			sendMe += "\r";
			byte[] msg = Encoding.ASCII.GetBytes(sendMe);
			int retVal = socket.Send(msg);
			// Pauses half a second so the device can reply before the caller's next receive.
			Thread.Sleep(500);
			return retVal;
		}
		
		public string receiveData()
		{
			byte[] bytes = new byte[10000];
			// One Receive returns whatever has arrived, up to 10000 bytes, so long output may need
			// several calls. Backspaces are stripped from the result.
			int received = socket.Receive(bytes);
			string marshalMe = Encoding.ASCII.GetString(bytes, 0, received);
			return marshalMe.Replace("\b", "");
		}
		
		public bool CloseConnection()
		{
			socket.Shutdown(SocketShutdown.Both);
			socket.Close();
			return !socket.Connected;
		}
	}
}
