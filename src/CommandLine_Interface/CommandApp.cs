/*
 * Starts the router backup tool either as a window or as a console run, depending on the first
 * command-line argument. It reads Routers.xml and Keys\Key.xml from beside the executable, plus an
 * optional "DeleteOldBackups/Days" retention value that both modes receive. With no arguments or
 * /gui it hands the router list to GUIApp. /backup backs up each router into the configured
 * directory, and any other switch prints usage. A return value of 1 signals a failure.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using SharedClasses;
using System.IO;


namespace CommandLine_Interface
{
	class CommandApp
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		private static int Main(string[] args)
		{
			int deleteAfter = 0; int exitVal = 0;
			string applicationPath = Path.GetDirectoryName(Application.ExecutablePath);
			string configPath = applicationPath + @"\Routers.xml";
			string keyPath = applicationPath + @"\Keys\Key.xml";

			// An empty value leaves deleteAfter at 0. A non-numeric value throws here, before
			// either mode starts.
			if(StaticMethods.GlobalConfigValue(configPath, "DeleteOldBackups", "Days") != "")
			{
				deleteAfter = Convert.ToInt32( StaticMethods.GlobalConfigValue(configPath, "DeleteOldBackups", "Days") );
			}
			
			// With no arguments the window opens, and any config or startup error is shown in a
			// message box and returns 1.
			if(args.Length <= 0)
			{
				try
				{
					ArrayList routerList = StaticMethods.ReadConfig(configPath, keyPath);
					Application.Run( new GUIApp(routerList, configPath, keyPath, deleteAfter) );

				}
				catch(Exception e)
				{
					MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);

					return 1;
				}
			}
			else
			{
				string helptext = "Usage: RouterBackup.exe <switches>\r\n\r\n"
					+ "/gui\tStarts the program in a GUI mode.\r\n"
					+ "/backup\tBackups all routers based on the current config in the commandline.\r\n"
					+ "/?\tGets the help.";
                       
				// These reads run for every switch, including /?, and sit outside any try, so a
				// config error here is not caught by Main.
				string backupDirectory = StaticMethods.GlobalConfigValue(configPath, "Backup", "Directory");
				ArrayList routerList = StaticMethods.ReadConfig(configPath, keyPath);
				// Only passed by ref to BackupRouter for progress reporting; it is not placed on
				// any form here.
				ProgressBar backupProgress = new ProgressBar();

				switch( args[0].ToLower() )
				{
					case "/?":
						Console.WriteLine(helptext);
						break;

					case "/gui":
						Application.Run( new GUIApp(routerList, configPath, keyPath, deleteAfter) );
						break;

					case "/backup":
					{
						try
						{							
							int numBackedup = 0;
							if(backupDirectory == "")
							{
								// The message carries the config path, pointing the user at the
								// file that lacks a backup directory.
								throw new Exception(configPath);
							}
							if(!FileIO.DirectoryExists(backupDirectory))
								Directory.CreateDirectory(backupDirectory);

                            Console.WriteLine(StaticMethods.LegalText() + "\r\n\r\n");
							Console.WriteLine("Starting Router Backups...");

							foreach(Router r in routerList)
							{
								// A failing router is reported and sets the exit code to 1, but
								// the loop carries on. numBackedup counts attempts, not successes,
								// so "(2/3)" prints even if router 1 failed.
								try
								{
									numBackedup++;
									Console.WriteLine("Backing up (" + numBackedup + "/" + routerList.Count + ")...");
									StaticMethods.BackupRouter(r, backupDirectory, ref backupProgress, deleteAfter);
								}
								catch(Exception exc)
								{
									Console.WriteLine(exc.Message);
									exitVal = 1;
								}
							}
							Console.WriteLine("Finished");

						}
						catch(Exception e)
						{
							Console.WriteLine(e.Message);
							return 1;
						}

						break;
					}

					default:
						Console.WriteLine(helptext);
						break;
				}
			}
			
			return exitVal;
		}
	}
}
