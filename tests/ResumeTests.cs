using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace DIF.Tests
{
    [TestFixture]
    public class ResumeTests : Harness
    {
        /// <summary>
        /// Three copies and twenty other pictures; the given action runs once, while the
        /// signatures are built, after the third one.
        /// </summary>
        private void SearchAndStopWhileAnalyzing(Action stop)
        {
            MakeThreeCopies();
            for (int i = 3; i < 23; i++)
                MakePng(Path.Combine(Pics, "other" + i + ".png"), i);
            SearchAndStop(() => Processing.Stage == Processing.ProcessingStage.BuildSignatures && Global.ImageSignatures.Count == 3, stop);
        }

        /// <summary>
        /// The stop action runs once, at the first status shown once the condition holds.
        /// </summary>
        private void SearchAndStop(Func<bool> when, Action stop)
        {
            StartProgram();
            bool stopped = false;
            Main.objFrmProgress.lblStatus.TextChanged += delegate
            {
                if (!stopped && when())
                {
                    stopped = true;
                    stop();
                }
            };
            Search();
            Assert.IsTrue(stopped);
        }

        private string SavedState()
        {
            return File.ReadAllText(Path.Combine(DataPath, "currentstate.txt"));
        }

        /// <summary>
        /// The next start resumes at the saved stage with the progress window, so a copy added
        /// since is not found, and ends on the groups that a search without a stop gives.
        /// </summary>
        private void NextStartResumes()
        {
            StringAssert.Contains("#processingstage#\nBuildSignatures\n", SavedState());
            Assert.IsTrue(Main.IsDisposed, "the program has ended");
            ResetStatics();
            CopyOfA("e.png");
            Main = new frmMain();
            int progressShown = 0;
            Main.objFrmProgress.Shown += delegate { progressShown++; };
            Main.Show();
            Pump(() => Main.splitContainer1.Visible);
            Assert.AreEqual(1, progressShown);
            Assert.AreEqual(1, Global.Groups.Count);
            Assert.AreEqual(new[] { "a.png", "b.png", "d.png" }, Names(Global.Groups[0]));
        }

        [Test]
        public void SaveAndExitResumesAtTheNextStart()
        {
            SearchAndStopWhileAnalyzing(() => Main.objFrmProgress.btnSaveAndExit.PerformClick());
            Assert.Contains("Save & Exit", Seen);
            NextStartResumes();
        }

        [Test]
        public void FileExitDuringSearchAsksAndSavesState()
        {
            SearchAndStopWhileAnalyzing(() => Get<ToolStripMenuItem>(Main, "exitToolStripMenuItem").PerformClick());
            Assert.Contains("Question", Seen);
            NextStartResumes();
        }

        [Test]
        public void SaveAndExitWhileAFolderIsReadReadsItAgainAtTheNextStart()
        {
            MakeThreeCopies();
            CopyOfA(Path.Combine("sub", "deeper", "f.png"));
            SearchAndStop(() => Processing.Stage == Processing.ProcessingStage.FindChildFolders && Main.objFrmProgress.lblStatus.Text.EndsWith("sub"),
                () => Main.objFrmProgress.btnSaveAndExit.PerformClick());
            Assert.IsTrue(Main.IsDisposed, "the program has ended");
            ResetStatics();
            Main = new frmMain();
            Main.Show();
            Pump(() => Main.splitContainer1.Visible);
            Assert.AreEqual(new[] { "a.png", "b.png", "d.png", "f.png" }, Names(Global.Groups[0]));
        }

        [Test]
        public void CancelWhileGroupingKeepsNoGroup()
        {
            MakePng(Path.Combine(Pics, "a.png"), 1);
            CopyOfA("b.png");
            CopyOfA("e.png");
            SearchAndStop(() => Processing.Stage == Processing.ProcessingStage.BuildGroups && Main.objFrmProgress.lblStatus.Text.EndsWith(".png"),
                () => Main.objFrmProgress.btnCancelProcessing.PerformClick());
            Assert.AreEqual(0, Global.Groups.Count);
            Assert.IsTrue(Main.panelFirst.Visible);
        }

        [Test]
        public void CancelProcessingDiscardsTheSearch()
        {
            SearchAndStopWhileAnalyzing(() => Main.objFrmProgress.btnCancelProcessing.PerformClick());
            Assert.Contains("Question", Seen);
            Assert.AreEqual(0, Global.Groups.Count);
            Assert.IsTrue(Main.panelFirst.Visible);
            StringAssert.Contains("#processingstage#\nNotSet\n", SavedState());
        }
    }
}
