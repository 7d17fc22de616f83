// A stand-in for a router's telnet console, to try and test RouterBackup without a router. It is not a
// router: it answers only what StaticMethods.BackupRouter sends (the logon password, "enable", the enable
// password, "show running" and " " for the next page) and serves the running configuration from a file.
// Usage: RouterStandIn.exe <address> <logon password> <enable password> <running configuration file>
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RouterStandIn
{
	class Program
	{
		const int PageLines = 20;

		static void Main(string[] args)
		{
			string[] config = File.ReadAllLines(args[3]);
			string hostname = "Router";
			foreach(string line in config)
			{
				if(line.StartsWith("hostname "))
					hostname = line.Substring(9).Trim();
			}
			TcpListener listener = new TcpListener(IPAddress.Parse(args[0]), 23);
			listener.Start();
			Console.WriteLine("Listening on " + args[0] + ":23 as " + hostname);
			while(true)
			{
				Socket client = listener.AcceptSocket();
				new Thread(() => Serve(client, args[1], args[2], hostname, config)) { IsBackground = true }.Start();
			}
		}

		// One telnet session; every reply goes out in one write.
		static void Serve(Socket client, string logon, string enable, string hostname, string[] config)
		{
			string state = "logon";
			int page = 0;
			try
			{
				Send(client, "\r\nUser Access Verification\r\n\r\nPassword:");
				for(string line = ReadLine(client); line != null; line = ReadLine(client))
				{
					if(state == "logon")
					{
						state = line == logon ? "user" : "logon";
						Send(client, line == logon ? "\r\n" + hostname + ">" : "\r\nPassword:");
					}
					else if(state == "user" && line == "enable")
					{
						state = "enable";
						Send(client, "Password:");
					}
					else if(state == "enable")
					{
						state = line == enable ? "privileged" : "enable";
						Send(client, line == enable ? "\r\n" + hostname + "#" : "Password:");
					}
					else if(state == "privileged" && (line == "show running" || (line == " " && page > 0)))
					{
						int first = line == " " ? page * PageLines : 0;
						page = first + PageLines < config.Length ? first / PageLines + 1 : 0;
						StringBuilder text = new StringBuilder();
						for(int i = first; i < config.Length && i < first + PageLines; i++)
							text.Append("\r\n" + config[i]);
						text.Append(page > 0 ? " --More-- " : "\r\n" + hostname + "#");
						Send(client, text.ToString());
					}
					else
					{
						Send(client, "\r\n" + hostname + (state == "privileged" ? "#" : ">"));
					}
				}
			}
			catch(SocketException)
			{
				// The program dropped the session, as it does after a wrong password.
			}
			client.Close();
		}

		static void Send(Socket client, string text)
		{
			client.Send(Encoding.ASCII.GetBytes(text));
		}

		// A line ends with "\r", as TelnetInterface.sendData sends it; null when the session is closed.
		static string ReadLine(Socket client)
		{
			StringBuilder line = new StringBuilder();
			byte[] one = new byte[1];
			while(client.Receive(one) == 1)
			{
				if(one[0] == '\r')
					return line.ToString();
				if(one[0] != '\n' && one[0] != 0)
					line.Append((char)one[0]);
			}
			return null;
		}
	}
}
