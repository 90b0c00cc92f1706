using Microsoft.Office.Interop.Outlook;
using Outlook = Microsoft.Office.Interop.Outlook;

using System;
using System.Collections.Generic;
using System.Windows.Forms;

// Objects of this class manages the nodes of the folder manager TreeView

// Identifying and finding nodes

// There are multiple ways a node can be identified and found.
// 1) The data of most nodes is a NodeInfo object that contain all the information needed to find the Outlook folder
// 2) The MDictIdsNode maps folder entry id, store id pairs to nodes
// 3) There is a unique name (.name of class TreeNode) for every node (the MIdNodeT member sets it)
// 4) All nodes also have a .Text with the displayed name of the node

// Refreshing nodes

// RefreshNode is the main routine here. It refreshes the number of items in a node and continues to refresh
// any subnodes. Optionally (when the MProgobs member is not null), it also updates the progress bar.
// To refresh parts of the tree, RefreshNode has to first check if the retrieved children folders correspond
// to already displayed nodes or if new nodes need to be created.

namespace FolderMasterAddIn
{
    public partial class NodesManager
    {
        /// <summary>
        /// First also sorts. RefreshNodeCore uses it for the top-level folder whose store id equals
        /// MIdStoreExpand, NotSorted for the other top-level folders, and Sorted below the top
        /// level.
        /// </summary>
        public enum AddFolderToTreeSort {Sorted, NotSorted, First} // (first also sorts)

        // The nesting of these properties is a bit confusing. MProgobs is the top-level object here.
        // It has been passed from the object that is doing a bunch of refreshes from a list of nodes.
        // When we are refreshing a node and we find new nodes that themselves need to be refreshed,
        // those nodes are of course more refresh progress (major progress) so...
        //    It would be easier conceptually to do something like keep a count of MProgobs?.minors here
        // BUT this file doesn't know in advance because MBContinueToRecurseOnError is still an option,
        // in which case it doesn't know in advance how many nodes will have to be refreshed.

        protected IFolderManagerProgressObserver    MProgobs; // May be null
        /// <summary>
        /// Store id whose top-level node is expanded when its first new child is added; cleared
        /// after that one expansion.
        /// </summary>
        protected string                            MIdStoreExpand;
        // Pairs consisting of Eid (first) and folder store id (second) to the tree MTreeview node
        protected Dictionary<StoreidEid, TreeNode>  MDictIdsNode;
        private NameSpace                           MNsMapi;
        private TreeView                            MTreeview;
        private OFMApp                              MOfmapp;
        protected bool                              MBProcessing;
        /// <summary>
        /// Source of the unique TreeNode.Name values: AssignNodeName hands out the current value,
        /// then increments it.
        /// </summary>
        protected int                               MIdNodeT;
        protected DateTime                          MDtProcessingChanged;
        // We can handle being notified of folders changes at the level of changes to a folder.
        // But Outlook adds changes on top levels sporadically, so we generally look for these on a timer.
        protected bool                              MBNoBeforeExpand;
        protected LimitBucket                       MLimbkt1Min;        // Limits refreshes per minute
        protected LimitBucket                       MLimbkt10Min;       // Limits refreshes per 10min: when top-level changes get frequent we can't handle each
        // If we find events that we don't have the ability to handle yet, add them to these
        protected List<NodeRefreshInfo>             MListNriRefresh;
        protected Timer                             MTimerRefresh;
        protected Folders                           MFoldsTop;
        protected StoreidEid                        MSideidFoldLastStoreAdded;
        protected List<TreeNode>                    MListNodeTopLevelNew; // Ones we just automatically added, in case we need to reverse them
        protected bool                              MBContinueToRecurseOnError; // Continue checking subfolders in case of an error
        protected bool                              MBNotifs;
        protected List<string>                      MListStrFailedFolds;
        protected bool                              MBGotTooManyItemsError;

        public NodesManager()
        {
            MDictIdsNode = new Dictionary<StoreidEid, TreeNode>();
            MIdNodeT = 0;
            MBProcessing = false;
            // Starting at Now makes StillProcessing report true for the first second after
            // construction, so early folder events are ignored.
            MDtProcessingChanged = DateTime.Now;
            MDictStrDeffold = new Dictionary<string, OlDefaultFolders>();
            MBNoBeforeExpand = false;
            MLimbkt1Min = new LimitBucket(60, 10);
            MLimbkt10Min = new LimitBucket(600, 30);
            MListNriRefresh = new List<NodeRefreshInfo>();
            MTimerRefresh = new Timer();
            MTimerRefresh.Tick += new EventHandler(OnTimerRefresh);
            MListNodeTopLevelNew = new List<TreeNode>();
            // True by default. A failing folder is recorded in MListStrFailedFolds and its
            // siblings are still refreshed, rather than the whole refresh stopping.
            MBContinueToRecurseOnError = true;
            MBNotifs = false;
            MListStrFailedFolds = new List<string>();
            MBGotTooManyItemsError = false;
        }

