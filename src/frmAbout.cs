using System;
using System.Windows.Forms;

namespace DIF
{
    /// <summary>
    /// The program's name and version, from the assembly's attributes.
    /// </summary>
    public partial class frmAbout : Form
    {
        public frmAbout()
        {
            InitializeComponent();
            lblProduct.Text = Application.ProductName;
            lblVersion.Text = "Version " + Application.ProductVersion;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
