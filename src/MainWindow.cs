/*
 * Lets the user pick a delay, an action, an optional network computer, a message and a force flag,
 * then turns these into arguments for the "shutdown" program and starts it when the timer button
 * is clicked. The CheckedChanged handlers keep the controls consistent: choosing log-off clears
 * and disables the network option and the delay group. The info button creates one InfoWindow on
 * first use and shows that same window afterwards. Main runs this form as the application's only
 * top-level window.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace OpenHalt
{
	/// <summary>
	/// This class displays a main window for the user to choose the parameters
	/// of the "shutdown.exe" call. The actual call is done in this class.
	/// </summary>
	public class MainWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shown in this form's title bar and at the start of InfoWindow's text.
		/// </summary>
		public static readonly string APP_VER = "0.1";

		private System.Windows.Forms.GroupBox activateInGroupBox;
		private System.Windows.Forms.NumericUpDown hoursUpDown;
		private System.Windows.Forms.Label hoursLabel;
		private System.Windows.Forms.NumericUpDown minutesUpDown;
		private System.Windows.Forms.Label minutesLabel;
		private System.Windows.Forms.NumericUpDown secondsUpDown;
		private System.Windows.Forms.Label secondsLabel;
		private System.Windows.Forms.GroupBox actionGroupBox;
		private System.Windows.Forms.RadioButton userLogOffRadioButton;
		private System.Windows.Forms.RadioButton shutDownRadioButton;
		private System.Windows.Forms.RadioButton rebootRadioButton;
		private System.Windows.Forms.CheckBox forceCheckBox;
		private System.Windows.Forms.CheckBox computerCheckBox;
		private System.Windows.Forms.TextBox computerTextBox;
		private System.Windows.Forms.Label messageLabel;
		private System.Windows.Forms.TextBox messageTextBox;
		private System.Windows.Forms.Button startButton;
		private System.Windows.Forms.Button infoButton;

		/// <summary>
		/// Maintains an instance of the info window.
		/// </summary>
		private InfoWindow infoWindow;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.RadioButton abortRadioButton;

		/// <summary>
		/// Constructor takes care of initializing the components of this class.
		/// </summary>
		public MainWindow()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.hoursUpDown = new System.Windows.Forms.NumericUpDown();
			this.hoursLabel = new System.Windows.Forms.Label();
			this.minutesUpDown = new System.Windows.Forms.NumericUpDown();
			this.minutesLabel = new System.Windows.Forms.Label();
			this.secondsUpDown = new System.Windows.Forms.NumericUpDown();
			this.secondsLabel = new System.Windows.Forms.Label();
			this.activateInGroupBox = new System.Windows.Forms.GroupBox();
			this.actionGroupBox = new System.Windows.Forms.GroupBox();
			this.abortRadioButton = new System.Windows.Forms.RadioButton();
			this.rebootRadioButton = new System.Windows.Forms.RadioButton();
			this.shutDownRadioButton = new System.Windows.Forms.RadioButton();
			this.userLogOffRadioButton = new System.Windows.Forms.RadioButton();
			this.forceCheckBox = new System.Windows.Forms.CheckBox();
			this.computerCheckBox = new System.Windows.Forms.CheckBox();
			this.computerTextBox = new System.Windows.Forms.TextBox();
			this.messageLabel = new System.Windows.Forms.Label();
			this.messageTextBox = new System.Windows.Forms.TextBox();
			this.startButton = new System.Windows.Forms.Button();
			this.infoButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.hoursUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.minutesUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.secondsUpDown)).BeginInit();
			this.activateInGroupBox.SuspendLayout();
			this.actionGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// hoursUpDown
			// 
			this.hoursUpDown.Location = new System.Drawing.Point(8, 16);
			this.hoursUpDown.Maximum = new System.Decimal(new int[] {
                                                                        24,
                                                                        0,
                                                                        0,
                                                                        0});
			this.hoursUpDown.Name = "hoursUpDown";
			this.hoursUpDown.Size = new System.Drawing.Size(48, 20);
			this.hoursUpDown.TabIndex = 2;
			// 
			// hoursLabel
			// 
			this.hoursLabel.Location = new System.Drawing.Point(64, 16);
			this.hoursLabel.Name = "hoursLabel";
			this.hoursLabel.Size = new System.Drawing.Size(40, 16);
			this.hoursLabel.TabIndex = 3;
			this.hoursLabel.Text = "hours,";
			// 
			// minutesUpDown
			// 
			this.minutesUpDown.Location = new System.Drawing.Point(8, 40);
			this.minutesUpDown.Maximum = new System.Decimal(new int[] {
                                                                          59,
                                                                          0,
                                                                          0,
                                                                          0});
			this.minutesUpDown.Name = "minutesUpDown";
			this.minutesUpDown.Size = new System.Drawing.Size(48, 20);
			this.minutesUpDown.TabIndex = 4;
			this.minutesUpDown.Value = new System.Decimal(new int[] {
                                                                        5,
                                                                        0,
                                                                        0,
                                                                        0});
			// 
			// minutesLabel
			// 
			this.minutesLabel.Location = new System.Drawing.Point(64, 40);
			this.minutesLabel.Name = "minutesLabel";
			this.minutesLabel.Size = new System.Drawing.Size(48, 16);
			this.minutesLabel.TabIndex = 5;
			this.minutesLabel.Text = "minutes,";
			// 
			// secondsUpDown
			// 
			this.secondsUpDown.Location = new System.Drawing.Point(8, 64);
			this.secondsUpDown.Maximum = new System.Decimal(new int[] {
                                                                          59,
                                                                          0,
                                                                          0,
                                                                          0});
			this.secondsUpDown.Name = "secondsUpDown";
			this.secondsUpDown.Size = new System.Drawing.Size(48, 20);
			this.secondsUpDown.TabIndex = 6;
			// 
			// secondsLabel
			// 
			this.secondsLabel.Location = new System.Drawing.Point(64, 64);
			this.secondsLabel.Name = "secondsLabel";
			this.secondsLabel.Size = new System.Drawing.Size(48, 16);
			this.secondsLabel.TabIndex = 7;
			this.secondsLabel.Text = "seconds";
			// 
			// activateInGroupBox
			// 
			this.activateInGroupBox.Controls.Add(this.hoursUpDown);
			this.activateInGroupBox.Controls.Add(this.hoursLabel);
			this.activateInGroupBox.Controls.Add(this.minutesUpDown);
			this.activateInGroupBox.Controls.Add(this.minutesLabel);
			this.activateInGroupBox.Controls.Add(this.secondsUpDown);
			this.activateInGroupBox.Controls.Add(this.secondsLabel);
			this.activateInGroupBox.Location = new System.Drawing.Point(8, 8);
			this.activateInGroupBox.Name = "activateInGroupBox";
			this.activateInGroupBox.Size = new System.Drawing.Size(120, 96);
			this.activateInGroupBox.TabIndex = 8;
			this.activateInGroupBox.TabStop = false;
			this.activateInGroupBox.Text = "Activate in";
			// 
			// actionGroupBox
			// 
			this.actionGroupBox.Controls.Add(this.abortRadioButton);
			this.actionGroupBox.Controls.Add(this.rebootRadioButton);
			this.actionGroupBox.Controls.Add(this.shutDownRadioButton);
			this.actionGroupBox.Controls.Add(this.userLogOffRadioButton);
			this.actionGroupBox.Location = new System.Drawing.Point(136, 8);
			this.actionGroupBox.Name = "actionGroupBox";
			this.actionGroupBox.Size = new System.Drawing.Size(152, 96);
			this.actionGroupBox.TabIndex = 9;
			this.actionGroupBox.TabStop = false;
			this.actionGroupBox.Text = "Action";
			// 
			// abortRadioButton
			// 
			this.abortRadioButton.Location = new System.Drawing.Point(8, 64);
			this.abortRadioButton.Name = "abortRadioButton";
			this.abortRadioButton.Size = new System.Drawing.Size(136, 16);
			this.abortRadioButton.TabIndex = 3;
			this.abortRadioButton.Text = "&Abort shut-down";
			// 
			// rebootRadioButton
			// 
			this.rebootRadioButton.Location = new System.Drawing.Point(8, 48);
			this.rebootRadioButton.Name = "rebootRadioButton";
			this.rebootRadioButton.Size = new System.Drawing.Size(136, 16);
			this.rebootRadioButton.TabIndex = 2;
			this.rebootRadioButton.Text = "&Reboot computer";
			// 
			// shutDownRadioButton
			// 
			this.shutDownRadioButton.Checked = true;
			this.shutDownRadioButton.Location = new System.Drawing.Point(8, 32);
			this.shutDownRadioButton.Name = "shutDownRadioButton";
			this.shutDownRadioButton.Size = new System.Drawing.Size(136, 16);
			this.shutDownRadioButton.TabIndex = 1;
			this.shutDownRadioButton.TabStop = true;
			this.shutDownRadioButton.Text = "&Shut down computer";
			// 
			// userLogOffRadioButton
			// 
			this.userLogOffRadioButton.Location = new System.Drawing.Point(8, 16);
			this.userLogOffRadioButton.Name = "userLogOffRadioButton";
			this.userLogOffRadioButton.Size = new System.Drawing.Size(136, 16);
			this.userLogOffRadioButton.TabIndex = 0;
			this.userLogOffRadioButton.Text = "&User log-off";
			this.userLogOffRadioButton.CheckedChanged += new System.EventHandler(this.userLogOffRadioButton_CheckedChanged);
			// 
			// forceCheckBox
			// 
			this.forceCheckBox.Location = new System.Drawing.Point(296, 16);
			this.forceCheckBox.Name = "forceCheckBox";
			this.forceCheckBox.Size = new System.Drawing.Size(200, 16);
			this.forceCheckBox.TabIndex = 10;
			this.forceCheckBox.Text = "&Force running applications to close";
			// 
			// computerCheckBox
			// 
			this.computerCheckBox.Location = new System.Drawing.Point(296, 40);
			this.computerCheckBox.Name = "computerCheckBox";
			this.computerCheckBox.Size = new System.Drawing.Size(200, 16);
			this.computerCheckBox.TabIndex = 11;
			this.computerCheckBox.Text = "Activate on &network computer:";
			this.computerCheckBox.CheckedChanged += new System.EventHandler(this.computerCheckBox_CheckedChanged);
			// 
			// computerTextBox
			// 
			this.computerTextBox.Enabled = false;
			this.computerTextBox.Location = new System.Drawing.Point(312, 64);
			this.computerTextBox.Name = "computerTextBox";
			this.computerTextBox.Size = new System.Drawing.Size(184, 20);
			this.computerTextBox.TabIndex = 12;
			this.computerTextBox.Text = "\\\\computername";
			// 
			// messageLabel
			// 
			this.messageLabel.Location = new System.Drawing.Point(8, 112);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(56, 16);
			this.messageLabel.TabIndex = 13;
			this.messageLabel.Text = "Message:";
			// 
			// messageTextBox
			// 
			this.messageTextBox.Location = new System.Drawing.Point(64, 112);
			this.messageTextBox.MaxLength = 127;
			this.messageTextBox.Name = "messageTextBox";
			this.messageTextBox.Size = new System.Drawing.Size(224, 20);
			this.messageTextBox.TabIndex = 14;
			this.messageTextBox.Text = "";
			// 
			// startButton
			// 
			this.startButton.Location = new System.Drawing.Point(424, 112);
			this.startButton.Name = "startButton";
			this.startButton.Size = new System.Drawing.Size(72, 24);
			this.startButton.TabIndex = 15;
			this.startButton.Text = "Set &timer!";
			this.startButton.Click += new System.EventHandler(this.startButton_Click);
			// 
			// infoButton
			// 
			this.infoButton.Location = new System.Drawing.Point(312, 112);
			this.infoButton.Name = "infoButton";
			this.infoButton.Size = new System.Drawing.Size(32, 24);
			this.infoButton.TabIndex = 16;
			this.infoButton.Text = "&Info";
			this.infoButton.Click += new System.EventHandler(this.infoButton_Click);
			// 
			// MainWindow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(506, 144);
			this.Controls.Add(this.infoButton);
			this.Controls.Add(this.startButton);
			this.Controls.Add(this.messageTextBox);
			this.Controls.Add(this.messageLabel);
			this.Controls.Add(this.computerTextBox);
			this.Controls.Add(this.computerCheckBox);
			this.Controls.Add(this.forceCheckBox);
			this.Controls.Add(this.actionGroupBox);
			this.Controls.Add(this.activateInGroupBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "MainWindow";
			this.Text = "OpenHalt " + APP_VER;
			((System.ComponentModel.ISupportInitialize)(this.hoursUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.minutesUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.secondsUpDown)).EndInit();
			this.activateInGroupBox.ResumeLayout(false);
			this.actionGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new MainWindow());
		}

		private void computerCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// The cast assumes the sender is a CheckBox; this handler is wired only to
			// computerCheckBox.
			this.computerTextBox.Enabled = (sender as CheckBox).Checked;
		}

		private void infoButton_Click(object sender, System.EventArgs e)
		{
			// InfoWindow's OK button only hides the window, so this instance is kept and shown
			// again on later clicks instead of building a new one.
			if (infoWindow == null) infoWindow = new InfoWindow();
			infoWindow.Visible = true;
		}

		private void userLogOffRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
            if ( (sender as RadioButton).Checked )
			{
			    // The box is unchecked before it is disabled so that no -m switch from an earlier
			    // choice is sent with a log-off.
			    this.computerCheckBox.Checked = false;
				this.computerCheckBox.Enabled = false;
				// The delay is disabled because startButton_Click never adds -t for log-off.
				this.activateInGroupBox.Enabled = false;
			}
			else
			{
				this.computerCheckBox.Enabled = true;
				this.activateInGroupBox.Enabled = true;
			}
		}

		/// <summary>
		/// Makes a text safe to pass as a single quoted command-line argument.
		/// </summary>
		private static string SanitizeArgument(string value)
		{
			// Removing double quotes keeps the text from closing its surrounding quotes. Removing
			// trailing backslashes keeps the last one from escaping the closing quote under the
			// usual Windows argument parsing. For example, a"b\ becomes ab.
			return value.Replace("\"", "").TrimEnd('\\');
		}

		/// <summary>
		/// Takes care of running the shut-down command with the chosen parameters.
		/// </summary>
		private void startButton_Click(object sender, System.EventArgs e)
		{
			string cmd = "";

			// Action:
			if ( userLogOffRadioButton.Checked ) cmd += " -l";
			else if ( shutDownRadioButton.Checked ) cmd += " -s";
			else if ( rebootRadioButton.Checked ) cmd += " -r";
			else if ( abortRadioButton.Checked ) cmd += " -a";
				
			// Network:
			if ( computerCheckBox.Checked ) cmd += (" -m \"" + SanitizeArgument(computerTextBox.Text) + "\"");
			
			// Time:
			int totalTimeInSecs = (int)hoursUpDown.Value*3600
				+ (int)minutesUpDown.Value*60 + (int)secondsUpDown.Value;
			// Example: 1 h, 5 min, 30 s gives 3600 + 300 + 30 = 3930; the largest possible value
			// is 89999. A zero delay adds no -t switch, and neither do log-off and abort, which
			// take none.
			if ( ! (totalTimeInSecs == 0) && ( shutDownRadioButton.Checked || rebootRadioButton.Checked ) )
				cmd += (" -t " + totalTimeInSecs);			
			
			// Comment:
			if ( ! messageTextBox.Text.Equals("") ) 
				cmd += (" -c \"" + SanitizeArgument(messageTextBox.Text) + "\"");
			
			// Force termination of running programs:
			if ( forceCheckBox.Checked ) cmd += " -f";
			
			// Writes the finished argument string, such as " -s -t 300", to standard output.
			System.Console.WriteLine(cmd);
			ProcessStartInfo startInfo 
				= new ProcessStartInfo("shutdown", cmd);
			startInfo.ErrorDialog = false;
			// With shell execution off, "shutdown" is started directly as a program.
			startInfo.UseShellExecute = false;

			Process process = new Process();
			process.StartInfo = startInfo; 
			process.Start();
			// Dispose frees only this Process object's resources. The shutdown program keeps
			// running, and the form does not wait for it to finish.
			process.Dispose();
		}

	}
}
