/*
 * Computes Western Easter on the Gregorian calendar and Orthodox Easter in both Julian and
 * Gregorian dates, and prints per-year lines, by-date tables and frequency lists through Common's
 * write methods. Easter and EasterO do the date arithmetic. Each table routine walks
 * startYear..endYear, buckets results by month and day, then prints rows from one day before the
 * earliest date found to one day after the latest. Run reads a command file, sets currYear,
 * startYear and endYear, and dispatches each command by upper-cased prefix. All state is static,
 * including the tA3/tA4 counts and label shared by WFreq and OByJFreq, so every routine sees the
 * last values any other routine or the constructor wrote.
 */
using System;
using System.IO;

namespace MyNamespace {
  // ==================== Class EasterCS ====================
  public class EasterCS {

    // Arrays and variables
    public static int[] tA3 = new int[32];
    /// <summary>
    /// tA4 and tA3 hold per-day counts for April and March, indexed 1–31 with index 0 unused. WFreq
    /// and OByJFreq overwrite them and leave their last counts in place after returning.
    /// </summary>
    public static int[] tA4 = new int[32];
    /// <summary>
    /// Run clamps this to 1..maxYear through FixCurrYear after every change.
    /// </summary>
    public static int currYear;
    public static int endYear;
    public static int maxYear;
    /// <summary>
    /// startYear and endYear bound every table loop inclusively; if startYear exceeds endYear the
    /// loops run zero times, so only headers and a zero total print.
    /// </summary>
    public static int startYear;
    /// <summary>
    /// Holds a frequency table's heading after WFreq or OByJFreq completes, and is emptied by the
    /// constructor or when such a table is aborted.
    /// </summary>
    public static string label;

    // Constructor EasterCS
    public EasterCS(int iCurrYear, int iStartYear, int iEndYear) {
      // The constructor writes static fields, so creating any instance resets the range, current
      // year and label for all callers; maxYear is copied from StartupForm at that moment.
      currYear = iCurrYear;
      startYear = iStartYear;
      endYear = iEndYear;
      maxYear = StartupForm.maxYear;
      label = "";
    }

    // Easter (Gregorian)
    public static void Easter(out int wGDay, out int wGMonth, int year) {
      int c, nG, m12, i, k, j, n, o, e;
      int t;
      // c is year mod 19, t the century and m12 the year within it. i, k and j are century
      // corrections that feed n, a value in 0–29. e is 1 only when n is 28 or 29 and c is large
      // enough, so n - e never goes negative. o and nG fold in the year within the century, and q
      // (0–6) is the weekday term.
      c = year % 19;
      t = year / 100;
      m12 = year % 100;
      i = t / 4;
      k = t % 4;
      j = (8 * t + 13) / 25;
      n = (19 * c + t - i - j + 15) % 30;
      e = (c + 11 * n) / 319;
      o = m12 / 4;
      nG = m12 % 4;
      int p = 2 * k + 2 * o - nG - n + e + 32;
      int q = p % 7;
      // t is reused for the month and n for the day. n - e + q lies in 0–34, so (… + 90) / 25
      // gives 3 for 0–9 and 4 above. March days come out as 22–31 directly, while April values
      // 33–57 wrap through % 32 to 1–25. Example for 2024: c=10, t=20, n=4, e=0, q=5, so the month
      // is 99/25=3 and the day is 31, giving March 31.
      t = (n - e + q + 90) / 25;
      n = (n - e + q + t + 19) % 32;
      wGMonth = t;
      wGDay = n;
    }

    // EasterO (Orthodox)
    public static void EasterO(out int oJDay, out int oJMonth, out int oGDay, out int oGMonth, int year) {
      int a, b, c, d, gd;
      gd = 0;
      a = year % 19;
      b = (19 * a + 15) % 30;
      c = (year + (year / 4) + b) % 7;
      // b (0–29) minus the weekday term c (0–6) gives d in -6..29. d + 40 reaches 44 only when d
      // is 4 or more, so the Julian month is 3 for d up to 3 (day d+28, 22–31) and 4 otherwise
      // (day d-3).
      d = b - c;
      oJMonth = 3 + ((d + 40) / 44);
      oJDay = d + 28 - 31 * (oJMonth / 4);
      // gd counts days after Julian March 21 (March 22 gives 1, April 1 gives 11). Adding 21 gives
      // a March-based day number in which 32 means April 1.
      if (oJMonth == 3) gd = oJDay - 21;
      if (oJMonth == 4) gd = oJDay + 10;
      oGDay = gd + 21;
      // Adds the Julian–Gregorian gap year/100 - year/400 - 2, which is 13 when year/100 is 19 or
      // 20. Easter always falls after February, so the gap in force on Easter day depends only on
      // the year. Example for 2024: Julian April 22 gives gd=32, then 53, then 66 after adding 13.
      oGDay = oGDay + (year / 100 - year / 400 - 2);
      // The number is split into 31 March days, then 30 April days; anything above 61 becomes a
      // May day (66 gives May 5). With a large enough gap the May day can exceed 31, and callers
      // treat that as beyond May.
      if (oGDay <= 31) oGMonth = 3;
      else {
        if (oGDay <= 61) {
          oGDay = oGDay - 31;
          oGMonth = 4;
        } else {
          oGDay = oGDay - 61;
          oGMonth = 5;
        }
      }
    }

