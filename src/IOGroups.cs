/*
 * Keeps the duplicate-image groups in a plain text file so results survive a restart: Save writes
 * Global.Groups out, Read clears the list and rebuilds it, and Delete removes the file. The layout
 * is a "#totalgroups#" marker, the group count, a blank line and a "#groups#" marker. Each group
 * then follows as its own line, a line with its signature count, one line per signature and a
 * blank line. InitVars must run first, because every other method uses the path it sets. Errors
 * are reported through ShowError instead of being thrown to the caller.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace DIF
{
  static class IOGroups
  {
    /// <summary>
    /// Stays empty until InitVars runs; Save, Read and Delete use whatever value it holds.
    /// </summary>
    public static string filename = string.Empty;

    public static void InitVars(string startupPath)
    {
      // Built by plain concatenation, so "C:\App" gives "C:\App\groups.txt"; a startup path that
      // ends in a backslash would give a doubled separator.
      filename = startupPath + "\\groups.txt";
    }

    public static void Save()
    {
      try
      {
        // StreamWriter replaces any existing file, so each save is a full rewrite rather than an
        // append.
        using (var txtFile = new StreamWriter(filename))
        {
          txtFile.WriteLine("#totalgroups#");
          txtFile.WriteLine(Global.Groups == null ? "0" : Global.Groups.Count.ToString());
          txtFile.WriteLine(string.Empty);
          txtFile.WriteLine("#groups#");
          if (Global.Groups != null)
          {
            foreach (ImageGroup g in Global.Groups)
            {
              txtFile.WriteLine(g.ToOutputString());
              // Read depends on this count to know how many following lines belong to the group as
              // signatures.
              txtFile.WriteLine(g.ImageSignatures.Count.ToString());
              foreach (ImageSignature sig in g.ImageSignatures)
              {
                txtFile.WriteLine(sig.ToOutputString());
              }
              txtFile.WriteLine(string.Empty);
            }
          }
          txtFile.Close();
        }
      }
      catch (Exception ex)
      {
        ShowError.Show("IOGroups.Save", ex.Message);
      }
    }

    public static void Read()
    {
      StreamReader txtFile = null;
      try
      {
        // Returning before Clear leaves the groups already in memory untouched when there is no
        // file.
        if (!File.Exists(filename)) return;
        Global.Groups.Clear();
        int intSection = 0;
        int intTotalRecords = 0;
        txtFile = new StreamReader(filename);
        string strLine = txtFile.ReadLine();
        while (strLine != null)
        {
          strLine = strLine.Trim();
          if (strLine == "#totalgroups#") // TotalCount
          {
            intSection = 1;
          }
          else if (strLine == "#groups#")
          {
            intSection = 2;
          }
          else
          {
            if (intSection == 1)
            {
              // int.Parse throws on a non-numeric line, and that exception ends the whole read in
              // the catch block.
              if (strLine.Trim() != string.Empty) intTotalRecords = int.Parse(strLine);
            }
            if (intSection == 2)
            {
              if (strLine.Trim() != string.Empty)
              {
                var g = new ImageGroup();
                g.FromInputString(strLine.Trim());
                strLine = txtFile.ReadLine();
                // If the file ends right after a group line, that group is dropped and never
                // added.
                if (strLine != null)
                {
                  int intSigCount = int.Parse(strLine);
                  if (intSigCount > 0)
                  {
                    for (int i = 0; i < intSigCount; i++)
                    {
                      strLine = txtFile.ReadLine();
                      if (strLine != null)
                      {
                        // A blank line before the count is reached ends the group early, and the
                        // group is still added with fewer signatures. For example, a count of "3"
                        // followed by two signatures and a blank line gives a group with two.
                        if (strLine.Trim() == string.Empty)
                        {
                          break;
                        }
                        var sig = new ImageSignature();
                        sig.FromInputString(strLine.Trim());
                        g.ImageSignatures.Add(sig);
                      }
                    }
                  }
                  Global.Groups.Add(g);
                }
              }
            }
          }
          strLine = txtFile.ReadLine();
        }
        txtFile.Close();
      }
      catch (Exception ex)
      {
        // Groups added before the failure stay in Global.Groups, and the rest of the file is
        // ignored.
        ShowError.Show("IOGroups.Read", ex.Message);
      }
      finally
      {
        if (txtFile != null) txtFile.Close();
      }
    }

    public static void Delete()
    {
      try
      {
        File.Delete(filename);
      }
      catch (Exception ex)
      {
        ShowError.Show("IOGroups.Delete", ex.Message);
      }
    }
  }
}