        public void Init(OFMApp Ofmapp, NameSpace NsMapi, TreeView TreeviewFolders)
        {
            MOfmapp = Ofmapp;
            MNsMapi = NsMapi;
            MTreeview = TreeviewFolders;
            MFoldsTop = MNsMapi.Folders;

            // Show error in separate try block since it's fairly likely these days if the account is misconfigured
            if (OFMDbg.LogLevelCur() >= OFMDbg.LogLevel.LoglevDbg)
            { try {    OFMDbg.Log(OFMDbg.LogLevel.LoglevDbg
                  , string.Format("Outlook lists {0} top-level folders:", MFoldsTop.Count));
                  foreach (MAPIFolder Mapifold in MFoldsTop)
                  { OFMDbg.Log(OFMDbg.LogLevel.LoglevDbg, string.Format("  Got folder {0}", Mapifold.Name)); }
              } catch (System.Exception Ex)
              { MessageBox.Show("Exception while trying to log folder list: " + Ex.Message); }
            }
        }

        public void SetProgressObserver(IFolderManagerProgressObserver Progobs)
        {
            MProgobs = Progobs;
        }

        public void SetExpandStore(string IdStoreExpand)
        {
            MIdStoreExpand = IdStoreExpand;
        }

        /// <summary>
        /// Refreshes each listed node one level deep and fully loads any folders it finds that are
        /// new. Ids with no node in the tree are skipped.
        /// </summary>
        public void RefreshNodes(Dictionary<StoreidEid, bool> DictIds, bool BExpandRefreshedNodes, 
          IFolderManagerProgressObserver Progobs)
        { 
          Dictionary<StoreidEid, bool>.KeyCollection KeysSideid = DictIds.Keys;
          if (Progobs != null) Progobs.SetNumMinor(KeysSideid.Count);
          foreach (StoreidEid Sideid in KeysSideid)
          { TreeNode Treenode = TreeNodeFromIds(Sideid);
            if (Treenode != null)
            { if (!RefreshNode(Treenode, BExpandRefreshedNodes, 0, 1, true))
              { RefreshNode(null, false);
                break;
              }
              if (Progobs != null) Progobs.IncMinor(1);
            }
          }
        }

        /// <summary>
        /// NMaxLevels of -1 means no depth limit, so the whole subtree below NodeT is reconciled.
        /// </summary>
        public bool RefreshNode(TreeNode NodeT, bool BExpandRefreshedNodes)
        { return RefreshNode(NodeT, BExpandRefreshedNodes, 0, -1);
        }

        public bool RefreshNode(TreeNode NodeT, bool BExpandRefreshedNodes, int NLevel, int NMaxLevels)        
        { return RefreshNode(NodeT, BExpandRefreshedNodes, NLevel, NMaxLevels, false);
        }

        /// <summary>
        /// MBNoBeforeExpand is true for the duration, so NoBeforeExpand reports true while nodes
        /// change. The previous value is restored afterwards, so a nested call leaves it true for
        /// its caller. Exceptions from RefreshNodeCore are logged and become false, so the restore
        /// always runs.
        /// </summary>
        public bool RefreshNode(TreeNode NodeT, bool BExpandRefreshedNodes, int NLevel, int NMaxLevels, 
          bool BFullyRefreshAdded)
        { bool BTempNoBeforeExpand = MBNoBeforeExpand;
          MBNoBeforeExpand = true;

          // Only a level-0 call resets the failures and the error flag. Recursive calls add to the
          // same list, so afterwards it holds every folder that failed below the starting node.
          if (NLevel == 0)
          { MListStrFailedFolds.Clear();
            MBGotTooManyItemsError = false;
          }

          bool BRet = false;
          try  
          { BRet = RefreshNodeCore(NodeT, BExpandRefreshedNodes, NLevel, NMaxLevels, BFullyRefreshAdded);
          } catch (System.Exception Ex)
          { OFMDbg.LogException(Ex, "Exception trying to RefreshNodeCore on node " 
              + (NodeT != null ? NodeT.Text : "(null)") + " at level " + NLevel);
          }

          MBNoBeforeExpand = BTempNoBeforeExpand;
          return BRet;
        }

