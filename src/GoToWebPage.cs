/*
 * Enum of six named web page targets, GtwHome through GtwGmailInst.
 */
namespace FolderMasterAddIn
{
    public enum GoToWebPage
    {
        GtwHome,
        GtwOFM,
        GtwOFMReg,
        GtwSupport,
        GtwForum,
        GtwGmailInst
    }
}