    // DisplayOneYear
    public static void DisplayOneYear(int year) {
      int gm, gd, jm, jd, wm, wd;
      string tos;

      // Prints one line per year: the Western date, then the Orthodox Gregorian date or Same when
      // the two match, then the Julian date with the month spelled out. Days below 10 get a
      // leading space so the columns line up.
      Easter(out wd, out wm, year);
      tos = "";
      if (wd < 10) tos = " ";
      Common.Write("Easter Sunday: " + String.Format("{0:0000}", year) + "  " + wm + "/" + tos + wd + " Western  ");
      EasterO(out jd, out jm, out gd, out gm, year);
      tos = "";
      if (gd < 10) tos = " ";
      if ((wd == gd) && (wm == gm)) {
        Common.Write("Same");
      } else {
        // A Gregorian Orthodox day above 31 can only be a May overflow from EasterO.
        if (gd > 31) {
          Common.Write(">May");
        } else {
          Common.Write(gm + "/" + tos + gd);
        }
      }
      Common.Write(" Orthodox  (");
      if (jm == 3) Common.Write("March");
      if (jm == 4) Common.Write("April");
      tos = "";
      if (jd < 10) tos = " ";
      Common.Write(" " + tos + jd + " Julian date)");
      Common.WriteLn();
    }
    
    // WOBYYEAR - full table Western and Orthodox Easter by year
    public static void WOByYear() {
      int t, i;
      // Returns at once if a calculation is already running. Otherwise it puts the run form in
      // running state and clears abortCalc, so a stale abort from an earlier run cannot stop this
      // one.
      if (Common.running) return;
      Global.objRunForm.SetRunning();
      Common.abortCalc = false;
      t = 0;
      Common.WriteDLn("Gregorian Calendar Easter dates for years " + startYear + " - " + endYear);
      for (i = startYear; i <= endYear; i++) {
        DisplayOneYear(i);
        t++;
        // abortCalc is re-read right after each MuInterrupt call. On abort, the lines already
        // printed remain and t reports how many years were printed.
        Common.MuInterrupt();
        if (Common.abortCalc) {
          Common.WriteLn("Manually aborted before list finished");
          break;
        }
      }
      Common.WriteLn2("Total years tabulated = " + t);
      // Cleared again so the abort does not carry over into the next command.
      Common.abortCalc = false;
      Global.objRunForm.SetNotRunning();
    }

    // WBYDATE - Western Easter by date - table years by date
    public static void WByDate() {
      int a, t, wD, wM, jD, jM, mm;
      int i, dm, ds;
      // NW and NW4 count years per March and April day. WY and WY4 keep the years themselves, with
      // rows by day and 1-based columns by count, so column 0 stays unused and each day holds at
      // most 386999 years.
      int[] NW = new int[32];
      int[] NW4 = new int[32];
      int[,] WY = new int[32, 387000];
      int[,] WY4 = new int[32, 387000];

      if (Common.running) return;
      Global.objRunForm.SetRunning();
      Common.abortCalc = false;
      t = 0;
      Common.WriteDLn("Gregorian Calendar");
      Common.WriteLn(" Date   Years when Western Easter falls on a given date for years " + startYear + " - " + endYear);
      for (i = 1; i <= 31; i++) {
        NW[i] = 0;
        NW4[i] = 0;
      }
      for (a = startYear; a <= endYear; a++) {
        Easter(out wD, out wM, a);
        // Easter returns only month 3 or 4, so the else branch receives only April dates.
        if (wM == 3) {
          NW[wD]++;
          WY[wD, NW[wD]] = a;
        } else {
          NW4[wD]++;
          WY4[wD, NW4[wD]] = a;
        }
      }
      // Finds the earliest date holding any year, searching March before April, then steps back
      // one day so the table opens with an empty row. April 1 steps back to March 31 through mm--
      // and dm = 31.
      dm = 0;
      mm = 0;
      for (i = 1; i <= 31; i++) {
        if (NW[i] != 0) {
          dm = i;
          mm = 3;
          break;
        }
      }
      if (mm == 0) {
        for (i = 1; i <= 30; i++) {
          if (NW4[i] != 0) {
            dm = i;
            mm = 4;
            break;
          }
        }
      }
      dm--;
      if (dm < 1) {
        mm--;
        dm = 31;
      }
      // Mirror search for the latest date, April from the 30th down and then March, followed by
      // one step forward; March 31 rolls over to April 1. Example: a latest date of April 25 gives
      // ds = 26.
      ds = 0;
      jM = 0;
      for (i = 30; i >= 1; i--) {
        if (NW4[i] != 0) {
          ds = i;
          jM = 4;
          break;
        }
      }
      if (jM == 0) {
        for (i = 31; i >= 1; i--) {
          if (NW[i] != 0) {
            ds = i;
            jM = 3;
            break;
          }
        }
      }
      ds++;
      if (ds > 31) {
        jM++;
        ds = 1;
      }
      // March rows run from dm to the 31st, or only to ds when the latest date is itself in March.
      // With an empty year range, mm and jM end up outside 3 and 4, so no rows print.
      if (mm == 3) {
        jD = 31;
        if (jM == 3) jD = ds;
        for (a = dm; a <= jD; a++) {
          Common.Write(" 3/" + a + "  ");
          if (NW[a] == 0) Common.Write(" none");
          for (i = 1; i <= NW[a]; i++) {
            Common.Write(" " + String.Format("{0:0000}", WY[a, i]));
            t++;
            Common.MuInterrupt();
            if (Common.abortCalc) break;
          }
          Common.WriteLn();
          if (Common.abortCalc) break;
        }
      }
      // April rows start at the 1st when the table began in March, otherwise at dm. Here abortCalc
      // is checked at the top of each row, whereas the March block breaks out of both loops
      // itself.
      if (jM == 4) {
        jD = 1;
        if (mm == 4) jD = dm;
        for (a = jD; a <= ds; a++) {
          string zt;
          if (Common.abortCalc) break;
          zt = "";
          if (a < 10) zt = " ";
          Common.Write(" 4/" + zt + a + "  ");
          if (NW4[a] == 0) Common.Write(" none");
          for (i = 1; i <= NW4[a]; i++) {
            Common.MuInterrupt();
            if (Common.abortCalc) break;
            Common.Write(" " + String.Format("{0:0000}", WY4[a, i]));
            t++;
          }
          Common.WriteLn();
        }
      }
      if (Common.abortCalc) Common.WriteLn("Manually aborted before list finished");
      Common.WriteLn2("Total years tabulated = " + t);
      Common.abortCalc = false;
      Global.objRunForm.SetNotRunning();
    }

