/*
 * Observer, stored by ProgressBarsForm.RegisterProgBarObserver, with cancel and close callbacks.
 */
namespace FolderMasterAddIn
{
    public interface IProgressBarCancelObserver
    {
        void ProgBar_Cancel();
        void ProgBar_Close();
    }
}
