namespace FolderMasterAddIn
{
    /// <summary>
    /// Reports progress on two levels: major units for commands and minor units for tree nodes.
    /// </summary>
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
