/*
 * Limits actions to CMax per window of CSecs seconds; once more than CSecs seconds have passed
 * since the window began, CanDoAction starts a new window with a zero count. CanDoAction only
 * checks the count, so callers must call DidAction to record each action.
 */
using System;

namespace FolderMasterAddIn
{
    public class LimitBucket
    {
        protected int MCSecs;
        protected int MCMax;
        protected int MICur;
        protected DateTime MDtStart;

        public LimitBucket(int CSecs, int CMax)
        {
            MCSecs = CSecs;
            MCMax = CMax;
            MICur = 0;
            MDtStart = DateTime.Now;
        }

        public bool CanDoAction()
        {
            TimeSpan TSecs = DateTime.Now - MDtStart;
            if (TSecs.TotalSeconds > MCSecs)
            {
                MDtStart = DateTime.Now;
                MICur = 0;
            }

            if (MICur >= MCMax)
            {
                return false;
            }

            return true;
        }

        public void DidAction()
        {
            MICur++;
        }

        /// <summary>
        /// Milliseconds left in the current window when the limit is reached; for example, with
        /// CSecs 10, a full bucket and a window begun 4 seconds ago, this is about 6000. FillBucket
        /// blocks actions until the window ends.
        /// </summary>
        public int MsNextAllowed()
        {
            return CanDoAction() ?
                0 :
                (int)(MDtStart.AddSeconds(MCSecs) - DateTime.Now).TotalMilliseconds;
        }

        public void FillBucket()
        {
            MICur = MCMax;
            MDtStart = DateTime.Now;
        }
    }
}
