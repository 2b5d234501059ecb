/*
 * Startup window that shows an intro text, takes a year and a year range, checks each box as it
 * changes and passes the three numbers to a RunForm. Each TextChanged handler trims leading spaces
 * and zeros, tests the value against 1..its maximum and stores the result in a static flag.
 * SetFonts turns those flags into bold or regular fonts and the Run button's enabled state. When
 * Global.command is non-empty, the first timer tick starts the run without a click. Escape, Exit
 * and closing all dispose the form.
 */
using System;

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MyNamespace
{
public class StartupForm : System.Windows.Forms.Form
{
	private System.Windows.Forms.Button buttonDefault;
	private System.Windows.Forms.Button buttonExit;
	private System.Windows.Forms.Button buttonRun;
	private System.Windows.Forms.RichTextBox richTextIntro;
	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.Label labelYear;
	private System.Windows.Forms.Label labelStartYear;
	private System.Windows.Forms.Label labelEndYear;
	private System.Windows.Forms.TextBox textBoxYear;
	private System.Windows.Forms.TextBox textBoxStartYear;
	private System.Windows.Forms.TextBox textBoxEndYear;
	private System.Windows.Forms.Timer timerStartup;

	/// <summary>
	/// One flag per box, true when the box's last text was an integer in 1..its maximum; SetFonts
	/// reads them.
	/// </summary>
	private static bool bEndYear;
	private static bool bStartYear;
	private static bool bYear;

	// SetFonts hands these two to the year boxes, so no font is made for each keystroke.
	private static System.Drawing.Font boldFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
	private static System.Drawing.Font regularFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);

	private static int defaultEndYear;
	private static int defaultStartYear;
	private static int defaultYear;

	/// <summary>
	/// Public statics set by the constructor, so each new StartupForm resets them to 10,000,000.
	/// </summary>
	public static int maxEndYear;
	public static int maxStartYear;
	public static int maxYear;

public          StartupForm()
{
    // Required for Win Form Designer support      
    InitializeComponent();

	// Maxima are set before SetDefault because its text assignments fire the TextChanged handlers,
	// which compare against these values.
	maxYear      = 10000000;
	maxStartYear = 10000000;
	maxEndYear   = 10000000;

	defaultYear      = 2009;
	defaultStartYear = 1875;
	defaultEndYear   = 2124;

	SetDefault();

    this.Text = Global.title + " - Startup";

	// Each Pr call appends one line, so the order of calls is the order shown.
	Pr("");
	Pr("   " + Global.name1);
	Pr("   " + Global.name2);
	Pr("   " + Global.version);
	Pr("   " + Global.author);
	Pr("   " + Global.address);
	Pr("");
	Pr("EasterCS is a program that computes when Easter comes in a given year:");
	Pr("");
	Pr("Easter Sunday is the Sunday following the Paschal Full Moon (PFM)" );
	Pr("date for the year.");
	Pr("");
	Pr("Western Easter Sunday date is based on Scientific American, March 2001," );
	Pr("Mathematical Recreations by Ian Stewart, Page 82." );
	Pr("The period is 5,700,000 years." );
	Pr("Gregorian calendar started October 15, 1582 (previous day was Oct 4)." );
	Pr("Germany switched to Gregorian calendar in 1700." );
	Pr("England and U.S. switched on Sept 14, 1752 (previous day was Sep 2)." );
	Pr("Earliest Easter Sunday is on March 22 (in year 1818 and 2285 for example)" );
	Pr("Latest Easter Sunday is on April 25 (in year 1943 and 2038 for example)." );
	Pr("");
	Pr("The Date of Orthodox Easter:" );
	Pr("This simple algorithm is listed in the Calendar FAQ by Jon Sample." );
	Pr("It is based on Oudin's algorithm. E-mail: faq-author@mail.example." );
	Pr("" );
    Pr("See:" );
    Pr("http://www.assa.org.au/edm.html" );
    Pr("http://www.orthodox-dates.example/ortheast.html" );
	Pr("http://www.calendar-faq.example/calendar.html" );
    Pr("http://www.easter-pages.example/Easter/index.html" );
}

protected override void Dispose(bool disposing) {
	if(disposing) {
		if(components != null) {
			components.Dispose();
		}
	}
	base.Dispose(disposing);
}


private void InitializeComponent() {
	this.components = new System.ComponentModel.Container();
	System.ComponentModel.ComponentResourceManager resources = 
		new System.ComponentModel.ComponentResourceManager(typeof(StartupForm));
	this.richTextIntro = new System.Windows.Forms.RichTextBox();
	this.buttonRun = new System.Windows.Forms.Button();
	this.buttonExit = new System.Windows.Forms.Button();
	this.buttonDefault = new System.Windows.Forms.Button();
	this.timerStartup = new System.Windows.Forms.Timer(components);
	this.labelYear = new System.Windows.Forms.Label();
	this.labelStartYear = new System.Windows.Forms.Label();
	this.labelEndYear = new System.Windows.Forms.Label();
	this.textBoxYear = new System.Windows.Forms.TextBox();
	this.textBoxStartYear = new System.Windows.Forms.TextBox();
	this.textBoxEndYear = new System.Windows.Forms.TextBox();
	this.SuspendLayout();
	// 
	// richTextIntro
	// 
	this.richTextIntro.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(208)), ((System.Byte)(244)), ((System.Byte)(255)));
	this.richTextIntro.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
	this.richTextIntro.ForeColor = System.Drawing.Color.Blue;
	this.richTextIntro.Location = new System.Drawing.Point(0, -8);
	this.richTextIntro.Name = "richTextIntro";
	this.richTextIntro.ReadOnly = true;
	this.richTextIntro.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
	this.richTextIntro.Size = new System.Drawing.Size(516, 513);
	this.richTextIntro.TabIndex = 7;
	this.richTextIntro.Text = "";
	this.richTextIntro.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonRun_KeyDown);
	// 
	// buttonRun
	// 
	this.buttonRun.Cursor = System.Windows.Forms.Cursors.Arrow;
	this.buttonRun.Location = new System.Drawing.Point(536, 433);
	this.buttonRun.Name = "buttonRun";
	this.buttonRun.Size = new System.Drawing.Size(40, 24);
	this.buttonRun.TabIndex = 0;
	this.buttonRun.Text = "Run";
	this.buttonRun.Click += new System.EventHandler(this.buttonRun_Click);
	this.buttonRun.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonRun_KeyDown);
	// 
	// buttonExit
	// 
	this.buttonExit.Cursor = System.Windows.Forms.Cursors.Arrow;
	this.buttonExit.Location = new System.Drawing.Point(596, 433);
	this.buttonExit.Name = "buttonExit";
	this.buttonExit.Size = new System.Drawing.Size(40, 23);
	this.buttonExit.TabIndex = 1;
	this.buttonExit.Text = "Exit";
	this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
	this.buttonExit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonRun_KeyDown);
	// 
	// buttonDefault
	// 
	this.buttonDefault.Location = new System.Drawing.Point(532, 375);
	this.buttonDefault.Name = "buttonDefault";
	this.buttonDefault.Size = new System.Drawing.Size(104, 24);
	this.buttonDefault.TabIndex = 6;
	this.buttonDefault.Text = "Default Settings";
	this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
	this.buttonDefault.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonRun_KeyDown);
	// 
	// timerStartup
	// 
	this.timerStartup.Enabled = true;
	this.timerStartup.Tick += new System.EventHandler(this.timerStartup_Tick);
	// 
	// labelYear
	// 
	this.labelYear.Location = new System.Drawing.Point(544, 112);
	this.labelYear.Name = "labelYear";
	this.labelYear.Size = new System.Drawing.Size(53, 16);
	this.labelYear.TabIndex = 16;
	this.labelYear.Text = "Year";
	// 
	// labelStartYear
	// 
	this.labelStartYear.Location = new System.Drawing.Point(542, 188);
	this.labelStartYear.Name = "labelStartYear";
	this.labelStartYear.Size = new System.Drawing.Size(55, 16);
	this.labelStartYear.TabIndex = 17;
	this.labelStartYear.Text = "Start Year";
	// 
	// labelEndYear
	// 
	this.labelEndYear.Location = new System.Drawing.Point(544, 271);
	this.labelEndYear.Name = "labelEndYear";
	this.labelEndYear.Size = new System.Drawing.Size(55, 16);
	this.labelEndYear.TabIndex = 18;
	this.labelEndYear.Text = "End Year";
	// 
	// textBoxYear
	// 
	this.textBoxYear.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
	this.textBoxYear.Location = new System.Drawing.Point(538, 131);
	this.textBoxYear.Name = "textBoxYear";
	this.textBoxYear.Size = new System.Drawing.Size(72, 20);
	this.textBoxYear.TabIndex = 19;
	this.textBoxYear.Text = "10000000";
	this.textBoxYear.TextChanged += new System.EventHandler(this.textBoxYear_TextChanged);
	this.textBoxYear.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonRun_KeyDown);
	// 
	// textBoxStartYear
	// 
	this.textBoxStartYear.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
	this.textBoxStartYear.Location = new System.Drawing.Point(538, 207);
	this.textBoxStartYear.Name = "textBoxStartYear";
	this.textBoxStartYear.Size = new System.Drawing.Size(72, 20);
	this.textBoxStartYear.TabIndex = 20;
	this.textBoxStartYear.Text = "10000000";
	this.textBoxStartYear.TextChanged += new System.EventHandler(this.textBoxStartYear_TextChanged);
	this.textBoxStartYear.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonRun_KeyDown);
	// 
	// textBoxEndYear
	// 
	this.textBoxEndYear.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
	this.textBoxEndYear.Location = new System.Drawing.Point(536, 290);
	this.textBoxEndYear.Name = "textBoxEndYear";
	this.textBoxEndYear.Size = new System.Drawing.Size(72, 20);
	this.textBoxEndYear.TabIndex = 21;
	this.textBoxEndYear.Text = "10000000";
	this.textBoxEndYear.TextChanged += new System.EventHandler(this.textBoxEndYear_TextChanged);
	this.textBoxEndYear.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonRun_KeyDown);
	// 
	// StartupForm
	// 
	this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
	this.BackColor = System.Drawing.SystemColors.Control;
	this.ClientSize = new System.Drawing.Size(648, 504);
	this.Controls.AddRange(new System.Windows.Forms.Control[] {
																  this.textBoxEndYear,
																  this.textBoxStartYear,
																  this.textBoxYear,
																  this.labelEndYear,
																  this.labelStartYear,
																  this.labelYear,
																  this.buttonDefault,
																  this.buttonExit,
																  this.buttonRun,
																  this.richTextIntro});
	this.Icon = (System.Drawing.Icon)(resources.GetObject("$this.Icon"));
	this.Name = "StartupForm";
	this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
	this.Text = "<App.Title> - Startup";
	this.Closing += new System.ComponentModel.CancelEventHandler(this.StartupForm_Closing);
	this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonRun_KeyDown);
	this.ResumeLayout(false);
	this.PerformLayout();

}


