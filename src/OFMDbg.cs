/*
 * Appends timestamped lines to one log file through a single shared instance created by Init. Log
 * writes nothing until Init has run. It reads the current level from the stored Logging option on
 * every call, so a message is written only when that level is at or above the message's level.
 * LogException turns an exception into one such message at the debug level.
 */
using System;
using System.IO;

namespace FolderMasterAddIn {
    // Debug-level class for log-writing
    public class OFMDbg {
        public enum LogLevel {LoglevNormal = 1, LoglevInfo, LoglevDbg};
        public const OFMDbg.LogLevel LoglevDef = LogLevel.LoglevDbg;

        protected string MStrLogFilePath;
        protected static OFMDbg SOfmdbg;
        private OFMDbg(string StrLogFileDir) {
            MStrLogFilePath = StrLogFileDir;
            // A directory such as C:\logs becomes C:\logs\pfm.log, while an empty directory leaves
            // just pfm.log, a path relative to the current directory.
            if (MStrLogFilePath.Length > 0 && !MStrLogFilePath.EndsWith(@"\")) {
                MStrLogFilePath += @"\";
            }
            MStrLogFilePath += "pfm.log";
            SOfmdbg = this;
        }
        public static void Init(string StrLogFileDir, string StrVer) {
            // Later calls keep the first instance and write no new header.
            if (SOfmdbg != null) {
                return;
            }
            SOfmdbg = new OFMDbg(StrLogFileDir);
            OFMDbg.Log(LogLevel.LoglevDbg, "\r\n\r\n------------------------");
            OFMDbg.Log(LogLevel.LoglevDbg, "---- Process ID: " 
                + System.Diagnostics.Process.GetCurrentProcess().Id + ", Ver: " + StrVer);
            OFMDbg.Log(LogLevel.LoglevDbg, System.Environment.OSVersion.ToString());
        }
        public string LogFilePath() {
            return MStrLogFilePath;
        }
        public static OFMDbg GetOfmdbg() {
            return SOfmdbg;
        }
        public static LogLevel LogLevelCur() {
            return (OFMDbg.LogLevel)Settings.NGetOptDefault("Logging", (int)LoglevDef); 
        }
        public static void Log(LogLevel Loglev, string StrLog) {
            try {
                OFMDbg Ofmdbg = GetOfmdbg();
                // With the default level of LoglevDbg every message is written, and a stored
                // Logging value of 1 writes only LoglevNormal messages.
                if (Ofmdbg != null && LogLevelCur() >= Loglev) {
                    // The file is opened in append mode and closed again for each line, and any
                    // failure, such as a bad path, is swallowed by the empty catch.
                    using (StreamWriter OutfileDebug = new StreamWriter(Ofmdbg.LogFilePath(), true)) {
                        OutfileDebug.WriteLine(DateTime.Now.ToString("G") + " " + StrLog);
                    }
                }
            } catch { };
        }
        public static void LogException(Exception e, string StrExtra) {
            OFMDbg.Log(LogLevel.LoglevDbg, StrExtra
                + ((StrExtra.Length > 0) ? "\r\n" : "") + "Code: " + 
                (e is System.Runtime.InteropServices.COMException 
                    ? "0x" + ((System.Runtime.InteropServices.COMException)e).ErrorCode.ToString("x") : "")
                  + ", Message: " + ((e != null) ? e.Message : "<none>")
                  + ", Stack: " + ((e != null) ? e.StackTrace : "<none>"));
        }
    }
}
