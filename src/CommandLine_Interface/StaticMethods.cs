/*
 * Backs up a router's running configuration over telnet into a timestamped file, and reads router
 * entries, the encryption key and global settings from XML files. BackupRouter drives the session
 * through TelnetInterface, appends output with FileIO.writeFile, advances a shared progress bar
 * through RunProgressBar and finally prunes old backups with DeleteOld, which reads Routers.xml
 * beside the executable. ReadConfig builds Router objects whose stored passwords are decrypted
 * later with the provider GetProvider loads from the key file.
 */
using System;
using System.Collections;
using System.Xml;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using SharedClasses;

namespace CommandLine_Interface
{
	public class StaticMethods
	{
		/// <summary>
		/// Logs on, enters enable mode, runs the show command and pages through its output,
		/// appending each page to the file; any failed step throws. dob is the age in days past
		/// which DeleteOld removes this host's backups.
		/// </summary>
		public static void BackupRouter(SharedClasses.Router toBackup, string filename, ref ProgressBar BackupPrg, int dob)
		{
			// Eleven sections; with a progress Maximum of 100 each step is 100/11 = 9, so the
			// eleventh call shows 99 and the twelfth, at 108, is clamped to 100.
			int moveAmm = 10+1;
			int curPos = 1;
			string sendMe = "show running";

			string receieveData = "";
			string oldPrompt = "";

			string fileTime = GetDateFileFormat();
			RunProgressBar(moveAmm, ref curPos, ref BackupPrg);

			if(filename == "")
				filename = @"C:\";
			// Backups go in a per-host folder where dots become dashes, so host a.b.c.d gives
			// folder a-b-c-d. The placeholder in BackupName is replaced by the current timestamp.
			filename += @"\" + toBackup.HostAddress.Replace(".", "-") + @"\" + toBackup.BackupName.Replace("YYYY-MM-DD-HH-MM-SS", fileTime);
			SharedClasses.TelnetInterface myTelnet = new SharedClasses.TelnetInterface(toBackup.HostAddress);
			if(myTelnet.OpenConnection())
			{
				myTelnet.receiveData();
				myTelnet.sendData(toBackup.getLogonPassword());
				RunProgressBar(moveAmm, ref curPos, ref BackupPrg);
				oldPrompt = myTelnet.receiveData().TrimEnd('\0');
				// Keeps only the last line, the prompt; with no newline LastIndexOf gives -1, so
				// nothing is removed.
				oldPrompt = oldPrompt.Remove(0, oldPrompt.LastIndexOf('\n')+1);
				if(oldPrompt == "Password:")
				{
					throw new Exception("Invalid logon password.");
				}
								
				//timed backups have to enter enable mode.
				myTelnet.sendData("enable");
				RunProgressBar(moveAmm, ref curPos, ref BackupPrg);
				myTelnet.receiveData();
				myTelnet.sendData(toBackup.getEnablePassword());
				RunProgressBar(moveAmm, ref curPos, ref BackupPrg);
				string newPrompt = myTelnet.receiveData().TrimEnd('\0');
				// A successful enable turns the prompt ending in > into the same prompt ending in
				// #, so R1> becomes R1#; any other prompt is treated as a failure.
				if(newPrompt == "Password:")
				{
					throw new Exception("Invalid enable password.");
				}
				else if(newPrompt.Remove(0, newPrompt.LastIndexOf('\n')+1) != oldPrompt.Replace(">", "#"))
				{
					throw new Exception("Something went wrong when enabling.  The prompt did not change in an expected manner.");					
				}
				
				myTelnet.sendData(sendMe);
				RunProgressBar(moveAmm, ref curPos, ref BackupPrg);
				// Six pauses give the device about nine seconds to produce output before the
				// single receive below.
				System.Threading.Thread.Sleep(1500);	//1.5 seconds
				RunProgressBar(moveAmm, ref curPos, ref BackupPrg);
				System.Threading.Thread.Sleep(1500);	//1.5 seconds
				RunProgressBar(moveAmm, ref curPos, ref BackupPrg);
				System.Threading.Thread.Sleep(1500);	//1.5 seconds
				RunProgressBar(moveAmm, ref curPos, ref BackupPrg);
				System.Threading.Thread.Sleep(1500);	//1.5 seconds
				RunProgressBar(moveAmm, ref curPos, ref BackupPrg);
				System.Threading.Thread.Sleep(1500);	//1.5 seconds
				RunProgressBar(moveAmm, ref curPos, ref BackupPrg);
				System.Threading.Thread.Sleep(1500);	//1.5 seconds
				string tempData = myTelnet.receiveData().TrimEnd('\0');
				// The pager marker " --More-- " is ten characters, with -More- starting at index
				// 2, so a match at Length-8 means the chunk ends with the marker; sending a space
				// asks for the next page.
				while(tempData.LastIndexOf("-More-") == tempData.Length-8)
				{
					Application.DoEvents();
					tempData = tempData.Replace(" --More-- ", "");
					// writeFile appends, so the pages build up in order in one file.
					FileIO.writeFile(filename, tempData);
					receieveData += tempData;
					myTelnet.sendData(" ");
					tempData = myTelnet.receiveData().TrimEnd('\0');
					Application.DoEvents();
				}
				RunProgressBar(moveAmm, ref curPos, ref BackupPrg);
				tempData = tempData.Replace(" --More-- ", "");
				FileIO.writeFile(filename, tempData);
				receieveData += tempData;
				DeleteOld(toBackup, dob);
			}
			else
			{
				throw new Exception("Connection Failed!");
			}
			if(myTelnet != null && !myTelnet.CloseConnection())
			{
				receieveData += "Disconnection Failed!\n";
			}
			RunProgressBar(moveAmm, ref curPos, ref BackupPrg);
			System.Threading.Thread.Sleep(100);
		}