[STAThread]
static void Main(string[] args)
{
   new Global();

   StartupForm objStartupForm;

   if (args.Length > 0)
	   Global.command = args[0];

   // parmsDone is false only when a command is present; the timer then calls buttonRunProg on its
   // first tick.
   Global.parmsDone = (Global.command == "");

   objStartupForm = new StartupForm();

   // A nonzero value makes each tick count up; once it passes 100 the tick handler stops the
   // timer.
   startupTicks = 1;

	if (!objStartupForm.IsDisposed)
       System.Windows.Forms.Application.Run(objStartupForm);
}

static int startupTicks = 0;

void Pr(string st)
{
  // Prefixes three spaces and ends with a newline, rewriting the whole Text each time.
  richTextIntro.Text = richTextIntro.Text + "   " + st + "\n";
}

void textBoxYear_TextChanged(object sender, System.EventArgs e) 
{
  string s = textBoxYear.Text;
  int  n;
  int  slen;

  // Remove leading Spaces.

    s = s.TrimStart(' ');

  // Remove leading 0's.

    s = s.TrimStart('0');  
    // The trimmed text is written back to the box, so " 0042" shows as "42".
    textBoxYear.Text = s;

    // Blank input or all zeros is checked as "0", which fails the 1..max check, so an empty box
    // disables Run instead of failing later in Convert.ToInt32. The box itself is left empty, so
    // the digits typed next make the year.
    if (s == "") s = "0";

  if (Global.IsInt32(s))
  {
	n = Convert.ToInt32(s);
    // Example: "10000000" passes, while "10000001" and "0" fail and disable Run through SetFonts.
    bYear  = (1 <= n && n <= maxYear);
  }
  else
    bYear = false;

  // Remove trailing Spaces (after setting textbox to equal string).

  slen = s.Length;
  // The trailing-space trim runs after validation, so the flag reflects the untrimmed text;
  // SelectionStart puts the caret back at the end after Text is reassigned.
  if (slen > 0 && s[slen - 1] == ' ')
  {
    s = s.TrimEnd(' ');
    textBoxYear.Text = s;
    textBoxYear.SelectionStart = s.Length;
  }

  SetFonts();
}
/// <summary>
/// Same steps as the year box, but with its own flag and maxStartYear.
/// </summary>
void textBoxStartYear_TextChanged(object sender, System.EventArgs e) 
{
  string s = textBoxStartYear.Text;
  int  n;
  int  slen;

  // Remove leading Spaces.

    s = s.TrimStart(' ');

  // Remove leading 0's.

    s = s.TrimStart('0');  
    textBoxStartYear.Text = s;

    if (s == "") s = "0";

  if (Global.IsInt32(s))
  {
	n = Convert.ToInt32(s);
    bStartYear = (1 <= n && n <= maxStartYear);
  }
  else
    bStartYear = false;

  // Remove trailing Spaces (after setting textbox to equal string).

  slen = s.Length;
  if (slen > 0 && s[slen - 1] == ' ')
  {
    s = s.TrimEnd(' ');
    textBoxStartYear.Text = s;
    textBoxStartYear.SelectionStart = s.Length;
  }

  SetFonts();
}

