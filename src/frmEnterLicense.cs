using System;
using System.IO;
using System.Windows.Forms;

namespace DIF
{
    /// <summary>
    /// Takes a license number; only a number that License.IsLicenseValid accepts is stored.
    /// </summary>
    public partial class frmEnterLicense : Form
    {
        public frmEnterLicense()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A valid number becomes the first line of the license file, which License.CheckLicense
        /// reads; any other number is refused and the dialog stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string license = txtLicense.Text.Trim();
            if (!License.IsLicenseValid(license))
            {
                MessageBox.Show("The license number is not valid.", "Invalid license", MessageBoxButtons.OK);
                txtLicense.Focus();
                return;
            }
            try
            {
                TextWriter write = new StreamWriter(IOLicense.filename);
                write.WriteLine(license);
                write.Close();
                Close();
            }
            catch (Exception ex)
            {
                ShowError.Show("frmEnterLicense.btnOK_Click", ex.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
