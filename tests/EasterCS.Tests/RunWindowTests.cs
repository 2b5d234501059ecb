/*
 * Drives the Run window through its buttons, function keys and child windows, each test starting
 * from a fresh startup window opened by the RunWindow base. Buttons are pressed with App.Click and
 * keys are sent through the FunctionKeys handler. The pane is then checked with App.Out,
 * App.LastLine or App.InOrder. Table tests first set the range with Years, since the tables read
 * the start and end year boxes. Child windows are found through Application.OpenForms, and timers
 * close the modal ones so that a test cannot block.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MyNamespace.Tests
{
  public class RunWindowTests : RunWindow
  {
    /// <summary>
    /// Opening the window clears the pane, writes the header and then the line for the default year
    /// 2009: Western April 12 and Orthodox April 19, which is April 6 in the Julian calendar.
    /// </summary>
    [Fact]
    public void RunShowsTheHeaderAndTheYearsEasterLine()
    {
      Assert.StartsWith("Output Screen: Cleared ", App.Out);
      Assert.Contains("EasterCS - Easter Sunday Calculator, C# Version 1.0.0.0", App.Out);
      Assert.Equal("Easter Sunday: 2009  4/12 Western  4/19 Orthodox  (April  6 Julian date)", App.LastLine);
    }

    [Fact]
    public void YearStepsTypingAndResetShowThatYearKeptIn1To10000000()
    {
      App.Click(run, "buttonYearPlus");
      // When both Easters fall on the same Gregorian day the Orthodox column reads Same. In 2010
      // both are April 4, shown as March 22 Julian, 13 days earlier.
      Assert.Equal("Easter Sunday: 2010  4/ 4 Western  Same Orthodox  (March 22 Julian date)", App.LastLine);
      App.Click(run, "buttonYearMinus");
      App.Click(run, "buttonYearMinus");
      Assert.Equal("Easter Sunday: 2008  3/23 Western  4/27 Orthodox  (April 14 Julian date)", App.LastLine);
      // 10000000 is the top of the range, so + leaves it there. Likewise 1 is the bottom, and -
      // leaves it as 0001, printed with four digits.
      App.Type(run, "textBoxYear", "10000000");
      App.Click(run, "buttonYearPlus");
      Assert.StartsWith("Easter Sunday: 10000000 ", App.LastLine);
      App.Type(run, "textBoxYear", "1");
      App.Click(run, "buttonYearMinus");
      Assert.StartsWith("Easter Sunday: 0001 ", App.LastLine);
      App.Type(run, "textBoxYear", "2000");
      Key(Keys.F8);
      Assert.Equal("Easter Sunday: 2000  4/23 Western  4/30 Orthodox  (April 17 Julian date)", App.LastLine);
    }

    [Fact]
    public void TheRunWindowKeepsTheLastGoodYear()
    {
      // Bad text leaves the box not bold. F8 then still uses 2000, the last valid year, and puts
      // it back in the box.
      TextBox year = App.Get<TextBox>(run, "textBoxYear");
      year.Text = "2000";
      foreach (string bad in new[] { "", "10000001" })
      {
        year.Text = bad;
        Assert.False(year.Font.Bold, bad);
      }
      Key(Keys.F8);
      Assert.Equal("2000", year.Text);
      Assert.StartsWith("Easter Sunday: 2000 ", App.LastLine);
      year.Text = "";
      // Typing digit by digit goes through the partial values 2, 20 and 200 before 2001, and the
      // box must accept them for F8 to show 2001.
      foreach (char c in "2001") year.SelectedText = c.ToString();
      Key(Keys.F8);
      Assert.StartsWith("Easter Sunday: 2001 ", App.LastLine);
    }

    [Fact]
    public void WOByYearListsEachYearAndTheTotal()
    {
      // F3 lists one line per year from start to end, then the total and a blank line, so a
      // three-year range gives exactly these lines at the end of the pane.
      Years("2000", "2002");
      Key(Keys.F3);
      Assert.EndsWith(
        "Gregorian Calendar Easter dates for years 2000 - 2002\n" +
        "Easter Sunday: 2000  4/23 Western  4/30 Orthodox  (April 17 Julian date)\n" +
        "Easter Sunday: 2001  4/15 Western  Same Orthodox  (April  2 Julian date)\n" +
        "Easter Sunday: 2002  3/31 Western  5/ 5 Orthodox  (April 22 Julian date)\n" +
        "Total years tabulated = 3\n\n", App.Out);
    }

    [Fact]
    public void WByDateListsTheYearsOfEachDate()
    {
      Years("2000", "2010");
      Key(Keys.F4);
      // For this range the rows run from 3/22 to 4/24, and a date no year fell on reads none. 3/21
      // and 4/25 get no row at all.
      App.InOrder(App.Out, "Years when Western Easter falls on a given date for years 2000 - 2010\n",
        " 3/22   none\n", " 3/23   2008\n", " 3/24   none\n", " 3/27   2005\n", " 3/31   2002\n",
        " 4/ 4   2010\n", " 4/23   2000\n", " 4/24   none\n", "Total years tabulated = 11\n");
      Assert.DoesNotContain(" 3/21 ", App.Out);
      Assert.DoesNotContain(" 4/25 ", App.Out);
    }

    [Fact]
    public void WFrequencyCountsEachDateAndSetsThePlotLabel()
    {
      Years("2000", "2003");
      // Each count is shown against the number of years, so 1 of 4 is 25 %. The table's title is
      // also kept in EasterCS.label.
      App.Click(run, "buttonWFreq");
      App.InOrder(App.Out, "Gregorian Calendar, Frequency of Dates of Western Easter 2000 - 2003\n",
        "Easter Sunday: 3/30  0 Times in 4 Years, 0 %\n",
        "Easter Sunday: 3/31  1 Times in 4 Years, 25 %\n",
        "Easter Sunday: 4/15  1 Times in 4 Years, 25 %\n",
        "Easter Sunday: 4/24  0 Times in 4 Years, 0 %\n", "Total years tabulated = 4\n");
      Assert.Equal("Gregorian Calendar, Frequency of Dates of Western Easter 2000 - 2003", EasterCS.label);
    }

    [Fact]
    public void OrthodoxByGregorianAndJulianDate()
    {
      Years("2000", "2003");
      Key(Keys.F5);
      App.InOrder(App.Out, "Gregorian Calendar\n", "Orthodox Easter falls on a given date for years 2000 - 2003\n",
        " 4/14   none\n", " 4/15   2001\n", " 4/27   2003\n", " 4/30   2000\n", " 5/ 1   none\n",
        " 5/ 5   2002\n", " 5/ 6   none\n", "Total years tabulated = 4\n");
      // The Julian table is added after the Gregorian one. InOrder starts from the first total, so
      // its rows are matched only in the second table.
      App.Click(run, "buttonOByJDate");
      App.InOrder(App.Out, "Total years tabulated = 4\n", "Julian Calendar\n",
        " 4/ 1   none\n", " 4/ 2   2001\n", " 4/14   2003\n", " 4/17   2000\n", " 4/22   2002\n",
        " 4/23   none\n", "Total years tabulated = 4\n");
    }

    [Fact]
    public void OrthodoxDaysPastMayGatherInOneRow()
    {
      Years("9000", "9010");
      Key(Keys.F5);
      // Years whose Gregorian Orthodox date is after May 31 get no row of their own. They are
      // gathered in one >May row that follows 5/31.
      App.InOrder(App.Out, " 5/29   none\n", " 5/30   9002\n", " 5/31   9007\n",
        " >May   9000 9001 9003 9004 9005 9006 9008 9009 9010\n", "Total years tabulated = 11\n");
    }

    [Fact]
    public void OrthodoxFrequencyByGregorianAndJulianDate()
    {
      Years("2000", "2003");
      Key(Keys.F7);
      App.InOrder(App.Out, "Gregorian Calendar, Frequency of Dates of Orthodox Easter 2000 - 2003\n",
        "Easter Sunday: 4/14  0 Times in 4 Years, 0 %\n", "Easter Sunday: 4/15  1 Times in 4 Years, 25 %\n",
        "Easter Sunday: 5/ 5  1 Times in 4 Years, 25 %\n", "Easter Sunday: 5/ 6  0 Times in 4 Years, 0 %\n",
        "Total years tabulated = 4\n");
      App.Click(run, "buttonOByJFreq");
      App.InOrder(App.Out, "Julian Calendar, Frequency of Dates of Orthodox Easter 2000 - 2003\n",
        "Easter Sunday: 4/ 1  0 Times in 4 Years, 0%\n", "Easter Sunday: 4/ 2  1 Times in 4 Years, 25%\n",
        "Easter Sunday: 4/22  1 Times in 4 Years, 25%\n", "Easter Sunday: 4/23  0 Times in 4 Years, 0%\n",
        "Total years tabulated = 4\n");
      // EasterCS.label holds the title of the table run last, here the Julian one rather than the
      // F7 table before it.
      Assert.Equal("Julian Calendar, Frequency of Dates of Orthodox Easter 2000 - 2003", EasterCS.label);
    }

    [Fact]
    public void EscapeAbortsALongTableAndQuitWhileRunningMustBeGivenTwice()
    {
      Years("1", "5000");
      // BeginInvoke queues Escape to run only once the table lets window messages through, so it
      // arrives while F3 is still listing. The list stops early, prints its total and never
      // reaches 5000.
      run.BeginInvoke(new Action(() => Key(Keys.Escape)));
      Key(Keys.F3);
      Assert.Contains("Manually aborted before list finished\nTotal years tabulated = ", App.Out);
      Assert.DoesNotContain("Easter Sunday: 5000 ", App.Out);

      // MuInterrupt lets the window's events in at most once every 500 ms.
      System.Threading.Thread.Sleep(600);
      // A Quit that comes in while F4 is running aborts the table, prints a warning and leaves the
      // window up.
      run.BeginInvoke(new Action(() => App.Click(run, "buttonQuit")));
      Key(Keys.F4);
      Assert.Contains("When **Running**, select Quit twice to quit", App.Out);
      Assert.Contains("Manually aborted before list finished", App.Out.Substring(App.Out.IndexOf("select Quit twice")));
      Assert.True(Global.runFormUp);
      // With nothing running now, one Quit closes the window and clears runFormUp.
      App.Click(run, "buttonQuit");
      Assert.False(Global.runFormUp);
    }

    [Fact]
    public void LoggingAppendsThePaneToTheLogFile()
    {
      // Deleting the log first means it holds only this test's text. The first F9 opens the log
      // for append, so the 2010 line goes in, and the second closes it before 2011 is shown.
      App.Delete("EasterCS.log");
      Key(Keys.F9);
      Assert.Equal("Logging Is On", App.Text(run, "buttonLog"));
      App.Click(run, "buttonYearPlus");
      Key(Keys.F9);
      Assert.Equal("Logging Is Off", App.Text(run, "buttonLog"));
      App.Click(run, "buttonYearPlus");
      string log = App.Read("EasterCS.log");
      App.InOrder(log, "Log file EasterCS.log Opened for Append", "Easter Sunday: 2010 ", "Log file EasterCS.log Closed");
      Assert.DoesNotContain("Easter Sunday: 2011 ", log);
    }

    [Fact]
    public void ClearLogFileEmptiesTheLogAndKeepsLoggingOnOrOff()
    {
      // Clearing with logging off rewrites the file with only a Cleared header and leaves logging
      // off, so the 2010 line is not logged.
      App.Write("EasterCS.log", "old text");
      App.Click(run, "buttonClearLogFile");
      Assert.Equal("Logging Is Off", App.Text(run, "buttonLog"));
      Assert.False(Common.logg);
      App.Click(run, "buttonYearPlus");
      string log = App.Read("EasterCS.log");
      Assert.StartsWith("Log file EasterCS.log Cleared ", log);
      Assert.DoesNotContain("old text", log);
      Assert.DoesNotContain("Easter Sunday: 2010 ", log);

      // With logging on, clearing keeps it on. The 2011 line written before the clear is gone, and
      // 2012, written after it, is kept.
      Key(Keys.F9);
      App.Click(run, "buttonYearPlus");
      App.Click(run, "buttonClearLogFile");
      Assert.Equal("Logging Is On", App.Text(run, "buttonLog"));
      App.Click(run, "buttonYearPlus");
      Key(Keys.F9);
      log = App.Read("EasterCS.log");
      App.InOrder(log, "Log file EasterCS.log Cleared ", "Easter Sunday: 2012 ", "Log file EasterCS.log Closed");
      Assert.DoesNotContain("Easter Sunday: 2011 ", log);

      // Logging has now been turned on and off, as F9 twice leaves it. A box that asks to make
      // the file ready is cancelled, so the test fails rather than waits.
      using (Timer t = new Timer { Interval = 1000 })
      {
        t.Tick += (s, e) => { t.Stop(); Application.OpenForms.OfType<Form>().Last(f => f.Modal).Close(); };
        t.Start();
        App.Click(run, "buttonClearLogFile");
      }
      // After the prompt is cancelled, logging stays off and the file still holds only its Cleared
      // header.
      Assert.Equal("Logging Is Off", App.Text(run, "buttonLog"));
      log = App.Read("EasterCS.log");
      Assert.StartsWith("Log file EasterCS.log Cleared ", log);
      Assert.DoesNotContain("Easter Sunday: 2012 ", log);
    }

    [Fact]
    public void ClearOutputEmptiesThePaneAndWritesTheHeader()
    {
      // F11 clears the pane and writes the header again, so the 2009 line from opening is gone.
      Key(Keys.F11);
      Assert.StartsWith("Output Screen: Cleared ", App.Out);
      Assert.Contains("EasterCS - Easter Sunday Calculator, C# Version 1.0.0.0", App.Out);
      Assert.DoesNotContain("Easter Sunday: 2009", App.Out);
    }

    [Fact]
    public void ConfigurationSetsTheLogAndCodeFilesListsFilesAndRunsTheCodeFile()
    {
      // listed.log gives the file list a known entry, and cfg.EaC is the code file this window
      // will run.
      App.Write("listed.log", "");
      App.Write("cfg.EaC", "YEAR = 2000");
      Key(Keys.F6);
      ConfigForm cfg = App.Open<ConfigForm>();
      Assert.Equal("Home Dir: " + App.Home, App.Text(cfg, "labelHomeDir"));
      Assert.Equal("File path: " + App.Home, App.Text(cfg, "labelFilePath"));
      Assert.True(App.Get<ListBox>(cfg, "listBoxFile").Items.Contains("listed.log"));
      // Names typed without an extension get .log or .EaC on the labels. The log name is also
      // stored in Common.logFileNew.
      App.Type(cfg, "textBoxLogFile", "mylog");
      App.Click(cfg, "buttonLogFile");
      Assert.Equal("Log File: mylog.log", App.Text(cfg, "labelLogFile"));
      Assert.Equal("mylog.log", Common.logFileNew);
      App.Type(cfg, "textBoxCodeFile", "cfg");
      App.Click(cfg, "buttonCodeFile");
      Assert.Equal("Code File: cfg.EaC", App.Text(cfg, "labelCodeFile"));
      App.Click(cfg, "buttonRun");
      App.InOrder(App.Out, "File cfg.EaC opened for reading", " YEAR = 2000\n",
        "Easter Sunday: 2000  4/23 Western");
      // Exit disposes the configuration window and clears Common.configUp.
      App.Click(cfg, "buttonExit");
      Assert.True(cfg.IsDisposed);
      Assert.False(Common.configUp);
    }

    [Fact]
    public void PlotDrawsTheLastFrequencyTableAndItsButtonsCountAgain()
    {
      // F12 plots the last frequency table, which here is the default 1875 to 2124 range set at
      // startup.
      Key(Keys.F12);
      PlotForm plot = App.Open<PlotForm>();
      PlotControl xy = App.Get<PlotControl>(plot, "PlotControlXY");
      Assert.Contains("Gregorian Calendar, Frequency of Dates of Western Easter 1875 - 2124", xy.LabelX);
      Assert.Equal(37 * 6, xy.NumberOfPoints);
      // The first point reads back as day 0 and the count of 3/22. The fifth tick mark, a long
      // one, stands five steps above the x axis.
      xy.CurrentIndex = 0;
      Assert.Equal(0f, xy.XValue);
      Assert.Equal((float)EasterCS.tA3[21], xy.YValue);
      using (Bitmap b = new Bitmap(xy.Width, xy.Height))
      {
        xy.DrawToBitmap(b, xy.ClientRectangle);
        Assert.Equal(Color.Blue.ToArgb(), b.GetPixel(35, xy.ClientRectangle.Bottom - 35 - 5 * 25).ToArgb());
      }
      // Each plot button runs its table again over 1900 to 9499, writes that start year back into
      // the Run window and relabels the plot.
      App.Click(plot, "buttonOByJFreq7600");
      Assert.Contains("Julian Calendar, Frequency of Dates of Orthodox Easter 1900 - 9499", xy.LabelX);
      Assert.Equal("1900", App.Text(run, "textBoxStartYear"));
      App.Click(plot, "buttonWFreq");
      Assert.Contains("Gregorian Calendar, Frequency of Dates of Western Easter 1900 - 9499", xy.LabelX);
      App.Key(plot, "buttonExit_KeyDown", Keys.Escape);
      Assert.True(plot.IsDisposed);
      Assert.False(Common.plotUp);
    }

    [Fact]
    public void HelpShowsTheHelpFileAndFindsText()
    {
      // The help window shows each line of EasterCSHelp.txt with two leading spaces, so the sixth
      // line is looked for with that indent.
      Key(Keys.F1);
      HelpForm help = App.Open<HelpForm>();
      RichTextBox text = App.Get<RichTextBox>(help, "richTextOut");
      Assert.StartsWith("  EasterCS Help\n", text.Text);
      Assert.Contains("  " + File.ReadAllLines(Path.Combine(App.Home, "EasterCSHelp.txt"))[5], text.Text);
      App.Type(help, "textBoxFind", "LOGSCREEN(1)");
      // F3 finds the text in the find box and selects it. Return moves to a later match, and F2
      // goes back to the first one.
      App.Key(help, "richTextOut_KeyDown", Keys.F3);
      Assert.Equal("LOGSCREEN(1)", text.SelectedText);
      int first = text.SelectionStart;
      App.Key(help, "richTextOut_KeyDown", Keys.Return);
      Assert.True(text.SelectionStart > first);
      App.Key(help, "richTextOut_KeyDown", Keys.F2);
      Assert.Equal(first, text.SelectionStart);
      text.Select(text.Text.IndexOf("Orthodox"), 8);
      // Ctrl+F copies the selected text into the find box.
      App.Key(help, "richTextOut_KeyDown", Keys.Control | Keys.F);
      Assert.Equal("Orthodox", App.Text(help, "textBoxFind"));
      App.Key(help, "richTextOut_KeyDown", Keys.Escape);
      Assert.True(help.IsDisposed);
    }

    [Fact]
    public void AboutShowsTitleProductVersionAndTheProgramsUrl()
    {
      // If the timer never sees the About window, about stays null and the NotNull check fails.
      string about = null;
      // The About window is modal: a timer reads and closes it once it is up.
      using (Timer t = new Timer { Interval = 50 })
      {
        t.Tick += (s, e) =>
        {
          AboutForm a = Application.OpenForms.OfType<AboutForm>().FirstOrDefault(f => f.Visible);
          if (a == null) return;
          t.Stop();
          // The title, label and link text are joined so that one InOrder checks all three.
          about = a.Text + "\n" + App.Text(a, "labelAbout") + "\n" + App.Text(a, "linkLabelAbout");
          App.Click(a, "buttonAboutOK");
        };
        t.Start();
        App.Get<MenuItem>(run, "menuItemAbout").PerformClick();
      }
      Assert.NotNull(about);
      App.InOrder(about, "EasterCS - Easter Sunday Calculator - About",
        "EasterCS: Western and Orthodox Easter Sunday dates", "C# Version 1.0.0.0",
        "http://easter-calc.example/Easter/index.html");
    }

    [Fact]
    public void QuitKeepsTheYearsAndFileExitEndsTheProgram()
    {
      App.Type(run, "textBoxYear", "2000");
      // F2 closes the Run window and shows the startup window again, which keeps the year typed in
      // Run.
      Key(Keys.F2);
      Assert.True(run.IsDisposed);
      Assert.True(startup.Visible);
      Assert.Equal("2000", App.Text(startup, "textBoxYear"));
      RunForm again = App.Run(startup);
      Assert.StartsWith("Easter Sunday: 2000 ", App.LastLine);
      // File Exit on the new Run window closes the startup window too.
      App.Get<MenuItem>(again, "menuItemExit").PerformClick();
      Assert.True(startup.IsDisposed);
    }
  }
}