    // Western Easter frequencies
    public static void WFreq() {
      int a, wD, wM, tB, tc;
      float pt;
      string tos;
      int os;
      int jD, jM, dm, ds, lo, hi;
      int t = 0;
      int m;

      if (Common.running) return;
      Global.objRunForm.SetRunning();
      Common.abortCalc = false;
      t = 0;
      // tc is the number of years in the range and the divisor for every percentage; the division
      // is done in float.
      tc = endYear - startYear + 1;
      label = "Gregorian Calendar, Frequency of Dates of Western Easter " + startYear + " - " + endYear;
      Common.WriteDLn(label);
      for (a = 1; a <= 31; a++) {
        tA3[a] = 0;
        tA4[a] = 0;
      }
      for (a = startYear; a <= endYear; a++) {
        Easter(out wD, out wM, a);
        if (wM == 3) tA3[wD]++;
        if (wM == 4) tA4[wD]++;
      }
      // This is the same first/last-date search as in WByDate, but the names change roles: dm and
      // jD are the month and day of the first row, and ds and jM are the month and day of the
      // last.
      dm = 0;
      jD = 0;
      for (a = 1; a <= 31; a++) {
        if (tA3[a] != 0) {
          jD = a;
          dm = 3;
          break;
        }
      }
      if (dm == 0) {
        for (a = 1; a <= 30; a++) {
          if (tA4[a] != 0) {
            jD = a;
            dm = 4;
            break;
          }
        }
      }
      jD--;
      if (jD < 1) {
        dm--;
        jD = 31;
      }
      ds = 0;
      jM = 0;
      for (a = 30; a >= 1; a--) {
        if (tA4[a] != 0) {
          jM = a;
          ds = 4;
          break;
        }
      }
      if (ds == 0) {
        for (a = 31; a >= 1; a--) {
          if (tA3[a] != 0) {
            jM = a;
            ds = 3;
            break;
          }
        }
      }
      jM++;
      if (jM > 31) {
        ds++;
        jM = 1;
      }
      // m becomes the largest count on any day, and os its digit count, so Format pads every count
      // to the same width. For example, a top count of 1234 pads 56 to "  56".
      m = 0;
      for (a = 1; a <= 31; a++) {
        if (tA3[a] > m) m = tA3[a];
        if (tA4[a] > m) m = tA4[a];
      }
      tos = m.ToString();
      os = tos.Length;
      tB = 3;
      if (dm == 3) {
        hi = 31;
        if (ds == 3) hi = jM;
        for (a = jD; a <= hi; a++) {
          // Example: 33 hits over tc = 1000 years gives pt = 3.3. t sums the counts actually
          // printed, so after an abort it covers only the rows shown.
          pt = 100f * tA3[a] / tc;
          tos = Format(tA3[a], os);
          Common.Write("Easter Sunday: " + tB + "/" + a + "  " + tos);
          Common.WriteLn(" Times in " + tc + " Years, " + pt + " %");
          t += tA3[a];
          Common.MuInterrupt();
          if (Common.abortCalc) break;
        }
      }
      tB = 4;
      if (ds == 4) {
        lo = 1;
        if (dm == 4) lo = jD;
        for (a = lo; a <= jM; a++) {
          Common.MuInterrupt();
          if (Common.abortCalc) break;
          pt = 100f * tA4[a] / tc;
          tos = Format(tA4[a], os);
          Common.Write("Easter Sunday: " + tB + "/" + Format(a, 2) + "  " + tos);
          Common.WriteLn(" Times in " + tc + " Years, " + pt + " %");
          t += tA4[a];
        }
      }
      // label is emptied on abort, so it stays set only after a complete table.
      if (Common.abortCalc) {
        Common.WriteLn("Manually aborted before list finished");
        label = "";
      }
      Common.WriteLn2("Total years tabulated = " + t);
      Common.abortCalc = false;
      Global.objRunForm.SetNotRunning();
    }

