/*
 * Tests of the license, About, error and help dialogs. Each test reaches a dialog through a
 * main-form menu item or through ShowError, and a handler reads or answers it when the harness's
 * timer finds it. Seen records the captions in the order they appeared, and in these tests a
 * started program shows Unlicensed Version first.
 */
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace DIF.Tests
{
    [TestFixture]
    public class DialogTests : Harness
    {
        [Test]
        public void EnterLicenseRefusesANumberThatIsNotValidAndStaysOpen()
        {
            StartProgram();
            int visits = 0;
            // Other dialogs return false, so the harness answers the Invalid license message
            // itself, while the license dialog gets abc with OK on its first visit and Cancel on
            // its second.
            Answer(f =>
            {
                if (!(f is frmEnterLicense)) return false;
                visits++;
                Get<TextBox>(f, "txtLicense").Text = "abc";
                // The second visit finds the dialog still open after the refusal.
                return Click(f, visits == 1 ? "OK" : "Cancel");
            });
            Get<ToolStripMenuItem>(Main, "enterLicenseNumberToolStripMenuItem").PerformClick();
            Assert.AreEqual(new[] { "Unlicensed Version", "Enter License Number", "Invalid license", "Enter License Number" }, Seen);
            // The refused number writes no license file, and the title still ends with the
            // unlicensed mark.
            Assert.IsFalse(File.Exists(IOLicense.filename));
            StringAssert.EndsWith("(unlicensed)", Main.Text);
        }

        [Test]
        public void AboutShowsTheNameAndVersion()
        {
            StartProgram();
            string product = null, version = null;
            Answer(f =>
            {
                product = Get<Label>(f, "lblProduct").Text;
                version = Get<Label>(f, "lblVersion").Text;
                // Returning false lets the harness click OK or close the About box after its two
                // labels are read.
                return false;
            });
            Get<ToolStripMenuItem>(Main, "aboutToolStripMenuItem").PerformClick();
            Assert.AreEqual("Duplicate Image Finder", product);
            Assert.AreEqual("Version 1.0.0.0", version);
        }

        [Test]
        public void ErrorsAreShownInTheErrorDialog()
        {
            string heading = null, message = null;
            Answer(f =>
            {
                heading = Get<Label>(f, "lblHeading").Text;
                message = Get<TextBox>(f, "txtMessage").Text;
                return false;
            });
            // No program is started here, so no nag dialog comes first and Error is the only
            // caption.
            ShowError.Show("IO.MoveToDuplicateImages", "Access denied");
            Assert.AreEqual(new[] { "Error" }, Seen);
            Assert.AreEqual("IO.MoveToDuplicateImages", heading);
            Assert.AreEqual("Access denied", message);
        }

        /// <summary>
        /// The build puts difhelp.pdf beside DIF.exe, and Help... looks for it beside the program
        /// that runs, which under the test runner is not DIF.exe.
        /// </summary>
        [Test]
        public void HelpLooksForTheHelpFileThatTheBuildShips()
        {
            // The path comes from the assembly that holds frmMain, so it is DIF.exe's folder, and
            // the %PDF start shows that a real PDF sits there.
            string shipped = Path.Combine(Path.GetDirectoryName(typeof(frmMain).Assembly.Location), "difhelp.pdf");
            StringAssert.StartsWith("%PDF", File.ReadAllText(shipped));
            StartProgram();
            Get<ToolStripMenuItem>(Main, "helpToolStripMenuItem1").PerformClick();
            Assert.AreEqual(new[] { "Unlicensed Version", "Help file missing" }, Seen);
        }
    }
}