        // Refresh the node and check for any new subnodes
        public bool RefreshNodeCore(TreeNode NodeT, bool BExpandRefreshedNodes, int NLevel, int NMaxLevels, 
          bool BFullyRefreshAdded)
        { if (NLevel == 0 && NodeT == null) MListNodeTopLevelNew.Clear();

          // Depth cut-off. With NMaxLevels 1, the call at level 0 reconciles NodeT's direct
          // children, and each child's own call at level 1 returns here at once, so grandchildren
          // are not examined. -1 never matches, so there is no limit.
          if (NLevel == NMaxLevels && NMaxLevels != -1) return true;
            
          bool BAdded = false;

          MAPIFolder Mapifold = null;
          string StrIdStore = "";
          // A null NodeT stands for the top level: the children are the TreeView's root nodes and
          // the folders come from the cached top-level collection.
          if (NodeT != null)
          { NodeInfo Nodeinfo = NodeT.Tag as NodeInfo;
            Nodeinfo.ResetItemCounts();
            Mapifold = Nodeinfo.MAPIFolder(MNsMapi);
            if (Mapifold == null) // Will be null if IMAP folder hasn't synced
            { MListStrFailedFolds.Add(NodeT.Text);
              // The node's children are left as they are and the caller sees the failure.
              return false;
            }
            StrIdStore = Mapifold.StoreID;
          }

          // Check to see if we should update/add/delete any nodes:
          TreeNodeCollection TnodecolChildren = NodeT != null ? NodeT.Nodes : MTreeview.Nodes;

          // List of folders represented by children nodes of this node
          Dictionary<StoreidEid, bool> DictSideidChildMatched = new Dictionary<StoreidEid, bool>();
          bool BAllChildrenRead = false;
          // A value of false means no tree node matches that folder yet. The pass over existing
          // nodes sets it to true, and folders still false afterwards become new nodes.
          try
          { Folders FoldsChildren = Mapifold != null ? Mapifold.Folders : GetTopFolders();
            foreach (MAPIFolder Mapifoldsub in FoldsChildren)
            { // Check entry ids since sometimes returned items were duplicated by the api and it crashed:
              StoreidEid Sideid = new StoreidEid(Mapifoldsub.StoreID, Mapifoldsub.EntryID);
              if (DictSideidChildMatched.ContainsKey(Sideid))
                OFMDbg.Log(OFMDbg.LogLevel.LoglevDbg, "Detected duplicate eid for folder " + Mapifoldsub.Name + "(" + Mapifoldsub.StoreID + ", " + Mapifoldsub.EntryID + ") ignoring...");
              else
              { DictSideidChildMatched.Add(new StoreidEid(Mapifoldsub.StoreID, Mapifoldsub.EntryID), false);
                // Each subfolder COM object is released as soon as its ids are copied, and a
                // collection is forced so Outlook references don't pile up during long
                // enumerations.
                ReleaseComObject(Mapifoldsub);
                System.GC.Collect(); System.GC.WaitForPendingFinalizers();
              }
            }
            // The top-level folders collection is kept for reuse, so only release subfolder collections
            if (Mapifold != null) ReleaseComObject(FoldsChildren);
            FoldsChildren = null;
            BAllChildrenRead = true;
            System.GC.Collect(); System.GC.WaitForPendingFinalizers();
          } catch (System.Exception Ex)
          { OFMDbg.LogException(Ex, "Exception refreshing subfolds of node " + (NodeT != null ? NodeT.Text : "(null)"));
            MListStrFailedFolds.Add(NodeT != null ? NodeT.Text : "<unknown>");
            System.Runtime.InteropServices.COMException Comex = Ex as System.Runtime.InteropServices.COMException;
            // Only the low 16 bits of the HRESULT are compared, so the severity and facility bits
            // don't matter. A match is reported later through GotTooManyItemsError.
            if (Comex != null && (Comex.ErrorCode & 0xFFFF) == 773) MBGotTooManyItemsError = true;
            // If nothing was collected at the top level, the refresh of the top level ends here.
            if (!MBContinueToRecurseOnError 
            || (NodeT == null && DictSideidChildMatched.Count == 0)) return false; // Top level exceptions should be final so we don't create random top-level folders in the case of a COM error
          }
          
          // Get rid of Mapifold (deleted folder) before we refresh any subnodes that might call Folds.Refresh() and throw COMException if referencing a deleted folder
          if (Mapifold != null) {    ReleaseComObject(Mapifold);
                                  Mapifold = null;    }

          // Refresh subnodes that relate to folders we still have.
          List<TreeNode> ListDeleted = new List<TreeNode>(); // We can't alter the collection we are iterating through
          foreach (TreeNode Treenodechild in TnodecolChildren)
          { MAPIFolder MapiChild = (Treenodechild.Tag as NodeInfo).MAPIFolder(MNsMapi);
            // A node is dropped if its folder can't be resolved or, when every subfolder was read,
            // is no longer among the parent's subfolders, compared by the store id and entry id pair.
            if (MapiChild == null || BAllChildrenRead && !DictSideidChildMatched
                .ContainsKey(new StoreidEid(MapiChild.StoreID, MapiChild.EntryID)))
            { ListDeleted.Add(Treenodechild); // Prepare it for deletion
              if (MapiChild != null) {    ReleaseComObject(MapiChild);
                                       MapiChild = null;    }
            }
            else
            { SetNodeTextFromFold(Treenodechild, MapiChild);
              (Treenodechild.Tag as NodeInfo).ResetItemCounts();
              // Marks the folder as matched so the add pass below skips it.
              DictSideidChildMatched[new StoreidEid(MapiChild.StoreID, MapiChild.EntryID)] = true;
              ReleaseComObject(MapiChild);
              MapiChild = null;
              // Refreshes child, but doesn't recurse to its children since it might have new children we haven't created yet
              try { if (!RefreshNode(Treenodechild, false, NLevel + 1, NMaxLevels) && !MBContinueToRecurseOnError) return false; System.GC.Collect(); System.GC.WaitForPendingFinalizers(); }
              catch (System.Exception Ex)
              { OFMDbg.LogException(Ex, "Exception refreshing subnode " 
                    + (Treenodechild != null ? Treenodechild.Text : "(null)") + ", level " + (NLevel+1));
                System.Runtime.InteropServices.COMException Comex = Ex as System.Runtime.InteropServices.COMException;
                if (Comex != null && (Comex.ErrorCode & 0xFFFF) == 773) MBGotTooManyItemsError = true;
                // Stopping here also leaves this node's add and delete passes undone.
                if (!MBContinueToRecurseOnError)
                { MListStrFailedFolds.Add(Treenodechild != null ? Treenodechild.Text : "<unknown>");
                  return false;
                }
              }
            }
          }

          // Check if any folders need to be added as new nodes
          bool BManyChildren = DictSideidChildMatched.Count > 100;
          int NFoldsProcessed = 0;
          foreach (KeyValuePair<StoreidEid, bool> Kvp in DictSideidChildMatched)
          { if (!Kvp.Value)
            { MAPIFolder MapiChild = MNsMapi.GetFolderFromID(Kvp.Key.IdEntry, Kvp.Key.IdStore);
              // Returning here leaves the remaining new folders unadded and skips the deletion
              // pass below.
              if (MapiChild == null) // all we can do is log the error since we don't even know the name of the folder
              { MListStrFailedFolds.Add("<unknown>");
                return false;
              }

              // Don't sort when we are adding a lot of folders at once... slower and user doesn't see them anyway: 
              AddFolderToTreeSort Sorting = AddFolderToTreeSort.Sorted;
              if (NodeT == null)
              { if (MIdStoreExpand == MapiChild.StoreID) Sorting = AddFolderToTreeSort.First;
                else Sorting = AddFolderToTreeSort.NotSorted;
              }
              TreeNode TreenodeNew = AddFolderToTree(MapiChild, TnodecolChildren, false, BManyChildren, Sorting);
              if (TreenodeNew == null)
              { MListStrFailedFolds.Add(MapiChild.Name);
                return false;
              }

              NFoldsProcessed++;
              if (NFoldsProcessed % 100 == 0) 
              { System.GC.Collect(); System.GC.WaitForPendingFinalizers(); }

              if (OFMDbg.LogLevelCur() >= OFMDbg.LogLevel.LoglevDbg)
              { string StrIndentation = ""; 
                for (int N = 0; N < NLevel; N++) StrIndentation += "  ";
                OFMDbg.Log(OFMDbg.LogLevel.LoglevDbg,
                  StrIndentation + "Added folder to tree " + (TreenodeNew != null ? TreenodeNew.Text : "(null)") 
                  + " (parent is " + (NodeT != null ? NodeT.Text : "<top>") + ").");
              }

              // Top-level and default folders are marked Special and remembered for
              // ExpandNewTopLevelNodes and SelectNewTopLevelNode. The list is emptied only when a
              // refresh starts at the top level.
              if (NodeT == null || IsDefaultFolder(MapiChild)) 
              { (TreenodeNew.Tag as NodeInfo).Special = true;
                MListNodeTopLevelNew.Add(TreenodeNew);
              }

              // Ids of the last top-level folder added, which RemoveLastStoreAdded uses to find
              // and remove its store.
              if (NodeT == null)
              { MSideidFoldLastStoreAdded = new StoreidEid(MapiChild.StoreID, MapiChild.EntryID); }

              // All public folders x 50,000 times slower stuff seems to start with something, "All Public Folders"
              if (IsAllPublicFolders(MapiChild))
              { (TreenodeNew.Tag as NodeInfo).NoAutoCheckSubfolds = true;
                // The flag is copied to every ancestor up to the root, so no enclosing node checks
                // subfolders automatically either.
                for (TreeNode NodeAncestor = TreenodeNew.Parent; NodeAncestor != null; NodeAncestor = NodeAncestor.Parent)
                { (NodeAncestor.Tag as NodeInfo).NoAutoCheckSubfolds = true; }
              }

              BAdded = true;

              ReleaseComObject(MapiChild);
              MapiChild = null;
              System.GC.Collect(); System.GC.WaitForPendingFinalizers();

              if (NodeT != null && MIdStoreExpand == StrIdStore) // If this is the node now selected we need to expand it
              { NodeT.Expand();
                MIdStoreExpand = null; // To only expand it once
              }

              if (NodeT != null)
              { if (BExpandRefreshedNodes) NodeT.Expand(); }

              // Added folders get their own subfolders loaded: the whole subtree with
              // BFullyRefreshAdded, otherwise down to the same NMaxLevels.
              try 
              { // Now check for new children we haven't created yet since they are folders with no matching tree items.
                // But don't recurse to infinity.
                if (!RefreshNode(TreenodeNew, false, NLevel + 1, BFullyRefreshAdded ? -1 : NMaxLevels) 
                    && !MBContinueToRecurseOnError) return false;
              } catch (System.Exception Ex)
              { OFMDbg.LogException(Ex, "Exception refreshing added subnode " 
                   + (TreenodeNew != null ? TreenodeNew.Text : "(null)") + ", level " + (NLevel+1));
                System.Runtime.InteropServices.COMException Comex = Ex as System.Runtime.InteropServices.COMException;
                if (Comex != null && (Comex.ErrorCode & 0xFFFF) == 773) MBGotTooManyItemsError = true;
                if (!MBContinueToRecurseOnError)
                { MListStrFailedFolds.Add(TreenodeNew != null ? TreenodeNew.Text : "<unknown>");
                  return false;
                }
              }
              // Major progress counts only folders added at levels 0 and 1, one step each after
              // its subtree is loaded.
              if (MProgobs != null && NLevel < 2) MProgobs.IncMajor(1);
            }
          }

          // An entry is removed only while it still points at this node, so a node registered
          // under the same ids afterwards is kept.
          foreach (TreeNode NodeDeleted in ListDeleted)
          { StoreidEid Sideid = (NodeDeleted.Tag as NodeInfo).StoreidEid();
            if (MDictIdsNode.ContainsKey(Sideid) && MDictIdsNode[Sideid] == NodeDeleted)
              MDictIdsNode.Remove(Sideid);
            NodeDeleted.Remove();
            BAdded = true; // Can notify the user
          }

          // BAdded is also set by removals, so a node that only lost children is expanded as well.
          if (BExpandRefreshedNodes) { if (BAdded && NodeT != null) NodeT.Expand(); }

          // Forced collections are limited to the two outermost levels, so deep recursions don't
          // collect at every node.
          if (NLevel < 2) { System.GC.Collect(); System.GC.WaitForPendingFinalizers(); }

          return true;
        }

