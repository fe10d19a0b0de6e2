using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace OpenHalt
{
	/// <summary>
	/// Drives the windows as a user would. One class only: WinForms and the environment are
	/// process-wide, and xunit runs classes in parallel.
	/// </summary>
	public class MainWindowTests
	{
		private readonly string log = Path.GetTempFileName();

		public MainWindowTests()
		{
			// The checkout's stand-in goes first, so no test can reach the system's shutdown.
			string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs"));
			Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
			Environment.SetEnvironmentVariable("SHUTDOWN_LOG", log);
		}

		private static T Find<T>(Form form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		/// <summary>
		/// Clicks "Set timer!" and returns the arguments the stand-in received.
		/// </summary>
		private string[] SetTimer(MainWindow window)
		{
			File.Delete(log);
			Find<Button>(window, "startButton").PerformClick();
			for (int waited = 0; waited < 5000 && !(File.Exists(log) && new FileInfo(log).Length > 0); waited += 50)
				Thread.Sleep(50);
			return File.ReadAllLines(log);
		}

		[Fact]
		public void OpenedWindowShutsDownInFiveMinutes()
		{
			using (MainWindow window = new MainWindow())
			{
				window.Show();
				Assert.Equal(5, Find<NumericUpDown>(window, "minutesUpDown").Value);
				Assert.True(Find<RadioButton>(window, "shutDownRadioButton").Checked);
				Assert.False(Find<TextBox>(window, "computerTextBox").Enabled);
				Assert.Equal(new[] { "-s", "-t", "300" }, SetTimer(window));
			}
		}

		[Fact]
		public void SetTimerPassesEveryOptionInOrder()
		{
			using (MainWindow window = new MainWindow())
			{
				window.Show();
				Find<RadioButton>(window, "rebootRadioButton").Checked = true;
				Find<NumericUpDown>(window, "hoursUpDown").Value = 1;
				Find<NumericUpDown>(window, "secondsUpDown").Value = 30;
				Find<CheckBox>(window, "computerCheckBox").Checked = true;
				Find<TextBox>(window, "computerTextBox").Text = @"\\pc\";
				Find<TextBox>(window, "messageTextBox").Text = "say \"bye\" now";
				Find<CheckBox>(window, "forceCheckBox").Checked = true;
				// Mono splits the arguments as a POSIX shell does: inside quotes the first
				// backslash escapes the second, so "\\pc" arrives as \pc.
				Assert.Equal(new[] { "-r", "-m", @"\pc", "-t", "3930", "-c", "say bye now", "-f" }, SetTimer(window));
			}
		}

		[Fact]
		public void SetTimerLeavesOutUnusedSwitches()
		{
			using (MainWindow window = new MainWindow())
			{
				window.Show();
				// Log-off and abort take no delay, even with the default 5 minutes left set.
				Find<RadioButton>(window, "abortRadioButton").Checked = true;
				Assert.Equal(new[] { "-a" }, SetTimer(window));
				Find<CheckBox>(window, "computerCheckBox").Checked = true;
				Find<RadioButton>(window, "userLogOffRadioButton").Checked = true;
				Assert.Equal(new[] { "-l" }, SetTimer(window));
				Find<RadioButton>(window, "shutDownRadioButton").Checked = true;
				Find<NumericUpDown>(window, "minutesUpDown").Value = 0;
				Assert.Equal(new[] { "-s" }, SetTimer(window));
			}
		}

		[Fact]
		public void InfoShowsTheSameWindowAgainAfterOK()
		{
			using (MainWindow window = new MainWindow())
			{
				window.Show();
				Find<Button>(window, "infoButton").PerformClick();
				Form info = Application.OpenForms["InfoWindow"];
				Assert.True(info.Visible);
				Assert.Contains(MainWindow.APP_VER, Find<TextBox>(info, "textBox1").Text);
				Find<Button>(info, "OKbutton").PerformClick();
				Assert.False(info.Visible);
				Find<Button>(window, "infoButton").PerformClick();
				Assert.Same(info, Application.OpenForms["InfoWindow"]);
				Assert.True(info.Visible);
				info.Dispose();
			}
		}

		[Fact]
		public void UserLogOffLocksDelayAndNetwork()
		{
			using (MainWindow window = new MainWindow())
			{
				window.Show();
				CheckBox network = Find<CheckBox>(window, "computerCheckBox");
				TextBox name = Find<TextBox>(window, "computerTextBox");
				GroupBox delay = Find<GroupBox>(window, "activateInGroupBox");
				network.Checked = true;
				Assert.True(name.Enabled);
				Find<RadioButton>(window, "userLogOffRadioButton").Checked = true;
				Assert.False(network.Checked || network.Enabled || name.Enabled || delay.Enabled);
				Find<RadioButton>(window, "shutDownRadioButton").Checked = true;
				Assert.True(delay.Enabled && network.Enabled);
				Assert.False(network.Checked);
			}
		}
	}
}