    // OBYGDATE - Orthodox Easter by Gregorian date
    public static void OByGDate() {
      int a, t, jDay, jMonth, oG, oGM, mm, dm, os, ds;
      // N3, N4 and N5 count years per Gregorian March, April and May day. N5's extra slot 32
      // collects every May day above 31.
      int[] N3 = new int[32];
      int[] N4 = new int[32];
      int[] N5 = new int[33];
      // Stored years are 1-based per day: N3a and N4a keep up to 139 per day, and N5a up to 1000.
      int[,] N3a = new int[32, 140];
      int[,] N4a = new int[32, 140];
      int[,] N5a = new int[33, 1001];
      string ans;

      if (Common.running) return;
      Global.objRunForm.SetRunning();
      Common.abortCalc = false;
      Common.WriteDLn("Gregorian Calendar");
      Common.WriteLn(" Date   Years when Orthodox Easter falls on a given date for years " + startYear + " - " + endYear);
      // Only indexes 1–31 are reset here; N5[32] starts at zero because the array is newly
      // allocated.
      for (a = 1; a <= 31; a++) {
        N3[a] = 0;
        N4[a] = 0;
        N5[a] = 0;
      }
      t = 0;
      for (a = startYear; a <= endYear; a++) {
        EasterO(out jDay, out jMonth, out oG, out oGM, a);
        if (oGM == 3) {
          N3[oG]++;
          N3a[oG, N3[oG]] = a;
          t++;
        } else {
          if (oGM == 4) {
            N4[oG]++;
            N4a[oG, N4[oG]] = a;
            t++;
          } else {
            // Once a May day holds 1000 years, its 1000th entry is overwritten with 0, which
            // prints later as "... etc.". Further years for that day are neither stored nor added
            // to t.
            if (oG > 32) oG = 32;
            if (N5[oG] == 1000) N5a[oG, N5[oG]] = 0;
            if (N5[oG] < 1000) {
              N5[oG]++;
              N5a[oG, N5[oG]] = a;
              t++;
            }
          }
        }
      }
      // The first-date search now covers three months in order.
      mm = 0;
      dm = 0;
      for (a = 1; a <= 31; a++) {
        if (N3[a] != 0) {
          dm = a;
          mm = 3;
          break;
        }
      }
      if (mm == 0) {
        for (a = 1; a <= 30; a++) {
          if (N4[a] != 0) {
            dm = a;
            mm = 4;
            break;
          }
        }
      }
      if (mm == 0) {
        for (a = 1; a <= 32; a++) {
          if (N5[a] != 0) {
            dm = a;
            mm = 5;
            break;
          }
        }
      }
      // Stepping back from day 1 lands on the last day of the previous month: 30 for April and 31
      // otherwise.
      dm--;
      if (dm < 1) {
        mm--;
        dm = 31;
        if (mm == 4) dm = 30; 
      }
      // The last-date search runs through May, including the >May slot, then April, then March.
      os = 0;
      ds = 0;
      for (a = 32; a >= 1; a--) {
        if (N5[a] != 0) {
          ds = a;
          os = 5;
          break;
        }
      }
      if (os == 0) {
        for (a = 30; a >= 1; a--) {
          if (N4[a] != 0) {
            ds = a;
            os = 4;
            break;
          }
        }
      }
      if (os == 0) {
        for (a = 31; a >= 1; a--) {
          if (N3[a] != 0) {
            ds = a;
            os = 3;
            break;
          }
        }
      }
      ds++;
      // && binds tighter than ||, so this reads ds > 31 || (ds > 30 && os == 4). May never rolls
      // over and stops at slot 32, the >May row. Example: a last date of April 30 gives ds = 31,
      // so os becomes 5 and a "5/ 1 none" row closes the table.
      if (ds > 31 || ds > 30 && os == 4) {
        if (os == 5) ds = 32;
        else {
          os++;
          ds = 1;
        }
      }
      if (mm == 3) {
        jMonth = 31;
        if (os == 3) jMonth = ds;
        for (a = dm; a <= jMonth; a++) {
          Common.Write(" 3/" + a + "  ");
          if (N3[a] == 0) Common.Write(" none");
          for (oG = 1; oG <= N3[a]; oG++) {
            Common.Write(" " + String.Format("{0:0000}", N3a[a, oG]));
            Common.MuInterrupt();
            if (Common.abortCalc) break;
          }
          Common.WriteLn();
          if (Common.abortCalc) break;
        }
      }
      // April rows print whenever the table starts no later than April and ends no earlier than
      // April. They run from dm or the 1st, up to ds or the 30th.
      if (mm <= 4 && os >= 4) {
        jDay = 1;
        jMonth = 30;
        if (mm == 4) jDay = dm;
        if (os == 4) jMonth = ds;
        for (a = jDay; a <= jMonth; a++) {
          if (Common.abortCalc) break;
          ans = "";
          if (a < 10) ans = " ";
          Common.Write(" 4/" + ans + a + "  ");
          if (N4[a] == 0) Common.Write(" none");
          for (oG = 1; oG <= N4[a]; oG++) {
            Common.MuInterrupt();
            if (Common.abortCalc) break;
            Common.Write(" " + String.Format("{0:0000}", N4a[a, oG]));
          }
          Common.WriteLn();
        }
      }
      if (os == 5) {
        jDay = 1;
        if (mm == 5) jDay = dm;
        for (a = jDay; a <= ds; a++) {
          if (Common.abortCalc) break;
          if (a > 31) Common.Write(" >May  ");
          else {
            ans = "";
            if (a < 10) ans = " ";
            Common.Write(" 5/" + ans + a + "  ");
          }
          if (N5[a] == 0) Common.Write(" none");
          for (oG = 1; oG <= N5[a]; oG++) {
            // The 0 written when a May day reached its cap prints as a continuation marker instead
            // of a year.
            if (N5a[a, oG] == 0) Common.Write(" ... etc.");
            else Common.Write(" " + String.Format("{0:0000}", N5a[a, oG]));
            Common.MuInterrupt();
            if (Common.abortCalc) break;
          }
          Common.WriteLn();
        }
      }
      if (Common.abortCalc) Common.WriteLn("Manually aborted before list finished");
      Common.WriteLn2("Total years tabulated = " + t);
      Common.abortCalc = false;
      Global.objRunForm.SetNotRunning();
    }

