using System.IO;
using NUnit.Framework;

namespace DIF.Tests
{
    [TestFixture]
    public class RulesTests : Harness
    {
        [Test]
        public void RecycleFoldersAreSkippedOnAnyDrive()
        {
            Global.InitSpecialFolders();
            Assert.IsTrue(Processing.SpecialFolderToSkip("d:\\$recycle.bin"));
            Assert.IsTrue(Processing.SpecialFolderToSkip("d:\\$Recycle.Bin\\s-1-5"));
            Assert.IsFalse(Processing.SpecialFolderToSkip("d:\\recycled photos"));
        }

        [Test]
        public void HiddenFoldersAreSkippedOnlyWhenChosen()
        {
            string hidden = Path.Combine(Pics, ".hidden");
            Directory.CreateDirectory(hidden);
            Global.InitSpecialFolders();
            Assert.IsFalse(Processing.SpecialFolderToSkip(hidden));
            Ignore.IgnoreHidden = true;
            Assert.IsTrue(Processing.SpecialFolderToSkip(hidden));
            Assert.IsFalse(Processing.SpecialFolderToSkip(Pics));
        }

        [Test]
        public void DuplicateImagesNamesFlattenThePathAndAvoidTakenNames()
        {
            IO.InitVars(DataPath);
            IO.CreateDuplicateImagesFolder();
            string folder = Path.Combine(DataPath, "DuplicateImages");
            Assert.AreEqual(IO.DuplicateImagesFolder + "c-pics-a.jpg", IO.DuplicateImagesFolderFileName("c:\\pics\\a.jpg"));
            Assert.AreEqual(IO.DuplicateImagesFolder + "-pics-sub-a.jpg", IO.DuplicateImagesFolderFileName("/pics/sub\\a.jpg"));
            File.WriteAllText(Path.Combine(folder, "-pics-a.jpg"), "taken");
            string second = IO.DuplicateImagesFolderFileName("/pics/a.jpg");
            StringAssert.StartsWith(IO.DuplicateImagesFolder + "-pics-a-", second);
            StringAssert.EndsWith(".jpg", second);
        }

        [Test]
        public void ShortenPathKeepsAShortLastPartAfterAFirstPartTooLongToShow()
        {
            IO.InitVars(DataPath);
            string sep = Path.DirectorySeparatorChar.ToString();
            Assert.AreEqual(sep + "...x.png", IO.ShortenPath(sep + new string('l', 90) + sep + "x.png", 80));
        }
    }
}
