/*
 * Shows a modal error dialog with a heading and message, then disposes it.
 */
using System.Windows.Forms;


namespace DIF
{
  static class ShowError
  {
    public static void Show(string Heading, string Message)
    {
      frmError objFrmError = new frmError();
      objFrmError.Heading = Heading;
      objFrmError.Message = Message;
      objFrmError.InitForm();
      objFrmError.ShowDialog();
      objFrmError.Dispose();
    }
  }
}