        /// <summary>
        /// Queues the node, then refreshes at most one queued entry per call, oldest first, one
        /// level deep. A null NodeT only works through the queue, which is how the timer calls in.
        /// When either bucket refuses, the entry stays queued and the timer is armed. Requests
        /// already queued are not added again, as judged by NodeRefreshInfo equality.
        /// </summary>
        public bool OnEventRefreshNode(TreeNode NodeT, bool BFullyRefreshAdded)
        { if (NodeT != null)
          { NodeRefreshInfo Nri = new NodeRefreshInfo(NodeT, BFullyRefreshAdded);
            if (!MListNriRefresh.Contains(Nri)) MListNriRefresh.Add(Nri);
          } 
          if (!MLimbkt1Min.CanDoAction()
            || !MLimbkt10Min.CanDoAction())
          { SetTimerRefresh();
            return false; // Wait until a set time has passed since max actions per minute or 10min
          }
          if (MListNriRefresh.Count == 0) return false;
          NodeRefreshInfo NriT = MListNriRefresh[0];
          MListNriRefresh.RemoveAt(0);
          DateTime DtStart = DateTime.Now;
          bool BRefreshed = RefreshNode(NriT.Node(), false, 0, 1, NriT.BFullyRefreshAdded());
          MLimbkt1Min.DidAction();
          MLimbkt10Min.DidAction();
          if ((DateTime.Now - DtStart).TotalSeconds > 10) MLimbkt10Min.FillBucket(); // Had to wait 10s or more... pause longer
          // Remaining entries are handled one per timer tick.
          if (MListNriRefresh.Count > 0) SetTimerRefresh();
          return BRefreshed;
        }

