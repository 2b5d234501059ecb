/*
 * Keeps static state and helpers for a WinForms front end. It opens files for reading, writing and
 * appending, with an operator retry prompt. It switches and clears a log file, and writes text to
 * a RichTextBox pane, optionally echoed to a StreamWriter. Nearly all output ends in Write, which
 * appends to the pane, copies main-pane text to outL while logging is on, and trims the pane once
 * it passes 200000 characters. The WriteT family wraps text at a column width and tracks the
 * current column through a ref counter. The constructor sets nL and nL2, so line endings are empty
 * until it has run.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Threading;

namespace MyNamespace {
  /// <summary>
  /// All members are static, so constructing an instance only resets the shared defaults below.
  /// </summary>
  public class Common {
    /// <summary>
    /// logg means outL is open and receives copies of main-pane output. quiet suppresses status
    /// messages, and running makes Run return at once.
    /// </summary>
    public static bool abortCalc, configUp, logg, muAbort, plotUp, quiet,
      running, statReq, timeIt;
    /// <summary>
    /// Main output pane. Write copies to the log only text sent to this box.
    /// </summary>
    public static RichTextBox outS;
    public static StreamWriter outL;
    public static Button runCmdLog;
    /// <summary>
    /// time0 is the base in seconds for TimerF and timeP is its last reading, used to detect
    /// wraparound. tV1 and tV2 are the previous and latest TimeIt marks.
    /// </summary>
    public static double time0, timeP, tV1, tV2;
    /// <summary>
    /// muICount and muITimeSaved throttle MuInterrupt. pri holds the level last applied by
    /// SetPriority, from -2 to 2.
    /// </summary>
    public static int muICount, muITimeSaved, pri, selectFilter;
    /// <summary>
    /// logFile is the log currently in use, cleared by ToggleLogg when it closes the log.
    /// logFileNew is the name opened next.
    /// </summary>
    public static string homeDir, codeFile, logFile, logFileNew,
      nL, nL2, selectFile, selectPath;
    public Common() {
      codeFile = "EasterCS.EaC";
      logFile = "EasterCS.log";
      logFileNew = "EasterCS.log";
      logg = false;
      nL = Environment.NewLine;
      nL2 = nL + nL;
      abortCalc = false;
      muAbort = false;
      quiet = false;
      statReq = false;
      // Both start at the same reading, so TimerF measures from construction and does not see a
      // false wrap on its first call.
      time0 = timeP = Environment.TickCount/1000.0;
      tV1 = tV2 = 0.0;
      muICount = 0;
      muITimeSaved = 0;
    }
    /// <summary>
    /// Opens codeFile through OpenRead, which can fall back to homeDir, and hands the reader to
    /// EasterCS.Run. It then closes the reader and restores the title and running state, unless
    /// tQuitFlag was set during the run.
    /// </summary>
    public static void Run() {
      StreamReader inF;
      string dir;
      if (running) return;
      abortCalc = false;
      if (!OpenRead(out inF, codeFile, out dir)) return;
      Global.objRunForm.AddToTitle(" \"" + codeFile + "\"");
      EasterCS.Run(inF);
      inF.Close();
      if (Global.objRunForm.tQuitFlag) return;
      Global.objRunForm.DelFromTitle(" \"" + codeFile + "\"");
      Global.objRunForm.SetNotRunning(); }
    public static void SingleSpace() { SingleSpace(outS); }
    /// <summary>
    /// Makes the pane end with a newline so that the next text starts a fresh line. An empty pane
    /// gets nothing.
    /// </summary>
    public static void SingleSpace(RichTextBox outB) { 
      int l = outB.Text.Length;
      if (l > 0) {
        if (outB.Text.Substring(l-1) != "\n") WriteLn(outB, null); } }
    /// <summary>
    /// Leaves a blank line before the next text: text ending without \n gets two WriteLn calls,
    /// text ending in one \n gets one, and text ending in \n\n gets none.
    /// </summary>
    public static void DoubleSpace(RichTextBox outB) { 
      int l = outB.Text.Length;
      if (l > 0) {
        if (outB.Text.Substring(l-1) != "\n") WriteLn(outB, null);
        // Length is read again because the first WriteLn may have grown the text; a pane that is
        // only one newline is too short for Substring and gets its second newline directly.
        if (outB.Text.Length < 2 || outB.Text.Substring(outB.Text.Length-2) != "\n\n") 
          WriteLn(outB, null); } }
    public static void DoubleSpace() { DoubleSpace(outS); }
    /// <summary>
    /// Tries fName in the current directory, then in homeDir. On success dir reports where the file
    /// was found; on failure dir is "" and each failed attempt's exception message is reported.
    /// </summary>
    public static bool OpenRead(out StreamReader inF, string fName, 
      out string dir) {
      string stEx, stEx2 = "", curDir;
      curDir = Environment.CurrentDirectory;
      if (!quiet) DoubleSpace();
      dir = curDir;
      inF = null;
      if (OpenReadFile(out inF, fName, out stEx)) {
        if (!quiet) {
          WriteDLn("File " + fName + " opened for reading");
          WCurDir(fName); }
        return true; }
      // This is skipped when already in homeDir, since the second attempt would repeat the first.
      if (curDir != homeDir) {
        dir = homeDir;
        // The directory change is process-wide, so it is undone on both paths below to leave the
        // caller's working directory as it was.
        Directory.SetCurrentDirectory(homeDir);
        if (OpenReadFile(out inF, fName, out stEx2)) {
          if (!quiet) {
            WriteLn("File " + fName + " opened for reading");
            WCurDir(fName); }
          Directory.SetCurrentDirectory(curDir);
          return true; }
        Directory.SetCurrentDirectory(curDir); }
      dir = "";
      WriteLn("Cannot open file " + fName + " for input");
      WriteTLn("Not in current directory " + curDir);
      ReportError("OpenRead", stEx);
      if (curDir != homeDir) {
        WriteTLn("Not in home directory " + homeDir);
        ReportError("OpenRead", stEx2); }
      return false; }
    /// <summary>
    /// On failure it returns false with inF null and the exception text in stEx, and writes nothing
    /// to the pane.
    /// </summary>
    public static bool OpenReadFile(out StreamReader inF, string fName,
      out string stEx) {
      inF = null;
      stEx = "";
      try {
        inF = new StreamReader(fName);
        return true; }
      catch (Exception e) {
        stEx = e.Message;
        return false; } }
    /// <summary>
    /// Creates or truncates fName as ASCII text, so ASCIIEncoding writes characters outside ASCII
    /// as '?'. On failure outF is null and the error is shown.
    /// </summary>
    public static bool OpenWrite(out StreamWriter outF, string fName) {
      outF = null;
      try {
        outF = new StreamWriter(fName, false, Encoding.ASCII);
        if (!quiet) {
          WriteDLn("File " + fName + " opened for writing");
          WCurDir(fName); }
        return true; }
      catch (Exception e) {
        WriteDLn("Cannot open file " + fName + " for output");
        WCurDir(fName);
        ReportError("OpenWrite", e.Message);
        return false; } }
    /// <summary>
    /// Gives one retry: after a failed open the operator is asked to ready the drive, and OK tries
    /// once more. Cancel or a second failure returns false. st is appended to the status line.
    /// </summary>
    public static bool ChkWrite(out StreamWriter outF, string fName, string st) {
      if ( ! OpenWrite(out outF, fName)) {
        if (MakeReady() == DialogResult.OK) {
          if ( ! OpenWrite(out outF, fName)) {
            WriteLn("Aborting file write...");
            return false; } }
        else {
          WriteLn("Aborting file write...");
          return false; } }
      if (!quiet) WriteTLn("Writing file " + fName + st);
      return true; }
    /// <summary>
    /// Appends to fName, creating it if absent. On failure outF keeps whatever it held before the
    /// call.
    /// </summary>
    public static bool OpenAppend(ref StreamWriter outF, string fName) {
      try {
        outF = new StreamWriter(fName, true, Encoding.ASCII);
        return true; }
      catch (Exception e) {
        WriteDLn("Cannot open file " + fName + " for output");
        WCurDir(fName);
        ReportError("OpenAppend", e.Message);
        return false; } }
    /// <summary>
    /// Uses the same single-retry prompt as ChkWrite, in append mode and without the status line.
    /// </summary>
    public static bool ChkAppend(ref StreamWriter outF, string fName) {
      if ( ! OpenAppend(ref outF, fName)) {
        if (MakeReady() == DialogResult.OK) {
          if ( ! OpenAppend(ref outF, fName)) {
            WriteLn("Aborting file write...");
            return false; } }
        else {
          WriteLn("Aborting file write...");
          return false; } }
      return true; }
    /// <summary>
    /// Forces a garbage collection before reporting. An empty message prints nothing.
    /// </summary>
    public static void ReportError(string who, string errorMessage) {
      GC.Collect();
      if (errorMessage == "") return;
      WriteTLn(who + ": " + errorMessage); }
    public static DialogResult MakeReady() {
      DialogResult status;
      // StringOf indents the second line of the message box by 29 spaces.
      status = MessageBox.Show(Global.pName + ": Make file/drive ready and click \"OK\"\n"
        +StringOf(29," ")+"or \"Cancel\"", Global.title, MessageBoxButtons.OKCancel,
        MessageBoxIcon.Warning);
      if (status != DialogResult.OK) WriteLn("I/O operation aborted by operator!");
      return status; }
    /// <summary>
    /// Takes a quoted path from the front of st through FileNm. An empty st becomes a lone quote,
    /// so FileNm yields "" and the directory stays. The finally block reports the outcome even
    /// after a failed change.
    /// </summary>
    public static void ChangeDir(ref string st) {
      string fn, oldDir;
      if (st.Length == 0) st = "\"";
      fn = FileNm(ref st);
      oldDir = "";
      try {
        if (!quiet) DoubleSpace();
        oldDir = Environment.CurrentDirectory;
        // Naming the current directory counts as no change.
        if (fn == oldDir) fn = "";
        if (fn != "") Directory.SetCurrentDirectory(fn); }
      catch {
        WriteLn("Path not found!"); }
      finally {
        if ( ! quiet) {
          if ( Environment.CurrentDirectory != oldDir) {
            WriteTLn("Directory changed to " + 
              Environment.CurrentDirectory); }
          else {
            WriteTLn("Directory not changed " +
              Environment.CurrentDirectory); }
          WriteTLn("Home directory is " + homeDir); } } }
    /// <summary>
    /// Always skips the first character as the opening quote and takes text up to the next quote,
    /// or to the end if there is none. For example, "\"ab\" cd" returns ab and leaves st as "\"
    /// cd", starting at the closing quote.
    /// </summary>
    public static string FileNm(ref string st) {
      int i;
      string st2;
      if (st.Length == 0) {
        return ""; }
      else {
        i = st.IndexOf("\"", 1);
        if (i <= 0) i = st.Length;
        st2 = st.Substring(1, i-1);
        DelNPBls(ref st, i);
        return st2; } }
    /// <summary>
    /// Closes the log if it is open. Otherwise it opens logFileNew for append, using a default name
    /// when blank, and writes a header. A new DateTimePicker's Value is the current time, used as
    /// the stamp. The caption is refreshed except when opening fails.
    /// </summary>
    public static void ToggleLogg() {
      DateTimePicker DTP = new DateTimePicker();
      string p1, p2;
      bool f;
      p2 = DTP.Value.ToString();
      if (!quiet) DoubleSpace();
      if (logg) {
        p1 = "Log file " + logFile + " Closed " + p2;
        if (!quiet) {
          WriteLn(p1);
          outL.WriteLine(); }
        outL.Close();
        logFile = "";
        logg = false; }
      else {
        if (logFileNew == "") logFileNew = "EasterCS.log";
        logFile = logFileNew;
        f = ChkAppend(ref outL, logFile);
        if (f) {
          logg = true;
          p1 = "Log file " + logFile + " Opened for Append " + p2;
          if (!quiet) {
            WriteDLn(p1);
            WCurDir(logFile);
            outL.WriteLine(Global.title + ", " + Global.version);
            if (Global.system != "") outL.WriteLine("Run on: " + Global.system);
          }
        }
        else { logFile = ""; return; }
      }
      Global.objRunForm.SetLogCaption();
    }
    /// <summary>
    /// Truncates the log through ChkWrite and writes a header stamped Cleared.
    /// </summary>
    public static void ClearLog() {
      DateTimePicker DTP = new DateTimePicker();
      string p1;
      string p2 = DTP.Value.ToString();
      bool f;
      // Records whether logging was off so that, once the file is cleared, it is left in the same
      // on or off state. With logging off, the file cleared is the one logging would open next.
      bool closed = !logg;
      if (closed) logFile = logFileNew;
      if (!quiet) DoubleSpace();
      if (logg) {
        p1 = "Log file " + logFile + " Closed " + p2;
        if (!quiet) {
          WriteLn(p1);
          outL.WriteLine(); }
        // Because the pane argument is null, this newline goes to the file only.
        WriteLn(null, outL);
        outL.Close();
        logg = false; }
        // If truncation fails even after the retry prompt, logging stays off.
        f = ChkWrite(out outL, logFile, "");
        if (f) {
          logg = true;
          p1 = "Log file " + logFile + " Cleared " + p2;
          // When not quiet, Write copies the pane line into the new log because logg is already
          // true. When quiet, the stamp is written to the file directly, so the file gets it
          // either way.
          if (!quiet) {
            WriteLn(p1);
            WCurDir(logFile); }
          else {
            outL.WriteLine(p1); }
          outL.WriteLine(Global.title + ", " + Global.version);
          if (Global.system != "") outL.WriteLine("Run on: " + Global.system);
          if (!quiet) WriteLn(); else outL.WriteLine();
          // Logging was off before the clear, so the fresh file is closed again. When logging was
          // on, the cleared file stays open and logg is true.
          if (closed) { outL.Close(); logg = false; }
        }
    }
    /// <summary>
    /// Normalizes a typed file name: trims spaces, keeps text before the first inner space, drops
    /// trailing dots, and adds .ext when the last path part has no dot. For example, " data. x"
    /// with ext "txt" becomes "data.txt". A name that is empty after trimming returns "".
    /// </summary>
    public static void FixFName(ref string fName, string ext) {
      int i, j;
      fName = fName.Trim(new char[] {' '});
      i = fName.IndexOf(" ");
      if (i >= 0) fName = fName.Substring(0, i);
      fName = fName.TrimEnd(new char[] {'.'});
      if (fName == "") return;
      j = fName.LastIndexOf("\\");
      // Looks for a dot after the last backslash so that dots in folder names before it are not
      // taken as an extension. If there is no backslash, j is -1 and the search starts at 0.
      i = fName.IndexOf('.', j+1);
      if (i < 0 && ext != "") fName = fName + "." + ext; 
      i = fName.IndexOf(":.");
      if (i < 0) i = fName.IndexOf("\\.");
      if (i >= 0) fName = fName.Substring(0, i);
      return; }
    /// <summary>
    /// A name starting with a drive letter and colon is taken as a full path, so only the directory
    /// is shown. Otherwise the name is joined to the current directory, with a separator added when
    /// missing.
    /// </summary>
    public static void WCurDir(string fName) {
      string dir2 = System.IO.Directory.GetCurrentDirectory();
      if (dir2[dir2.Length-1] != Path.DirectorySeparatorChar) dir2 = dir2 + Path.DirectorySeparatorChar;
      if (fName.Length > 1 && fName[1] == ':') {
        WriteTLn("Directory name = " + dir2); }
      else {
        WriteTLn("Full name = " + dir2 + fName);
      }
    }
    /// <summary>
    /// Drops the first n characters and then leading spaces. An n at or past the end empties st.
    /// </summary>
    public static void DelNPBls(ref string st, int n) {
      if (n >= st.Length)
        st = "";
      else
        st = st.Substring(n).TrimStart(new Char[] {' '});
    }
    /// <summary>
    /// Returns n copies of stIn. A zero or negative n gives "".
    /// </summary>
    public static string StringOf(int n, string stIn) {
      string st = "";
      for (int i = 0; i < n; i++) st = st + stIn;
      return st; }
    public static void DisplayPriority() {
      string st;
      st = Thread.CurrentThread.Priority.ToString();
      WriteDLn("Priority is " + st);
    }
    /// <summary>
    /// Applies to the calling thread. Values outside -2 to 2 are treated as 0, Normal, and pri
    /// stores the level applied.
    /// </summary>
    public static void SetPriority(int p) {
      if (p == 2)
        Thread.CurrentThread.Priority = ThreadPriority.Highest;
      else if (p == 1)
        Thread.CurrentThread.Priority = ThreadPriority.AboveNormal;
      else if (p == -1)
        Thread.CurrentThread.Priority = ThreadPriority.BelowNormal;
      else if (p == -2)
        Thread.CurrentThread.Priority = ThreadPriority.Lowest;
      else {
        p = 0;
        Thread.CurrentThread.Priority = ThreadPriority.Normal; }
      pri = p;
    }
    public static void Write(string message) { 
      Write(outS, null, message); }
    public static void WriteLn() { WriteLn(outS, null, ""); }
    public static void WriteLn(string message) { 
      WriteLn(outS, null, message); }
    public static void WriteLn(RichTextBox outB, StreamWriter outF) { 
      Write(outB, outF, nL); }
    public static void WriteLn(RichTextBox outB, StreamWriter outF, string st) { 
      Write(outB, outF, st + nL); }
    public static void WriteLn2() { Write(outS, null, nL2); }
    public static void WriteLn2(string st) { Write(outS, null, st + nL2); }
    public static void WriteLn2(RichTextBox outB, StreamWriter outF) { 
      Write(outB, outF, nL2); }
    public static void WriteLn2(RichTextBox outB, StreamWriter outF, string st) { 
      Write(outB, outF, st + nL2); }
    public static void WriteSLn(string st) { 
      SingleSpace(outS); 
      Write(outS, null, st + nL); }
    public static void WriteDLn(string st) { 
      DoubleSpace(outS); 
      Write(outS, null, st + nL); }
    public static void WriteDLn2(string st) { 
      DoubleSpace(outS); 
      Write(outS, null, st + nL2); }
    public static void WriteDLn(RichTextBox outB, StreamWriter outF, string st) { 
      DoubleSpace(outB); 
      Write(outB, outF, st + nL); }
    /// <summary>
    /// Sends text to outF first, reporting write errors instead of throwing, then to the pane. A
    /// pane write ending in a newline scrolls and focuses runTextOut, whichever box was written.
    /// </summary>
    public static void Write(RichTextBox outB, StreamWriter outF, string st) {
      int i;
      if (st == "") return;
      if (outF != null) {
        try {
          outF.Write(st); }
        catch (Exception e) {
          ReportError("Write", e.Message); } }
      if (outB != null) {
        outB.AppendText(st);
        if (st[st.Length -1] == '\n') {
          Global.runTextOut.Select(Global.runTextOut.Text.Length, 0);
          Global.runTextOut.Focus(); }
        if (logg && outB == outS) {
          try {
            outL.Write(st); 
          } catch { ; } }
        // Past 200000 characters, text up to the first newline at or after index 4000 is dropped,
        // so only whole lines go. If there is no such newline, i+1 is 0 and nothing is cut.
        if (outB.Text.Length > 200000) {
          i = outB.Text.IndexOf("\n", 4000);
          outB.Text = outB.Text.Substring( i+1); } }
    }
    /// <summary>
    /// Overloads without ref tot start a fresh line at column 0. Those taking ref tot continue from
    /// the caller's column without a leading newline.
    /// </summary>
    public static void WriteT(string st) { 
      int tot = 0;
      SingleSpace();
      WriteT(outS, null, st, ref tot, 0); }
    public static void WriteT(string st, ref int tot) { 
      WriteT(outS, null, st, ref tot, 0); }
    public static void WriteT(RichTextBox outB, StreamWriter outF, string st) { 
      int tot = 0;
      SingleSpace(outB);
      WriteT(outB, outF, st, ref tot, 0); }
    public static void WriteT(RichTextBox outB, StreamWriter outF, 
      string st, ref int tot) { 
      WriteT(outB, outF, st, ref tot, 0); }
    public static void WriteTLn() { Write(outS, null, nL); }
    public static void WriteTLn(string st) { 
      int tot = 0;
      SingleSpace();
      if (st != "") WriteT(outS, null, st, ref tot, 0);
      Write(outS, null, nL); }
    /// <summary>
    /// After the newline, tot is reset to 0 so that the caller's next WriteT starts at column 0.
    /// </summary>
    public static void WriteTLn(string st, ref int tot) { 
      if (st != "") WriteT(outS, null, st, ref tot, 0);
      Write(outS, null, nL);
      tot = 0; }
    public static void WriteTLn(RichTextBox outB, StreamWriter outF, string st) { 
      int tot = 0;
      SingleSpace(outB);
      if (st != "") WriteT(outB, outF, st, ref tot, 0);
      Write(outB, outF, nL); }
    public static void WriteTLn(RichTextBox outB, StreamWriter outF, 
      string st, ref int tot) { 
      if (st != "") WriteT(outB, outF, st, ref tot, 0);
      Write(outB, outF, nL);
      tot = 0; }
    public static void WriteTLn(RichTextBox outB, StreamWriter outF, 
      string st, ref int tot, int width) { 
      if (st != "") WriteT(outB, outF, st, ref tot, width);
      Write(outB, outF, nL);
      tot = 0; }
    public static void WriteTLn2(string st) { 
      int tot = 0;
      SingleSpace();
      if (st != "") WriteT(outS, null, st, ref tot, 0);
      Write(outS, null, nL2); }
    public static void WriteTLn2(RichTextBox outB, StreamWriter outF, string st) { 
      int tot = 0;
      SingleSpace(outB);
      if (st != "") WriteT(outB, outF, st, ref tot, 0);
      Write(outB, outF, nL2); }
    public static void WriteTLn2(RichTextBox outB, StreamWriter outF, string st, 
      ref int tot, int width) { 
      if (st != "") WriteT(outB, outF, st, ref tot, width);
      Write(outB, outF, nL2);
      tot = 0; }
    public static void WriteTD(RichTextBox outB, StreamWriter outF, string st) { 
      int tot = 0;
      SingleSpace(outB);
      WriteT(outB, outF, st, ref tot, 0); }
    public static void WriteTDLn(string st) {
      DoubleSpace(outS);
      WriteTLn (outS, null, st); }
    public static void WriteTDLn(RichTextBox outB, StreamWriter outF, string st) {
      DoubleSpace(outB);
      WriteTLn(outB, outF, st); }
    /// <summary>
    /// Writes st in chunks so that no line passes d columns: width if given, else 60 for file-only
    /// output and 80 for a pane. tot is the column already used and is returned updated. For
    /// example, with d=80, tot=70 and 25 characters, 10 fill the line and tot becomes 80. The next
    /// pass then writes nL plus the other 15, and tot ends at 15.
    /// </summary>
    public static void WriteT(RichTextBox outB, StreamWriter outF, string st, 
      ref int tot, int width) {
      int i, n, m, d;
      string s;
      if (width > 0)
        d = width;
      else if (outB == null)
        d = 60;
      else
        d = 80;
      // i is a 1-based position in st, hence the i-1 in each Substring.
      i = 1;
      n = d - tot;
      m = st.Length;
      while (m > 0) {
        s = "";
        // A full line is broken only when more text remains, so output ending exactly at column d
        // gets no trailing break.
        if (tot >= d) {
          s = nL;
          n = d;
          tot = 0; }
        if (m <= n) {
          Write(outB, outF, s + st.Substring(i-1));
          tot = tot + m;
          m = 0; }
        else {
          Write(outB, outF, s + st.Substring(i-1, n));
          i = i + n;
          m = m - n;
          n = d;
          tot = d;
}
      }
    }
    /// <summary>
    /// Prints st wrapped, then lets TimeDel add memory and elapsed time on the same line when
    /// timeIt is on. It clears statReq.
    /// </summary>
    public static void WriteStatus(string st) {
      int tot = 0;
      SingleSpace();
      WriteT(st, ref tot);
      TimeDel(ref tot);
      RunForm.FocusOutputEnd();
      statReq = false;
    }
    /// <summary>
    /// Only on every 101st call does it read the clock. It pumps the message loop with
    /// Application.DoEvents at most once per 500 ms, or at once if TickCount has dropped below the
    /// saved value.
    /// </summary>
    public static void MuInterrupt() {
      int currTime;
      muICount++;
      if (muICount > 100) {
        muICount = 0;
        currTime = Environment.TickCount;
        if (currTime-muITimeSaved > 500 || currTime < muITimeSaved) {
          Application.DoEvents();
          muITimeSaved = currTime; } }
    }
    public static double TimerF() {
      double v;
      v = Environment.TickCount/1000.0;
      // TickCount wrapped back from its largest to its smallest value, a drop of 2^32 ms, so the
      // base is moved by that much to keep elapsed time increasing.
      if (v < timeP) time0 -= Math.Pow(2, 32)/1000.0;
      timeP = v;
      return v - time0;
    }
    public static void TimeDel() { int tot=0; TimeDel(ref tot); }
    /// <summary>
    /// GC.Collect runs before GetTotalMemory(false), so the figure excludes collectable garbage. DT
    /// is measured from the last TimeIt mark tV2.
    /// </summary>
    public static void TimeDel(ref int tot) {
      string st;
      double dt;
      GC.Collect();
      Int64 mem = GC.GetTotalMemory(false);
      if (timeIt) {
        st=", Memory in use = "+mem.ToString()+", DT = ";
        dt = TimerF();
        WriteTLn(st + (dt-tV2).ToString("0.00") + " sec.", ref tot); }
      else WriteTLn("", ref tot); }
    /// <summary>
    /// Shifts the previous mark into tV1, records a new one, and prints the total time T and the
    /// interval DT since the previous mark.
    /// </summary>
    public static void TimeIt(string message) {
      if (timeIt) {
        tV1 = tV2;
        tV2 = TimerF();
        double dT;
        dT = tV2 - tV1;
        WriteSLn("T = "+tV2.ToString("0.00")+"  DT = "+
          dT.ToString("0.00")+" sec.  "+message); }
    }
  }
}