    // OBYGFREQ - Orthodox Easter frequencies, Gregorian dates
    public static void OByGFreq() {
      int[] N3 = new int[32];
      int[] N4 = new int[32];
      int[] N5 = new int[33];
      int a, jDay, jMonth, oG, oGM, mm, tB, tc, dm, ds;
      float pt;
      string tos;
      int os;
      string ans;
      int m;

      if (Common.running) return;
      Global.objRunForm.SetRunning();
      Common.abortCalc = false;
      for (a = 1; a <= 31; a++) {
        N3[a] = 0;
        N4[a] = 0;
        N5[a] = 0;
      }
      tc = endYear - startYear + 1;
      Common.WriteDLn("Gregorian Calendar, Frequency of Dates of Orthodox Easter " + startYear + " - " + endYear);
      int t = 0;
      for (a = startYear; a <= endYear; a++) {
        EasterO(out jDay, out jMonth, out oG, out oGM, a);
        if (oGM == 3) {
          N3[oG]++;
          t++;
        } else {
          if (oGM == 4) {
            N4[oG]++;
            t++;
          } else {
            // Only counts are kept here, so unlike OByGDate no cap applies to May slots; all years
            // are counted in t.
            if (oG > 32) oG = 32;
            N5[oG]++;
            t++;
          }
        }
      }
      mm = 0;
      dm = 0;
      for (a = 1; a <= 31; a++) {
        if (N3[a] != 0) {
          dm = a;
          mm = 3;
          break;
        }
      }
      if (mm == 0) {
        for (a = 1; a <= 30; a++) {
          if (N4[a] != 0) {
            dm = a;
            mm = 4;
            break;
          }
        }
      }
      if (mm == 0) {
        for (a = 1; a <= 32; a++) {
          if (N5[a] != 0) {
            dm = a;
            mm = 5;
            break;
          }
        }
      }
      dm--;
      if (dm < 1) {
        mm--;
        dm = 31;
        if (mm == 4) dm = 30;
      }
      os = 0;
      ds = 0;
      for (a = 32; a >= 1; a--) {
        if (N5[a] != 0) {
          ds = a;
          os = 5;
          break;
        }
      }
      if (os == 0) {
        for (a = 30; a >= 1; a--) {
          if (N4[a] != 0) {
            ds = a;
            os = 4;
            break;
          }
        }
      }
      if (os == 0) {
        for (a = 31; a >= 1; a--) {
          if (N3[a] != 0) {
            ds = a;
            os = 3;
            break;
          }
        }
      }
      ds++;
      if (ds > 31 || ds > 30 && os == 4) {
        if (os == 5) ds = 32;
        else {
          os++;
          ds = 1;
        }
      }
      // The column width is taken from the largest count among days 1–31 of the three months.
      m = 0;
      for (a = 1; a <= 31; a++) {
        if (N3[a] > m) m = N3[a];
        if (N4[a] > m) m = N4[a];
        if (N5[a] > m) m = N5[a];
      }
      tos = m.ToString();
      // oG is reused as the digit width for Format.
      oG = tos.Length;
      tB = 3;
      if (mm == 3) {
        jDay = 31;
        if (os == 3) jDay = ds;
        for (a = dm; a <= jDay; a++) {
          pt = 100f * N3[a] / tc;
          tos = Format(N3[a], oG);
          Common.Write("Easter Sunday: " + tB + "/" + a + "  " + tos);
          Common.WriteLn(" Times in " + tc + " Years, " + pt + " %");
          Common.MuInterrupt();
          if (Common.abortCalc) break;
        }
      }
      tB = 4;
      if (mm <= 4 && os >= 4) {
        jDay = 1;
        jMonth = 30;
        if (mm == 4) jDay = dm;
        if (os == 4) jMonth = ds;
        for (a = jDay; a <= jMonth; a++) {
          Common.MuInterrupt();
          if (Common.abortCalc) break;
          pt = 100f * N4[a] / tc;
          tos = Format(N4[a], oG);
          Common.Write("Easter Sunday: " + tB + "/" + Format(a, 2) + "  " + tos);
          Common.WriteLn(" Times in " + tc + " Years, " + pt + " %");
        }
      }
      tB = 5;
      if (os == 5) {
        jDay = 1;
        if (mm == 5) jDay = dm;
        for (a = jDay; a <= ds; a++) {
          Common.MuInterrupt();
          if (Common.abortCalc) break;
          pt = 100f * N5[a] / tc;
          tos = Format(N5[a], oG);
          ans = tB + "/" + Format(a, 2);
          // Slot 32 prints as >May instead of a numbered day.
          if (a > 31) ans = ">May";
          Common.Write("Easter Sunday: " + ans + "  " + tos);
          Common.WriteLn(" Times in " + tc + " Years, " + pt + " %");
        }
      }
      if (Common.abortCalc) Common.WriteLn("Manually aborted before list finished");
      Common.WriteLn2("Total years tabulated = " + t);
      Common.abortCalc = false;
      Global.objRunForm.SetNotRunning();
    }

