using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace DIF.Tests
{
    /// <summary>
    /// Drives DIF's own forms under Xvfb: a fresh data folder and picture folder for each test, the
    /// program's static state reset, and modal dialogs answered from a timer.
    /// </summary>
    [RequiresSTA]
    public abstract class Harness
    {
        private string root;
        protected string DataPath;
        protected string Pics;
        protected frmMain Main;
        /// <summary>Captions of the modal dialogs that were answered, in order.</summary>
        protected List<string> Seen = new List<string>();
        private System.Windows.Forms.Timer timer;
        private Func<Form, bool> answer;
        private HashSet<Form> busy = new HashSet<Form>();

        [SetUp]
        public void ResetProgram()
        {
            root = Path.Combine(Path.GetTempPath(), "dif-" + Guid.NewGuid().ToString("N"));
            DataPath = Path.Combine(root, "data");
            Pics = Path.Combine(root, "pics");
            Directory.CreateDirectory(DataPath);
            Directory.CreateDirectory(Pics);
            Global.DataPath = DataPath;
            ResetStatics();
            Seen.Clear();
            Answer(f => false);
        }

        /// <summary>
        /// What a new start of the program begins with; the data folder stays.
        /// </summary>
        protected void ResetStatics()
        {
            Global.ProcessFolders = new List<string>();
            Global.lstFindFolders.Clear();
            Global.lstFoundFoldersToSearch.Clear();
            Global.lstFoundFoldersSearched.Clear();
            Global.lstFoundFiles.Clear();
            Global.ImageSignatures.Clear();
            Global.Groups.Clear();
            Global.ImageSignaturesIdMaximum = 0;
            Global.IsProcessing = Global.IsCancelProcessing = Global.IsSuspendProcessing = false;
            Global.ShowImages = true;
            Global.ProcessPNG = Global.ProcessBMP = Global.ProcessGIF = Global.ProcessICO = false;
            Global.ProcessJPEG = Global.ProcessTIFF = Global.ProcessWMF = false;
            Global.ImageGroupingPercentage = 100;
            Global.ImageGroupingFilenameMustMatch = Global.ImageGroupingFileSizeMustMatch = false;
            Ignore.IgnoreTemp = Ignore.IgnoreTmp = Ignore.IgnoreWindows = Ignore.IgnoreProgramFiles = false;
            Ignore.IgnoreBW = Ignore.IgnoreGray = Ignore.IgnoreHidden = Ignore.IgnoreSystem = false;
            Ignore.lstIgnoreFolders = new List<string>();
            Processing.Stage = Processing.ProcessingStage.NotSet;
        }

        [TearDown]
        public void CloseProgram()
        {
            timer.Stop();
            if (Main != null) Main.Dispose();
            Main = null;
            Directory.Delete(root, true);
        }

        /// <summary>
        /// Each modal dialog goes to the handler; one it leaves is answered Yes, OK or Not Now.
        /// </summary>
        protected void Answer(Func<Form, bool> handler)
        {
            answer = handler;
            if (timer == null)
            {
                timer = new System.Windows.Forms.Timer();
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    // The newest dialog first; one whose handler is still running is left alone.
                    // Mono fires no tick while one runs, so the handler runs after it returns.
                    Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal && !busy.Contains(f));
                    if (modal == null) return;
                    busy.Add(modal);
                    modal.BeginInvoke(new MethodInvoker(delegate
                    {
                        Seen.Add(modal.Text);
                        try
                        {
                            if (!answer(modal) && !Click(modal, "Yes") && !Click(modal, "OK") && !Click(modal, "Not Now"))
                                modal.Close();
                        }
                        finally
                        {
                            busy.Remove(modal);
                        }
                    }));
                };
            }
            timer.Start();
        }

        protected static bool Click(Control parent, string text)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Button && c.Visible && c.Text.Replace("&", "") == text)
                {
                    ((Button)c).PerformClick();
                    return true;
                }
                if (Click(c, text)) return true;
            }
            return false;
        }

        protected static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        protected static void Call(object owner, string name, params object[] args)
        {
            try
            {
                owner.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// The main window takes clicks and keys: Mono has it enabled at the X level (the forms'
        /// Enabled property does not tell) and one of its controls has the keyboard focus.
        /// </summary>
        protected void AssertMainWindowAnswers()
        {
            Type xplatUI = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI");
            BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            Assert.IsTrue((bool)xplatUI.GetMethod("IsEnabled", flags).Invoke(null, new object[] { Main.Handle }), "the main window is disabled");
            Control focused = Control.FromHandle((IntPtr)xplatUI.GetMethod("GetFocus", flags).Invoke(null, null));
            Assert.IsTrue(focused != null && focused.FindForm() == Main, "no control of the main window has the focus");
        }

        protected static void Pump(Func<bool> done)
        {
            DateTime until = DateTime.Now.AddSeconds(30);
            while (!done())
            {
                Assert.Less(DateTime.Now, until, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Starts the program's main form on this test's data folder, past the nag dialog.
        /// </summary>
        protected frmMain StartProgram()
        {
            Main = new frmMain();
            Main.Show();
            Pump(() => Main.Visible && Application.OpenForms.Cast<Form>().All(f => !f.Modal));
            return Main;
        }

        /// <summary>
        /// A PNG of a colour gradient; the same seed gives the same picture.
        /// </summary>
        protected static void MakePng(string path, int seed)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (Bitmap bmp = new Bitmap(60, 40))
            {
                for (int x = 0; x < 60; x++)
                    for (int y = 0; y < 40; y++)
                        bmp.SetPixel(x, y, Color.FromArgb((x * 4 + seed * 90) % 256, (y * 6 + seed * 40) % 256, (x * y + seed * 70) % 256));
                bmp.Save(path, ImageFormat.Png);
            }
        }

        /// <summary>
        /// Three copies of one picture (one in a subfolder) and one other picture.
        /// </summary>
        protected void MakeThreeCopies()
        {
            MakePng(Path.Combine(Pics, "a.png"), 1);
            CopyOfA("b.png");
            CopyOfA(Path.Combine("sub", "d.png"));
            MakePng(Path.Combine(Pics, "c.png"), 2);
        }

        protected void CopyOfA(string relativePath)
        {
            string target = Path.Combine(Pics, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(Path.Combine(Pics, "a.png"), target);
        }

        /// <summary>
        /// Types the folder into the first pane, ticks PNG and clicks Start Processing.
        /// </summary>
        protected void Search(params string[] ignorePaths)
        {
            DataGridView folders = Get<DataGridView>(Main, "gridViewFoldersToSearch");
            folders.Rows[0].Cells[0].Value = Pics;
            DataGridView ignores = Get<DataGridView>(Main, "gridViewIgnorePaths");
            for (int i = 0; i < ignorePaths.Length; i++)
                ignores.Rows[i].Cells[0].Value = ignorePaths[i];
            Get<CheckBox>(Main, "chkPNG").Checked = true;
            Get<Button>(Main, "btnStartProcessing").PerformClick();
            Pump(() => !Global.IsProcessing && !Main.objFrmProgress.Visible);
        }

        internal static List<string> Names(ImageGroup group)
        {
            return group.ImageSignatures.Select(s => s.filename).OrderBy(n => n).ToList();
        }
    }
}
