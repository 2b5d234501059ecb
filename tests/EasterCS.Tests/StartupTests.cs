/*
 * Tests the startup window on its own, without the RunWindow base: its intro text, the Default
 * button, how its three year boxes enable Run, and a whole run of Main from a command file. Each
 * test opens a window with App.Startup, which resets the window sizes and the current directory.
 * The test disposes the window itself, since this class has no Dispose.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace MyNamespace.Tests
{
  public class StartupTests
  {
    [Fact]
    public void StartupShowsTheProductAndDefaultsAndEndsOnExitOrEscape()
    {
      StartupForm f = App.Startup();
      string intro = App.Text(f, "richTextIntro");
      Assert.Contains("EasterCS: Western and Orthodox Easter Sunday dates", intro);
      Assert.Contains("   C# Version 1.0.0.0", intro);
      App.Type(f, "textBoxYear", "1");
      // Changing two boxes first shows what Default restores: 2009 for the year and 1875 to 2124
      // for the range. Run is enabled again after the empty end year turned it off.
      App.Type(f, "textBoxEndYear", "");
      App.Click(f, "buttonDefault");
      Assert.Equal(new[] { "2009", "1875", "2124" },
        new[] { App.Text(f, "textBoxYear"), App.Text(f, "textBoxStartYear"), App.Text(f, "textBoxEndYear") });
      Assert.True(App.Get<Button>(f, "buttonRun").Enabled);
      App.Click(f, "buttonExit");
      Assert.True(f.IsDisposed);

      f = App.Startup();
      // Escape sent to the Run button's key handler closes the window, just as Exit does.
      App.Key(f, "buttonRun_KeyDown", Keys.Escape);
      Assert.True(f.IsDisposed);
    }

    [Fact]
    public void YearBoxesAreBoldAndLetRunOnlyFrom1To10000000()
    {
      StartupForm f = App.Startup();
      Button run = App.Get<Button>(f, "buttonRun");
      foreach (string box in new[] { "textBoxYear", "textBoxStartYear", "textBoxEndYear" })
      {
        TextBox t = App.Get<TextBox>(f, box);
        // Empty text, 0, any number above 10000000 and non-digit text each turn Run off and the
        // bold off. 10000000, the top of the range, turns both on.
        foreach (string bad in new[] { "", "0", "10000001", "2x" })
        {
          t.Text = bad;
          Assert.False(run.Enabled, box + " = " + bad);
          Assert.False(t.Font.Bold, box + " = " + bad);
        }
        t.Text = "10000000";
        Assert.True(run.Enabled, box);
        Assert.True(t.Font.Bold, box);
        // A cleared box stays empty, so the year typed next is the year it holds.
        t.Text = "";
        foreach (char c in "2009") t.SelectedText = c.ToString();
        Assert.Equal("2009", t.Text);
      }
      f.Dispose();
    }

    [Fact]
    public void ACommandFileOnTheCommandLineIsCarriedOutLineByLine()
    {
      App.Delete("cmdlog.log");
      // The file uses every command once. LOGOUT names the log, and LOGSCREEN(1) copies the pane
      // into it. The year and range commands set the input, and each table command adds its table.
      // LOGSCREEN(0) closes the log before EXIT. "job" and "cmdlog" get their extensions added.
      App.Write("job.EaC",
        "LOGOUT cmdlog", "LOGSCREEN(1)", "// a comment", "YEAR = 2000", "YEAR +", "YEAR -",
        "STARTYEAR = 2000", "ENDYEAR = 2003", "WOBYYEAR", "WBYDATE", "WFREQ", "OBYGDATE",
        "OBYJDATE", "OBYGFREQ", "OBYJFREQ", "LOGSCREEN(0)", "EXIT");
      // Main returns only once EXIT has closed the program.
      App.Main("job");
      // runFormUp being false shows that EXIT closed the Run window, so the log file is checked
      // rather than the pane.
      Assert.False(Global.runFormUp);
      // Each command is echoed with a leading space before its output, so their order in the log
      // shows that the lines ran in file order. YEAR + and then YEAR - bring back 2000.
      App.InOrder(App.Read("cmdlog.log"),
        "Log file cmdlog.log Opened for Append", " // a comment",
        " YEAR = 2000", "Easter Sunday: 2000  4/23 Western",
        " YEAR +", "Easter Sunday: 2001  4/15 Western",
        " YEAR -", "Easter Sunday: 2000  4/23 Western",
        " WOBYYEAR", "Gregorian Calendar Easter dates for years 2000 - 2003",
        "Easter Sunday: 2003  4/20 Western", "Total years tabulated = 4",
        " WBYDATE", "Years when Western Easter falls on a given date for years 2000 - 2003",
        " WFREQ", "Gregorian Calendar, Frequency of Dates of Western Easter 2000 - 2003",
        " OBYGDATE", "Gregorian Calendar", "Years when Orthodox Easter falls",
        " OBYJDATE", "Julian Calendar", "Years when Orthodox Easter falls",
        " OBYGFREQ", "Gregorian Calendar, Frequency of Dates of Orthodox Easter 2000 - 2003",
        " OBYJFREQ", "Julian Calendar, Frequency of Dates of Orthodox Easter 2000 - 2003",
        " LOGSCREEN(0)", "Log file cmdlog.log Closed");
    }
  }
}
