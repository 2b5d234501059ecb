/*
 * Shows a text file in a read-only rich text box, with forward and backward search that wraps
 * around, sound cues, and page-by-page printing or preview. Help() is the entry point: it
 * increments the shared Global.helpUp counter, sets the titles, and fills the window through
 * ReadHelp, which appends each line via PLn. One key handler is attached to every control and
 * sends Escape, F2, F3/Enter and Ctrl+F to closing or finding. Printing needs stringReader rebuilt
 * from the current text before each print or preview, because the PrintPage handler consumes it. A
 * half-second timer disposes the form once Global.runFormUp is false, and Dispose writes the
 * window size back to RunForm.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;

namespace MyNamespace {
  public class HelpForm : System.Windows.Forms.Form {
    // This form displays text from a Help file. The user can scroll the
    //  displayed text or search for a specific word. A value of
    //  Global.helpUp of 3 or larger closes the Help Form
    //---------------------------------------------

    private System.Windows.Forms.Button buttonFind;
    private System.Windows.Forms.Button buttonFindUp;
    private System.Windows.Forms.Label labelTitle;
    private System.Windows.Forms.MainMenu mainMenuHelp;
    private System.Windows.Forms.MenuItem menuExit;
    private System.Windows.Forms.MenuItem menuFile;
    private System.Windows.Forms.MenuItem menuSeparator;
    private System.Windows.Forms.MenuItem menuPrint;
    private System.Windows.Forms.MenuItem menuPrintPreview;
    private System.Windows.Forms.MenuItem menuPrintSetup;
    private System.Windows.Forms.PrintDialog printDialogHelp;
    private System.Windows.Forms.PrintPreviewDialog printPreviewDialog;
    private System.Windows.Forms.RichTextBox richTextOut;
    /// <summary>
    /// Read position within the text being printed; each PrintPage call continues from where the
    /// previous page stopped.
    /// </summary>
    private System.IO.StringReader stringReader;
    private System.Drawing.Printing.PrintDocument printDocumentHelp;
    private System.Windows.Forms.TextBox textBoxFind;
    private System.Windows.Forms.Timer timerHelp;
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Set in the constructor to the same control as richTextOut; all output, selection and focus
    /// go through this name.
    /// </summary>
    private readonly System.Windows.Forms.RichTextBox  helpTextOut;
    /// <summary>
    /// Last search string; it is kept when the find box is emptied, so F3 or F2 repeat the previous
    /// search.
    /// </summary>
    private string findSt;
    private string HelpFile;

    /// <summary>
    /// The size comes from RunForm.helpWidth/helpHeight, which Dispose updates, so the window
    /// reopens at the size it last had.
    /// </summary>
    public HelpForm() {
      //
      //  Required for Win Form Designer support
      //  Displays instructions for the use of <App.Title>
      //--------------
      InitializeComponent();
      helpTextOut = richTextOut;
      helpTextOut.Clear();
      Width = RunForm.helpWidth;
      Height = RunForm.helpHeight;
      findSt = "";
    }

    protected override void Dispose( bool disposing ) {
      // The size is saved before disposal so the next HelpForm starts at it.
      RunForm.helpWidth = Width;
      RunForm.helpHeight = Height;
      if( disposing ) {
        if(components != null) {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
    #region Windows Form Designer generated code
    void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HelpForm));
      this.mainMenuHelp = new System.Windows.Forms.MainMenu();
      this.menuFile = new System.Windows.Forms.MenuItem();
      this.menuPrintSetup = new System.Windows.Forms.MenuItem();
      this.menuPrint = new System.Windows.Forms.MenuItem();
      this.menuPrintPreview = new System.Windows.Forms.MenuItem();
      this.menuSeparator = new System.Windows.Forms.MenuItem();
      this.menuExit = new System.Windows.Forms.MenuItem();
      this.richTextOut = new System.Windows.Forms.RichTextBox();
      this.labelTitle = new System.Windows.Forms.Label();
      this.printDialogHelp = new System.Windows.Forms.PrintDialog();
      this.printDocumentHelp = new System.Drawing.Printing.PrintDocument();
      this.printPreviewDialog = new System.Windows.Forms.PrintPreviewDialog();
      this.timerHelp = new System.Windows.Forms.Timer(this.components);
      this.textBoxFind = new System.Windows.Forms.TextBox();
      this.buttonFind = new System.Windows.Forms.Button();
      this.buttonFindUp = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // mainMenuHelp
      // 
      this.mainMenuHelp.MenuItems.AddRange(
        new System.Windows.Forms.MenuItem[] {this.menuFile});
      // 
      // menuFile
      // 
      this.menuFile.Index = 0;
      this.menuFile.MenuItems.AddRange(
        new System.Windows.Forms.MenuItem[] {this.menuPrintSetup,
        this.menuPrint,
        this.menuPrintPreview,
        this.menuSeparator,
        this.menuExit});
      this.menuFile.Text = "&File";
      // 
      // menuPrintSetup
      // 
      this.menuPrintSetup.Index = 0;
      this.menuPrintSetup.Text = "P&rint Setup";
      this.menuPrintSetup.Click += new System.EventHandler(this.menuPrintSetup_Click);
      // 
      // menuPrint
      // 
      this.menuPrint.Index = 1;
      this.menuPrint.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
      this.menuPrint.Text = "&Print...";
      this.menuPrint.Click += new System.EventHandler(this.menuPrint_Click);
      // 
      // menuPrintPreview
      // 
      this.menuPrintPreview.Index = 2;
      this.menuPrintPreview.Text = "Print Pre&view";
      this.menuPrintPreview.Click += new System.EventHandler(this.menuPrintPreview_Click);
      // 
      // menuSeparator
      // 
      this.menuSeparator.Index = 3;
      this.menuSeparator.Text = "-";
      // 
      // menuExit
      // 
      this.menuExit.Index = 4;
      this.menuExit.Text = "E&xit";
      this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
      // 
      // richTextOut
      // 
      this.richTextOut.Font = new System.Drawing.Font("Courier New", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.richTextOut.Location = new System.Drawing.Point(0, 32);
      this.richTextOut.Name = "richTextOut";
      this.richTextOut.ReadOnly = true;
      this.richTextOut.Size = new System.Drawing.Size(780, 428);
      this.richTextOut.TabIndex = 0;
      this.richTextOut.Text = "";
      this.richTextOut.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextOut_KeyDown);
      // 
      // labelTitle
      // 
      this.labelTitle.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.labelTitle.Location = new System.Drawing.Point(24, 8);
      this.labelTitle.Name = "labelTitle";
      this.labelTitle.Size = new System.Drawing.Size(408, 23);
      this.labelTitle.TabIndex = 1;
      this.labelTitle.Text = "<App.Title> Help Form";
      // 
      // printDocumentHelp
      // 
      this.printDocumentHelp.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocumentHelp_PrintPage);
      // 
      // printPreviewDialog
      // 
      this.printPreviewDialog.AutoScrollMargin = new System.Drawing.Size(0, 0);
      this.printPreviewDialog.AutoScrollMinSize = new System.Drawing.Size(0, 0);
      this.printPreviewDialog.ClientSize = new System.Drawing.Size(792, 677);
      this.printPreviewDialog.Enabled = true;
      this.printPreviewDialog.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog.Icon")));
      this.printPreviewDialog.Location = new System.Drawing.Point(110, 145);
      this.printPreviewDialog.MaximizeBox = false;
      this.printPreviewDialog.MinimumSize = new System.Drawing.Size(375, 250);
      this.printPreviewDialog.Name = "printPreviewDialog";
      this.printPreviewDialog.TransparencyKey = System.Drawing.Color.Empty;
      this.printPreviewDialog.Visible = false;
      // 
      // timerHelp
      // 
      this.timerHelp.Enabled = true;
      this.timerHelp.Interval = 500;
      this.timerHelp.Tick += new System.EventHandler(this.timerHelp_Tick);
      // 
      // textBoxFind
      // 
      this.textBoxFind.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.textBoxFind.Location = new System.Drawing.Point(504, 8);
      this.textBoxFind.Name = "textBoxFind";
      this.textBoxFind.TabIndex = 2;
      this.textBoxFind.Text = "";
      this.textBoxFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextOut_KeyDown);
      // 
      // buttonFind
      // 
      this.buttonFind.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.buttonFind.Location = new System.Drawing.Point(440, 8);
      this.buttonFind.Name = "buttonFind";
      this.buttonFind.Size = new System.Drawing.Size(56, 24);
      this.buttonFind.TabIndex = 4;
      this.buttonFind.Text = "F3 Find:";
      this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
      this.buttonFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextOut_KeyDown);
      // 
      // buttonFindUp
      // 
      this.buttonFindUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.buttonFindUp.Location = new System.Drawing.Point(608, 8);
      this.buttonFindUp.Name = "buttonFindUp";
      this.buttonFindUp.Size = new System.Drawing.Size(48, 24);
      this.buttonFindUp.TabIndex = 5;
      this.buttonFindUp.Text = "F2 Up";
      this.buttonFindUp.Click += new System.EventHandler(this.buttonFindUp_Click);
      this.buttonFindUp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextOut_KeyDown);
      // 
      // HelpForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(792, 457);
      this.Controls.Add(this.buttonFindUp);
      this.Controls.Add(this.buttonFind);
      this.Controls.Add(this.textBoxFind);
      this.Controls.Add(this.labelTitle);
      this.Controls.Add(this.richTextOut);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Menu = this.mainMenuHelp;
      this.Name = "HelpForm";
      this.Text = "<App.Title> - Help";
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextOut_KeyDown);
      this.Resize += new System.EventHandler(this.HelpForm_Resize);
      this.Closing += new System.ComponentModel.CancelEventHandler(this.HelpForm_Closing);
      this.ResumeLayout(false);

    }
    #endregion
    // 
    // Read the Help file, copy it into the Help Form
    //---------------------
    public void Help() {
      // With three or more forms already counted, this one is disposed instead of filled, and the
      // counter is not incremented.
      if(Global.helpUp >= 3) {
        Dispose(true);
        return;
      }
      ++Global.helpUp;  // used to control closing of Help Form

      // Initialize Help text output window
      // (not initialized by designer)
      //------------------------------------
      this.Cursor = Cursors.Arrow;
      this.Text = Global.title+" - Help";
      labelTitle.Text = Global.title+" Help Form";

      // The file name is the program name plus "Help.txt"; for example, a pName of "Calc" gives
      // "CalcHelp.txt".
      HelpFile = Global.pName+"Help.txt";
      ReadHelp();
      RunForm.FocusOutputEnd();
      // Caret and view go to the top, so the first forward search starts just after offset 0.
      helpTextOut.Select(0, 0);
      helpTextOut.Focus();
    }
    //-----------------
    // Read Help file, and copy it into the help window
    //--------------------
    void ReadHelp() {
      // Kept null until the file opens, so the finally block closes a reader only when one was
      // opened.
      System.IO.StreamReader rin = null;
      try {
        string st;
        helpTextOut.Text = "";
        PLn("");
        PLn("Reading Help File: "+HelpFile);
        string msg;
        // On failure OpenRead returns false, and only a not-found line is shown; msg is not
        // displayed.
        bool bRes = Common.OpenRead(out rin, HelpFile,out msg);
        if(!bRes) {
          PLn("File not found: "+HelpFile);
          return;
        }
        // Clears the "Reading Help File" lines so only the file contents remain, each indented two
        // spaces.
        helpTextOut.Text = "";
        st = rin.ReadLine();
        while(st != null) {
          PLn("  "+st);
          st = rin.ReadLine();
        }
      }
      catch(Exception e) {
        PLn("ReadHelp: "+e.Message);
        Common.ReportError("ReadHelp", e.Message);
      }
      finally {
        if(rin != null) rin.Close();
      }
    }
    //--------------------------------
    void menuPrint_Click(object sender, System.EventArgs e) {
      // PrintPage reads from stringReader, so a new reader over the current text is needed before
      // every print.
      string s = helpTextOut.Text;
      stringReader = new StringReader( s );

      printDialogHelp.Document = printDocumentHelp;
      if ( printDialogHelp.ShowDialog() == DialogResult.OK )
        printDocumentHelp.Print();
    }

    /// <summary>
    /// AppendText always adds at the end of the text, so output builds up in call order.
    /// </summary>
    void Prn(string st) {
      helpTextOut.AppendText(st);
    }
    void PLn(string st) {
      Prn(st+"\n");
    }  
    //---------------
    void menuExit_Click(object sender, System.EventArgs e) {
      --Global.helpUp;
      Dispose(true);
    }

    //----------------------------------------------
    void menuPrintSetup_Click(object sender, System.EventArgs e) {
      printDialogHelp.Document = printDocumentHelp;
      printDialogHelp.ShowDialog();
    }
    //-----------
    void HelpForm_Resize(object sender, System.EventArgs e) {
      // Fills the client area below the title with a 5-pixel gap and a 1-pixel border; for
      // example, a label top of 8 and height of 23 gives y = 36.
      int y = labelTitle.Top + labelTitle.Height + 5;
      richTextOut.SetBounds(1, y, this.ClientRectangle.Width-2,
        this.ClientRectangle.Height-y-1);
    }

    //-----------------------
    void printDocumentHelp_PrintPage(object sender,
      System.Drawing.Printing.PrintPageEventArgs ev) {

      // linesPerPage is the margin height divided by the font line height; for example, 900 / 15 =
      // 60 lines, so count runs from 0 to 59.
      float linesPerPage = 0;
      float yPos = 0;
      int count = 0;
      float leftMargin = ev.MarginBounds.Left;
      float topMargin = ev.MarginBounds.Top;
      string str = null;
      Font fnt = helpTextOut.Font;
      SolidBrush blksb = new SolidBrush(Color.Black);
      linesPerPage = ev.MarginBounds.Height /
      ( fnt.GetHeight(ev.Graphics));

      while(count < linesPerPage &&
        ((str = stringReader.ReadLine()) != null)) {
          // Lines are placed by count times the line height below the top margin, so each page
          // restarts at its top margin.
          yPos = topMargin + (count * fnt.GetHeight(ev.Graphics));
          ev.Graphics.DrawString(str, fnt, blksb, leftMargin, yPos,
            new StringFormat());
          count++;
      }
      // str is non-null only when the loop stopped on the line limit; another page follows when
      // lines are still unread. At the end the reader is rebuilt so a later print or a second
      // preview render starts from the first line.
      if(str != null && stringReader.Peek() >= 0) ev.HasMorePages = true;
      else {
        ev.HasMorePages = false;
        string s = helpTextOut.Text;
        stringReader = new StringReader( s );
      }
      // The brush is created for each page and released here.
      blksb.Dispose();
    }
    //-----------------------
    void menuPrintPreview_Click(object sender, System.EventArgs e) {
      try {
        string s = helpTextOut.Text;
        // A new reader is needed so the preview renders from the first line, even after an earlier
        // print.
        stringReader = new System.IO.StringReader( s );
        printPreviewDialog.Document = printDocumentHelp;
        printPreviewDialog.FormBorderStyle=FormBorderStyle.Fixed3D;
        printPreviewDialog.ShowDialog();
      } catch ( Exception ex ) {
        System.Console.WriteLine( ex.Message );
        Common.ReportError("menuPrintPreview_Click", ex.Message);
      }
    }
    //=============
    void richTextOut_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
      // The same handler serves the form, the text box, the find box and both buttons, so these
      // keys work wherever focus is.
      if(e.KeyCode == Keys.Escape) {
        --Global.helpUp;
        Dispose(true);
      }
      if(e.KeyCode == Keys.F2) {
        buttonFindUp_Click(sender, e);
      }
      // Return counts as F3, so pressing Enter in the find box runs a forward search.
      if(e.KeyCode == Keys.F3 || e.KeyCode == Keys.Return) {
        buttonFind_Click(sender, e);
      }
      if(e.KeyCode == Keys.F) {
        if(e.Control) {
          // Ctrl+F copies only the first line of the selection into the find box; for example, a
          // selection of "abc\ndef" becomes "abc".
          string selStr = helpTextOut.SelectedText;
          int i = selStr.IndexOf("\n");
          if(i >= 0) selStr = selStr.Substring(0, i);
          textBoxFind.Text = selStr;
          textBoxFind.Select(0, selStr.Length);
          textBoxFind.Focus();
        }
      }
    }
    //-----------------------------------
    public int FindMyText(string searchText, int searchStart, int searchEnd) {
      // search for searchText in the output window text between
      // searchStart and searchEnd.
      // Return the location of the match. Return -1 if not found.
      //---------------
      int retVal = -1;
      // An empty search text, a negative start, or an end not past the start returns -1 without
      // searching; an end of -1 lets Find search to the end of the text.
      if(searchText.Length > 0 && searchStart >= 0) {
        if(searchEnd > searchStart || searchEnd == -1) {
          int indexToText = richTextOut.Find(searchText, searchStart,
                              searchEnd, RichTextBoxFinds.None);
          if(indexToText >= 0) {
            retVal = indexToText;
          }
        }
      }
      return retVal;
    }
    //-----------------------------------
    public int FindMyTextUp(string searchText, int searchStart, int searchEnd) {
      // search backwards for searchText in the output window text between
      // searchStart and searchEnd.
      // Return the location of the match. Return -1 if not found.
      //---------------
      int retVal = -1;
      if(searchText.Length > 0 && searchStart >= 0) {
        if(searchEnd > searchStart || searchEnd == -1) {
          // RichTextBoxFinds.Reverse returns the last match in the range, not the first.
          int indexToText = richTextOut.Find(searchText, searchStart,
                              searchEnd, RichTextBoxFinds.Reverse);
          if(indexToText >= 0) {
            retVal = indexToText;
          }
        }
      }
      return retVal;
    }
    //==========================
    void buttonFind_Click(object sender, System.EventArgs e) {
      int pos = -1;
      helpTextOut.Focus();
      if(textBoxFind.Text != "") findSt = textBoxFind.Text;
      int findSize = findSt.Length;
      if(findSize == 0) return;
      int textSize = helpTextOut.Text.Length;
      int selStart = helpTextOut.SelectionStart;
      // Starting one past the caret skips the match that is already selected. For example, with a
      // length of 100, a caret at 40 and "key", the first pass searches 41..100.
      int searchStart = Math.Min(selStart + 1, textSize);
      if(searchStart < textSize) {
        pos = FindMyText(findSt, searchStart, textSize);
      }
      if(pos < 0) {
        // The wrap pass searches from 0 to the caret plus the search length (43 in the example),
        // so a lone match at the caret is found again.
        int searchEnd = Math.Min(selStart + findSize, textSize);
        pos = FindMyText(findSt, 0, searchEnd);
        if(pos >= 0) {
          HelpForm.Sound.Play("Wrap.wav");
        }
        else {
          HelpForm.Sound.Play("NotFound.wav");
        }
      }
      else {
        // A direct hit gives a short low beep; a wrapped hit or a miss plays a .wav instead.
        TryBeep(277, 50);
      }
      if(pos >= 0) {
        helpTextOut.Select(pos, findSize);
        helpTextOut.Focus();
      }
    }
    //===========================
    void buttonFindUp_Click(object sender, System.EventArgs e) {
      int pos = -1;
      helpTextOut.Focus();
      if(textBoxFind.Text != "") findSt = textBoxFind.Text;
      int findSize = findSt.Length;
      if(findSize == 0) return;
      int textSize = helpTextOut.Text.Length;
      int selStart = helpTextOut.SelectionStart;
      // Searching up to selStart keeps a match that begins at the caret out of the backward pass,
      // and still finds one that ends at the caret. A caret at 0 skips straight to the wrap pass.
      int searchEnd = selStart;
      if(searchEnd > 0) {
        pos = FindMyTextUp(findSt, 0, searchEnd);
      }
      if(pos < 0) {
        // The wrap pass starts one search length before the caret; for example, a caret at 40 with
        // "key" searches 37 to the end, and the last match there is taken.
        int searchStart = Math.Max(selStart - findSize, 0);
        pos = FindMyTextUp(findSt, searchStart, textSize);
        if(pos >= 0) {
          HelpForm.Sound.Play("Wrap.wav");
        }
        else {
          HelpForm.Sound.Play("NotFound.wav");
        }
      }
      else {
        // The higher tone tells a backward hit apart from a forward one.
        TryBeep(554, 50);
      }
      if(pos >= 0) {
        helpTextOut.Select(pos, findSize);
        helpTextOut.Focus();
      }
    }
    //---------
    void TryBeep(int freq, int dur) {
      // Beep failures are ignored, so a missing speaker never stops the search.
      try {
        HelpForm.Helpers.Beep(freq, dur);
      }
      catch {
        // no operation
      }
    }
    //->->->->->->->->->->->->
    void timerHelp_Tick(object sender, System.EventArgs e) {
      // Closes the help window once the main run form reports it is gone.
      if(!Global.runFormUp) {
        --Global.helpUp;
        Dispose(true);
      }
    }
    //->->->->->->->->
    void HelpForm_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
      // The counter is also lowered when the user closes the window with its close box.
      --Global.helpUp;
    }

    //---------
    internal class Helpers {
      /// <summary>
      /// Windows API calls, used only through Sound.Play and TryBeep.
      /// </summary>
      [DllImport("winmm.dll")]
      public static extern bool PlaySound(string szSound,
                  IntPtr hMod, PlaySoundFlags flags);

      [DllImport("kernel32.dll")]
      public static extern bool Beep(int freq, int dur);

      //-------------------------------
      [Flags]
      public enum PlaySoundFlags : int {
        SND_SYNC = 0x0000,
        SND_ASYNC = 0x0001,
        SND_NODEFAULT = 0x0002,
        SND_MEMORY = 0x0004,
        SND_LOOP = 0x0008,
        SND_NOSTOP = 0x0010,
        SND_NOWAIT = 0x00002000,
        SND_ALIAS = 0x00010000,
        SND_ALIAS_ID = 0x00110000,
        /// <summary>
        /// Sound.Play combines this with SND_ASYNC, so the argument is read as a file path and the
        /// call returns without waiting for playback to finish.
        /// </summary>
        SND_FILENAME = 0x00020000,
        SND_RESOURCE = 0x00040004,
      }
    }
    //---------
    public class Sound {
      /// <summary>
      /// Exceptions and the returned bool are ignored, so a missing file or sound device makes no
      /// error.
      /// </summary>
      public static void Play(string strFileName) {
        try { // do not cause error if no sound card is present
          HelpForm.Helpers.PlaySound(strFileName, IntPtr.Zero,
            HelpForm.Helpers.PlaySoundFlags.SND_ASYNC |
            HelpForm.Helpers.PlaySoundFlags.SND_FILENAME);
        }
        catch {
        }
      }
    }
  }
}