/// <summary>
/// Same steps as the year box, but with its own flag and maxEndYear.
/// </summary>
void textBoxEndYear_TextChanged(object sender, System.EventArgs e) 
{
  string s = textBoxEndYear.Text;
  int  n;
  int  slen;

  // Remove leading Spaces.

    s = s.TrimStart(' ');

  // Remove leading 0's.

    s = s.TrimStart('0');  
    textBoxEndYear.Text = s;

    if (s == "") s = "0";

  if (Global.IsInt32(s))
  {
	n = Convert.ToInt32(s);
    bEndYear = (1 <= n && n <= maxEndYear);
  }
  else
    bEndYear = false;

  // Remove trailing Spaces (after setting textbox to equal string).

  slen = s.Length;
  if (slen > 0 && s[slen - 1] == ' ')
  {
    s = s.TrimEnd(' ');
    textBoxEndYear.Text = s;
    textBoxEndYear.SelectionStart = s.Length;
  }

  SetFonts();
}

private void buttonDefault_Click(object sender, System.EventArgs e)
{
	SetDefault();
}

/// <summary>
/// Each assignment fires its box's handler, and then all flags and Run are forced to true whatever
/// those handlers found.
/// </summary>
void SetDefault()
{
	textBoxYear.Text      = defaultYear.ToString();
	textBoxStartYear.Text = defaultStartYear.ToString();
	textBoxEndYear.Text   = defaultEndYear.ToString();

	buttonRun.Enabled = bEndYear = bStartYear = bYear = true;

	SetFonts();
}
private void buttonRun_Click(object sender, System.EventArgs e)
{
	buttonRunProg();
}

