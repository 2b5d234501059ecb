using System;
using System.Windows.Forms;
using MyNamespace;
using Xunit;

namespace EasterCS.Tests
{
  public class RunWindowTests : RunWindow
  {
    [Fact]
    public void RunShowsTheHeaderAndTheYearsEasterLine()
    {
      Assert.StartsWith("Output Screen: Cleared ", App.Out);
      Assert.Contains("EasterCS - Easter Sunday Calculator, C# Version 1.0.0.0", App.Out);
      Assert.Equal("Easter Sunday: 2009  4/12 Western  4/19 Orthodox  (April  6 Julian date)", App.LastLine);
    }
  }
}