        protected void OnTimerRefresh(object myObject, EventArgs myEventArgs)
        { MTimerRefresh.Stop();
          OnEventRefreshNode(null, false);
        }

        protected void SetTimerRefresh()
        { int Ms = Math.Max(MLimbkt1Min.MsNextAllowed(), MLimbkt10Min.MsNextAllowed());
          // At least one second between timer-driven refreshes, even when both buckets would allow
          // one sooner.
          if (Ms < 1000) Ms = 1000;
          MTimerRefresh.Interval = Ms;
          MTimerRefresh.Start();
        }


        public TreeNode TreeNodeFromIds(StoreidEid Sideid)
        { if (!MDictIdsNode.ContainsKey(Sideid)) return null;
          return MDictIdsNode[Sideid];
        }

        public TreeNode TreeNodeFromMAPIFold(MAPIFolder Mapifold)
        { return TreeNodeFromIds(new StoreidEid(Mapifold.StoreID, Mapifold.EntryID));
        }

        public void OnAddedNode(StoreidEid Sideid, TreeNode TreenodeT)
        { MDictIdsNode.Remove(Sideid); // Shouldn't have any effect usually
          MDictIdsNode.Add(Sideid, TreenodeT);
        }

        /// <summary>
        /// With null the whole tree is walked and the counter restarts at 0. Nodes that already
        /// have a Name keep it.
        /// </summary>
        protected void AssignNodeNames(TreeNodeCollection Nodes)
        { if (Nodes == null)
          { Nodes = MTreeview.Nodes;
            MIdNodeT = 0;
          }
          foreach (TreeNode Treenode in Nodes)
          { if (Treenode.Name.Length == 0) AssignNodeName(Treenode);
            AssignNodeNames(Treenode.Nodes);
          }
        }