    // OBYJDATE - Orthodox Easter by Julian date
    public static void OByJDate() {
      int[] N3 = new int[100];
      int[] N4 = new int[100];
      int a, t, jDay, jMonth, oG, oGM, dm, ds, mm, os;
      // EasterO's Julian result stays between March 22 and April 25, so N4a needs only 26 rows.
      // Each day keeps up to 375999 years, stored 1-based.
      int[,] N3a = new int[32, 376000];
      int[,] N4a = new int[26, 376000];
      string ans;

      if (Common.running) return;
      Global.objRunForm.SetRunning();
      Common.abortCalc = false;
      Common.WriteDLn("Julian Calendar");
      Common.WriteLn(" Date   Years when Orthodox Easter falls on a given date for years " + startYear + " - " + endYear);
      for (a = 1; a <= 31; a++) {
        N3[a] = 0;
        N4[a] = 0;
      }
      t = 0;
      for (a = startYear; a <= endYear; a++) {
        EasterO(out jDay, out jMonth, out oG, out oGM, a);
        if (jMonth == 3) {
          N3[jDay]++;
          N3a[jDay, N3[jDay]] = a;
        } else {
          N4[jDay]++;
          N4a[jDay, N4[jDay]] = a;
        }
        // Every year lands in exactly one month, so t ends up equal to the number of years in the
        // range.
        t++;
      }
      mm = 0;
      dm = 0;
      for (a = 1; a <= 31; a++) {
        if (N3[a] != 0) {
          dm = a;
          mm = 3;
          break;
        }
      }
      if (mm == 0) {
        for (a = 1; a <= 30; a++) {
          if (N4[a] != 0) {
            dm = a;
            mm = 4;
            break;
          }
        }
      }
      dm--;
      if (dm < 1) {
        mm--;
        dm = 31;
      }
      os = 0;
      ds = 0;
      for (a = 30; a >= 1; a--) {
        if (N4[a] != 0) {
          ds = a;
          os = 4;
          break;
        }
      }
      if (os == 0) {
        for (a = 31; a >= 1; a--) {
          if (N3[a] != 0) {
            ds = a;
            os = 3;
            break;
          }
        }
      }
      // Only March can roll over here; the latest Julian date is at most April 25, so ds reaches
      // at most 26 in April.
      ds++;
      if (ds > 31) {
        os++;
        ds = 1;
      }
      if (mm == 3) {
        jMonth = 31;
        if (os == 3) jMonth = ds;
        for (jDay = dm; jDay <= jMonth; jDay++) {
          Common.Write(" 3/" + jDay + "  ");
          if (N3[jDay] == 0) Common.Write(" none");
          for (oG = 1; oG <= N3[jDay]; oG++) {
            Common.Write(" " + String.Format("{0:0000}", N3a[jDay, oG]));
            Common.MuInterrupt();
            if (Common.abortCalc) break;
          }
          Common.WriteLn();
          if (Common.abortCalc) break;
        }
      }
      if (os == 4) {
        jDay = 1;
        if (mm == 4) jDay = dm;
        for (a = jDay; a <= ds; a++) {
          if (Common.abortCalc) break;
          ans = "";
          if (a < 10) ans = " ";
          Common.Write(" 4/" + ans + a + "  ");
          if (N4[a] == 0) Common.Write(" none");
          for (oG = 1; oG <= N4[a]; oG++) {
            Common.MuInterrupt();
            if (Common.abortCalc) break;
            Common.Write(" " + String.Format("{0:0000}", N4a[a, oG]));
          }
          Common.WriteLn();
        }
      }
      if (Common.abortCalc) Common.WriteLn("Manually aborted before list finished");
      Common.WriteLn2("Total years tabulated = " + t);
      Common.abortCalc = false;
      Global.objRunForm.SetNotRunning();
    }

