using System.Windows.Forms;

namespace FolderMasterAddIn
{
    /// <summary>
    /// Passes every progress call on to the current observer. Observer must be set before the first
    /// call, and Reset clears it again, so any call after Reset fails until a new observer is set.
    /// </summary>
    public class ProgobserverHolder : IFolderManagerProgressObserver
    {
        IFolderProgressObserver MobsvCurrent;
        int MSpeedFactor;

        public void Reset()
        {
            MobsvCurrent = null;
            MSpeedFactor = 0;
        }

        public int SpeedFactor { set { MSpeedFactor = value; } }
        public IFolderProgressObserver Observer { set { MobsvCurrent = value; } }

        #region IProgressObserver Members

        public void Start(int NumMajor)
        {
            MobsvCurrent.Start(NumMajor);
        }

        public void IncMajor(int CUnits)
        {
            MobsvCurrent.IncMajor(CUnits);
        }


        public void SetNumMinor(int NumMinor)
        {
            MobsvCurrent.SetNumMinor(NumMinor);
        }

        public void IncMinor(int CUnits)
        {
            MobsvCurrent.IncMinor(CUnits);
        }

        public void SetPos(int IMajor, int IMinor)
        {
            MobsvCurrent.SetPos(IMajor, IMinor);
        }

        public void GetPos(out int IMajor, out int IMinor)
        {
            MobsvCurrent.GetPos(out IMajor, out IMinor);
        }

        public void SetText(string StrText)
        {
            MobsvCurrent.SetText(StrText);
        }

        public void Done()
        {
            MobsvCurrent.Done();
        }

        public void Stop(bool BImmediately)
        {
            MobsvCurrent.Stop(BImmediately);
        }

        #endregion
    }
}
