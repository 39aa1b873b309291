/*
 * Sets where the program keeps its data, then runs the main form.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace DIF
{
    static class Startup
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Runs first so Global.DataPath is set before frmMain is created.
            SetDataPath();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
        static void SetDataPath()
        {
            // The drive comes from the startup path's first character; a removable drive keeps
            // data beside the program.
            DriveInfo di = new DriveInfo(Application.StartupPath.Substring(0, 1));
            if (di.DriveType == DriveType.Removable)
            {
                Global.DataPath = Application.StartupPath;
            }
            else
            {
                Global.DataPath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\Duplicate Image Finder";
                if (Directory.Exists(Global.DataPath) == false)
                {
                    Directory.CreateDirectory(Global.DataPath);
                }
            }
        }
    }
}
