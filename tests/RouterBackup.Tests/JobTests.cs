/*
 * Runs the router backup program end to end, both as a console command and as its main window, and
 * checks each numbered job through its output, exit code, config file, key file and backup
 * folders. Each test starts from its own folder from Program.NewFolder, seeds routers through
 * Program.Setup when it needs them, and for backups keeps StandIn objects open for the router
 * addresses while the command or click runs. Window tests run their body inside Ui.Run and queue
 * answers with Ui.Answer before the click that needs them, then compare the expected prompt titles
 * after. The static helpers build configurations, check one saved backup, read the host list and
 * close a window.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommandLine_Interface;
using SharedClasses;
using Xunit;

namespace RouterBackup.Tests
{
	// One test a job of the program, numbered as shared/PROJECT.md numbers them.
	public class JobTests
	{
		/// <summary>
		/// Builds a configuration text of a hostname line, one interface line per count and a
		/// closing end line, all joined with bare newlines; for example ("edge2", 3) gives hostname
		/// edge2, interface Gi0/1 to Gi0/3, then end, and a count of 0 gives just the hostname and
		/// end lines.
		/// </summary>
		static string Configuration(string hostname, int lines)
		{
			return "hostname " + hostname + "\n" + string.Join("", Enumerable.Range(1, lines).Select(i => "interface Gi0/" + i + "\n")) + "end\n";
		}

		static void AssertBackedUp(string backups, string address, string configuration)
		{
			// Assert.Single fails when the folder holds no file or more than one, so each call
			// also proves the run wrote exactly one backup.
			string file = Assert.Single(Directory.GetFiles(Path.Combine(backups, address.Replace(".", "-"))));
			// The name must end in the hyphenated address, an @, a four-digit group, five more
			// two-digit groups and .conf; the address part has only digits and hyphens, so it
			// needs no regex escaping.
			Assert.Matches(address.Replace(".", "-") + @"@\d{4}(-\d\d){5}\.conf$", file);
			string text = File.ReadAllText(file);
			// The expected text is compared with CRLF line ends, so a backup saved with bare
			// newlines would fail here.
			Assert.Contains(configuration.Replace("\n", "\r\n"), text);
			// The backup must not contain the word More anywhere.
			Assert.DoesNotContain("More", text);
		}

		static string[] Hosts(GUIApp window)
		{
			// Reads the host names from the children of the first root node of RouterListTree, in
			// the order the tree shows them.
			return Ui.Named<TreeView>(window, "RouterListTree").Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
		}

		// Closes the window as its close box does; when it stays open, File > Exit ends it.
		static bool StaysOpenOnClose(GUIApp window)
		{
			bool open = false;
			// BeginInvoke queues the close until the message loop of Application.Run starts;
			// without the Exit click on a still-visible window, Application.Run would never
			// return. The flag is set on the thread that later returns it, so its value is already
			// final.
			window.BeginInvoke((Action)(() =>
			{
				window.Close();
				open = window.Visible;
				if (open)
					Program.Menu(window, 0, 2).PerformClick();
			}));
			Application.Run(window);
			return open;
		}

		/// <summary>
		/// Gives the three router fields in the order Setup takes them; tests override one password
		/// with wrong to make a login fail.
		/// </summary>
		static string[] RouterFields(string address, string logon = "cisco", string enable = "secret")
		{
			return new[] { address, logon, enable };
		}

		[Fact]
		public void Job1_HelpForTheSwitchAndForAnUnknownOne()
		{
			string folder = Program.NewFolder();
			// Both the help switch and a switch the program does not know must print the usage
			// text and exit with 0.
			foreach (string switchName in new[] { "/?", "/restore" })
			{
				int exitCode;
				string output = Program.Run(folder, switchName, out exitCode);
				Assert.StartsWith("Usage: RouterBackup.exe <switches>", output);
				Assert.Contains("/backup\tBackups all routers", output);
				Assert.Equal(0, exitCode);
			}
		}

		[Fact]
		public void Job2_BackupSavesEveryRouterAndReportsTheFailingOnes()
		{
			string folder = Program.NewFolder(), backups = Path.Combine(folder, "backups");
			// One configuration of 45 interfaces and one of 3, so backups of different lengths are
			// checked.
			string longConfiguration = Configuration("edge1", 45), shortConfiguration = Configuration("edge2", 3);
			// The third router has a wrong logon password and the fourth a wrong enable password,
			// so only the first two can be saved.
			Program.Setup(folder, backups, new[] { RouterFields("127.0.0.2"), RouterFields("127.0.0.3"), RouterFields("127.0.0.4", logon: "wrong"), RouterFields("127.0.0.5", enable: "wrong") });
			int exitCode;
			string output;
			using (new StandIn("127.0.0.2", longConfiguration))
			using (new StandIn("127.0.0.3", shortConfiguration))
			using (new StandIn("127.0.0.4", shortConfiguration))
			using (new StandIn("127.0.0.5", shortConfiguration))
				output = Program.Run(folder, "/backup", out exitCode);

			// Newlines are normalised first, and each failure message must follow the progress
			// line of its own router, counted as 3/4 and 4/4.
			Assert.Contains("Backing up (3/4)...\r\nInvalid logon password.\r\nBacking up (4/4)...\r\nInvalid enable password.\r\nFinished", output.Replace(Environment.NewLine, "\r\n"));
			// One failed router is enough for an exit code of 1, even though two backups were
			// saved.
			Assert.Equal(1, exitCode);
			AssertBackedUp(backups, "127.0.0.2", longConfiguration);
			AssertBackedUp(backups, "127.0.0.3", shortConfiguration);
		}

		[Fact]
		public void Job2_BackupWithoutADirectoryPrintsTheConfigPath()
		{
			string folder = Program.NewFolder();
			int exitCode;
			string output = Program.Run(folder, "/backup", out exitCode);
			// Without Setup there is no backup directory, so the only output expected is the path
			// of Routers.xml in the folder, with exit code 1.
			Assert.Equal(folder + @"\Routers.xml", output.Trim());
			Assert.Equal(1, exitCode);
		}

		[Fact]
		public void Job3_BackupDeletesTheRoutersOlderBackups()
		{
			string folder = Program.NewFolder(), backups = Path.Combine(folder, "backups"), routerFolder = Path.Combine(backups, "127-0-0-6");
			// With the 1 passed to Setup, the saved retention reads back as 3 days, as Job4 and
			// Job11 show.
			Program.Setup(folder, backups, new[] { RouterFields("127.0.0.6") }, 1);
			Directory.CreateDirectory(routerFolder);
			string old = Path.Combine(routerFolder, "127-0-0-6@old.conf"), recent = Path.Combine(routerFolder, "127-0-0-6@recent.conf");
			File.WriteAllText(old, "");
			File.WriteAllText(recent, "");
			// One file is 4 days old and one 2 days old: with a 3-day limit the first is past it
			// and the second is not.
			File.SetLastWriteTime(old, DateTime.Now.AddDays(-4));
			File.SetLastWriteTime(recent, DateTime.Now.AddDays(-2));
			int exitCode;
			using (new StandIn("127.0.0.6", Configuration("edge6", 3)))
				Program.Run(folder, "/backup", out exitCode);

			Assert.Equal(0, exitCode);
			Assert.False(File.Exists(old));
			Assert.True(File.Exists(recent));
			// Two files remain: the 2-day-old one and the backup just written.
			Assert.Equal(2, Directory.GetFiles(routerFolder).Length);
		}

		[Fact]
		public void Job4_MainWindowShowsTheSavedConfig()
		{
			string folder = Program.NewFolder();
			// The routers go in as .12 then .11, yet the tree is expected to list .11 first.
			Program.Setup(folder, "/srv/backups", new[] { RouterFields("127.0.0.12"), RouterFields("127.0.0.11") }, 1);
			Ui.Run(() =>
			{
				GUIApp window = Program.Window(folder);
				Assert.Equal("/srv/backups", Ui.Named<TextBox>(window, "BackupDirBox").Text);
				Assert.Equal(new[] { "127.0.0.11", "127.0.0.12" }, Hosts(window));
				TreeNode host = Ui.Named<TreeView>(window, "RouterListTree").Nodes[0].Nodes[0];
				// Passwords are never shown; the backup file name is made from the hyphenated
				// address and a YYYY-MM-DD-HH-MM-SS pattern.
				Assert.Equal(new[] { "Logon Password: <hidden>", "Enable Password: <hidden>", "Backup File: 127-0-0-11@YYYY-MM-DD-HH-MM-SS.conf" },
					host.Nodes.Cast<TreeNode>().Select(n => n.Text));
				// Menu (1, 0) holds the retention choices, and only the 3-day one is checked.
				Assert.Equal(new[] { "...than 3 days" }, Program.Menu(window, 1, 0).MenuItems.Cast<MenuItem>().Where(m => m.Checked).Select(m => m.Text));
				Assert.NotNull(Ui.Named<PictureBox>(window, "logoBox").Image);
				window.Dispose();
			});
		}

		[Fact]
		public void Job5_SaveRouterNeedsEveryFieldMakesTheKeyAndReplacesTheSameAddress()
		{
			string folder = Program.NewFolder();
			Ui.Run(() =>
			{
				GUIApp window = Program.Window(folder);
				// File > Save Config before the first router leaves an empty key file; Save Router still makes the key.
				Program.Menu(window, 0, 1).PerformClick();
				Ui.Answer(Ui.Press("OK"));
				// The blank logon password must raise an Error and add no host, while
				// BackupNameBox is still filled from the address.
				Program.SaveRouter(window, "127.0.0.20", "", "b");
				Assert.Equal(new[] { "Error" }, Ui.Seen);
				Assert.Equal("127-0-0-20@YYYY-MM-DD-HH-MM-SS.conf", Ui.Named<TextBox>(window, "BackupNameBox").Text);
				Assert.Empty(Hosts(window));

				// Yes goes to the KeyGeneration question of the first valid save and OK to its
				// Info box; the second save of the same address asks nothing.
				Ui.Answer(Ui.Press("Yes"), Ui.Press("OK"));
				Program.SaveRouter(window, "127.0.0.20", "a", "b");
				Program.SaveRouter(window, "127.0.0.20", "c", "d", "core@YYYY-MM-DD-HH-MM-SS.conf");
				// The Error from the blank-logon attempt is still expected first, before the two
				// key prompts.
				Assert.Equal(new[] { "Error", "KeyGeneration", "Info" }, Ui.Seen);
				Assert.True(File.Exists(Path.Combine(folder, "Keys", "Key.xml")));
				Assert.Equal(new[] { "127.0.0.20" }, Hosts(window));
				Assert.Equal("Backup File: core@YYYY-MM-DD-HH-MM-SS.conf", Ui.Named<TreeView>(window, "RouterListTree").Nodes[0].Nodes[0].Nodes[2].Text);
				window.Dispose();
			});
		}

		[Fact]
		public void Job6_EditRouterFillsTheFieldsWithTheRoutersOwnName()
		{
			string folder = Program.NewFolder();
			Program.Setup(folder, "", new[] { RouterFields("127.0.0.21") });
			Ui.Run(() =>
			{
				GUIApp window = Program.Window(folder);
				Program.RightClick(window, "127.0.0.21", "EditItm_Click");
				TextBox address = Ui.Named<TextBox>(window, "AddressBox");
				Assert.Equal("127.0.0.21", address.Text);
				// While a router is edited, its address box is disabled so the key entry cannot
				// change; clicking AddHostBtn enables it again.
				Assert.False(address.Enabled);
				Assert.Equal("127-0-0-21@YYYY-MM-DD-HH-MM-SS.conf", Ui.Named<TextBox>(window, "BackupNameBox").Text);

				Ui.Named<TextBox>(window, "LogonPassBox").Text = "new logon";
				Ui.Named<TextBox>(window, "EnablePassBox").Text = "new enable";
				Ui.Named<Button>(window, "AddHostBtn").PerformClick();
				Assert.True(address.Enabled);
				// File > Save Config writes Routers.xml, so the reads after the window closes see
				// the edited passwords.
				Program.Menu(window, 0, 1).PerformClick();
				window.Dispose();
			});
			Router router = (Router)Assert.Single(StaticMethods.ReadConfig(folder + @"\Routers.xml", folder + @"\Keys\Key.xml"));
			Assert.Equal("new logon", router.getLogonPassword());
			Assert.Equal("new enable", router.getEnablePassword());
			Assert.Equal("127-0-0-21@YYYY-MM-DD-HH-MM-SS.conf", router.BackupName);
		}

		[Fact]
		public void Job7_DeleteRouterYesAlsoDeletesItsBackupsNoOnlyTheEntryCancelNothing()
		{
			string folder = Program.NewFolder(), backups = Path.Combine(folder, "backups");
			Program.Setup(folder, backups, new[] { RouterFields("127.0.0.31"), RouterFields("127.0.0.32"), RouterFields("127.0.0.33") });
			foreach (string name in new[] { "127-0-0-31", "127-0-0-32", "127-0-0-33" })
				Directory.CreateDirectory(Path.Combine(backups, name));
			Ui.Run(() =>
			{
				GUIApp window = Program.Window(folder);
				// Four answers in order: Yes and then OK for .31, No for .32, Cancel for .33.
				Ui.Answer(Ui.Press("Yes"), Ui.Press("OK"), Ui.Press("No"), Ui.Press("Cancel"));
				Program.RightClick(window, "127.0.0.31", "DeleteItm_Click");
				Program.RightClick(window, "127.0.0.32", "DeleteItm_Click");
				Program.RightClick(window, "127.0.0.33", "DeleteItm_Click");
				// Only Yes leads to the second box, whose title is expected exactly as written;
				// the other two answers each give one Delete Old Backups prompt.
				Assert.Equal(new[] { "Delete Old Backups", "Old Rackups Removed", "Delete Old Backups", "Delete Old Backups" }, Ui.Seen);
				Assert.Equal(new[] { "127.0.0.33" }, Hosts(window));
				window.Dispose();
			});
			// Yes removes the router's backup folder along with its entry, while No removes only
			// the entry, so the .32 folder stays.
			Assert.False(Directory.Exists(Path.Combine(backups, "127-0-0-31")));
			Assert.True(Directory.Exists(Path.Combine(backups, "127-0-0-32")));
		}

		[Fact]
		public void Job8_BackupRouterBacksUpTheSelectedRouter()
		{
			string folder = Program.NewFolder(), backups = Path.Combine(folder, "backups");
			string configuration = Configuration("edge7", 30);
			Program.Setup(folder, backups, new[] { RouterFields("127.0.0.7"), RouterFields("127.0.0.8") });
			Directory.CreateDirectory(backups);
			// Only .7 has a StandIn, so the test also checks that the other router is never
			// touched.
			using (new StandIn("127.0.0.7", configuration))
				Ui.Run(() =>
				{
					GUIApp window = Program.Window(folder);
					Program.RightClick(window, "127.0.0.7", "BackupItm_Click");
					Assert.Equal("(Finished)", Ui.Named<Label>(window, "RouterCountLbl").Text);
					// A single-router backup that succeeds is expected to show no message box.
					Assert.Empty(Ui.Seen);
					window.Dispose();
				});
			AssertBackedUp(backups, "127.0.0.7", configuration);
			Assert.False(Directory.Exists(Path.Combine(backups, "127-0-0-8")));
		}

		[Fact]
		public void Job9_BackupNowAsksForTheMissingDirectoryThenBacksUpEveryRouter()
		{
			string folder = Program.NewFolder(), backups = Path.Combine(folder, "backups");
			string first = Configuration("edge9", 25), second = Configuration("edge10", 2);
			// Unlike Job8, the backups folder is not created, so Backup Now must first ask a
			// Question, answered Yes here.
			Program.Setup(folder, backups, new[] { RouterFields("127.0.0.9"), RouterFields("127.0.0.10") });
			using (new StandIn("127.0.0.9", first))
			using (new StandIn("127.0.0.10", second))
				Ui.Run(() =>
				{
					GUIApp window = Program.Window(folder);
					Ui.Answer(Ui.Press("Yes"));
					Ui.Named<Button>(window, "BackupNowBtn").PerformClick();
					Assert.Equal(new[] { "Question" }, Ui.Seen);
					Assert.Equal("(Finished)", Ui.Named<Label>(window, "RouterCountLbl").Text);
					window.Dispose();
				});
			AssertBackedUp(backups, "127.0.0.9", first);
			AssertBackedUp(backups, "127.0.0.10", second);
		}

		[Fact]
		public void Job10_NewPrivateKeyIsWrittenOnYesOnly()
		{
			string folder = Program.NewFolder(), key = Path.Combine(folder, "Keys", "Key.xml");
			Ui.Run(() =>
			{
				GUIApp window = Program.Window(folder);
				// With no config file, No writes no key; OK answers the Info box that follows.
				Ui.Answer(Ui.Press("No"), Ui.Press("OK"));
				Program.Menu(window, 0, 0, 0).PerformClick();
				Assert.False(File.Exists(key));

				Ui.Answer(Ui.Press("Yes"), Ui.Press("OK"));
				Program.Menu(window, 0, 0, 0).PerformClick();
				// Saving the config after the key is made gives a later No a config whose
				// passwords use this key.
				Program.Menu(window, 0, 1).PerformClick();
				byte[] saved = File.ReadAllBytes(key);

				// With a config file, No keeps the key its passwords are encrypted with.
				Ui.Answer(Ui.Press("No"));
				Program.Menu(window, 0, 0, 0).PerformClick();
				Assert.Equal(saved, File.ReadAllBytes(key));
				// The third KeyGeneration prompt has no Info after it, because No left the key as
				// it was.
				Assert.Equal(new[] { "KeyGeneration", "Info", "KeyGeneration", "Info", "KeyGeneration" }, Ui.Seen);
				window.Dispose();
			});
			byte[] keyBytes = StaticMethods.GetProvider(key).Key;
			// The key read back must have 24 bytes.
			Assert.Equal(24, keyBytes.Length);
			// The key is saved whole, its bytes above 127 too.
			Assert.Contains(keyBytes, b => b > 127);
		}

		[Fact]
		public void Job11_SaveConfigIsReadBackByTheNextStart()
		{
			string folder = Program.NewFolder(), config = folder + @"\Routers.xml";
			// The passwords hold non-ASCII letters, angle brackets, an ampersand and double
			// quotes, and must read back exactly after being saved and decrypted.
			Program.Setup(folder, "/srv/backups", new[] { RouterFields("127.0.0.40", "l\u00f6gon \u20ac<1>", "en&able \"2\"") }, 1);
			Router router = (Router)Assert.Single(StaticMethods.ReadConfig(config, folder + @"\Keys\Key.xml"));
			Assert.Equal("127.0.0.40", router.HostAddress);
			Assert.Equal("l\u00f6gon \u20ac<1>", router.getLogonPassword());
			Assert.Equal("en&able \"2\"", router.getEnablePassword());
			Assert.Equal("127-0-0-40@YYYY-MM-DD-HH-MM-SS.conf", router.BackupName);
			Assert.Equal("/srv/backups", StaticMethods.GlobalConfigValue(config, "Backup", "Directory"));
			Assert.Equal("3", StaticMethods.GlobalConfigValue(config, "DeleteOldBackups", "Days"));
		}

		[Fact]
		public void Job12_ClosingWithUnsavedChangesPromptsOnce()
		{
			string folder = Program.NewFolder(), config = folder + @"\Routers.xml";
			Ui.Run(() =>
			{
				GUIApp window = Program.Window(folder);
				// A window with no changes closes with no prompt at all.
				window.BeginInvoke((Action)window.Close);
				Application.Run(window);
				Assert.Empty(Ui.Seen);
			});
			Ui.Run(() =>
			{
				GUIApp window = Program.Window(folder);
				// Picking a retention choice counts as an unsaved change.
				Program.Menu(window, 1, 0, 1).PerformClick();
				// Cancel keeps the window open at the close box; at File > Exit, No closes it
				// without saving, so Routers.xml is never written.
				Ui.Answer(Ui.Press("Cancel"), Ui.Press("No"));
				Assert.True(StaysOpenOnClose(window));
				Assert.Equal(new[] { "Warning", "Warning" }, Ui.Seen);
			});
			Assert.False(File.Exists(config));
			Ui.Run(() =>
			{
				GUIApp window = Program.Window(folder);
				Program.Menu(window, 1, 0, 1).PerformClick();
				// Yes saves before closing, and the retention then reads back as 3 days.
				Ui.Answer(Ui.Press("Yes"));
				window.BeginInvoke((Action)window.Close);
				Application.Run(window);
				Assert.Equal(new[] { "Warning" }, Ui.Seen);
			});
			Assert.Equal("3", StaticMethods.GlobalConfigValue(config, "DeleteOldBackups", "Days"));
			// That save left an empty key file, so the next one fails: Yes then keeps the window open.
			Ui.Run(() =>
			{
				GUIApp window = Program.Window(folder);
				Program.Menu(window, 1, 0, 2).PerformClick();
				// Yes tries to save and fails with an Error, OK dismisses it, the window stays
				// open, and the Exit click prompts again, where No closes without saving.
				Ui.Answer(Ui.Press("Yes"), Ui.Press("OK"), Ui.Press("No"));
				Assert.True(StaysOpenOnClose(window));
				Assert.Equal(new[] { "Warning", "Error", "Warning" }, Ui.Seen);
			});
			// The failed save leaves the value from the earlier save unchanged.
			Assert.Equal("3", StaticMethods.GlobalConfigValue(config, "DeleteOldBackups", "Days"));
		}

		[Fact]
		public void Job13_DeleteBackupsOlderTakesAPresetOrACustomNumber()
		{
			string folder = Program.NewFolder(), config = folder + @"\Routers.xml";
			Ui.Run(() =>
			{
				GUIApp window = Program.Window(folder);
				MenuItem options = Program.Menu(window, 1, 0);
				// Item 3 picks one week, and it becomes the only checked choice.
				options.MenuItems[3].PerformClick();
				Assert.Equal(new[] { "...than 1 week" }, options.MenuItems.Cast<MenuItem>().Where(m => m.Checked).Select(m => m.Text));

				string offered = null;
				// The handler notes what the dialog offers first, which is the current week
				// setting shown as 1 weeks, then tries two, which is refused as Invalid input, and
				// then 2 months.
				Ui.Answer(dialog => dialog.BeginInvoke((Action)(() =>
				{
					TextBox time = Ui.Named<TextBox>(dialog, "TimeBox");
					offered = time.Text + (Ui.Named<RadioButton>(dialog, "WeeksRad").Checked ? " weeks" : "");
					time.Text = "two";
					Ui.Find<Button>(dialog, b => b.Text == "OK").PerformClick();
					time.Text = "2";
					Ui.Named<RadioButton>(dialog, "monthsrad").Checked = true;
					Ui.Find<Button>(dialog, b => b.Text == "OK").PerformClick();
				})), Ui.Press("OK"));
				options.MenuItems[7].PerformClick();
				Assert.Equal("1 weeks", offered);
				Assert.Equal(new[] { "Custom Delete", "Invalid input" }, Ui.Seen);
				// After the custom dialog, only the custom item stays checked.
				Assert.Equal(new[] { "...custom" }, options.MenuItems.Cast<MenuItem>().Where(m => m.Checked).Select(m => m.Text));
				Program.Menu(window, 0, 1).PerformClick();
				window.Dispose();
			});
			// 2 months are saved as 60 days.
			Assert.Equal("60", StaticMethods.GlobalConfigValue(config, "DeleteOldBackups", "Days"));
		}

		[Fact]
		public void Job14_AboutBoxes()
		{
			Ui.Run(() =>
			{
				GUIApp window = Program.Window(Program.NewFolder());
				// Each About box is answered with OK, and the two are expected in the order they
				// are clicked.
				Ui.Answer(Ui.Press("OK"), Ui.Press("OK"));
				Program.Menu(window, 2, 0).PerformClick();
				Program.Menu(window, 2, 1).PerformClick();
				Assert.Equal(new[] { "About Bluestone Labs", "About Router Backup" }, Ui.Seen);
				window.Dispose();
			});
		}
	}
}