		/// <summary>
		/// Key and IV are read as code page 1252 text from attributes of the first XML node, one
		/// byte per character. A missing key file is created empty, and the provider then keeps the
		/// key and IV it generates itself.
		/// </summary>
		public static TripleDESCryptoServiceProvider GetProvider(string KeyLocation)
		{
			TripleDESCryptoServiceProvider retVal = new TripleDESCryptoServiceProvider();
			if(!File.Exists(KeyLocation))
			{
				FileIO.writeFile(KeyLocation, "");
			}
			else
			{
				XmlTextReader keyReader = new XmlTextReader(new StreamReader(KeyLocation, System.Text.Encoding.GetEncoding(1252)));
				keyReader.XmlResolver = null;
				if(keyReader.Read())
				{					
					retVal.Key = System.Text.Encoding.GetEncoding(1252).GetBytes(keyReader["Key"]);
					retVal.IV = System.Text.Encoding.GetEncoding(1252).GetBytes(keyReader["IV"]);
				}
				keyReader.Close();
			}
			return retVal;
		}

		public static string LegalText()
		{
			string tempString = "\"Router Backup\" version 0.9.1 is provided \"as is\",\r\nwith no warranties, expressed or implied.\r\nhttp://www.weltador.com\r\n\r\nSwift Software's \"Router Backup\" version 0.9 © 2005\r\n";
			return tempString;
		}

