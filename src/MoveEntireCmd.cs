using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.Outlook;
namespace FolderMasterAddIn {
    // This struct is used to store a pair of old and new IDs after any folder MAPI ID has changed due to a move command.
    // This changed folder ID will then be updated everywhere (undo objects and command values).
    public struct ReplaceIDs {
        /// <summary>
        /// ID to be replaced
        /// </summary>
        public string IdOld;
        /// <summary>
        /// Replacement ID
        /// </summary>
        public string IdNew;
        /// <summary>
        /// Instantiate the replacer object
        /// </summary>
        /// <param name="IdOldT"></param>
        /// <param name="IdNewT"></param>
        public ReplaceIDs(string IdOldT, string IdNewT) { IdOld = IdOldT; IdNew = IdNewT; }
    }
    // This struct is used as a return value for any FoldCmd execution
    public struct FoldCmdErrRet
    {
        /// <summary>
        /// True if the folder command was a success
        /// </summary>
        public bool BSuccess;
        /// <summary>
        /// An error message string in case of unsuccessful execution
        /// </summary>
        public string StrStatus;
        /// <summary>
        /// An exception thrown in unsuccessful execution
        /// </summary>
        public System.Exception Exc;
        /// <summary>
        /// Instantiate this with the success boolean
        /// </summary>
        /// <param name="BSucc"></param>
        public FoldCmdErrRet(bool BSucc) { BSuccess = BSucc; StrStatus = ""; Exc = null; }
    };
    // This class handles moving or copying an entire folder.
    public class MoveEntireCmd : FoldCmdBase, IMAPIFolderWrapObserver {        
        /// <summary>
        /// Holds the pre-move ID even after a successful move; the moved folder's ID goes in
        /// MIdFoldTgtNew, and MIdFoldTgt changes only when UndoCmd moves the folder back.
        /// </summary>
        protected string MIdFoldTgt;            // ID of the to-be-moved folder e.g. abc_folder.
        /// <summary>
        /// Empty or null until DoCmd finishes a copy, or a move whose new parent passes the check.
        /// UndoCmd treats empty as "nothing to undo".
        /// </summary>
        protected string MIdFoldTgtNew;         // ID of the moved folder after the move is completed
        protected string MIdFoldParentFrom;     // ID of the move folder's parent (original parent) e.g. abc.
        protected string MIdStoreFrom;          // ID of the origina store the folder was in
        /// <summary>
        /// ID of the destination parent, which lives in MIdStoreTo.
        /// </summary>
        protected string MIdFoldParentTo;
        protected string MIdStoreTo;            // ID of the destination store
        protected NameSpace MNsMapi;
        protected Foldop MFoldop;
        protected string MNameOrig;
        /// <summary>
        /// Set only when DoCmd is cancelled before any change, so UndoCmd can report success
        /// without touching anything.
        /// </summary>
        protected bool MBCanceled; // have we canceled the command?
        protected CmdProcess MCmdproc;

        /// <summary>
        /// Non-null only while DoCmd or UndoCmd is running, so IntermittentError reports progress
        /// only during a live command.
        /// </summary>
        protected IFolderManagerProgressObserver MProgobserver;

