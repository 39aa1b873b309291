using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace DIF.Tests
{
    [TestFixture]
    public class SearchTests : Harness
    {
        [Test]
        public void StartOpensFirstPaneUnlicensedAfterNag()
        {
            StartProgram();
            Assert.AreEqual(new[] { "Unlicensed Version" }, Seen);
            Assert.IsTrue(Main.panelFirst.Visible);
            Assert.IsFalse(Main.splitContainer1.Visible);
            StringAssert.EndsWith("(unlicensed)", Main.Text);
            AssertWhollyInside(Main.panelFirst, Main.RectangleToScreen(Main.ClientRectangle));
        }

        /// <summary>
        /// Start Processing and every option are shown whole: fonts.conf gives the forms' font
        /// its designed width.
        /// </summary>
        private static void AssertWhollyInside(Control parent, Rectangle window)
        {
            foreach (Control c in parent.Controls)
            {
                // Panels and group boxes may reach past the window with nothing in that part.
                if (c.Controls.Count > 0 && !(c is DataGridView))
                    AssertWhollyInside(c, window);
                else if (c.Visible)
                    Assert.IsTrue(window.Contains(c.RectangleToScreen(c.ClientRectangle)), c.Name + " is cut off");
            }
        }

        [Test]
        public void SearchGroupsTheThreeCopiesAndReopensOnThem()
        {
            MakeThreeCopies();
            StartProgram();
            Search();
            Assert.IsTrue(Main.splitContainer1.Visible);
            Assert.IsFalse(Main.panelFirst.Visible);
            Assert.AreEqual(1, Global.Groups.Count);
            Assert.AreEqual(new[] { "a.png", "b.png", "d.png" }, Names(Global.Groups[0]));
            Main.Dispose();

            ResetStatics();
            StartProgram();
            Assert.IsTrue(Main.splitContainer1.Visible);
            Assert.AreEqual(new[] { "a.png", "b.png", "d.png" }, Names(Global.Groups[0]));
        }
    
        [Test]
        public void NewSearchThenStartProcessingRunsASecondSearch()
        {
            MakeThreeCopies();
            StartProgram();
            Search();
            Get<Button>(Main, "btnStartOver").PerformClick();
            Assert.Contains("Start over?", Seen);
            Assert.IsTrue(Main.panelFirst.Visible);
            CopyOfA("e.png");
            Search();
            Assert.IsTrue(Main.splitContainer1.Visible);
            Assert.AreEqual(new[] { "a.png", "b.png", "d.png", "e.png" }, Names(Global.Groups[0]));
        }

        [Test]
        public void SearchWithoutDuplicatesSaysSoAndOffersANewSearch()
        {
            MakePng(Path.Combine(Pics, "a.png"), 1);
            MakePng(Path.Combine(Pics, "c.png"), 2);
            StartProgram();
            Search();
            Assert.Contains("No duplicate images found", Seen);
            Assert.AreEqual(0, Global.Groups.Count);
            Assert.IsTrue(Main.panelFirst.Visible);
        }

        [Test]
        public void HiddenFoldersAndIgnorePathsAreLeftOut()
        {
            MakeThreeCopies();
            CopyOfA(Path.Combine(".hidden", "e.png"));
            CopyOfA(Path.Combine("skip", "deeper", "f.png"));
            CopyOfA(Path.Combine("skipnot", "g.png"));
            StartProgram();
            Get<CheckBox>(Main, "chkIgnoreHidden").Checked = true;
            Search(Path.Combine(Pics, "skip"));
            Assert.AreEqual(new[] { "a.png", "b.png", "d.png", "g.png" }, Names(Global.Groups[0]));
        }

        [Test]
        public void OneBitImagesAreLeftOutWhenBlackAndWhiteIsIgnoredAtZeroPercent()
        {
            MakeThreeCopies();
            using (Bitmap bw = new Bitmap(60, 40, PixelFormat.Format1bppIndexed))
                bw.Save(Path.Combine(Pics, "bw.png"), ImageFormat.Png);
            StartProgram();
            Get<ComboBox>(Main, "cboPercentage").Text = "0";
            Get<CheckBox>(Main, "chkIgnoreBW").Checked = true;
            Search();
            Assert.AreEqual(new[] { "a.png", "b.png", "c.png", "d.png" }, Names(Global.Groups[0]));
        }

        [Test]
        public void ChosenFoldersAndOptionsAreShownAgainAtTheNextStart()
        {
            StartProgram();
            DataGridView folders = Get<DataGridView>(Main, "gridViewFoldersToSearch");
            folders.Rows[0].Cells[0].Value = Pics;
            folders.Rows[1].Cells[0].Value = "/removed";
            Call(Main, "gridViewFoldersToSearch_CellContentClick", folders, new DataGridViewCellEventArgs(2, 1));
            Get<DataGridView>(Main, "gridViewIgnorePaths").Rows[0].Cells[0].Value = "/skip";
            Get<CheckBox>(Main, "chkJPEG").Checked = true;
            Get<CheckBox>(Main, "chkIgnoreGray").Checked = true;
            Get<CheckBox>(Main, "chkFileSizeMustMatch").Checked = true;
            Get<ComboBox>(Main, "cboPercentage").Text = "90";
            Get<CheckBox>(Main, "chkShowImages").Checked = false;
            Main.Dispose();

            ResetStatics();
            StartProgram();
            folders = Get<DataGridView>(Main, "gridViewFoldersToSearch");
            Assert.AreEqual(Pics, folders.Rows[0].Cells[0].Value);
            Assert.IsNull(folders.Rows[1].Cells[0].Value);
            Assert.AreEqual("/skip", Get<DataGridView>(Main, "gridViewIgnorePaths").Rows[0].Cells[0].Value);
            Assert.IsTrue(Get<CheckBox>(Main, "chkJPEG").Checked);
            Assert.IsFalse(Get<CheckBox>(Main, "chkPNG").Checked);
            Assert.IsTrue(Get<CheckBox>(Main, "chkIgnoreGray").Checked);
            Assert.IsTrue(Get<CheckBox>(Main, "chkFileSizeMustMatch").Checked);
            Assert.AreEqual("90", Get<ComboBox>(Main, "cboPercentage").Text);
            Assert.IsFalse(Get<CheckBox>(Main, "chkShowImages").Checked);
        }
    }
}
