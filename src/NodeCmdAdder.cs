using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Outlook;
using System.Windows.Forms;

namespace FolderMasterAddIn {
    /// <summary>
    /// Turns one tree node into folder commands on the CmdProcess, based on the node's checked
    /// state and the state of its parent.
    /// </summary>
    class NodeCmdAdder {
        protected MAPIFolder MMapifoldSub;
        CmdProcess MCmdproc;
        CmdProcess.InDeletedItemsState MIdis;
        TreeNode MNode;
        int MILevel;
        OFMApp MOfmapp;
        StoreidEid MSideidDest;

        public NodeCmdAdder(TreeNode NodeT, CmdProcess Cmdproc, OFMApp Ofmapp, CmdProcess.InDeletedItemsState Idis, 
            int ILevelCur, StoreidEid SideidDest) {
            MNode = NodeT;
            MCmdproc = Cmdproc;
            MIdis = Idis;
            // The AdderObj was set up to not know if it is or isn't - set it now
            if (MIdis == CmdProcess.InDeletedItemsState.Unknown) {
                // Resolving here fetches the folder and its parent, so later MapifoldSub calls
                // reuse the cached folder.
                MIdis = FolderManagerUtils.IsFolderInDeletedItems(MapifoldParent(), NsMapi())
                 ? CmdProcess.InDeletedItemsState.In : CmdProcess.InDeletedItemsState.NotIn;
            }
            MCmdproc = Cmdproc;
            MOfmapp = Ofmapp;
            MILevel = ILevelCur;
            MSideidDest = SideidDest;
        }
        // Return true if able to complete processing of this node, and need to process child nodes.
        public bool Process() {
            if (MNode.Checked) {
                MCmdproc.CheckFoldersChanged(MNode);
            }
            if (MIdis == CmdProcess.InDeletedItemsState.In && MNode.Checked) {
                MCmdproc.AddToListFoldsInDeletedItems((MapifoldSub()).Name);
            }
            // Compares this node's destination with the overall job destination, so moves within
            // one store can be told apart from moves across stores.
            bool BOnSameStore = MSideidDest.Equals(MCmdproc.StoreidEidDest());
            if (MNode.Checked) {
                // A subtree command is needed at a root node, at a node whose parent lies on a
                // different store from the destination, or for a copy or delete within one store.
                if (MNode.Parent == null || !(MNode.Parent.Tag as NodeInfo).StoreidEid().Equals(MSideidDest) 
                    || (FoldopToDo() == Foldop.FoldopCopy || FoldopToDo() == Foldop.FoldopDelete) && BOnSameStore) {
                    // Add command to move the following nodes (recursively) to the destination folder.
                    // Also set it to create a temp folder if a user copy and is not on same store, since we
                    //  could  otherwise have name conflicts as we move nodes.
                    // If true, have created the move cmd for the immediate node as well, as if added after.
                    //  AddSubNodesAsCmds also adds for the node itself, so it's done already, if 'doing subdirs'.
                    bool BDuringMoveMakeTemp = FoldopToDo() == Foldop.FoldopCopy && !BOnSameStore;
                    // Across stores, every node gets its own move command. On the same store, the
                    // whole subtree goes as one operation.
                    IFoldCmd Foldcmd = MoveEntireSubTree(MSideidDest, BDuringMoveMakeTemp, !BOnSameStore);
                    if (BDuringMoveMakeTemp) {
                        Foldcmd.Temp = true;
                        MCmdproc.AddToListFoldcmdTemp(Foldcmd);
                    }
                    if (!BOnSameStore) {
                        MCmdproc.GetFolderChain().AddChain(MNode);
                    }
                }
            } else if (!MNode.Checked && MNode.Parent != null && MNode.Parent.Checked) {
                // Cmdproc will do its own deleting.
                if (MNode.Parent != null) {
                    MCmdproc.AddToListFoldsNoSub(MNode.Parent.Text);
                }
                // An unchecked child of a checked node has to be saved from its parent's
                // operation. For a copy, it is moved out under a temp command.
                bool BMakeTempDelete = FoldopToDo() == Foldop.FoldopCopy;
                // First make sure parent node is selected, but this node isn't.
                TreeNode Nodeparsel = MNode.Parent;
                // Climb to the nearest unchecked ancestor. If every ancestor up to the root is
                // checked, nothing is added for this node.
                while (Nodeparsel != null && Nodeparsel.Checked) {
                    Nodeparsel = Nodeparsel.Parent;
                }
                if (Nodeparsel != null) {
                    // Next, create a new directory & move existing stuff to it, then move the original directory
                    //  subfolders to it.
                    IFoldCmd Foldcmd = MoveEntireSubTree((Nodeparsel.Tag as NodeInfo).StoreidEid(), BMakeTempDelete, true);
                    if (BMakeTempDelete) {
                        Foldcmd.Temp = true;
                        MCmdproc.AddToListFoldcmdTemp(Foldcmd);
                    }
                    MCmdproc.GetFolderChain().AddChain(MNode);
                }
            }
            // Only nodes shallower than CLevelsToNotify count as minor progress steps. Deeper
            // nodes add no progress.
            if (MILevel < MCmdproc.CLevelsToNotify()) {
                MCmdproc.Progobsholder().IncMinor(1);
            }
            // Always true as written, so child nodes are always processed.
            return true;
        }
        protected NameSpace NsMapi() {
            return MCmdproc.NsMapi();
        }
        // Move an entire subtree to SideidDest, by either creating a move command for every node (BDoAMove is true in this case), 
        //  or by directly doing a subdirectory move (BDoAMove is false in this case).
        // If the original operation is deleting folders, a subdirectory move is not done - each node must be deleted individually
        //  since deletes aren't indicative of whether or not a subdirectory move works.  Operations that actually do subtree commands
        //  of sorts,but get more complicated.
        // Returns an IFoldCmd of some sort that describes what the entire set of commands would accomplish, to use with
        //   grouping it with various nodes
        protected IFoldCmd MoveEntireSubTree(StoreidEid SideidDest, bool BTemp, bool BDoAMove) {
            // A null destination falls back to the job's destination.
            if (SideidDest == null) {
                SideidDest = MCmdproc.StoreidEidDest();
            }
            IFoldCmd Foldcmd;
            MAPIFolder Mapifold = MapifoldSub();
            // If don't do a move, and if doing folder delete, and it's in deleted items, then don't expand the node.
            if (!BDoAMove && FoldopToDo() == Foldop.FoldopDelete && MIdis == CmdProcess.InDeletedItemsState.In) {
                // A single delete command covers the whole subtree here, so the children are never
                // expanded.
                Foldcmd = new DeleteFolderCmd(NsMapi(), Mapifold.EntryID, Mapifold.Name, MapifoldParent().EntryID,
                    Mapifold.StoreID, 0);
            } else {
                Foldcmd = new MoveEntireCmd(MCmdproc, NsMapi(), Mapifold.EntryID, Mapifold.Name,
                       MapifoldParent().EntryID, Mapifold.StoreID, SideidDest.IdEntry, SideidDest.IdStore,
                       BDoAMove ? Foldop.FoldopMove : FoldopToDo());
            }
            MCmdproc.AddToListFoldcmd(Foldcmd);
            return Foldcmd;
        }
        protected MAPIFolder MapifoldSub() {
            // Fetched once and cached. This also marks the node as in Deleted Items when the
            // folder is Deleted Items itself.
            if (MMapifoldSub == null) {
                MMapifoldSub = (MNode.Tag as NodeInfo).MAPIFolder(NsMapi());
                if (MIdis != CmdProcess.InDeletedItemsState.In && FolderManagerUtils.IsFolderDeletedItems(MMapifoldSub, NsMapi())) {
                    MIdis = CmdProcess.InDeletedItemsState.In;
                }
            }
            return MMapifoldSub;
        }
        protected MAPIFolder MapifoldParent() {
            // The as-cast gives null when the parent is not a MAPIFolder, and callers then read
            // EntryID from it.
            MAPIFolder Mapifoldparent = MapifoldSub().Parent as MAPIFolder;
            if (MIdis == CmdProcess.InDeletedItemsState.Unknown) {
                MIdis = FolderManagerUtils.IsFolderInDeletedItems(Mapifoldparent, NsMapi())
                  ? CmdProcess.InDeletedItemsState.In : CmdProcess.InDeletedItemsState.NotIn;
            }
            return Mapifoldparent;
        }
        protected void MoveRemainingSubFolders(TreeNode NodeParent) {
            if (NodeParent == null) {
                return;
            }
            // The algorithm is to find all the not-checked nodes, check if any of their ancestors are checked (they can't
            //   be descendants since all descendants are also checked), then if a non-checked node's ancestor is
            //   checked, move it into the ancestor's parent (i.e., into its other siblings)
            List<MAPIFolder> ListMapifold = new List<MAPIFolder>();
            foreach (TreeNode NodeSub in NodeParent.Nodes) {
                if (!NodeSub.Checked) {
                    NodeInfo Nodeinfo = NodeSub.Tag as NodeInfo;
                    ListMapifold.Add(Nodeinfo.MAPIFolder(NsMapi()));
                }
            }
            // Climb past checked ancestors, then one more level below, to reach the unchecked
            // folder that takes the saved children. A root node stays as it is.
            while (NodeParent.Parent != null && NodeParent.Parent.Checked) {
                NodeParent = NodeParent.Parent;
            }
            if (NodeParent.Parent != null) {
                NodeParent = NodeParent.Parent;
            }
            NodeInfo Nodeinfodest = NodeParent.Tag as NodeInfo;
            MAPIFolder FolderDest = Nodeinfodest.MAPIFolder(NsMapi());
            foreach (MAPIFolder MapifoldToMove in ListMapifold) {
              MCmdproc.AddToListFoldcmd(new MoveEntireCmd(MCmdproc, NsMapi(), MapifoldToMove.EntryID, MapifoldToMove.Name,
                   ((MAPIFolder)MapifoldToMove.Parent).EntryID, MapifoldToMove.StoreID, 
                   FolderDest.EntryID, FolderDest.StoreID, Foldop.FoldopMove));
            }
        }
        protected Foldop FoldopToDo() {
            return MCmdproc.FoldopToDo();
        }
        protected bool InDeletedItems() {
            // When the state is still Unknown, MapifoldParent resolves it as a side effect before
            // it is read.
            if (MIdis != CmdProcess.InDeletedItemsState.Unknown) {
                return MIdis == CmdProcess.InDeletedItemsState.In;
            }
            MapifoldParent();
            return MIdis == CmdProcess.InDeletedItemsState.In;
        }
    }
}
