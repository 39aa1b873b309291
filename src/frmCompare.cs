using System;
using System.Drawing;
using System.Windows.Forms;

namespace DIF
{
    /// <summary>
    /// Two marked images side by side, each with its file name and details.
    /// </summary>
    public partial class frmCompare : Form
    {
        public string Filename1 = string.Empty;
        public string Filename2 = string.Empty;
        public string Info1 = string.Empty;
        public string Info2 = string.Empty;

        public frmCompare()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called after the file names and details are set and before the form is shown.
        /// </summary>
        public void InitImages()
        {
            picImage1.Image = LoadImage(Filename1);
            picImage2.Image = LoadImage(Filename2);
            lblInfo1.Text = Filename1 + Environment.NewLine + Info1;
            lblInfo2.Text = Filename2 + Environment.NewLine + Info2;
        }

        /// <summary>
        /// The file is copied into a new Bitmap and released at once, as ShowImages does for its
        /// preview, so the images can still be moved or deleted while they are compared.
        /// </summary>
        private static Image LoadImage(string filename)
        {
            using (Image img = Image.FromFile(filename))
            {
                return new Bitmap(img);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
