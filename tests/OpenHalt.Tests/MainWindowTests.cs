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
		private static T Find<T>(Form form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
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
