using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using CommandLine_Interface;

// Windows Forms wants one thread at a time; the dialogs are answered by a timer on that thread.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace RouterBackup.Tests
{
	static class Ui
	{
		static Queue<Action<Form>> answers;
		public static List<string> Seen;

		// Runs a test body on its own STA thread, with a timer that answers each dialog that opens, in turn.
		public static void Run(Action body)
		{
			Exception error = null;
			Thread thread = new Thread(() =>
			{
				answers = new Queue<Action<Form>>();
				Seen = new List<string>();
				HashSet<Form> answered = new HashSet<Form>();
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
				timer.Tick += (s, e) =>
				{
					foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					{
						if (f is GUIApp || !f.Visible || !answered.Add(f))
							continue;
						Seen.Add(f.Text);
						if (answers.Count > 0)
							answers.Dequeue()(f);
						else
							f.BeginInvoke((Action)f.Close);
					}
				};
				timer.Start();
				try { body(); }
				catch (Exception e) { error = e; }
				timer.Dispose();
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			if (!thread.Join(TimeSpan.FromMinutes(3)))
				throw new TimeoutException("The window did not answer.");
			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
		}

		public static void Answer(params Action<Form>[] steps)
		{
			foreach (Action<Form> step in steps)
				answers.Enqueue(step);
		}

		// Presses a dialog's button once the timer has returned, so that a dialog it opens is answered too;
		// a dialog without that button, one the test did not expect, is closed.
		public static Action<Form> Press(string button)
		{
			return f => f.BeginInvoke((Action)(() =>
			{
				Button found = Find<Button>(f, b => b.Text == button);
				if (found != null)
					found.PerformClick();
				else
					f.Close();
			}));
		}

		public static T Find<T>(Control parent, Func<T, bool> match) where T : Control
		{
			foreach (Control c in parent.Controls)
			{
				T found = c is T && match((T)c) ? (T)c : Find(c, match);
				if (found != null)
					return found;
			}
			return null;
		}

		public static T Named<T>(Control parent, string name) where T : Control
		{
			return Find<T>(parent, c => c.Name == name);
		}
	}

	static class Program
	{
		public static string NewFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "rb-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		// The window as Main opens it, from the Routers.xml and key beside the exe in folder.
		public static GUIApp Window(string folder)
		{
			string config = folder + @"\Routers.xml";
			string key = folder + @"\Keys\Key.xml";
			string days = StaticMethods.GlobalConfigValue(config, "DeleteOldBackups", "Days");
			GUIApp window = new GUIApp(StaticMethods.ReadConfig(config, key), config, key, days == "" ? 0 : Convert.ToInt32(days));
			window.Show();
			Application.DoEvents();
			return window;
		}

		public static void SaveRouter(GUIApp window, string address, string logon, string enable, string name = null)
		{
			Ui.Named<TextBox>(window, "AddressBox").Text = address;
			if (name != null)
				Ui.Named<TextBox>(window, "BackupNameBox").Text = name;
			Ui.Named<TextBox>(window, "LogonPassBox").Text = logon;
			Ui.Named<TextBox>(window, "EnablePassBox").Text = enable;
			Ui.Named<Button>(window, "AddHostBtn").PerformClick();
		}

		// A host's right-click menu item, on the node that RouterListTree_MouseDown selects.
		public static void RightClick(GUIApp window, string host, string handler)
		{
			TreeView tree = Ui.Named<TreeView>(window, "RouterListTree");
			tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == host);
			typeof(GUIApp).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, new object[] { null, EventArgs.Empty });
		}

		public static MenuItem Menu(GUIApp window, params int[] path)
		{
			Menu menu = window.Menu;
			foreach (int i in path)
				menu = menu.MenuItems[i];
			return (MenuItem)menu;
		}

		// A first setup as a user makes it: the key dialog, Save Router for each, File > Save Config.
		public static void Setup(string folder, string backupDirectory, string[][] routers, int deleteOption = 0)
		{
			Ui.Run(() =>
			{
				GUIApp window = Window(folder);
				Ui.Answer(Ui.Press("Yes"), Ui.Press("OK"));
				Ui.Named<TextBox>(window, "BackupDirBox").Text = backupDirectory;
				foreach (string[] router in routers)
					SaveRouter(window, router[0], router[1], router[2]);
				Menu(window, 1, 0, deleteOption).PerformClick();
				Menu(window, 0, 1).PerformClick();
				window.Dispose();
			});
		}

		// RouterBackup.exe run from a folder of its own, as a user runs it.
		public static string Run(string folder, string arguments, out int exitCode)
		{
			File.Copy(typeof(GUIApp).Assembly.Location, Path.Combine(folder, "RouterBackup.exe"), true);
			using (Process p = Process.Start(new ProcessStartInfo("mono", "RouterBackup.exe " + arguments)
				{ WorkingDirectory = folder, UseShellExecute = false, RedirectStandardOutput = true }))
			{
				string output = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				exitCode = p.ExitCode;
				return output;
			}
		}
	}

	// The router stand-in of stubs/, listening on port 23 of a loopback address until disposed.
	class StandIn : IDisposable
	{
		readonly Process process;

		public StandIn(string address, string configuration)
		{
			string file = Path.Combine(Program.NewFolder(), "running.txt");
			File.WriteAllText(file, configuration);
			string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RouterStandIn.exe");
			process = Process.Start(new ProcessStartInfo("mono", exe + " " + address + " cisco secret " + file)
				{ UseShellExecute = false, RedirectStandardOutput = true });
			process.StandardOutput.ReadLine();
		}

		public void Dispose()
		{
			process.Kill();
			process.WaitForExit();
		}
	}
}
