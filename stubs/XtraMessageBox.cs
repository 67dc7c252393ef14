// Stand-in for DevExpress.XtraEditors.XtraMessageBox (the vendor's controls are not served by any
// package registry): only the overload that DalneBex calls, handed on to the standard MessageBox.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
