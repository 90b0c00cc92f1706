using System.Windows.Forms;

namespace FolderMasterAddIn
{
    public class ProgressBarSub : ProgressBar
    {
        public ProgressBarSub()
        {
        }

        protected override void CreateHandle()
        {
            // The theme can be changed only once the native handle exists, so this call comes
            // after the base call.
            base.CreateHandle();
            // The reason for using this is to avoid the "green escalator" problem with ProgressBar.
            NativeMethods.SetWindowTheme(this.Handle, "", "");
        }
    }
}