        protected void AssignNodeName(TreeNode NodeT)
        { NodeT.Name = MIdNodeT.ToString();
          MIdNodeT++;
        }


        /// <summary>
        /// For each node whose text equals StrName, its parent is refreshed one level. That
        /// re-reads the parent's children and updates their text from Outlook. Top-level nodes
        /// have no parent node and are passed over.
        /// </summary>
        public bool RefreshNodeName(string StrName)
        { List<Outlook.MAPIFolder> ListMapifolds = new List<MAPIFolder>();
          if (CheckForNodeName(null, StrName, ListMapifolds))
          { foreach (Outlook.MAPIFolder Mapifold in ListMapifolds)
            { TreeNode Treenode = TreeNodeFromIds(new StoreidEid(Mapifold.StoreID, Mapifold.EntryID));
              if (Treenode != null) RefreshNode(Treenode, false, 0, 1);
            }
          }

          return true;
        }

        public bool CheckForNodeName(TreeNodeCollection NodesToSearch, string StrName, 
          List<Outlook.MAPIFolder> ListMapifolds)
        { if (NodesToSearch == null) NodesToSearch = MTreeview.Nodes;
          foreach (TreeNode TreenodeSearch in NodesToSearch)
          { if (TreenodeSearch.Text == StrName && TreenodeSearch.Parent != null) 
              ListMapifolds.Add((TreenodeSearch.Parent.Tag as NodeInfo).MAPIFolder(MNsMapi));
            if (TreenodeSearch.Nodes != null) CheckForNodeName(TreenodeSearch.Nodes, StrName, ListMapifolds);
          }
          return true;
        }


