/*
 * Tests of the results panes after a search over PNG files, working the group and image grids as a
 * user would. They select rows, tick images, and call the grids' private click and key handlers
 * through reflection, with a column index that picks the action. An action opens the action
 * dialog, which ActWith answers with one option ticked and OK, and the harness answers any other
 * dialog. The checks read Global.Groups, the grid cells, the files on disk and groups.txt in the
 * data folder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace DIF.Tests
{
    [TestFixture]
    public class GroupsTests : Harness
    {
        private DataGridView Images { get { return Main.gridViewImages; } }

        /// <summary>
        /// After a search that found two groups: a.png with its copies b.png and sub/d.png, and
        /// c.png with its copy c2.png.
        /// </summary>
        private void SearchTwoGroups()
        {
            // a.png, b.png and sub/d.png share one picture and c.png has another, so c2.png gives
            // c.png a partner and the search finds exactly two groups.
            MakeThreeCopies();
            File.Copy(Path.Combine(Pics, "c.png"), Path.Combine(Pics, "c2.png"));
            StartProgram();
            Search();
            Assert.AreEqual(2, Global.Groups.Count);
        }

        private ImageGroup GroupOf(string filename)
        {
            // Matches by bare file name, so d.png finds its group although it lies in sub; the
            // first group holding the name is returned, or null.
            return Global.Groups.FirstOrDefault(g => g.ImageSignatures.Any(s => s.filename == filename));
        }

        private void SelectGroupWith(string filename)
        {
            // The group's index in Global.Groups is taken as its row in gridViewGroup, and setting
            // the current cell is what selects that row.
            int row = Global.Groups.IndexOf(GroupOf(filename));
            Main.gridViewGroup.CurrentCell = Main.gridViewGroup.Rows[row].Cells[0];
            Assert.IsTrue(Main.gridViewGroup.Rows[row].Selected);
        }

        private int RowOf(string filename)
        {
            // Column 3 of the image grid holds the bare file name, and First throws when no row
            // has it.
            return Images.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[3].Value == filename).Index;
        }

        private void ClickImage(string filename, int column)
        {
            // The column picks the action: the tests below use 0 to tick an image, 10 to ignore
            // it, 11 to move it and 13 to delete it.
            Call(Main, "gridViewImages_CellContentClick", Images, new DataGridViewCellEventArgs(column, RowOf(filename)));
        }

        private string SavedGroups()
        {
            return File.ReadAllText(Path.Combine(DataPath, "groups.txt"));
        }

        /// <summary>
        /// Answers the action dialog with the given option ticked and OK.
        /// </summary>
        private void ActWith(string option, Action<Form> more = null)
        {
            Answer(f =>
            {
                // Any other form returns false, so message boxes that follow, such as Create
                // folder?, get the harness's Yes or OK.
                if (!(f is frmAction)) return false;
                Get<RadioButton>(f, option).Checked = true;
                // more runs after the option is ticked and before OK, so it can tick a sub-option
                // or fill in a field.
                if (more != null) more(f);
                return Click(f, "OK");
            });
        }

        [Test]
        public void SelectingAGroupListsItsImagesWithThumbnailsAndPreview()
        {
            SearchTwoGroups();
            SelectGroupWith("c.png");
            Assert.AreEqual(2, Images.Rows.Count);
            SelectGroupWith("a.png");
            Assert.AreEqual(3, Images.Rows.Count);
            DataGridViewRow row = Images.Rows[RowOf("d.png")];
            FileInfo fi = new FileInfo(Path.Combine(Pics, "sub", "d.png"));
            // The directory column holds the file's own folder, here Pics/sub rather than Pics.
            Assert.AreEqual(fi.DirectoryName, row.Cells[2].Value);
            Assert.AreEqual(fi.Length, row.Cells[4].Value);
            // MakePng draws 60 by 40 pixels, which columns 5 and 6 report as 40 and 60.
            Assert.AreEqual(40, row.Cells[5].Value);
            Assert.AreEqual(60, row.Cells[6].Value);
            // The date cell is text, so it is compared with the write time formatted the same way.
            Assert.AreEqual(fi.LastWriteTime.ToString("M/dd/yyyy h:mm tt"), row.Cells[8].Value);
            Assert.IsInstanceOf<Image>(row.Cells[1].Value);
            Assert.IsNotNull(Get<PictureBox>(Main, "picPreview").Image);
            Assert.AreEqual("3 images (0 selected)", Get<Label>(Main, "lblGroupStatus").Text);

            // Ticking the group's select-all box marks every image, both in the grid and in the
            // group's signatures.
            Get<CheckBox>(Main, "chkSelectThisGroupAll").Checked = true;
            Assert.AreEqual("3 images (3 selected)", Get<Label>(Main, "lblGroupStatus").Text);
            // Mono's check box cell draws a tick only for a bool.
            Assert.IsTrue(Images.Rows.Cast<DataGridViewRow>().All(r => true.Equals(r.Cells[0].Value)));
            Assert.IsTrue(GroupOf("a.png").ImageSignatures.All(s => s.marked));
        }

        [Test]
        public void AGroupWithAFileThatCannotBeLoadedIsListedWholeAndTheErrorShown()
        {
            SearchTwoGroups();
            // b.png is broken after the search, so its group still names it but its picture cannot
            // be read.
            File.WriteAllText(Path.Combine(Pics, "b.png"), "not an image");
            // Moving to c.png's group and back makes the a.png group be listed anew with the
            // broken file.
            SelectGroupWith("c.png");
            SelectGroupWith("a.png");
            Assert.AreEqual(new[] { "a.png", "b.png", "d.png" }, Images.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[3].Value).OrderBy(n => n));
            // The load failure is reported through the error dialog, which the harness answers.
            Assert.Contains("Error", Seen);
        }

        [Test]
        public void MarkingTwoImagesEnablesCompareWhichShowsBoth()
        {
            SearchTwoGroups();
            SelectGroupWith("a.png");
            Button compare = Get<Button>(Main, "btnCompareTwoImages");
            // A single ticked image is not enough to enable Compare.
            ClickImage("a.png", 0);
            Assert.AreEqual(true, Images.Rows[RowOf("a.png")].Cells[0].Value);
            Assert.IsFalse(compare.Enabled);
            // Leaving the group and returning must keep a.png's tick, so the list rebuilt on
            // return carries the earlier choice.
            SelectGroupWith("c.png");
            SelectGroupWith("a.png");
            Assert.AreEqual(true, Images.Rows[RowOf("a.png")].Cells[0].Value);
            Assert.AreEqual(false, Images.Rows[RowOf("b.png")].Cells[0].Value);
            // With d.png the group has two ticked images, and Compare becomes enabled.
            ClickImage("d.png", 0);
            Assert.AreEqual("3 images (2 selected)", Get<Label>(Main, "lblGroupStatus").Text);
            Assert.IsTrue(compare.Enabled);
            Image left = null, right = null;
            string info = null;
            Answer(f =>
            {
                left = Get<PictureBox>(f, "picImage1").Image;
                right = Get<PictureBox>(f, "picImage2").Image;
                info = Get<Label>(f, "lblInfo2").Text;
                // The handler reads both pictures and the second label, then closes the compare
                // window itself.
                return Click(f, "Close");
            });
            compare.PerformClick();
            Assert.AreEqual(new[] { "Compare Two Images" }, Seen.Skip(1));
            // Both panels hold the pictures at their full 60 by 40 size.
            Assert.AreEqual(new Size(60, 40), left.Size);
            Assert.AreEqual(new Size(60, 40), right.Size);
            StringAssert.Contains("d.png", info);
        }

        [Test]
        public void IgnoringAnImageRemovesItFromItsGroupAndTheSavedGroups()
        {
            SearchTwoGroups();
            SelectGroupWith("a.png");
            // optThis applies the action to the clicked image alone.
            ActWith("optThis");
            ClickImage("b.png", 10);
            Assert.AreEqual(new[] { "a.png", "d.png" }, Names(GroupOf("a.png")));
            Assert.AreEqual(2, Images.Rows.Count);
            // The saved groups are rewritten without the ignored image, while ignoring leaves the
            // file itself on disk.
            StringAssert.DoesNotContain("&b.png&", SavedGroups());
            Assert.IsTrue(File.Exists(Path.Combine(Pics, "b.png")));
        }

        [Test]
        public void IgnoringAPathInFutureAddsItToTheIgnoreListShownAtTheNextStart()
        {
            SearchTwoGroups();
            SelectGroupWith("a.png");
            // optPath ignores the image's folder, and chkIgnorePermanently also adds that folder
            // to the ignore list.
            ActWith("optPath", f => Get<CheckBox>(f, "chkIgnorePermanently").Checked = true);
            ClickImage("d.png", 10);
            string sub = Path.Combine(Pics, "sub");
            // d.png is the group's only image in sub, so a.png and b.png stay.
            Assert.AreEqual(new[] { "a.png", "b.png" }, Names(GroupOf("a.png")));
            Assert.Contains(sub, Ignore.lstIgnoreFolders);
            // Disposing the first form before a new start leaves one frmMain for the teardown to
            // dispose.
            Main.Dispose();

            // ResetStatics empties Ignore.lstIgnoreFolders but keeps the data folder, so the path
            // shown in the new form's ignore grid must come from what was saved there.
            ResetStatics();
            StartProgram();
            Assert.AreEqual(sub, Get<DataGridView>(Main, "gridViewIgnorePaths").Rows[0].Cells[0].Value);
        }

        [Test]
        public void IgnoringAGroupsPathsTakesThePathsAsBrowsedToInTheDialog()
        {
            SearchTwoGroups();
            SelectGroupWith("a.png");
            ActWith("optPath", f =>
            {
                // The group's images lie in Pics and Pics/sub, and turning the Pics row into
                // DataPath leaves only sub among the paths to ignore.
                foreach (DataGridViewRow r in Get<DataGridView>(f, "gridViewPaths").Rows)
                    if (Pics.Equals(r.Cells[0].Value)) r.Cells[0].Value = DataPath;
            });
            Call(Main, "gridViewGroup_CellContentClick", Main.gridViewGroup, new DataGridViewCellEventArgs(1, Main.gridViewGroup.CurrentRow.Index));
            // Only d.png leaves the group, which shows that the edited path list was the one
            // applied.
            Assert.AreEqual(new[] { "a.png", "b.png" }, Names(GroupOf("a.png")));
        }

        [Test]
        public void MovingAnImageToTheDuplicateImagesFolderKeepsItsPathInItsName()
        {
            SearchTwoGroups();
            SelectGroupWith("a.png");
            ActWith("optThis", f => Get<RadioButton>(f, "optMoveToDuplicateImages").Checked = true);
            ClickImage("b.png", 11);
            // After the dialog closes, the main window must be enabled and hold the focus again.
            AssertMainWindowAnswers();
            // The full path with every slash turned into a hyphen: with Pics at /tmp/dif-x/pics,
            // the name is -tmp-dif-x-pics-b.png.
            string flattened = (Pics + "/b.png").Replace("/", "-");
            Assert.IsTrue(File.Exists(Path.Combine(DataPath, "DuplicateImages", flattened)));
            Assert.IsFalse(File.Exists(Path.Combine(Pics, "b.png")));
            Assert.AreEqual(new[] { "a.png", "d.png" }, Names(GroupOf("a.png")));
        }

        [Test]
        public void MovingToAFolderRefusesAnEmptyNameAndCreatesAMissingFolder()
        {
            SearchTwoGroups();
            SelectGroupWith("a.png");
            string target = Path.Combine(Pics, "moved");
            // folder is read before it is changed, so the first visit types an empty name and
            // every later visit types target.
            string folder = string.Empty;
            ActWith("optThis", f =>
            {
                Get<RadioButton>(f, "optMoveToSelectedFolder").Checked = true;
                Get<TextBox>(f, "txtSpecificFolder").Text = folder;
                folder = target;
            });
            ClickImage("b.png", 11);
            // The empty name is refused and the dialog is answered a second time, and the
            // harness's Yes then creates the missing folder.
            Assert.AreEqual(new[] { "Unlicensed Version", "Move image", "Folder name missing", "Move image", "Create folder?" }, Seen);
            Assert.IsTrue(File.Exists(Path.Combine(target, "b.png")));
            Assert.IsFalse(File.Exists(Path.Combine(Pics, "b.png")));
            AssertMainWindowAnswers();

            // A name the folder already holds is not moved, and the image stays listed.
            MakePng(Path.Combine(target, "d.png"), 7);
            // The handler still in place types target, which now exists and already holds a d.png.
            ClickImage("d.png", 11);
            Assert.IsTrue(File.Exists(Path.Combine(Pics, "sub", "d.png")));
            Assert.AreEqual(new[] { "a.png", "d.png" }, Names(GroupOf("a.png")));
        }

        [Test]
        public void DeletingAnImageRemovesTheFile()
        {
            SearchTwoGroups();
            SelectGroupWith("a.png");
            ActWith("optThis");
            // Column 13 removes b.png from the disk as well as from the group.
            ClickImage("b.png", 13);
            Assert.IsFalse(File.Exists(Path.Combine(Pics, "b.png")));
            Assert.AreEqual(new[] { "a.png", "d.png" }, Names(GroupOf("a.png")));
        }

        [Test]
        public void DeletingAGroupRemovesItsFilesAndTheEmptyGroup()
        {
            SearchTwoGroups();
            SelectGroupWith("c.png");
            int row = Main.gridViewGroup.CurrentRow.Index;
            ActWith("optThis");
            // Column 4 of the group grid deletes the whole group after the action dialog, and Seen
            // must hold a Delete caption.
            Call(Main, "gridViewGroup_CellContentClick", Main.gridViewGroup, new DataGridViewCellEventArgs(4, row));
            Assert.Contains("Delete", Seen);
            Assert.IsFalse(File.Exists(Path.Combine(Pics, "c.png")));
            Assert.IsFalse(File.Exists(Path.Combine(Pics, "c2.png")));
            // The emptied group is dropped both from Global.Groups and from the grid.
            Assert.AreEqual(1, Global.Groups.Count);
            Assert.AreEqual(1, Main.gridViewGroup.Rows.Count);
        }

        [Test]
        public void IgnoringTheMarkedImagesOfAGroupLeavesTheOthers()
        {
            SearchTwoGroups();
            SelectGroupWith("a.png");
            ClickImage("a.png", 0);
            ClickImage("b.png", 0);
            // optSelectedImages applies the group action to the ticked a.png and b.png only.
            ActWith("optSelectedImages");
            Call(Main, "gridViewGroup_CellContentClick", Main.gridViewGroup, new DataGridViewCellEventArgs(1, Main.gridViewGroup.CurrentRow.Index));
            // a.png has left its group, so the group is found through d.png.
            Assert.AreEqual(new[] { "d.png" }, Names(GroupOf("d.png")));
        }

        [Test]
        public void KeysIAndDeleteActOnTheSelectedImageAndEscapeAsksToExit()
        {
            SearchTwoGroups();
            SelectGroupWith("a.png");
            ActWith("optThis");
            Images.CurrentCell = Images.Rows[RowOf("b.png")].Cells[2];
            Call(Main, "gridViewImages_KeyDown", Images, new KeyEventArgs(Keys.I));
            Images.CurrentCell = Images.Rows[RowOf("d.png")].Cells[2];
            Call(Main, "gridViewImages_KeyDown", Images, new KeyEventArgs(Keys.Delete));
            AssertMainWindowAnswers();
            Assert.AreEqual(new[] { "a.png" }, Names(GroupOf("a.png")));
            Assert.IsTrue(File.Exists(Path.Combine(Pics, "b.png")));
            Assert.IsFalse(File.Exists(Path.Combine(Pics, "sub", "d.png")));

            // The new handler answers the Exit question No, so the program stays open.
            Answer(f => Click(f, "No"));
            Call(Main, "frmMain_KeyDown", Main, new KeyEventArgs(Keys.Escape));
            Assert.AreEqual(new[] { "Unlicensed Version", "Ignore image", "Delete image", "Exit" }, Seen);
            Assert.IsTrue(Main.Visible);
        }

        [Test]
        public void RebuildGroupsRegroupsWhatIsLeftAndNewSearchReturnsToTheFirstPane()
        {
            SearchTwoGroups();
            SelectGroupWith("a.png");
            ActWith("optThis");
            ClickImage("b.png", 10);
            ClickImage("d.png", 10);
            // Ignoring two of the three images leaves a.png in a group of one, which still counts
            // until the groups are rebuilt.
            Assert.AreEqual(2, Global.Groups.Count);
            Get<Button>(Main, "btnRebuildGroups").PerformClick();
            // Rebuilding drops a.png's group of one and leaves c.png with c2.png.
            Assert.AreEqual(1, Global.Groups.Count);
            Assert.AreEqual(new[] { "c.png", "c2.png" }, Names(Global.Groups[0]));

            Get<Button>(Main, "btnStartOver").PerformClick();
            Assert.IsTrue(Main.panelFirst.Visible);
            Assert.IsFalse(Main.splitContainer1.Visible);
        }
    }
}
