/*
 * Callbacks that report progress on two levels, major and minor steps, along with text, position,
 * completion and stopping.
 */
namespace FolderMasterAddIn
{
    public interface IFolderManagerProgressObserver
    {
        void Start(int NumMajor);
        void IncMajor(int CUnits);
        void SetNumMinor(int NumMinor);
        void IncMinor(int CUnits);
        void SetPos(int IMajor, int IMinor);
        void GetPos(out int IMajor, out int IMinor);
        void SetText(string StrText);
        void Done();
        void Stop(bool BImmediately);
    }
}