		/// <summary>
		/// Builds one Router per Router element and passes the stored encrypted password strings
		/// unchanged. Each entry gets its own provider read from the key file, and a missing config
		/// file gives an empty list.
		/// </summary>
		public static ArrayList ReadConfig(string ConfigLocation, string KeyLocation)
		{
			try
			{
			
				ArrayList retVal = new ArrayList();
				if(File.Exists(ConfigLocation))
				{
					XmlTextReader RouterReader = new XmlTextReader(new StreamReader(ConfigLocation, System.Text.Encoding.GetEncoding(1252)));
					RouterReader.XmlResolver = null;
					while(RouterReader.Read())
					{
						if(RouterReader.NodeType == XmlNodeType.Element)
						{
							switch(RouterReader.Name)
							{
								case "Router":
									string HostAddress = RouterReader["HostAddress"];
									string LogonPassword = RouterReader["LogonPassword"];
									string EnablePassword = RouterReader["EnablePassword"];
									string BackupName = RouterReader["BackupName"];
									SharedClasses.Router tempRouter = new SharedClasses.Router(HostAddress, LogonPassword, EnablePassword, BackupName, GetProvider(KeyLocation));
									retVal.Add(tempRouter);
									break;
								default:
									break;
							}
						}
					}
					RouterReader.Close();
				}
					
				return retVal;
				}
			catch(Exception e)
			{
				throw e;
			}

		}
		/// <summary>
		/// Returns the setting attribute of the last element named tag, so later duplicates win.
		/// Returns an empty string if the file is missing.
		/// </summary>
		public static string GlobalConfigValue(string ConfigLocation, string tag, string setting)
		{
			try
			{			
				string retVal = "";
				if(File.Exists(ConfigLocation))
				{
					XmlTextReader GlobalReader = new XmlTextReader(new StreamReader(ConfigLocation, System.Text.Encoding.GetEncoding(1252)));
					GlobalReader.XmlResolver = null;
					while(GlobalReader.Read())
					{
						if(GlobalReader.NodeType == XmlNodeType.Element)
						{
							if(GlobalReader.Name == tag)
							{
								retVal = GlobalReader[setting];				
							}
						}
					}
					GlobalReader.Close();
				}
				return retVal;
			}
				

			catch(Exception e)
			{
				throw e;
			}

		}

		private static void DeleteOld(SharedClasses.Router curRouter, int dob)
		{
			string AppDir = Path.GetDirectoryName(Application.ExecutablePath);
			string config = AppDir + @"\Routers.xml";
			// The folder is the global Backup Directory setting plus the dashed host name.
			string saveDir = GlobalConfigValue(config, "Backup", "Directory") + @"\" + curRouter.HostAddress.Replace(".", "-");
			// Any non-empty DeleteOldBackups Days value turns pruning on, but the age limit
			// applied is dob.
			if(GlobalConfigValue(config, "DeleteOldBackups", "Days") != "")
			{
				if(dob > 0 && FileIO.DirectoryExists(saveDir))
				{
					// Only files whose names start with the dashed host and end in .conf are
					// checked. With dob 7, those created more than seven days ago are deleted.
					string fileSpec = curRouter.HostAddress.Replace(".", "-") + "*.conf";
					DirectoryInfo rootFolder = new DirectoryInfo(saveDir);
					FileInfo [] myList = rootFolder.GetFiles(fileSpec);
					foreach ( FileInfo fi in myList) 
						// iterate through all instances
						if (fi.CreationTime < DateTime.Now.AddDays(-1*dob))
							fi.Delete(); 
				}

			}
		}

		/// <summary>
		/// Builds year-month-day-hour-minute-second joined by dashes, padding every part after the
		/// year to two digits, so month 3 becomes 03.
		/// </summary>
		private static string GetDateFileFormat()
		{
			DateTime curDate = DateTime.Now;
			string retDate = curDate.Year + "-";
			if(curDate.Month >= 10)
				retDate += curDate.Month + "-";
			else
				retDate += "0" + curDate.Month + "-";


			if(curDate.Day < 10)
				retDate += "0" + curDate.Day + "-";
			else
				retDate += curDate.Day + "-";

			if(curDate.Hour < 10)
				retDate += "0" + curDate.Hour + "-";
			else
				retDate += curDate.Hour + "-";

			if(curDate.Minute < 10)
				retDate += "0" + curDate.Minute + "-";
			else
				retDate += curDate.Minute + "-";

			if(curDate.Second < 10)
				retDate += "0" + curDate.Second;
			else
				retDate += curDate.Second;

			return retDate;
		}

		/// <summary>
		/// Sets the bar to CurrentSection steps of Maximum/TotalSection, clamped to Maximum. It
		/// then advances the caller's counter and lets the form repaint.
		/// </summary>
		private static void RunProgressBar(int TotalSection, ref int CurrentSection, ref ProgressBar BackupPrg)
		{
			//if what i am setting is higher than the maximum, set the value to maximum and quit.
			if((BackupPrg.Maximum / TotalSection)*CurrentSection > BackupPrg.Maximum)
				BackupPrg.Value = BackupPrg.Maximum;
			else
			{
				BackupPrg.Value = (BackupPrg.Maximum / TotalSection)*CurrentSection;
			}
			CurrentSection++;
			Application.DoEvents();
		}
	}
}