    // OBYJFREQ - Orthodox Easter frequencies, Julian dates
    public static void OByJFreq() {
      int a, jDay, jMonth, oG, oGM, tB, tc, dm, ds;
      float pt;
      string tos;
      int os;

      if (Common.running) return;
      Global.objRunForm.SetRunning();
      Common.abortCalc = false;
      tc = endYear - startYear + 1;
      // Writes the same shared tA3, tA4 and label as WFreq, replacing whatever that routine left.
      label = "Julian Calendar, Frequency of Dates of Orthodox Easter " + startYear + " - " + endYear;
      Common.WriteDLn(label);
      for (a = 1; a <= 31; a++) {
        tA3[a] = 0;
        tA4[a] = 0;
      }
      int t = 0;
      for (a = startYear; a <= endYear; a++) {
        EasterO(out jDay, out jMonth, out oG, out oGM, a);
        if (jMonth == 3) {
          tA3[jDay]++;
        } else {
          tA4[jDay]++;
        }
        t++;
      }
      int m;
      int mm = 0;
      dm = 0;
      for (a = 1; a <= 31; a++) {
        if (tA3[a] != 0) {
          dm = a;
          mm = 3;
          break;
        }
      }
      if (mm == 0) {
        for (a = 1; a <= 30; a++) {
          if (tA4[a] != 0) {
            dm = a;
            mm = 4;
            break;
          }
        }
      }
      dm--;
      if (dm < 1) {
        mm--;
        dm = 31;
      }
      os = 0;
      ds = 0;
      for (a = 30; a >= 1; a--) {
        if (tA4[a] != 0) {
          ds = a;
          os = 4;
          break;
        }
      }
      if (os == 0) {
        for (a = 31; a >= 1; a--) {
          if (tA3[a] != 0) {
            ds = a;
            os = 3;
            break;
          }
        }
      }
      ds++;
      if (ds > 31) {
        os++;
        ds = 1;
      }
      m = 0;
      for (a = 1; a <= 31; a++) {
        if (tA3[a] > m) m = tA3[a];
        if (tA4[a] > m) m = tA4[a];
      }
      tos = m.ToString();
      // oG is reused as the digit width of the largest count, so every count is padded to the same
      // width.
      oG = tos.Length;
      tB = 3;
      if (mm == 3) {
        jDay = 31;
        if (os == 3) jDay = ds;
        for (a = dm; a <= jDay; a++) {
          pt = 100f * tA3[a] / tc;
          tos = Format(tA3[a], oG);
          Common.Write("Easter Sunday: " + tB + "/" + a + "  " + tos);
          Common.WriteLn(" Times in " + tc + " Years, " + pt + "%");
          Common.MuInterrupt();
          if (Common.abortCalc) break;
        }
      }
      tB = 4;
      if (os == 4) {
        jDay = 1;
        if (mm == 4) jDay = dm;
        for (a = jDay; a <= ds; a++) {
          Common.MuInterrupt();
          if (Common.abortCalc) break;
          pt = 100f * tA4[a] / tc;
          tos = Format(tA4[a], oG);
          Common.Write("Easter Sunday: " + tB + "/" + Format(a, 2) + "  " + tos);
          Common.WriteLn(" Times in " + tc + " Years, " + pt + "%");
        }
      }
      if (Common.abortCalc) {
        Common.WriteLn("Manually aborted before list finished");
        label = "";
      }
      Common.WriteLn2("Total years tabulated = " + t);
      Common.abortCalc = false;
      Global.objRunForm.SetNotRunning();
    }

    // Right-align an integer in a string of at least n characters
    public static string Format(int i, int n) {
      string temp;
      // Pads with spaces on the left until the text is n characters long, and returns longer
      // numbers unchanged. For example, Format(7, 2) is " 7" and Format(123, 2) is "123".
      temp = i.ToString();
      while (temp.Length < n) {
        temp = " " + temp;
      }
      return temp;
    }

    // Get the first character and the digits following it from a string
    public static string GetField(string st) {
      string temp = "";
      int i;
      // The first character is kept whatever it is, so a leading sign survives, and digits are
      // appended up to the first non-digit. "2024 x" gives "2024" and "-50a" gives "-50"; the
      // caller decides with Global.IsInt32 whether the result is usable.
      if (st.Length == 0) return temp;
      temp = temp + st[0];
      for (i = 1; i < st.Length; i++) {
        if (st[i] >= '0' && st[i] <= '9') temp = temp + st[i];
        else break;
      }
      return temp;
    }

    // Fix currYear
    public static void FixCurrYear() {
      // Clamps currYear into 1..maxYear, so DisplayOneYear never receives a year outside that
      // range when called from Run.
      if (currYear > maxYear) currYear = maxYear;
      else {
        if (currYear < 1) currYear = 1;
      }
    }

