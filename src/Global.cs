/*
 * Holds program-wide static state: assembly metadata, a short program name, the run form and its
 * text boxes, and small parsing and text helpers. The constructor calls GetAssemblyAttributes.
 * That method fills title, version and related fields from the executing assembly's attributes and
 * builds the system description from environment variables. pName, the first word of title,
 * prefixes the prompt in Common.MakeReady.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace MyNamespace {
  public class Global {
    public static string system;
    public static string title, description, configuration, company, product,
      copyright, trademark, name1, name2, version, author, address, command;
    public static int helpUp;
    public static string myURL, programURL;
    public static RunForm objRunForm;
    public static string pName;
    public static bool parmsDone, runFormUp;
    public static RichTextBox runTextIn;
    public static System.Windows.Forms.RichTextBox runTextOut;
    public Global() {
      command = "";
      helpUp = 0;
      myURL = "author@mail.example  http://www.homepage.example/author/";
      programURL = "http://www.homepage.example/author/download.html";
      runFormUp = false;
      GetAssemblyAttributes();
    }
    /// <summary>
    /// Catches every exception, so null, malformed or out-of-range input all give false.
    /// </summary>
    public static bool IsInt32 (string sInt32) {
      try {
        int.Parse(sInt32);
        return true;
      } catch {
        return false;
      }
    }
    public static bool IsDouble (string sDouble) {
      try {
        double.Parse(sDouble);
        return true;
      } catch {
        return false;
      }
    }
    /// <summary>
    /// Turns commas and double quotes into spaces, trims outer spaces and collapses runs of spaces.
    /// For example, "a,, \"b\"" becomes "a b". The i-- makes the loop recheck the same position
    /// after each removal.
    /// </summary>
    public static string DeleteExtraDelimiters(string st) {
      try {
        int i;
        string st2 = st;
        st2 = st2.Replace(',',' ');
        st2 = st2.Replace((char) 34,' ');
        st2 = st2.Trim(new char[] {' '});
        for (i = 1; i < st2.Length - 2; i++) {
          if (st2[i] == ' ' && st2[i+1] == ' ') {
            st2 = st2.Substring(0, i) + st2.Substring(i+1);
            i--;
          }
        }
        return st2;
      } catch {
        return "";
      }
    }
    /// <summary>
    /// system is the SYSTEM variable plus a newline when it is set, followed by the computer name,
    /// " by " and the user name.
    /// </summary>
    public static void GetAssemblyAttributes() {
      system = System.Environment.GetEnvironmentVariable("SYSTEM");
      if (system == null)
        system = "";
      else
        system += Environment.NewLine;
      system += Environment.GetEnvironmentVariable("COMPUTERNAME");
      system += " by ";
      system += Environment.GetEnvironmentVariable("USERNAME");
      if (system == null || system == ("")) 
        system = "<Computer system name not set>";
      object[] attributes = 
        Assembly.GetExecutingAssembly().GetCustomAttributes(false);
      // Each attribute is tested against every type with as, so only the matching field is set.
      // Attributes that are absent leave their fields unchanged.
      foreach (object attr in attributes) {
        AssemblyTitleAttribute titleAttr = attr as AssemblyTitleAttribute;
        if (titleAttr != null)
          title = titleAttr.Title;
        AssemblyDescriptionAttribute descAttr = 
          attr as AssemblyDescriptionAttribute;
        if (descAttr != null) {
          description = descAttr.Description;
        }
        AssemblyConfigurationAttribute configAttr = 
          attr as AssemblyConfigurationAttribute;
        if (configAttr != null) {
          configuration = configAttr.Configuration;
        }
        AssemblyCompanyAttribute companyAttr = 
          attr as AssemblyCompanyAttribute;
        if (companyAttr != null) {
          company = companyAttr.Company;
        }
        AssemblyProductAttribute productAttr = 
          attr as AssemblyProductAttribute;
        if (productAttr != null) {
          product = productAttr.Product;
        }
        AssemblyCopyrightAttribute copyrightAttr = 
          attr as AssemblyCopyrightAttribute;
        if (copyrightAttr != null) {
          copyright = copyrightAttr.Copyright;
        }
        AssemblyTrademarkAttribute trademarkAttr = 
          attr as AssemblyTrademarkAttribute;
        if (trademarkAttr != null) {
          trademark = trademarkAttr.Trademark;
        }
      }
      Version AssemblyVersion = 
        Assembly.GetExecutingAssembly().GetName().Version;
      version = "C# "+ "Version " + AssemblyVersion.ToString();
      name1 = product;
      name2 = description;
      author = copyright;
      address = trademark;
      // pName is title up to its first space, so "A B" gives "A".
      string[] split = title.Split(new Char [] {' '});
      pName = split[0];    }
    /// <summary>
    /// Appends straight to runTextOut, bypassing Common.Write, so this text is neither logged nor
    /// trimmed.
    /// </summary>
    public static void Prn(string st) { runTextOut.AppendText(st); }
    public static void PLn(string st) { Prn(st + "\n"); }
  }
}
