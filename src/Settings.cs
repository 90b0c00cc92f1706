/*
 * Keeps the add-in's options as values under one key in the current user's registry hive, with
 * typed helpers for strings, integers and times. It also reads and writes the add-in entry whose
 * load setting decides whether the toolbar add-in loads. Each option call opens the key anew
 * through RegKey, and the overloads that take a RegistryKey let a caller reuse a key it already
 * holds. Times are stored as whole seconds from a base date, built on the integer helpers. The
 * file also holds a class that forwards progress calls to a list of observers and a disposable
 * that shows the wait cursor for a using block.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace FolderMasterAddIn {
    class Settings {
        /// <summary>
        /// CreateSubKey makes sure the key exists, so the open with write access that follows
        /// normally returns a key, and each call opens a new handle.
        /// </summary>
        public static RegistryKey RegKey() {
            Registry.CurrentUser.CreateSubKey(@"Software\Syvorix\Folder Master");
            return Registry.CurrentUser.OpenSubKey(@"Software\Syvorix\Folder Master", true);
        }
        public static string StrGetOpt(string StrOptName) {
            RegistryKey Regkey = RegKey();
            object ObjVal = Regkey != null ? Regkey.GetValue(StrOptName) : null;
            // A missing value reads as an empty string, and a value of any other registry type is
            // returned through ToString.
            if (ObjVal == null) {
                return "";
            } else {
                return ObjVal.ToString();
            }
        }
        public static void StrSetOpt(string StrOptName, string StrToSet) {
            RegistryKey Regkey = RegKey();
            Regkey.SetValue(StrOptName, StrToSet);
        }
        public static int NGetOpt(string StrOptName) {
            return NGetOpt(RegKey(), StrOptName);
        }
        public static int NGetOptDefault(string StrOptName, int NDefault) {
            return NGetOptDefault(RegKey(), StrOptName, NDefault);
        }
        public static void NSetOpt(string StrOptName, int NToSet) {
            NSetOpt(RegKey(), StrOptName, NToSet);
        }
        public static int NGetOpt(RegistryKey Regkey, string StrOptName) {
            return NGetOptDefault(Regkey, StrOptName, 0);
        }
        public static int NGetOptDefault(RegistryKey Regkey, string StrOptName, int NDefault) {
            object ObjVal = Regkey != null ? Regkey.GetValue(StrOptName) : null;
            // A missing value gives NDefault, and a present value must be a 32-bit integer, as
            // NSetOpt stores it, or the unboxing cast throws.
            if (ObjVal == null) {
                return NDefault;
            } else {
                return (int)ObjVal;
            }
        }
        public static void NSetOpt(RegistryKey Regkey, string StrOptName, int NToSet) {
            Regkey.SetValue(StrOptName, NToSet);
        }
        public static DateTime DttmGetOpt(string StrOptName) {
            return DttmGetOpt(RegKey(), StrOptName);
        }
        public static DateTime DttmGetOptBase(string StrOptName, DateTime DtBase) {
            return DttmGetOptBase(RegKey(), StrOptName, DtBase);
        }
        public static void DttmSetOpt(string StrOptName, DateTime DtToSet) {
            DttmSetOpt(RegKey(), StrOptName, DtToSet);
        }
        public static void DttmSetOptBase(string StrOptName, DateTime DtToSet, DateTime DtBase) {
            DttmSetOptBase(RegKey(), StrOptName, DtToSet, DtBase);
        }
        public static DateTime DttmGetOpt(RegistryKey Regkey, string StrOptName) {
            return DttmGetOptBase(Regkey, StrOptName, new DateTime(1970, 1, 1));
        }
        public static DateTime DttmGetOptBase(RegistryKey Regkey, string StrOptName, DateTime DtBase) {
            // A missing value reads as 0 seconds and so gives DtBase itself, and a stored 90 gives
            // DtBase plus 90 seconds.
            int NSec = NGetOpt(Regkey, StrOptName);
            return DtBase.AddSeconds(NSec);
        }
        public static void DttmSetOpt(RegistryKey Regkey, string StrOptName, DateTime DtToSet) {
            DttmSetOptBase(Regkey, StrOptName, DtToSet, new DateTime(1970, 1, 1));
        }
        public static void DttmSetOptBase(RegistryKey Regkey, string StrOptName, DateTime DtToSet, DateTime DtBase) {
            // The seconds are cut toward zero to fit the integer the getter expects: a time 90.7
            // seconds after the base stores 90, so fractions of a second are lost on a round trip.
            TimeSpan Ts = DtToSet - DtBase;
            NSetOpt(Regkey, StrOptName, (int)Ts.TotalSeconds);
        }
        public static bool OLToolbarEnabled() {
            try {
                using (RegistryKey Regkey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office\Outlook\Addins\Syvorix.FolderMasterAddIn")) {
                    if (Regkey != null) {
                        // Only a LoadBehavior of 3 counts as enabled, and a missing key, any other
                        // value, or a value that is not an integer (the cast throws into the empty
                        // catch) gives false.
                        int NLoadBehavior = (int)Regkey.GetValue("LoadBehavior");
                        if (NLoadBehavior == 3) {
                            return true;
                        }
                    }
                }
            } catch {
            }
            return false;
        }
        public static bool EnableOLToolbar(bool BEnable) {
            try {
                using (RegistryKey Regkey = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Office\Outlook\Addins\Syvorix.FolderMasterAddIn")) {
                    if (Regkey != null) {
                        // Writes 3 to enable and 0 to disable, the value OLToolbarEnabled checks
                        // against, and returns false if the key can't be created or written.
                        Regkey.SetValue("LoadBehavior", BEnable ? 3 : 0);
                        return true;
                    }
                }
            } catch {
            }
            return false;
        }
    }

    /// <summary>
    /// Forwards every progress call to each registered observer in the order they were added, so
    /// with no observers the calls do nothing and an observer added twice receives each call twice.
    /// </summary>
    public class ProgobserverHolder : IFolderManagerProgressObserver {
        protected List<IFolderManagerProgressObserver> MListProgobserver;

        public ProgobserverHolder() {
            MListProgobserver = new List<IFolderManagerProgressObserver>();
        }
        public void AddProgobserver(IFolderManagerProgressObserver Progobserver) {
            MListProgobserver.Add(Progobserver);
        }
        public bool RemoveProgobserver(IFolderManagerProgressObserver Progobserver) {
            // Removes only the first matching entry and reports whether one was found.
            return MListProgobserver.Remove(Progobserver);
        }
        public void RemoveAll() {
            MListProgobserver.Clear();
        }
        public int NumProgobservers() {
            return MListProgobserver.Count;
        }
        public void Start(int NumMajor) {
            foreach (IFolderManagerProgressObserver Progobserver in MListProgobserver) {
                Progobserver.Start(NumMajor);
            }
        }
        public void IncMajor(int CUnits) {
            foreach (IFolderManagerProgressObserver Progobserver in MListProgobserver) {
                Progobserver.IncMajor(CUnits);
            }
        }
        public void SetNumMinor(int NumMinor) {
            foreach (IFolderManagerProgressObserver Progobserver in MListProgobserver) {
                Progobserver.SetNumMinor(NumMinor);
            }
        }
        public void IncMinor(int CUnits) {
            foreach (IFolderManagerProgressObserver Progobserver in MListProgobserver) {
                Progobserver.IncMinor(CUnits);
            }
        }
        public void SetPos(int IMajor, int IMinor) {
            foreach (IFolderManagerProgressObserver Progobserver in MListProgobserver) {
                Progobserver.SetPos(IMajor, IMinor);
            }
        }
        // The position is taken from the first observer only.
        public void GetPos(out int IMajor, out int IMinor) {
            // With no observers the position reads as 0, 0.
            IMajor = 0;
            IMinor = 0;
            if (MListProgobserver.Count > 0) {
                MListProgobserver[0].GetPos(out IMajor, out IMinor);
            }
        }
        public void SetText(string StrText) {
            foreach (IFolderManagerProgressObserver Progobserver in MListProgobserver) {
                Progobserver.SetText(StrText);
            }
        }
        public void Done() {
            foreach (IFolderManagerProgressObserver Progobserver in MListProgobserver) {
                Progobserver.Done();
            }
        }
        public void Stop(bool BImmediately) {
            foreach (IFolderManagerProgressObserver Progobserver in MListProgobserver) {
                Progobserver.Stop(BImmediately);
            }
        }
    }

    /// <summary>
    /// Shows the wait cursor and puts back the cursor that was current when On was called, so a
    /// using block restores the cursor on exit.
    /// </summary>
    class WaitCursor : IDisposable {
        protected System.Windows.Forms.Cursor MOrigCursor;

        public WaitCursor() : this(true) { }
        public WaitCursor(bool BOn) {
            // Starting from the default cursor means that Off without a prior On sets the default
            // cursor.
            MOrigCursor = System.Windows.Forms.Cursors.Default;
            if (BOn) {
                On();
            }
        }
        public void On() {
            MOrigCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
        }
        public void Off() {
            System.Windows.Forms.Cursor.Current = MOrigCursor;
        }
        public void Dispose() {
            Off();
        }
    }


}