        // Changes to folders: add, delete, name, move
        // We do refresh whole subtrees at a time. No need to refresh any other way.
        private void FolderAddEvent(Outlook.MAPIFolder Mapifold)
        { if (StillProcessing()) return;
          Outlook.MAPIFolder MapifoldParent = Mapifold.Parent as Outlook.MAPIFolder;
          StoreidEid Sideid = new StoreidEid(MapifoldParent.StoreID, MapifoldParent.EntryID);
          // When the parent has no node, null is passed on and OnEventRefreshNode only works
          // through its queue.
          TreeNode Treenode = TreeNodeFromIds(Sideid);
          // FolderChangeEvent might get called while we are still refreshing, give it a chance
          MOfmapp.BeginInvoke(new DelegOnEventRefreshNode(OnEventRefreshNode), 
            new object[] {Treenode, true}); // true = fully refresh the added folders
          // Refresh the folder name in case it was added due to a subsequent sync operation or something like that
          MOfmapp.BeginInvoke(new DelegRefreshNodeName(RefreshNodeName), new object[] {Mapifold.Name});
        }
        private void FolderChangeEvent(Outlook.MAPIFolder Mapifold)
        { if (StillProcessing()) return;
          Outlook.MAPIFolder MapifoldParent = Mapifold.Parent as Outlook.MAPIFolder;
          StoreidEid Sideid = new StoreidEid(MapifoldParent.StoreID, MapifoldParent.EntryID);
          TreeNode Treenode = TreeNodeFromIds(Sideid);
          // FolderChangeEvent might get called while we are still refreshing, give it a chance
          MOfmapp.BeginInvoke(new DelegOnEventRefreshNode(OnEventRefreshNode), new object[] {Treenode, false});
        }
        private void FolderRemoveEvent()
        { if (StillProcessing()) return;
          MOfmapp.BeginInvoke(new DelegSomeFolderRemoved(SomeFolderRemoved));
        }
        public delegate bool DelegOnEventRefreshNode(TreeNode NodeT, bool BFullyRefreshAdded);
        public delegate bool DelegRefreshNodeName(string StrFoldName);
        public delegate void DelegSomeFolderRemoved();
        /// <summary>
        /// A removal that arrives while either bucket is full is dropped, not queued. The Deleted
        /// Items node is refreshed one level; if it isn't in the tree, TreeNodeFromIds gives null
        /// and the top level is refreshed instead.
        /// </summary>
        private void SomeFolderRemoved()
        { if (!MLimbkt1Min.CanDoAction() || !MLimbkt10Min.CanDoAction()) return; // Too many actions waiting already
          MAPIFolder MapifoldDeletedItems = MNsMapi.GetDefaultFolder(OlDefaultFolders.olFolderDeletedItems);
            // We don't know the id of the folder that was removed so refresh in a way we hope will catch the problem:
          TreeNode TreenodeDeletedItems = TreeNodeFromIds(new StoreidEid(MapifoldDeletedItems.StoreID, MapifoldDeletedItems.EntryID));
          DateTime DtStart = DateTime.Now;
          RefreshNode(TreenodeDeletedItems, false, 0, 1);
          MLimbkt1Min.DidAction();
          MLimbkt10Min.DidAction();
          if ((DateTime.Now - DtStart).TotalSeconds > 10) MLimbkt10Min.FillBucket(); // Had to wait 10s or more... pause longer
        }


        // The web access, offline, public folder type containers get out of sync if we change them too often... wait until processing is done before refreshing
        public void SetProcessing(bool BProcessing)
        { if (MBProcessing != BProcessing) MDtProcessingChanged = DateTime.Now;
          // The timestamp moves only on a real change, so repeated calls with the same value don't
          // extend the grace period in StillProcessing.
          MBProcessing = BProcessing;
        }

        protected bool StillProcessing()
        { if (MBProcessing) return true;
          return ((DateTime.Now - MDtProcessingChanged).TotalSeconds <= 1.0); // Give a second of breathing room if we are supposed to be done already...
        }


        public bool IsDefaultFolder(MAPIFolder Mapifold)
        { if (MDictStrDeffold.Count == 0) GetDefaultFoldersForStore(Mapifold.StoreID);
          return MDictStrDeffold.ContainsKey(Mapifold.EntryID);
        }

        public bool IsAllPublicFolders(MAPIFolder Mapifold)
        { if (MDictStrDeffold.Count == 0) GetDefaultFoldersForStore(Mapifold.StoreID);
          // False until a default folder lookup has set MStrAllPublicFolders.
          return MStrAllPublicFolders == Mapifold.EntryID;
        }

        public void GetDefaultFoldersForStore(string StrIdStore)
        { Array AoDefaultfolds = Enum.GetValues(typeof(OlDefaultFolders));
          foreach (OlDefaultFolders Defaultfold in AoDefaultfolds)
          { MAPIFolder Mapifold = null;
            // Each default folder type is tried on its own, so a type the profile lacks skips only
            // that entry. Entry ids are the keys.
            try
            { Mapifold = MNsMapi.GetDefaultFolder(Defaultfold);
              if (Mapifold != null && Defaultfold == OlDefaultFolders.olPublicFoldersAllPublicFolders)
                MStrAllPublicFolders = Mapifold.EntryID;
            } catch {} // Throws an exception if it doesn't have sent mail or something
            if (Mapifold != null) MDictStrDeffold[Mapifold.EntryID] = Defaultfold;
          }
        }

