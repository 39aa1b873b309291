/*
 * Dialog for the unlicensed version: Not Now closes it, while Order License opens the ordering web
 * page and leaves the dialog open.
 */
using System;
using System.Windows.Forms;

namespace DIF
{
    public partial class frmNag : Form
    {
        public frmNag()
        {
            InitializeComponent();
        }

        private void btnNotNow_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnOrder_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example");
        }
    }
}
