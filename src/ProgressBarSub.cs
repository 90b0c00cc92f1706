using System;
using System.Runtime.InteropServices;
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

    internal static class NativeMethods
    {
        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
        public static extern int SetWindowTheme(IntPtr hWnd, string pszSubAppName, string pszSubIdList);
    }
}
