using System;
using System.Windows.Forms;

namespace DIF
{
    /// <summary>
    /// The program's error dialog: where the error arose, what it says, and OK.
    /// </summary>
    public partial class frmError : Form
    {
        public string Heading = string.Empty;
        public string Message = string.Empty;

        public frmError()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called after Heading and Message are set and before the form is shown.
        /// </summary>
        public void InitForm()
        {
            lblHeading.Text = Heading;
            txtMessage.Text = Message;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
