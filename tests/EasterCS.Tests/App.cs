using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The forms share static state (Global, Common, EasterCS): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MyNamespace.Tests
{
  /// <summary>
  /// Starts the program the way Main does (Global, then the startup window) and presses its
  /// buttons and keys.
  /// </summary>
  static class App
  {
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    /// <summary>The folder the program starts in: the help file lies there.</summary>
    public static readonly string Home = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);

    // The window sizes a new process starts with. Each window saves its size when it closes, and
    // under Mono the Run and Help windows come back wider every time (auto-scaling).
    static readonly int[] sizes = { RunForm.runWidth, RunForm.runHeight, RunForm.helpWidth, RunForm.helpHeight };

    /// <summary>What a new process starts with: the window sizes and the home folder.</summary>
    static void NewProcess()
    {
      RunForm.runWidth = sizes[0];
      RunForm.runHeight = sizes[1];
      RunForm.helpWidth = sizes[2];
      RunForm.helpHeight = sizes[3];
      Directory.SetCurrentDirectory(Home);
    }

    /// <summary>A new start of the program: Global, then the startup window, as Main does.</summary>
    public static StartupForm Startup()
    {
      NewProcess();
      new Global();
      Global.parmsDone = true;
      StartupForm f = new StartupForm();
      f.Show();
      return f;
    }

    /// <summary>Run on the startup window, which opens the Run window.</summary>
    public static RunForm Run(StartupForm f)
    {
      Click(f, "buttonRun");
      return Global.objRunForm;
    }

    /// <summary>Main itself, with its command line.</summary>
    public static void Main(params string[] args)
    {
      NewProcess();
      typeof(StartupForm).GetMethod("Main", Any).Invoke(null, new object[] { args });
    }

    public static T Get<T>(object o, string name)
    {
      return (T)o.GetType().GetField(name, Any).GetValue(o);
    }

    public static void Click(Form f, string button) { Get<Button>(f, button).PerformClick(); }

    public static void Key(Form f, string handler, Keys key)
    {
      f.GetType().GetMethod(handler, Any).Invoke(f, new object[] { f, new KeyEventArgs(key) });
    }

    public static void Type(Form f, string box, string text) { Get<TextBox>(f, box).Text = text; }

    public static string Text(Form f, string control) { return Get<Control>(f, control).Text; }

    /// <summary>The window that a button or key opened last.</summary>
    public static T Open<T>() where T : Form
    {
      return Application.OpenForms.OfType<T>().Last(f => !f.IsDisposed);
    }

    /// <summary>The Run window's output pane.</summary>
    public static string Out { get { return Global.runTextOut.Text; } }

    public static string LastLine { get { return Out.TrimEnd('\n').Split('\n').Last(); } }

    public static void Write(string name, params string[] lines)
    {
      File.WriteAllLines(Path.Combine(Home, name), lines);
    }

    public static string Read(string name) { return File.ReadAllText(Path.Combine(Home, name)); }

    public static void Delete(string name) { File.Delete(Path.Combine(Home, name)); }

    public static void InOrder(string text, params string[] parts)
    {
      int at = 0;
      foreach (string part in parts)
      {
        int i = text.IndexOf(part, at, StringComparison.Ordinal);
        Assert.True(i >= 0, "\"" + part + "\" missing after position " + at + " in:\n" + text);
        at = i + part.Length;
      }
    }
  }

  /// <summary>Each test opens the Run window from a new startup window and quits it after.</summary>
  public abstract class RunWindow : IDisposable
  {
    protected readonly StartupForm startup;
    protected readonly RunForm run;

    protected RunWindow()
    {
      startup = App.Startup();
      run = App.Run(startup);
    }

    protected void Key(Keys key) { App.Key(run, "FunctionKeys", key); }

    protected void Years(string start, string end)
    {
      App.Type(run, "textBoxStartYear", start);
      App.Type(run, "textBoxEndYear", end);
    }

    public void Dispose()
    {
      if (!run.IsDisposed && Global.runFormUp) App.Click(run, "buttonQuit");
      startup.Dispose();
    }
  }
}