        /// <summary>
        /// Constructor. The parameters specify the folder to move, the source folder, and the 
        /// destination folder. This command's destination folder could be a store. 
        /// </summary>
        /// <param name="Cmdproc">The command processor (CmdProcess) that owns this command</param>
        /// <param name="NsMapi">The Outlook NameSpace (abstraction of a MAPI session)</param>
        /// <param name="IdFoldTgt">The ID of the folder to move/copy</param>
        /// <param name="StrFoldTgtName">The name of the folder to move/copy</param>
        /// <param name="IdFoldParentFrom">The ID of the folder that the folder is being moved from</param>
        /// <param name="IdStoreFrom">The ID of the store the folder is currently in</param>
        /// <param name="IdFoldParentTo">The ID of the folder the folder is being moved to. This folder must 
        /// be in the store with IdStoreTo.</param>
        /// <param name="IdStoreTo">The ID of the store the folder is being moved to</param>
        /// <param name="FoldopToDo">The folder manipulation operation to perform: move or copy</param>
        public MoveEntireCmd(CmdProcess Cmdproc, NameSpace NsMapi, 
            string IdFoldTgt, string StrFoldTgtName, string IdFoldParentFrom, string IdStoreFrom, 
            string IdFoldParentTo, string IdStoreTo, Foldop FoldopToDo) {
            MIdFoldTgt = IdFoldTgt; MIdFoldParentFrom = IdFoldParentFrom; MIdStoreFrom = IdStoreFrom; MIdStoreTo = IdStoreTo;
            MIdFoldParentTo = IdFoldParentTo;
            MNsMapi = NsMapi; MFoldop = FoldopToDo; // folder options (move, copy)   
            MBCanceled = false;
            MNameOrig = StrFoldTgtName;
            // Keeps the name non-null for the error messages; the UndoCmd catch block reads
            // MNameOrig.Length without a null check.
            if (MNameOrig == null) MNameOrig = "";
            MCmdproc = Cmdproc;
        }
        /// <summary>
        /// Returns a description of which command type this object represents: move or copy,
        /// which can be thought of as logical commands.
        /// </summary>
        /// <returns></returns>
        public override FoldCmdType GetFoldCmdType() { return MFoldop == Foldop.FoldopCopy ? FoldCmdType.FctCopy : FoldCmdType.FctMove;}

