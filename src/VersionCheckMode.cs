namespace FolderMasterAddIn
{
    /// <summary>
    /// Says what triggered a version check. Each value names its trigger.
    /// </summary>
    public enum VersionCheckMode
    {
        VcmNormal,  // Normal on-load version checking
        VcmStart,   // Start Menu start
        VcmKey,     // License key entered
        VcmReg      // Registration entered
    }
}
