/*
 * Checks the Easter date routines and the command-file helpers in Common, with a Run window open
 * from the RunWindow base so that output lands in the pane App.Out reads. Western and Orthodox
 * format the out parameters of EasterCS.Easter and EasterCS.EasterO as plain month/day text. The
 * other tests set Common.codeFile before Common.Run, or call a helper directly, and then compare
 * the pane text. Files are written in App.Home, which each start also makes the current directory.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MyNamespace.Tests
{
  public class RulesTests : RunWindow
  {
    /// <summary>
    /// Gives month/day with no padding: April 23 becomes "4/23", unlike the padded " 4/ 4" that the
    /// pane prints.
    /// </summary>
    static string Western(int year)
    {
      int day, month;
      EasterCS.Easter(out day, out month, year);
      return month + "/" + day;
    }

    /// <summary>
    /// Gives the Julian date first and then its Gregorian day. For 2000 that is Julian April 17 and
    /// Gregorian April 30, so the result is "4/17 4/30".
    /// </summary>
    static string Orthodox(int year)
    {
      int jDay, jMonth, gDay, gMonth;
      EasterCS.EasterO(out jDay, out jMonth, out gDay, out gMonth, year);
      return jMonth + "/" + jDay + " " + gMonth + "/" + gDay;
    }

    [Fact]
    public void EasterDatesOfKnownYears()
    {
      Assert.Equal("4/23", Western(2000));
      // March 22 and April 25 are the earliest and latest days Western Easter can fall on, so
      // these four years test both ends of the range.
      Assert.Equal("3/22", Western(1818));
      Assert.Equal("3/22", Western(2285));
      Assert.Equal("4/25", Western(1943));
      Assert.Equal("4/25", Western(2038));
      Assert.Equal("4/17 4/30", Orthodox(2000));
      Assert.Equal("3/22 4/4", Orthodox(2010));
      Assert.Equal("4/22 5/5", Orthodox(2002));
      // Far ahead the Gregorian date of Orthodox Easter passes May 31.
      App.Type(run, "textBoxYear", "9000");
      Key(Keys.F8);
      // The expected line shows ">May" in place of a Gregorian month/day, while the Julian date is
      // still given.
      Assert.EndsWith(" Western  >May Orthodox  (April 17 Julian date)", App.LastLine);
    }

    [Fact]
    public void CommandFileYearsAreKeptIn1To10000000AndOtherLinesAreIgnored()
    {
      // Each line tests one rule. 20000000 is held to 10000000. The commented line is skipped, so
      // YEAR + stays at the top. YEAR = 0 and YEAR - are held at 1. Lowercase keywords work. YEAR
      // = x prints no Easter line. The quoted log name is cut at its space and given .log.
      App.Write("rules.EaC", "YEAR = 20000000", "// YEAR = 2000", "YEAR +", "YEAR = 0", "YEAR -",
        "year = 2001", "STARTYEAR = 1999", "ENDYEAR = 2001", "YEAR = x", "LOGOUT \"my log\"",
        "LOGSCREEN", "LOGSCREEN(0)");
      Common.codeFile = "rules.EaC";
      Common.Run();
      App.InOrder(App.Out, " YEAR = 20000000\nEaster Sunday: 10000000 ", " // YEAR = 2000\n YEAR +\nEaster Sunday: 10000000 ",
        " YEAR = 0\nEaster Sunday: 0001 ", " YEAR -\nEaster Sunday: 0001 ", " year = 2001\nEaster Sunday: 2001 ",
        " YEAR = x\n LOGOUT", " LOGSCREEN\n", "Log file my.log Opened", " LOGSCREEN(0)\n", "Log file my.log Closed");
      // The commented YEAR = 2000 line is echoed but never carried out.
      Assert.DoesNotContain("Easter Sunday: 2000 ", App.Out);
      Assert.Equal(1999, EasterCS.startYear);
      Assert.Equal(2001, EasterCS.endYear);
      Assert.Equal("my.log", Common.logFileNew);
    }

    [Fact]
    public void AMissingCommandFileIsReported()
    {
      // No file by this name is written, so the report names the current directory, which
      // App.Startup set to App.Home, and running ends false.
      Common.codeFile = "missing.EaC";
      Common.Run();
      App.InOrder(App.Out, "Cannot open file missing.EaC for input\n", "Not in current directory " + App.Home);
      Assert.False(Common.running);
    }

    [Fact]
    public void FileNamesGetTheirExtensionAndFullNamesTheRealPath()
    {
      // An extension is added only when there is none, and a trailing dot counts as none. Text
      // after the first space is dropped, and surrounding spaces are trimmed.
      string[] names = { "x", "a.b c", "x.", " y.log " };
      string[] fixedNames = { "x.EaC", "a.b", "x.EaC", "y.log" };
      for (int i = 0; i < names.Length; i++)
      {
        string name = names[i];
        Common.FixFName(ref name, "EaC");
        Assert.Equal(fixedNames[i], name);
      }
      App.Write("full.EaC", "// nothing");
      Common.codeFile = "full.EaC";
      Common.Run();
      Assert.Contains("Full name = " + Path.Combine(App.Home, "full.EaC") + "\n", App.Out);
    }

    [Fact]
    public void LongTextWrapsAt80Columns()
    {
      // 200 characters break at 80 columns: 80 a's, then the last 20 a's with the first 60 b's,
      // then the last 40 b's, each followed by a newline.
      Common.WriteTLn(new string('a', 100) + new string('b', 100));
      Assert.EndsWith("\n" + new string('a', 80) + "\n" + new string('a', 20) + new string('b', 60) + "\n" +
        new string('b', 40) + "\n", App.Out);
    }

    [Fact]
    public void DoubleSpaceEndsThePaneInOneBlankLine()
    {
      // Starting from a single newline, DoubleSpace adds one more, so the pane ends in exactly one
      // blank line.
      Global.runTextOut.Text = "\n";
      Common.DoubleSpace();
      Assert.Equal("\n\n", App.Out);
    }
  }
}