        /// <summary>
        /// Execute a command. In this case move or copy a folder from one parent folder to another.
        /// Note whether we're doing a move or copy doesn't really matter because we're creating MIdFoldTgtNew
        /// and this is safe whether we move the folder via the MoveTo method, or a copy + delete sequence. The delete 
        /// in the copy case will never occur since we record the MIdFoldTgtNew whether we copy or not.
        /// </summary>
        /// <param name="ListReplids">IDs that need to be replaced for folders. Sometimes the folder 
        /// move operation changes the ID of the folder for some reason, then we need to replace the ID in 
        /// all direct command operands (such as which folder to move or copy), and any undo information objects.
        /// Alternatively, if a preceding command encountered this change, we need to update our ID value. 
        /// This list is a list of where this has happened.</param>
        /// <param name="DictIdsRefresh">Dictionary of folder IDs result of the change in a folder's MAPI ID plus 
        /// an indication that it needs a Folders UI Treeview refresh.</param>
        /// <param name="Progobserver">Progress observer tracking this token</param>
        /// <param name="Checkcancel">A cancel check interface to the Folder manager containing this command.</param>
        /// <returns></returns>
        public override FoldCmdErrRet DoCmd(List<ReplaceIDs> ListReplids, Dictionary<StoreidEid, bool> DictIdsRefresh, 
            IFolderManagerProgressObserver Progobserver, ICheckCancel Checkcancel)
        {
            FoldCmdErrRet errret = new FoldCmdErrRet(false);
            // An empty target ID fails at once, with an empty status and no progress step.
            if (MIdFoldTgt.Length == 0) return errret;
            string strFoldToName = "";

            try {
                // Each path below that finishes the step calls IncMinor(1) once.
                Progobserver.SetNumMinor(1);   // For moving/copying an entire folder, we just have one minor step
                // Applies ID changes made by earlier commands in the batch before any ID is used
                // to look up a folder.
                ReplaceIDs(ListReplids);
                // A folder cannot become its own parent. Delete is excluded, because for it the
                // destination is not a parent.
                if (MIdFoldTgt == MIdFoldParentTo && MIdStoreFrom == MIdStoreTo && MFoldop != Foldop.FoldopDelete) {
                    Progobserver.IncMinor(1);
                    errret.StrStatus = "You cannot " + (MFoldop == Foldop.FoldopCopy ? "copy" : "move") + " a folder onto itself.";
                    errret.StrStatus = FolderManagerUtils.AppendExcepMsg(errret.StrStatus, null);
                    MProgobserver = null;
                    return errret;
                }
                MAPIFolderWrap FoldTgt = new MAPIFolderWrap(MNsMapi.GetFolderFromID(MIdFoldTgt, MIdStoreFrom), MNsMapi, this);
                MAPIFolder foldParentTo = MNsMapi.GetFolderFromID(MIdFoldParentTo, MIdStoreTo);
                // Reloads the current name from the folder itself. Messages use it, and UndoCmd
                // writes it back after moving the folder back.
                MNameOrig = FoldTgt.Mapifold().Name;
                // FoldTgt is now a handle to the folder to move! 
                
                strFoldToName = foldParentTo.Name;

                Progobserver.SetText((MFoldop == Foldop.FoldopCopy ? "Copying " : "Moving ") + "folder '" + MNameOrig + "' to '" + foldParentTo.Name + "'" + (Temp ? " (temp)" : ""));
                
                // Checks for cancel before any folder is changed. MProgobserver is not set yet, so
                // it needs no reset here.
                if (Checkcancel.CheckCancel()) {  
                    MBCanceled = true;
                    return errret;
                }
                   
                // Set just before CopyTo/MoveTo, so IntermittentError callbacks during the
                // operation can update the progress text.
                MProgobserver = Progobserver;
                // Potential issue with copied or moved top-level folder: original still there, even if move fails! Shouldn't happen with type 1 or 2,
                // and can't cut (someone should report a potential Outlook bug to MicroSoft).
                // Workaround if this happens: check if the top folder's parent is still the same, report that paste could not be done, and leave it: since the
                // region has changed, undo will fail!
                if (MFoldop == Foldop.FoldopCopy) {
                    MAPIFolder MapifoldCopied = FoldTgt.CopyTo(foldParentTo);
                    // A copy leaves the original with its ID, so no ReplaceIDs pair is recorded.
                    MIdFoldTgtNew = MapifoldCopied.EntryID;  // new 
                }
                else {
                   // MoveTo may return the folder under a different EntryID than MIdFoldTgt.
                   MAPIFolder MapifoldMoved = FoldTgt.MoveTo(foldParentTo);
                    // This if is a check to make sure the copy/move operation was successful.
                    if (!FolderManagerUtils.CheckFolderParent(MapifoldMoved, MIdFoldParentTo)) {   // It wasn't!
                        Progobserver.IncMinor(1);
                        errret.StrStatus =  "The folder" + ((MNameOrig != null && MNameOrig.Length > 0) ? (" '" + MNameOrig + "'") : "") 
                            + " could not be " + ((MFoldop == Foldop.FoldopCopy) ? "copied" : (MFoldop == Foldop.FoldopDelete) ? "deleted" : "moved") 
                            + ((MFoldop != Foldop.FoldopDelete && strFoldToName.Length > 0) ? (" to destination folder '" + strFoldToName + "'.") : ".") 
                            + " It may be a special folder, or a folder you don't have permission to " 
                            + ((MFoldop == Foldop.FoldopCopy) ? "copy" : (MFoldop == Foldop.FoldopDelete) ? "delete" : "move") + ", or a temporary error.";
                        errret.StrStatus = FolderManagerUtils.AppendExcepMsg(errret.StrStatus, null);
                        MProgobserver = null;
                        return errret;
                    }
                    // Recorded only after the parent check passes, so a failed move leaves nothing
                    // for UndoCmd to reverse.
                    MIdFoldTgtNew = MapifoldMoved.EntryID;  // new 
                    // Later commands and undo objects that still hold the old ID pick up the new
                    // one through ReplaceIDs(list). Example: pair (A, B); a later command with
                    // MIdFoldParentTo A then uses B.
                    if (MIdFoldTgtNew != MIdFoldTgt) ListReplids.Add(new ReplaceIDs(MIdFoldTgt, MIdFoldTgtNew));
                    // We have a bit of a dilemma with folder chains. If we don't update folder chains now, then future undos
                    // will not fail but will leave unsuspecting users with an origin folder different than when this folder manip command was executed.
                    // But we can't update it yet because the changed chain will prevent the undo (executed just above in this function) from working!
                    // The compromise: just refresh a folder's children, but leave AFP_ChainChangedRegions (which influences undoability) where it is.
                    StoreidEid SideidParentFrom = new StoreidEid(MIdStoreFrom, MIdFoldParentFrom);
                    // The old parent lost a child. Temp commands never ask for a tree refresh.
                    if(!Temp) DictIdsRefresh[SideidParentFrom] = true;  // refresh folder for move
                    // Passes the old location, the new parent and the new location, plus the
                    // replacement list.
                    MCmdproc.GetFolderChain().RefreshChains(new StoreidEid(MIdStoreFrom, MIdFoldTgt), new StoreidEid(MIdStoreTo, MIdFoldParentTo), new StoreidEid(MIdStoreTo, MIdFoldTgtNew), ListReplids);
                }
                // The destination parent gains a child for both copy and move, so it is refreshed
                // in either case.
                StoreidEid SideidParentTo = new StoreidEid(MIdStoreTo, MIdFoldParentTo);
                if(!Temp) DictIdsRefresh[SideidParentTo] = true;  // refresh folder for move
                Progobserver.IncMinor(1);
                   
            } catch (System.Exception exc) {
                Progobserver.IncMinor(1);
                errret.StrStatus = "The folder " + ((MNameOrig != null && MNameOrig.Length > 0) ? ("'" + MNameOrig + "' ") : "") + "could not be " + ((MFoldop == Foldop.FoldopCopy) ? "copied" : (MFoldop == Foldop.FoldopDelete) ? "deleted" : "moved") 
                    + ((MFoldop != Foldop.FoldopDelete && strFoldToName.Length > 0) ? (" to destination folder '" + strFoldToName + "'.") : (".")); 
                errret.StrStatus = FolderManagerUtils.AppendExcepMsg(errret.StrStatus, exc);
                // Keeps the exception for the caller as well as its text in StrStatus.
                errret.Exc = exc;
                MProgobserver = null;
                return errret;
            }
            errret.BSuccess = true;
            MProgobserver = null;
            return errret;
        }

