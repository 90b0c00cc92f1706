/*
 * Plans, runs and undoes folder move, copy and delete operations on an Outlook folder tree shown
 * in a TreeView. MoveCopySelectedFolders walks the tree depth first and hands each node, together
 * with this object, to a NodeCmdAdder. The public AddTo methods and GetNextIdCmd are how commands
 * and the folder names for the confirmation prompts get collected. The commands then run in list
 * order through ExecuteCmds, which reports to the shared ProgobserverHolder, polls ICheckCancel
 * after each command and gathers IDs to refresh in the tree. The command list is kept afterwards,
 * so ExecuteCmdsAndRefreshWithProgress(false) can undo it in reverse order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;

namespace FolderMasterAddIn
{
    /// <summary>
    /// Observer with a single callback that receives a COMException.
    /// </summary>
    public interface IMAPIFolderWrapObserver
    {
        void IntermittentError(System.Runtime.InteropServices.COMException Comexc);
    }

    /// <summary>
    /// Kind that each IFoldCmd reports through GetFoldCmdType; DoesListContainMoveOperations looks
    /// for FctMove.
    /// </summary>
    public enum FoldCmdType
    {
        FctUndefined,
        FctMove,
        FctCopy,
        FctDelete
    }

    /// <summary>
    /// Operation requested for the whole selection; FoldopDelete with no destination targets the
    /// default Deleted Items folder.
    /// </summary>
    public enum Foldop
    {
        FoldopCopy,
        FoldopMove,
        FoldopDelete
    }

    /// <summary>
    /// Cancel flag polled between tree nodes and after each executed command; ClearCancel runs at
    /// the start of MoveCopySelectedFolders so an earlier cancel does not stop a new run.
    /// </summary>
    public interface ICheckCancel
    {
        bool CheckCancel();
        void ClearCancel();
    }

    public class CmdProcess
    {
        /// <summary>
        /// Passed down the recursion so the Deleted Items lookup is done only once along each path;
        /// Unknown means it has not been resolved yet.
        /// </summary>
        public enum InDeletedItemsState
        {
            In,
            NotIn,
            Unknown
        }

        protected OFMApp MOfmapp;
        /// <summary>
        /// Commands in execution order; kept after a run so undo can walk it backwards, and trimmed
        /// or cleared after a cancel.
        /// </summary>
        protected List<IFoldCmd> MListFoldcmd;
        /// <summary>
        /// Set when DoCmds stops early; UndoCmds then clears the list after undoing, so no second
        /// undo is offered.
        /// </summary>
        protected bool MBLastOperationWasCanceled;
        protected ProgobserverHolder MProgobsholder;
        protected TreeView MTreeviewFolders;

        /// <summary>
        /// Next value that GetNextIdCmd hands out; it is reset to 1 for each operation, so an
        /// IdCmdDependent of 0 never matches a real command.
        /// </summary>
        protected int MIdCmdNext;
        protected ICheckCancel MCheckcancel;
        /// <summary>
        /// Entry ID and store ID of the destination; for a delete without a destination, both hold
        /// the IDs of the default Deleted Items folder.
        /// </summary>
        protected string MIdDestOrig;
        protected string MIdStoreDest;
        protected Foldop MFoldopToDo;
        /// <summary>
        /// Folder names for the confirmation prompts, recreated for each operation in
        /// MoveCopySelectedFolders.
        /// </summary>
        protected List<string> MListFoldsInDeletedItems;
        protected List<string> MListFoldsNoSub;
        protected List<string> MListFoldsMoved;
        protected List<string> MListSpecialFoldsChecked;
        /// <summary>
        /// Temporary commands collected while planning; UndoTempCmds appends their undo commands to
        /// MListFoldcmd and empties this list.
        /// </summary>
        protected List<IFoldCmd> MListFoldcmdTemp;
        /// <summary>
        /// Tree depth down to which minor progress is counted; set to 2, the same depth used for
        /// the NumNodes total given to SetNumMinor.
        /// </summary>
        protected int MCLevelsToNotify;

        protected FolderChain MFoldchain;
        /// <summary>
        /// Cached Deleted Items identity; see SideidDeletedItems.
        /// </summary>
        protected StoreidEid MSideidDeletedItems;

        /// <summary>
        /// Must run before any other method: it creates the command lists and the FolderChain,
        /// which is given this instance.
        /// </summary>
        public void Init(OFMApp Ofmapp,
                         ProgobserverHolder Progobsholder,
                         TreeView Treeview,
                         ICheckCancel Checkcancel)
        {
            MProgobsholder = Progobsholder;
            MTreeviewFolders = Treeview;
            MOfmapp = Ofmapp;
            MCheckcancel = Checkcancel;
            MListFoldcmd = new List<IFoldCmd>(32); //Assume some reasonable number
            MListFoldcmdTemp = new List<IFoldCmd>(32);
            MFoldchain = new FolderChain(this);

            MSideidDeletedItems = null;
        }

        /// <summary>
        /// Returns false when there is no MAPI namespace, a move or copy has no destination,
        /// planning fails or is canceled, or the user declines a confirmation; any exception is
        /// caught, shown in a message box and also returns false.
        /// </summary>
        public bool MoveCopySelectedFolders(Foldop FoldopToDo,
                                            Microsoft.Office.Interop.Outlook.MAPIFolder MapifoldDest)
        {
            bool bSuccess = true;

            try
            {
                // Clearing here discards the previous operation's commands that were kept for
                // undo.
                MListFoldcmd.Clear();
                MFoldchain.Reset();
                MCheckcancel.ClearCancel();

                MBLastOperationWasCanceled = false;

                if (NsMapi() == null)
                {
                    return false;
                }

                if (MapifoldDest == null &&
                    FoldopToDo != Foldop.FoldopDelete)
                {
                    return false;
                }

                MIdDestOrig = MapifoldDest == null ? null : MapifoldDest.EntryID;
                MIdStoreDest = MapifoldDest == null ? null : MapifoldDest.StoreID;

                MFoldopToDo = FoldopToDo;

                // Minor progress total counted to depth 2, the same depth MCLevelsToNotify is set
                // to below.
                int NumNodes = FolderManagerUtils.CountNodes(MTreeviewFolders.Nodes, 2);

                MIdCmdNext = 1;

                MListFoldsInDeletedItems = new List<string>();
                MListFoldsNoSub = new List<string>();
                MListFoldsMoved = new List<string>();
                MListSpecialFoldsChecked = new List<string>();

                // If this is a delete and MAPIFolderDest is null ...
                if (MIdDestOrig == null && MFoldopToDo == Foldop.FoldopDelete)
                {
                    // ... get the IDs for Deleted Items
                    Microsoft.Office.Interop.Outlook.MAPIFolder MapifoldDI =
                        NsMapi().GetDefaultFolder(
                            Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderDeletedItems);

                    MIdDestOrig = MapifoldDI.EntryID;
                    MIdStoreDest = MapifoldDI.StoreID;
                }

                MCLevelsToNotify = 2;
                // Planning starts at level 0, with the destination as the parent target and the
                // Deleted Items state unresolved.
                if (!AddMoveCopyFolderCmds(MTreeviewFolders.Nodes, new StoreidEid(MIdStoreDest, MIdDestOrig), InDeletedItemsState.Unknown, 0))
                {
                    // A failed or canceled plan discards every command collected so far, so none
                    // of them runs.
                    MListFoldcmd.Clear();
                    return false;    // Not even any of the contained operations will be done
                }

                // The undo commands for the temporary commands are appended after all planned
                // commands, so they run last.
                UndoTempCmds();


                // Check for (and prompt if there are) special folders 
                // within the selection
                if (MFoldopToDo != Foldop.FoldopCopy &&
                    MListSpecialFoldsChecked.Count > 0 &&
                    !MOfmapp.ConfirmNoSpecialFolds(MListSpecialFoldsChecked, MFoldopToDo))
                {
                    MProgobsholder.SetText("Canceled...");
                    MProgobsholder.Stop(false);
                    return false;
                }

                // Check for (and prompt if there are) folders not 
                // including subfolders
                if (!MOfmapp.ConfirmFolders(MListFoldsInDeletedItems,
                                             MListFoldsNoSub,
                                             MListFoldsMoved,
                                             FoldopToDo, MapifoldDest))
                {
                    MProgobsholder.SetText("Canceled...");
                    MProgobsholder.Stop(false);
                    return false;
                }

                CreateAndRegisterProgBar();

                int ICmdCount = MListFoldcmd.Count;
                // The head start is a third of the command count, rounded up. With 7 commands it
                // is (7+2)/3 = 3, giving 7 + 3 + 1 = 11 major units; the extra unit is the refresh
                // step in ExecuteCmdsAndRefresh, and the bar starts at 3 of 11.
                int ICmdHeadStart = (MListFoldcmd.Count + 2) / 3;
                int NumEntities = ICmdCount + ICmdHeadStart + 1;
                /* Update the status bar to show the number of items to process */
                MProgobsholder.Start(NumEntities);
                MProgobsholder.SetNumMinor(NumNodes);

                // Do the 1st 3rd of the work, with the confirmations above implying consent for the 3rd
                MProgobsholder.SetPos(ICmdHeadStart, 0);

                bSuccess = ExecuteCmdsAndRefresh(true);
                if (bSuccess)
                {
                    MProgobsholder.Done();
                    MProgobsholder.SetText("Done!");
                }
                else
                {
                    MProgobsholder.SetText("Canceled...");
                }
                MProgobsholder.Stop(false);

                if (!bSuccess)
                {
                    MessageBox.Show(
                        "The operation was canceled. However, it may already have been partially completed.\r\n\r\nYou can click Undo on the main window to attempt to restore to the previous state.",
                        "Operation Canceled");
                }
            }


            catch (Exception Exc)
            {
                string StrMsg = "Sorry, an error occurred during the operation.";
                // Messages containing RPC get advice about restarting instead of the generic text.
                if (Exc.Message.Contains("RPC"))
                {
                    StrMsg += "\r\n\r\nIf you have shut down Outlook, try to restart Syvorix Folder Master.";
                }
                else
                {
                    StrMsg += "  Please try again and/or contact Syvorix customer support.";
                }
                StrMsg += "\r\n\r\nError: " + Exc.Message;

                MessageBox.Show(StrMsg, "Error");
                bSuccess = false;
            }

            return bSuccess;
        }

        public void CreateAndRegisterProgBar()
        {
            MOfmapp.CreateAndRegisterProgBar();
        }

        /// <summary>
        /// Visits every node in NodesT, checked or not, recursing into children before handing the
        /// node to a NodeCmdAdder. A cancel returns false at once. A failure in one node or subtree
        /// only sets the result to false, and the walk goes on so the remaining folders are still
        /// planned.
        /// </summary>
        public bool AddMoveCopyFolderCmds(TreeNodeCollection NodesT,
                                          StoreidEid SideidDest,
                                          InDeletedItemsState Idis,
                                          int ILevelCur)
        {
            bool bSuccess = true;

            foreach (TreeNode Node in NodesT)
            {
                // Copied so that a state resolved for this node affects only its own subtree, not
                // its siblings.
                InDeletedItemsState IdisCur = Idis;

                if (MCheckcancel.CheckCancel())
                {
                    return false;
                }

                // Whether checked or not, there's no need to process or
                // notify progress for "always included" folders, like Inbox
                UncheckSpecialFolderForMoveDelete(Node);

                // A checked node's own ID becomes the destination for its children; unchecked
                // nodes pass the inherited destination through. The node itself is always
                // processed with the inherited SideidDest.
                StoreidEid SideidNewDest = Node.Checked ?
                    (Node.Tag as NodeInfo).StoreidEid() :
                    SideidDest;

                // The Deleted Items state is resolved only for nodes with children; leaf nodes
                // receive it as inherited, which may still be Unknown.
                if (Node.Nodes.Count > 0)
                {
                    // Before evaluating subfolders, see if folder is in Deleted Items
                    if (IdisCur == InDeletedItemsState.Unknown)
                    {
                        // Resolved from the node's parent folder in Outlook; the result is then
                        // inherited by the whole subtree.
                        IdisCur = IsNodeInDeletedItems(Node) ?
                            InDeletedItemsState.In :
                            InDeletedItemsState.NotIn;
                    }
                    else if (IdisCur == InDeletedItemsState.NotIn)
                    {
                        // A NotIn state becomes In when this node is Deleted Items itself, both
                        // for the node and for everything below it.
                        if ((Node.Tag as NodeInfo).StoreidEid().Equals(SideidDeletedItems()))
                        {
                            IdisCur = InDeletedItemsState.In;
                        }
                    }

                    if (!AddMoveCopyFolderCmds(Node.Nodes, SideidNewDest, IdisCur, ILevelCur + 1))
                    {
                        bSuccess = false;
                    }
                }

                // We want to process the parent folder after all the children
                NodeCmdAdder Nodecmdadder =
                    new NodeCmdAdder(Node,
                    this,
                    MOfmapp,
                    IdisCur,
                    ILevelCur,
                    SideidDest);

                if (!Nodecmdadder.Process())
                {
                    bSuccess = false;
                }
            }

            return bSuccess;
        }

        /// <summary>
        /// Runs the kept command list forward (BDo true) or backward as an undo, with its own
        /// progress bar: one major unit per command plus one for the refresh. An empty list returns
        /// false without showing progress.
        /// </summary>
        public bool ExecuteCmdsAndRefreshWithProgress(bool BDo)
        {
            if (MListFoldcmd.Count == 0)
            {
                return false;
            }

            bool bSuccess = true;

            CreateAndRegisterProgBar();
            // One major unit per command, plus one for the refresh.
            MProgobsholder.Start(MListFoldcmd.Count + 1);

            bSuccess = ExecuteCmdsAndRefresh(BDo);
            if (bSuccess)
            {
                MProgobsholder.Done();
                MProgobsholder.SetText("Done!");
            }
            else
            {
                MProgobsholder.SetText("Canceled...");
            }
            MProgobsholder.Stop(false);

            return bSuccess;
        }

        /// <summary>
        /// The refresh runs even after a cancel or partial failure, using the IDs gathered by the
        /// commands that did run; an exception from either step is shown and returns false.
        /// </summary>
        protected bool ExecuteCmdsAndRefresh(bool BDo)
        {
            bool bSuccess = false;

            try
            {
                Dictionary<StoreidEid, bool> DictIdsRefresh = new Dictionary<StoreidEid, bool>();

                bSuccess = ExecuteCmds(BDo, DictIdsRefresh);

                MProgobsholder.SetText("Refreshing folder list...");
                // The second argument is true for every operation except delete.
                MOfmapp.GetNodesManager().RefreshNodes(DictIdsRefresh,
                                                       FoldopToDo() != Foldop.FoldopDelete,
                                                       MProgobsholder);

                MProgobsholder.IncMajor(1);
            }
            catch (System.Exception exc)
            {
                MessageBox.Show("An error occurred during processing: " + exc.Message, "Error");
                bSuccess = false;
            }


            return bSuccess;
        }

        /// <summary>
        /// Brackets the run with SetProcessing. Failures that the user chose neither to retry nor
        /// to cancel are listed together in one message after the run.
        /// </summary>
        protected bool ExecuteCmds(bool BDo, Dictionary<StoreidEid, bool> DictIdsRefresh)
        {
            bool bSuccess = false;

            // Getting nodes from Windows Forms is not thread safe, so
            // disable the ability to do this during the processing.
            MOfmapp.GetNodesManager().SetProcessing(true);

            // Do the commands
            List<FoldCmdErrRet> ListFcerFailed;
            if (BDo)
            {
                bSuccess = DoCmds(DictIdsRefresh, out ListFcerFailed);
            }
            else
            {
                bSuccess = UndoCmds(DictIdsRefresh, out ListFcerFailed);
            }
            // Receives the list size after DoCmds may have trimmed it.
            MOfmapp.OnExecuteCmds(BDo, MListFoldcmd.Count);

            MOfmapp.GetNodesManager().SetProcessing(false);

            // Report problems, if any
            if (ListFcerFailed.Count > 0)
            {
                MOfmapp.BringOnTop();
                string StrMsg = "";
                foreach (FoldCmdErrRet Fcer in ListFcerFailed)
                {
                    StrMsg = StrMsg + Fcer.StrStatus + "\n";
                }
                MessageBox.Show("The following " + (ListFcerFailed.Count == 1 ? "error " : "errors ") +
                                "occured:\n" + StrMsg, "Errors Encountered");
            }

            return bSuccess;
        }

        /// <summary>
        /// Runs commands in list order. A command with a nonzero IdCmdDependent runs only if the
        /// command with that IdCmd has Succeeded. If that command failed or is not in the list,
        /// this command is skipped with no progress increment.
        /// </summary>
        protected bool DoCmds(Dictionary<StoreidEid, bool> DictIdsRefresh, out List<FoldCmdErrRet> ListFcerFailed)
        {
            bool bSuccess = true;
            List<ReplaceIDs> ListReplids = new List<ReplaceIDs>();
            ListFcerFailed = new List<FoldCmdErrRet>();

            int ICmdMax = MListFoldcmd.Count;
            int ICmd = 0;
            int ICmdRetryMax = 0;
            for (; ICmd < ICmdMax; ICmd++)
            {

                bool bOkToProceed = true;     // So there can be retries inside the loop
                if (MListFoldcmd[ICmd].IdCmdDependent > 0)  // Anything dependent?
                {
                    bOkToProceed = false;
                    foreach (IFoldCmd Foldcmd in MListFoldcmd)
                    {
                        if (Foldcmd.IdCmd == MListFoldcmd[ICmd].IdCmdDependent)
                        {
                            bOkToProceed = Foldcmd.Succeeded();
                            break;
                        }
                    }
                }

                if (bOkToProceed)
                {
                    FoldCmdErrRet FcerCur = MListFoldcmd[ICmd].DoCmd(ListReplids,
                                                                     DictIdsRefresh,
                                                                     MProgobsholder,
                                                                     MCheckcancel);

                    if (!FcerCur.BSuccess)
                    {
                        bool BForceRetry = false;
                        // Allow only one extra retries per command. This prevents infinite loops
                        // that could occur if the handling somehow affects other commands that
                        // have already been tried.  This can be the case with a copy with sub
                        // folders since MAPI prevents specific copies within the subtree.
                        if (ICmdRetryMax < ICmd)
                        {
                            // ICmdRetryMax is the highest index that has already had a silent
                            // retry, starting from 0. If index 3 is the first to fail, it gets one
                            // silent retry; if it fails again it is no longer silent, and the user
                            // is asked.
                            ICmdRetryMax = ICmd;
                            BForceRetry = true;
                        }
                        // Yes repeats this command, Cancel stops the loop, and anything else
                        // records the failure and moves on.
                        DialogResult DlgrRetry = HandleSpecialErrors(FcerCur, MListFoldcmd[ICmd], BForceRetry);
                        if (DlgrRetry == DialogResult.Yes)
                        {
                            // The loop's ICmd++ brings the index back to this same command.
                            ICmd--; // Try again
                            continue;
                        }
                        else if (DlgrRetry == DialogResult.Cancel)
                        {
                            bSuccess = false;
                            break;
                        }
                        else
                        {
                            ListFcerFailed.Add(FcerCur);
                        }
                    }

                    // Checked after every executed command, including failed ones, before that
                    // command's progress step.
                    if (MCheckcancel.CheckCancel())
                    {
                        bSuccess = false;
                        break;
                    }
                    MProgobsholder.IncMajor(1);
                }
            }

            // After an early break, ICmd is the command where the loop stopped, and later commands
            // never ran. They are removed so an undo covers only attempted ones: with 10 commands
            // and a break at index 4, indices 5 to 9 are removed.
            if (ICmd < ICmdMax - 1)
            {
                MListFoldcmd.RemoveRange(ICmd + 1, ICmdMax - (ICmd + 1));

                MBLastOperationWasCanceled = true;
            }

            // Every remaining command receives the ID replacements collected during the run.
            for (ICmd = 0; ICmd < MListFoldcmd.Count; ICmd++)
            {
                MListFoldcmd[ICmd].ReplaceIDs(ListReplids);
            }

            return bSuccess;
        }

        /// <summary>
        /// Undoes commands from last to first, skipping temporary commands when the operation was a
        /// copy. After a cancel here, or a canceled DoCmds earlier, the list is cleared.
        /// </summary>
        protected bool UndoCmds(Dictionary<StoreidEid, bool> DictIdsRefresh, out List<FoldCmdErrRet> ListFcerFailed)
        {
            bool bSuccess = true;
            List<ReplaceIDs> ListReplids = new List<ReplaceIDs>();
            ListFcerFailed = new List<FoldCmdErrRet>();

            int ICmdMax = MListFoldcmd.Count;
            // Mirrors the DoCmds retry rule going downward: ICmdRetryMax starts at the count, so
            // the first failing index gets one silent retry, and after that only lower indices can
            // get another.
            int ICmdRetryMax = ICmdMax;

            for (int ICmd = ICmdMax - 1; ICmd >= 0; ICmd--)
            {
                if (MFoldopToDo != Foldop.FoldopCopy || !MListFoldcmd[ICmd].Temp)
                {
                    FoldCmdErrRet FcerCur = MListFoldcmd[ICmd].UndoCmd(ListReplids,
                                                                       DictIdsRefresh,
                                                                       MProgobsholder,
                                                                       MCheckcancel);

                    if (!FcerCur.BSuccess)
                    {
                        bool BForceRetry = false;
                        // Allow only one extra retries per command. This prevents infinite loops
                        // that could occur if the handling somehow affects other commands that
                        // have already been tried.  This can be the case with a copy with sub
                        // folders since MAPI prevents specific copies within the subtree.
                        if (ICmdRetryMax > ICmd)
                        {
                            ICmdRetryMax = ICmd;
                            BForceRetry = true;
                        }
                        DialogResult DlgrRetry = HandleSpecialErrors(FcerCur, MListFoldcmd[ICmd], BForceRetry);
                        if (DlgrRetry == DialogResult.Yes)
                        {
                            // The loop's ICmd-- brings the index back to this same command.
                            ICmd++; // Try again
                            continue;
                        }
                        else if (DlgrRetry == DialogResult.Cancel)
                        {
                            bSuccess = false;
                            break;
                        }
                        else
                        {
                            ListFcerFailed.Add(FcerCur);
                        }
                    }

                    if (MCheckcancel.CheckCancel())
                    {
                        bSuccess = false;
                        break;
                    }
                    MProgobsholder.IncMajor(1);
                }
            }

            // Replacements are applied to the whole list, including commands that were skipped or
            // never reached.
            for (int ICmd = 0; ICmd < ICmdMax; ICmd++)
            {
                MListFoldcmd[ICmd].ReplaceIDs(ListReplids);
            }

            if (!bSuccess ||
                MBLastOperationWasCanceled)
            {
                /* If they don't want to undo anything, then reset */
                MListFoldcmd.Clear();
            }

            return bSuccess;
        }

        /// <summary>
        /// With MCLevelsToNotify 2, a level 0 node adds CountNodes(children, 1) plus one for
        /// itself, a level 1 node adds 1, and deeper nodes add nothing.
        /// </summary>
        public void IncProgressForSubtree(TreeNode NodeT, int ILevelCur)
        {
            // Count up the node as well, based on the assumption that the
            // node was just processed in such a way as to trigger this call
            int IUnit = 1;
            if (ILevelCur < MCLevelsToNotify - 1)
            {
                IUnit = FolderManagerUtils.CountNodes(NodeT.Nodes, MCLevelsToNotify - 1 - ILevelCur) + 1;
            }
            if (ILevelCur < MCLevelsToNotify)
            {
                MProgobsholder.IncMinor(IUnit);
            }
        }

        /// <summary>
        /// Compares the folder's current parent in Outlook with the parent node in the tree; on a
        /// mismatch, the node's text is recorded for the moved-folders prompt and true is returned.
        /// Requires NodeT to have a parent node. An unresolvable folder, or one without a folder
        /// parent, returns false.
        /// </summary>
        public bool CheckFoldersChanged(TreeNode NodeT)
        {
            Microsoft.Office.Interop.Outlook.MAPIFolder Mapifold = (NodeT.Tag as NodeInfo).MAPIFolder(NsMapi());
            if (Mapifold == null)
            {
                return false;
            }

            Microsoft.Office.Interop.Outlook.MAPIFolder MapifoldParent =
                Mapifold.Parent as Microsoft.Office.Interop.Outlook.MAPIFolder;

            if (MapifoldParent != null &&
                !(NodeT.Parent.Tag as NodeInfo).StoreidEid().Equals(
                    new StoreidEid(MapifoldParent.StoreID, MapifoldParent.EntryID)))
            {
                MListFoldsMoved.Add(NodeT.Text);
                return true;
            }
            return false;
        }

        protected void UndoTempCmds()
        {
            // Undo the temp commands, and later redo them
            for (int ICmd = MListFoldcmdTemp.Count - 1; ICmd >= 0; ICmd--)
            {
                // Walking backwards yields the undo commands in the reverse order of the temporary
                // ones.
                AddToListFoldcmd(MListFoldcmdTemp[ICmd].GetUndoFoldcmd());
            }

            MListFoldcmdTemp.Clear();
        }

        public void AddToListFoldsInDeletedItems(string StrFold)
        {
            MListFoldsInDeletedItems.Add(StrFold);
        }

        /// <summary>
        /// Duplicate names are ignored here, unlike in the other name lists.
        /// </summary>
        public void AddToListFoldsNoSub(string StrFold)
        {
            for (int ISearch = 0; ISearch < MListFoldsNoSub.Count; ISearch++)
            {
                if (MListFoldsNoSub[ISearch] == StrFold)
                {
                    return;
                }
            }
            MListFoldsNoSub.Add(StrFold);
        }

        public void AddToListSpecialFoldsChecked(string StrFold)
        {
            MListSpecialFoldsChecked.Add(StrFold);
        }

        public void AddToListFoldcmd(IFoldCmd FoldcmdToAdd)
        {
            MListFoldcmd.Add(FoldcmdToAdd);
        }

        public void AddToListFoldcmdTemp(IFoldCmd FoldcmdTemp)
        {
            MListFoldcmdTemp.Add(FoldcmdTemp);
        }

        public Microsoft.Office.Interop.Outlook.NameSpace NsMapi()
        {
            return MOfmapp.NsMapi();
        }

        public Foldop FoldopToDo()
        {
            return MFoldopToDo;
        }

        public string GetNewTempID()
        {
            return MOfmapp.GetNewTempID();
        }

        public int CLevelsToNotify()
        {
            return MCLevelsToNotify;
        }

        public ProgobserverHolder Progobsholder()
        {
            return MProgobsholder;
        }

        public string IdDestOrig()
        {
            return MIdDestOrig;
        }

        public string IdStoreDest()
        {
            return MIdStoreDest;
        }

        public StoreidEid StoreidEidDest()
        {
            return new StoreidEid(IdStoreDest(), IdDestOrig());
        }

        /// <summary>
        /// Post-increment, so the first ID after MoveCopySelectedFolders is 1.
        /// </summary>
        public int GetNextIdCmd()
        {
            return MIdCmdNext++;
        }

        /// <summary>
        /// Looks at the folder's parent, not the folder itself. A folder that can't be resolved, or
        /// has no folder parent, counts as not in Deleted Items.
        /// </summary>
        public bool IsNodeInDeletedItems(TreeNode Node)
        {
            Microsoft.Office.Interop.Outlook.MAPIFolder Mapifold = (Node.Tag as NodeInfo).MAPIFolder(NsMapi());
            Microsoft.Office.Interop.Outlook.MAPIFolder MapifoldParent = Mapifold == null ? null :
                 Mapifold.Parent as
                 Microsoft.Office.Interop.Outlook.MAPIFolder;

            return MapifoldParent == null ?
                false :
                FolderManagerUtils.IsFolderInDeletedItems(MapifoldParent, NsMapi());
        }

        /// <summary>
        /// Scans the whole list and returns true as soon as any command is a move.
        /// </summary>
        public bool DoesListContainMoveOperations()
        {
            int icmdtot = MListFoldcmd.Count;
            for (int i = 0; i < icmdtot; i++)
            {
                if (MListFoldcmd[i].GetFoldCmdType() == FoldCmdType.FctMove)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Root nodes (level 0) and special folders that are checked are always recorded. Both are
        /// unchecked for move and delete, and roots are unchecked for copy too, while special
        /// non-root folders stay checked for a copy. Only the Checked flag changes, so the walk
        /// still visits the node.
        /// </summary>
        protected void UncheckSpecialFolderForMoveDelete(TreeNode Node)
        {
            if (!Node.Checked) { return; }

            if ((Node.Tag as NodeInfo).Special ||
                Node.Level == 0)
            {
                AddToListSpecialFoldsChecked(Node.Text);
                if (MFoldopToDo != Foldop.FoldopCopy ||
                    Node.Level == 0)
                {
                    Node.Checked = false;
                }
            }
        }


        public FolderChain GetFolderChain() { return MFoldchain; }

        /// <summary>
        /// Returns No, meaning the failure is recorded, unless the exception is a COMException with
        /// that one error code. For that code, BSilent retries without asking; otherwise the user
        /// picks Yes to retry, No to record the failure or Cancel to stop. The folder name is shown
        /// only for MoveEntireCmd commands.
        /// </summary>
        protected DialogResult HandleSpecialErrors(FoldCmdErrRet Fcer, IFoldCmd Foldcmd, bool BSilent)
        {
            DialogResult DlgrReturn = DialogResult.No;

            if (Fcer.Exc == null) { return DlgrReturn; }
            // The unsigned MAPI error code 0x80040119 shows up as the
            // signed value of Exc.ErrorCode
            System.Runtime.InteropServices.COMException ExcCom = Fcer.Exc as System.Runtime.InteropServices.COMException;
            if (ExcCom == null ||
                ExcCom.ErrorCode != unchecked((int)0x80040119))
            {
                return DlgrReturn;
            }

            if (BSilent)
            {
                DlgrReturn = DialogResult.Yes;
            }
            else
            {
                MoveEntireCmd MvecSafe = Foldcmd as MoveEntireCmd;
                string StrFoldName = MvecSafe == null ?
                    "" :
                    MvecSafe.GetFoldName();
                DlgrReturn = MessageBox.Show("Outlook is reporting an error processing a folder" +
                     (StrFoldName.Length > 0 ? " '" + StrFoldName + "' " : "") +
                             ": " + Fcer.Exc.Message + "\r\n\r\nThis may be a temporary condition. Would you like to try again?",
                             "Outlook Error",
                             MessageBoxButtons.YesNoCancel);
            }

            return DlgrReturn;
        }

        /// <summary>
        /// Looks up Deleted Items on first use and caches it. If the lookup returns null, the cache
        /// stays empty and the next call tries again; Init resets the cache.
        /// </summary>
        protected StoreidEid SideidDeletedItems()
        {
            if (MSideidDeletedItems == null)
            {
                Microsoft.Office.Interop.Outlook.MAPIFolder MapifoldDI =
                    NsMapi().GetDefaultFolder(
                        Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderDeletedItems);

                if (MapifoldDI != null)
                {
                    MSideidDeletedItems = new StoreidEid(MapifoldDI.StoreID, MapifoldDI.EntryID);
                }
            }

            return MSideidDeletedItems;
        }

    }
}