/// <summary>
/// Convert.ToInt32 reads the box texts directly. The form is hidden before the RunForm is created,
/// shown and handed this form.
/// </summary>
void buttonRunProg()
{
  int currYear, startYear, endYear;

  currYear = Convert.ToInt32(textBoxYear.Text);
  startYear = Convert.ToInt32(textBoxStartYear.Text);
  endYear = Convert.ToInt32(textBoxEndYear.Text);

  Hide();
  
  Global.objRunForm =  new RunForm();
  Global.objRunForm.Show();
  
  Global.objRunForm.Run(currYear,startYear,endYear, this);
}
void SetFonts()
{
  if (bYear) 
    textBoxYear.Font = boldFont;
  else   
    textBoxYear.Font = regularFont;

  if (bStartYear) 
    textBoxStartYear.Font = boldFont;
  else   
    textBoxStartYear.Font = regularFont;

  if (bEndYear) 
    textBoxEndYear.Font = boldFont;
  else   
    textBoxEndYear.Font = regularFont;

  // Run is enabled only when all three boxes hold valid values.
  buttonRun.Enabled = bYear && bStartYear && bEndYear;
}

/// <summary>
/// Disposes the form in the same way as the Exit button; it is public so other code can call it.
/// </summary>
public void TotalQuit()
{
  Dispose(true);
}




private void buttonExit_Click(object sender, System.EventArgs e)
{
  Dispose(true);
}

/// <summary>
/// Shared KeyDown handler wired to every button, text box, the intro text and the form itself, so
/// Escape disposes the form from any focus.
/// </summary>
private void buttonRun_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
{
	if (e.KeyCode == Keys.Escape)
       Dispose(true);
}

/// <summary>
/// The counter only runs after Main sets it to 1, and the timer stops once it exceeds 100. An
/// unfinished command run fires once, then disables the timer.
/// </summary>
private void timerStartup_Tick(object sender, System.EventArgs e)
{
  if (startupTicks > 0)
    startupTicks++;

  if (startupTicks > 100)
    timerStartup.Enabled = false;
  
  if (!Global.parmsDone)
  {
    timerStartup.Enabled = false;
    buttonRunProg();
  }
}

/// <summary>
/// Closing disposes the form rather than cancelling.
/// </summary>
private void StartupForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
{
	Dispose(true);
}
/// <summary>
/// Each assignment raises its TextChanged handler, so flags, fonts and Run update as if the values
/// were typed.
/// </summary>
public void SetValues(int currYear, int startYear, int endYear) 
{
	textBoxYear.Text = currYear.ToString();
	textBoxStartYear.Text = startYear.ToString();
	textBoxEndYear.Text = endYear.ToString();
}
}  //end of class
}  //end of namespace