        /// <summary>
        /// Undo this command: remove the copy of the folder, or move the folder back to its original parent.
        /// </summary>
        /// <param name="ListReplids">List of old IDs and new replacement IDs</param>
        public override FoldCmdErrRet UndoCmd(List<ReplaceIDs> ListReplids, Dictionary<StoreidEid, bool> DictIdsRefresh, IFolderManagerProgressObserver Progobserver, ICheckCancel Checkcancel)
        {
            FoldCmdErrRet errret = new FoldCmdErrRet(false);
            // A cancelled DoCmd changed nothing, so undo succeeds trivially.
            if (MBCanceled) return new FoldCmdErrRet(true);
            // No new ID means DoCmd never finished a copy or move, so there is nothing to reverse.
            if (MIdFoldTgtNew == null || MIdFoldTgtNew.Length == 0) {
                errret.BSuccess = true;
                return errret;
            }
            MProgobserver = Progobserver;
            Progobserver.SetNumMinor(1);   // Number of minor steps to be done for this operation: undo copy/move
            string strNameFoldParentFrom = "";
            try {
                // Picks up ID changes recorded by other commands since DoCmd, including changes to
                // MIdFoldTgtNew.
                ReplaceIDs(ListReplids);
                // The copy or moved folder is looked up by its new ID in the destination store.
                MAPIFolderWrap FoldTgtNew = new MAPIFolderWrap(MNsMapi.GetFolderFromID(MIdFoldTgtNew, MIdStoreTo), MNsMapi, this);
                MAPIFolder foldParentFrom = MNsMapi.GetFolderFromID(MIdFoldParentFrom, MIdStoreFrom);
                // FoldTgtNew is now a handle to Outlook's representation of the source folder that has been moved. 
                strNameFoldParentFrom = foldParentFrom.Name;
                // Cancel here returns failure with an empty status. Nothing has changed yet, so
                // MIdFoldTgtNew stays set and undo can be tried again.
                if (Checkcancel.CheckCancel()) { MProgobserver = null;  return errret; } // canceled
                if (MFoldop == Foldop.FoldopCopy) { // Copy => delete (no minor step for this update)
                    Progobserver.SetText("Removing copy of folder '" + MNameOrig + "'");
                    
                    // Undoing a copy removes the copy. The original was never touched, so no ID
                    // pair is recorded.
                    FoldTgtNew.Delete(true);
                }
                else {  // Move => move back
                    Progobserver.SetText("Moving folder '" + MNameOrig + "' back to '" + foldParentFrom.Name + "'");
                    MAPIFolder MapifoldMovedBack = FoldTgtNew.MoveTo(foldParentFrom);
                    // This if is a check to make sure the copy/move operation was successful. Note it doesn't check that
                    // the parent folder is what we expect: that's because we could be undoing a folder move + rename 
                    // (in which case the intermediate folder ID == this folder ID, until the 2nd rename undo).
                    if (!FolderManagerUtils.CheckFolderParent(MapifoldMovedBack, MIdFoldParentFrom)) {   // It wasn't!
                        Progobserver.IncMinor(1);
                        errret.StrStatus = "The folder" + ((MNameOrig != null && MNameOrig.Length > 0) ? (" '" + MNameOrig + "'") : "") + " could not be " + ((MFoldop == Foldop.FoldopCopy) ? "copied back" 
                            : ((MFoldop == Foldop.FoldopDelete) ? "deleted" : "moved back")) 
                            + ((MFoldop != Foldop.FoldopDelete && strNameFoldParentFrom.Length > 0) ? (" to destination folder '" + strNameFoldParentFrom + "'.") : ".") 
                            + " It may be a special folder, or a folder you don't have permission to " + ((MFoldop == Foldop.FoldopCopy) ? "copy" : (MFoldop == Foldop.FoldopDelete) ? "delete" : "move") + ", or a temporary error.";
                        errret.StrStatus = FolderManagerUtils.AppendExcepMsg(errret.StrStatus, null);
                        MProgobserver = null;
                        return errret;
                    }
                    // MIdFoldTgt takes the folder's current ID, so a later DoCmd moves the folder
                    // that actually exists.
                    MIdFoldTgt = MapifoldMovedBack.EntryID;
                    // Writes back the name captured in DoCmd, and only when it differs.
                    if (MapifoldMovedBack.Name != MNameOrig) MapifoldMovedBack.Name = MNameOrig; // restore the original name
                    // Records the reverse pair (new to old) when the move back changed the ID
                    // again.
                    if(MIdFoldTgt != MIdFoldTgtNew) ListReplids.Add(new ReplaceIDs(MIdFoldTgtNew, MIdFoldTgt));
                    MCmdproc.GetFolderChain().RefreshChains(new StoreidEid(MIdStoreTo, MIdFoldTgtNew), 
                        new StoreidEid(MIdStoreFrom, MIdFoldParentFrom), new StoreidEid(MIdStoreFrom, MIdFoldTgt), ListReplids);
                    StoreidEid SideidParentFrom = new StoreidEid(MIdStoreFrom, MIdFoldParentFrom);
                    if(!Temp) DictIdsRefresh[SideidParentFrom] = true;  // refresh folder for move
                }
                // The destination parent loses the copy or the moved folder, so it is refreshed in
                // both cases.
                StoreidEid SideidParentTo = new StoreidEid(MIdStoreTo, MIdFoldParentTo);
                if(!Temp) DictIdsRefresh[SideidParentTo] = true;  // refresh folder for move
                Progobserver.IncMinor(1);

            } catch (System.Exception exc) {
                Progobserver.IncMinor(1);
                // Relies on MNameOrig being non-null, which the constructor guarantees unless
                // DoCmd replaced it.
                if (MFoldop == Foldop.FoldopCopy) errret.StrStatus = "The copy of the folder" + ((MNameOrig.Length > 0) ? (" '" + MNameOrig + "'") : "") + " could not be removed.";
                else errret.StrStatus = "The folder" + ((MNameOrig.Length > 0) ? (" '" + MNameOrig + "'") : "") + " could not be " 
                    + ((MFoldop == Foldop.FoldopDelete) ? "undeleted" : "moved") + ((strNameFoldParentFrom.Length > 0) ? (" back to folder '" + strNameFoldParentFrom + "'.") : ".");
                errret.StrStatus = FolderManagerUtils.AppendExcepMsg(errret.StrStatus, exc);
                errret.Exc = exc;
                MProgobserver = null;
                return errret;
            }
            errret.BSuccess = true;
            MProgobserver = null;
            return errret;
        }
        /// <summary>
        /// Update this command's original entry ID values, in the event some operation 
        /// has changed some IDs.
        /// </summary>
        /// <param name="IdOld">ID to be replaced</param>
        /// <param name="IdNew">ID to replace the old ID with</param>
        public override void ReplaceIDs(string IdOld, string IdNew) {
            // Do nothing for this class
        }
        /// <summary>
        /// Update this command's original entry ID values, in the event some operation 
        /// has changed some IDs.
        /// </summary>
        /// <param name="ListReplids">List of old IDs and new replacement IDs</param>
        public override void ReplaceIDs(List<ReplaceIDs> ListReplids) {
            // Pairs are applied in list order, so chained changes follow through. Example: with
            // MIdFoldTgt A and pairs (A, B), (B, C), the result is C. Store IDs are never
            // replaced.
            foreach (ReplaceIDs Replid in ListReplids) {
                if (Replid.IdOld == MIdFoldParentTo) MIdFoldParentTo = Replid.IdNew;
                if(Replid.IdOld == MIdFoldParentFrom) MIdFoldParentFrom = Replid.IdNew;
                if(Replid.IdOld == MIdFoldTgt) MIdFoldTgt = Replid.IdNew;
                if(Replid.IdOld == MIdFoldTgtNew) MIdFoldTgtNew = Replid.IdNew;
            }
        }
        // Return the undo folder manip corresponding to this folder manip (where it's doable: only one for FoldopMove).
        // Using undo objects that we know are doable makes Undo code a lot cleaner than trying to anticipate and analyze undo failures
        // (for unknown reasons) as they happen at undo time.
         // Returns an object or derived type from IFoldCmd.
        public override IFoldCmd GetUndoFoldcmd() {
            // Only a move has a reverse command; asking for one from a copy or delete throws.
            if (MFoldop != Foldop.FoldopMove) throw new System.Exception("Can't generate undo for anything other than move.");
            // Swaps the from/to parent and store. It passes the pre-move target ID and relies on
            // ReplaceIDs at the start of that command's DoCmd to map it to the moved ID, when the
            // list it gets holds the pair recorded in DoCmd.
            IFoldCmd ret = new MoveEntireCmd(MCmdproc, MNsMapi, MIdFoldTgt, MNameOrig, MIdFoldParentTo, MIdStoreTo, MIdFoldParentFrom, MIdStoreFrom, Foldop.FoldopMove);
            // The reverse command inherits Temp, so it also skips tree refreshes.
            ret.Temp = Temp;
            return ret;
        }
        // Returns the name of the folder to be moved or copied or deleted. This is a little harder to find when it has severla moves pending start
        // and end. Do a quick hack to find one as a single folder.
        public string GetFoldName() { 
            return MNameOrig;
        }
        // The folder as currently generates an error, possibly because we're using caching Exchange mode. Explain this at some level to the 
        // user as soon as we get the error.
        public void IntermittentError(COMException Comexc)
        {
            // Only updates the text; it has no effect outside a running DoCmd or UndoCmd.
            if (MProgobserver != null) MProgobserver.SetText("Waiting for Outlook to synchronize (Cached Exchange mode)...");
        }
    }
}