    // Process the commands of the command file
    public static void Run(System.IO.StreamReader inCF) {
      int a;
      bool flagg = false;
      string srecord, sp;

      // Lines are processed until end of file, an EXIT command, or Common.muAbort being true when
      // a command finishes.
      Common.muAbort = false;  // Initializes..
      Common.WriteLn();
      do {
        string lineRead = inCF.ReadLine();
        if (lineRead == null) break;
        srecord = lineRead;
        // Each raw line is echoed before it is parsed.
        Common.WriteTLn(" " + srecord);
        srecord = srecord.Trim(' ');
        // sp keeps the trimmed line in its original case for LOGOUT's file name, while matching
        // uses the upper-cased copy.
        sp = srecord;
        srecord = srecord.ToUpper();
        // Commands are recognised by prefix, so any text after a keyword is ignored. Lines
        // starting with // are reduced to "//", which matches no command.
        if (srecord.Length >= 2 && srecord.Substring(0, 2) == "//") srecord = "//";
        else if (srecord.Length >= 4 && srecord.Substring(0, 4) == "YEAR") {
          srecord = srecord.Substring(4);
          srecord = srecord.TrimStart(' ');
          // YEAR = n sets the year, while YEAR + and YEAR - step it by one; each form clamps and
          // then prints that year. Any other YEAR line does nothing.
          if (srecord.Length >= 1 && srecord.Substring(0, 1) == "=") {
            srecord = srecord.TrimStart('=', ' ');
            srecord = GetField(srecord);
            if (Global.IsInt32(srecord)) {
              currYear = System.Convert.ToInt32(srecord);
              FixCurrYear();
              DisplayOneYear(currYear);
            }
          } else {
            if (srecord.Length >= 1 && srecord.Substring(0, 1) == "+") {
              currYear++;
              FixCurrYear();
              DisplayOneYear(currYear);
            } else if (srecord.Length >= 1 && srecord.Substring(0, 1) == "-") {
              currYear--;
              FixCurrYear();
              DisplayOneYear(currYear);
            }
          }
        } else if (srecord.Length >= 9 && srecord.Substring(0, 9) == "STARTYEAR") {
          // STARTYEAR and ENDYEAR accept an optional "=" and keep their previous values when the
          // field is not an integer. Neither value is clamped.
          srecord = srecord.Substring(9);
          srecord = srecord.TrimStart('=', ' ');
          srecord = GetField(srecord);
          if (Global.IsInt32(srecord)) startYear = System.Convert.ToInt32(srecord);
        } else if (srecord.Length >= 7 && srecord.Substring(0, 7) == "ENDYEAR") {
          srecord = srecord.Substring(7);
          srecord = srecord.TrimStart('=', ' ');
          srecord = GetField(srecord);
          if (Global.IsInt32(srecord)) endYear = System.Convert.ToInt32(srecord);
        } else if (srecord.Length >= 8 && srecord.Substring(0, 8) == "WOBYYEAR") WOByYear();
        else if (srecord.Length >= 7 && srecord.Substring(0, 7) == "WBYDATE") WByDate();
        else if (srecord.Length >= 5 && srecord.Substring(0, 5) == "WFREQ") WFreq();
        else if (srecord.Length >= 8 && srecord.Substring(0, 8) == "OBYGFREQ") OByGFreq();
        else if (srecord.Length >= 8 && srecord.Substring(0, 8) == "OBYJFREQ") OByJFreq();
        else if (srecord.Length >= 8 && srecord.Substring(0, 8) == "OBYGDATE") OByGDate();
        else if (srecord.Length >= 8 && srecord.Substring(0, 8) == "OBYJDATE") OByJDate();
        else if (srecord.Length >= 9 && srecord.Substring(0, 9) == "LOGSCREEN") {
          srecord = srecord.Substring(9);
          srecord = srecord.TrimStart(' ', '(');
          if (srecord.Length > 0) srecord = srecord.Substring(0, 1);
          // A first character of "0" turns logging off, and any other character, or none, turns it
          // on. It only toggles when the state actually has to change.
          if (srecord == "0" && Common.logg) {
            Common.ToggleLogg();
          } else if (srecord != "0" && !Common.logg) {
            Common.ToggleLogg();
          }
        } else if (srecord.Length >= 8 && srecord.Substring(0, 8) == "CLEARLOG") {
          Common.ClearLog();
          Global.objRunForm.SetLogCaption();
        } else if (srecord.Length >= 6 && srecord.Substring(0, 6) == "LOGOUT") {
          // Example: LogOut("Easter.log") loses its leading (" here, then the closing quote and
          // anything after it, giving Easter.log. The name is also cut at its first space before
          // FixFName receives it.
          srecord = sp.Substring(6);
          srecord = srecord.TrimStart(' ', '(', '"');
          a = srecord.IndexOf("\"", 0);
          if (a >= 0) srecord = srecord.Substring(0, a);
          a = srecord.IndexOf(" ", 0);
          if (a >= 0) srecord = srecord.Substring(0, a);
          Common.FixFName(ref srecord, "log");
          Common.logFileNew = srecord;
        } else if (srecord.Length >= 4 && srecord.Substring(0, 4) == "EXIT") {
          // The return skips the final WriteLn that a normal end of input would print.
          Global.objRunForm.Exit();
          return;
        }
      } while (!(flagg || Common.muAbort));
      Common.WriteLn();
    }
  }

}