        protected Dictionary<string, OlDefaultFolders> MDictStrDeffold; // Entry ids of default folders
        protected string MStrAllPublicFolders;   // Entry id of the All Public Folders folder
        

        public bool NoBeforeExpand()
        { return MBNoBeforeExpand;
        }

        // Outlook gets mad if you refresh the Nodes in the middle of a BeforeExpand, freezes 
        // Update text in folder nodes:
        protected void SetNodeTextFromFold(TreeNode NodeT, MAPIFolder Mapifold)
        { string StrName = Mapifold.Name;
          // Text is assigned only when it differs, so the node is left untouched when the name
          // hasn't changed.
          if (NodeT.Text != StrName) NodeT.Text = StrName;
        }

        public Folders GetTopFolders()
        { return MFoldsTop;               
        }

        public StoreidEid SideidFoldLastStoreAdded()
        { return MSideidFoldLastStoreAdded;
        }

        public void ClearLastStoreAdded()
        { MSideidFoldLastStoreAdded = null;
        }

        public void RemoveLastStoreAdded()
        { if (MSideidFoldLastStoreAdded == null) return;
          MAPIFolder Mapifold = MapifoldLastAdded();
          RemoveStore(Mapifold);
        }

        public void RemoveStore(MAPIFolder MapifoldStore)
        { if (MapifoldStore != null)
          { MNsMapi.RemoveStore(MapifoldStore);
            // After the store is removed, the top level is re-read one level deep, expanding and
            // fully loading whatever it adds.
            RefreshNode(null, true, 0, 1, true);
          }
        }

        public MAPIFolder MapifoldLastAdded()
        { if (MSideidFoldLastStoreAdded == null) return null;
          foreach (MAPIFolder Mapifold in MNsMapi.Folders)
          { if (new StoreidEid(Mapifold.StoreID, Mapifold.EntryID).Equals(MSideidFoldLastStoreAdded))
              return Mapifold;
          }
          return null;
        }

        public string DefaultStoreFold()
        { MAPIFolder MapifoldDef = MNsMapi.GetDefaultFolder(OlDefaultFolders.olFolderInbox);
          if (MapifoldDef != null)
          { foreach (MAPIFolder Mapifold in MNsMapi.Folders)
            { if (MapifoldDef.StoreID == Mapifold.StoreID) return Mapifold.Name;
            }       
          }
          return "[unable to find default]";
        }

        public void ExpandNewTopLevelNodes()
        { foreach (TreeNode Node in MListNodeTopLevelNew)
          { Node.Expand(); }
        }

        public void SelectNewTopLevelNode()
        { if (MListNodeTopLevelNew.Count > 0)
          { TreeNode Node = MListNodeTopLevelNew[0];
            // Selects the first child of the first new top-level node, or the node itself when it
            // has no children.
            if (Node.Nodes.Count > 0) MTreeview.SelectedNode = Node.Nodes[0];
            else MTreeview.SelectedNode = Node;
          }
        }

        // Returns folder names which caused problems while refreshing:
        public List<string> GetFailedFolderList()
        { return MListStrFailedFolds;
        }

        /// <summary>
        /// Counts every node below the collection at all depths; null means the whole tree.
        /// </summary>
        public int GetTotalNodeCount(TreeNodeCollection NodesT)
        { if (NodesT == null) return GetTotalNodeCount(MTreeview.Nodes);
          int NCount = 0;
          foreach (TreeNode TreenodeT in NodesT)
          { NCount += 1 + GetTotalNodeCount(TreenodeT.Nodes);
          }
          return NCount;
        }

        public void SetNotifs(bool BNotifs)
        { MBNotifs = BNotifs;
        }

        public bool Notifs()
        { return MBNotifs;
        }

        // Folder manager is about to hide, reset things that seem reasonable:
        public void Reset()
        { MDictIdsNode = new Dictionary<StoreidEid, TreeNode>();
          // The refresh queue, timer, rate buckets and cached top-level folders are not reset
          // here. Node names restart at 0.
          MIdNodeT = 0;
          MBProcessing = false;
          MDtProcessingChanged = DateTime.Now;
          MDictStrDeffold = new Dictionary<string, OlDefaultFolders>();
          MListNodeTopLevelNew = new List<TreeNode>();
          MListStrFailedFolds = new List<string>();
          MTreeview.Nodes.Clear();
        }

        public bool GotTooManyItemsError()
        { return MBGotTooManyItemsError;
        }

    }
}
