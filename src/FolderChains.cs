using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Microsoft.Office.Interop.Outlook;
// for handling MAPIFolders

namespace FolderMasterAddIn
{
    /// <summary>
    /// Essentials classifying a folder
    /// </summary>
    public class FolderChainInfo
    {
        /// <summary>StoreID-EID</summary>
        public StoreidEid MSideid;
        /// <summary>Folder name</summary>
        public string MStrName;
        /// <summary>Item type of folder</summary>
        public OlItemType MItemtype;

        /// <summary>Default constructor</summary>
        public FolderChainInfo() { }

        /// <summary>Alternative constructor</summary>
        /// <param name="StrName">Folder name</param>
        public FolderChainInfo(StoreidEid Sideid, string StrName, OlItemType Itemtype)
        {
            MSideid = Sideid;
            MStrName = StrName;
            MItemtype = Itemtype;
        }

        /// <summary>Alternative constructor</summary>
        public FolderChainInfo(StoreidEid Sideid, NameSpace NsMapi)
        {
            // Resolves the folder from its id through the namespace to read its name and item
            // type.
            MSideid = Sideid;
            MAPIFolder Mapifold = 
                FolderManagerUtils.MAPIFolderFromStoreidEid(Sideid, NsMapi);
            InitFromFolder(Mapifold);
        }

        /// <summary>Alternative constructor</summary>
        public FolderChainInfo(StoreidEid Sideid, MAPIFolder Mapifold)
        {
            // No lookup: the caller must pass the folder that Sideid identifies.
            MSideid = Sideid;
            InitFromFolder(Mapifold);
        }

        /// <summary>Init from folder</summary>
        public void InitFromFolder(MAPIFolder MapifoldT)
        {
            MStrName = MapifoldT.Name;
            MItemtype = MapifoldT.DefaultItemType;
        }
    }

    /// <summary>
    /// Indexed chain of tree nodes
    /// </summary>
    public class FolderChain
    {
        /// <summary>Element #0 is Inbox, #i+1 if i>=0 is a subfolder;
        /// min elems: 1-elem for bin, 2 for inbox/calendar/mail</summary>
        protected List<List<FolderChainInfo>> MListChain;
        /// <summary>Mapi namespace</summary>
        protected NameSpace MNsMapi;
        /// <summary>Command-process object</summary>
        protected CmdProcess MCmdproc;

        /// <summary>Alternative constructor</summary>
        public FolderChain ( CmdProcess Cmdproc )
        {
            MListChain = new List<List<FolderChainInfo>>();
            MCmdproc = Cmdproc;
        }

        /// <summary>Reset chain list</summary>
        public void Reset()
        {
            MListChain.Clear();
            // AddChain and every refresh resolve ids through MNsMapi, so Reset must run before the
            // first AddChain.
            MNsMapi = MCmdproc.NsMapi();
        }

        /// <summary>Add chain</summary>
        public void AddChain( TreeNode Node )
        {
            // Climbing to the root and inserting at 0 keeps chains root-first, so Root > Inbox >
            // Sub gives [Root, Inbox, Sub]. Each Tag must be a NodeInfo or the cast yields null
            // and throws.
            List<FolderChainInfo> ListChainNodes = new List<FolderChainInfo>();
            while (null != Node)
            {
                // Go up to root
                ListChainNodes.Insert ( 0, new FolderChainInfo(
                    ( Node.Tag as NodeInfo ).StoreidEid(), MNsMapi ) );
                Node = Node.Parent;
            }
            MListChain.Add ( ListChainNodes );
        }

        /// <summary>Refresh chains after a move</summary>
        public void RefreshChains( StoreidEid SideidTgt, StoreidEid SideidDst,
            StoreidEid SideidNew, List<ReplaceIDs> ListReplids )
        {
            // Parallel lists: entry i of ListIdxTgt is the target's index in chain i of
            // ListChainProcess.
            List<List<FolderChainInfo>> ListChainProcess =
                new List<List<FolderChainInfo>>();
            List<int> ListIdxTgt = new List<int>();
            int ITgt;

            // Do for each chain
            foreach (List<FolderChainInfo> ChainT in MListChain)
            {
                // If found in a chain, move the folder, save the element
                // number of the folder, and save the chain for later processing
                ITgt = -1;
                // Chains that do not hold SideidTgt are left unchanged.
                MoveFolderInChain(ChainT, SideidTgt, SideidDst, SideidNew, out ITgt);
                if (ITgt > -1)
                {
                    ListChainProcess.Add(ChainT);
                    ListIdxTgt.Add(ITgt);
                }
            }

            // Runs only after every chain is moved. Earlier chains in the list rewrite later ones,
            // so their order matters.
            ProcessSubfoldersInChain ( ListChainProcess, ListIdxTgt, ListReplids );
        }

        /// <summary>Given a list of chains to process and idx's of folders in them,
        /// process the chains for subsequent chain elements as
        /// needed: if subsequent chain elements with same parents are different in
        /// some chain, use the folder in the processed chain;
        /// and if the previous chain is different, insert into that chain the
        /// old previous chain element;
        /// both cases imply a replace</summary>
        /// <param name="ListChainsProcess">List of chains to process</param>
        /// <param name="ListIdxTgt">List of element numbers corresponding to chains</param>
        /// <param name="ListReplids">A replace index to be updated</param>
        public void ProcessSubfoldersInChain(List<List<FolderChainInfo>> ListChainsProcess,
            List<int> ListIdxTgt, List<ReplaceIDs> ListReplids)
        {
            for (int i = 0; i < ListChainsProcess.Count; ++i)
            {
                bool BDoParent = false;
                List<FolderChainInfo> ListFciChain = ListChainsProcess[i];
                // No elements follow the target, so there are no subfolders to remap.
                if (ListIdxTgt[i] == ListFciChain.Count - 1)
                    // Target folder is last in list; nothing to be done here!
                    continue;

                // Get target folder
                MAPIFolder MapifoldParent = 
                    FolderManagerUtils.MAPIFolderFromStoreidEid(
                        ListFciChain[ListIdxTgt[i]].MSideid, MNsMapi );

                // Do for each elem below the target elem in current chain
                for (int j = ListIdxTgt[i] + 1; j < ListFciChain.Count; ++j)
                {
                    // Find a new subfolder with j'th folder item and
                    // the previous parent
                    MAPIFolder MapifoldSub =
                        FolderManagerUtils.FindNewSubfolder(MNsMapi,
                            MapifoldParent, ListFciChain[j], null );
                    // When no match is found, this chain stops here and its remaining elements
                    // keep their old ids.
                    if (null == MapifoldSub)
                        // Not found? Not a replace; sub-folder deliberately changed
                        break;

                    // The found subfolder is the parent for the next element
                    MapifoldParent = MapifoldSub;

                    // Store the previous chain element
                    FolderChainInfo FciPrevChainElem = ListFciChain[j];

                    // Update j'th element with new folder
                    ListFciChain[j] = new FolderChainInfo(
                        new StoreidEid(MapifoldSub.StoreID, MapifoldSub.EntryID),
                        MapifoldSub);

                    // Update subsequent chains as necessary
                    for (int k = i+1; k < ListChainsProcess.Count; ++k)
                    {
                        // Later chains that shared the old element take the new info and advance
                        // their index, so they follow this chain one level at a time. Example:
                        // [R,A,B,C] and [R,A,B] with target A: B' fills both, the shorter chain
                        // reaches its end, and B→B' is recorded.
                        List<FolderChainInfo> ListFciChain2 = ListChainsProcess[k];

                        // If subseq element is same as previous element,
                        // replace with new folder
                        if (ListIdxTgt[k] + 1 < ListFciChain2.Count 
                            && FciPrevChainElem.MSideid
                                .Equals(ListFciChain2[ListIdxTgt[k] + 1].MSideid) )
                        {
                            ListFciChain2[ListIdxTgt[k] + 1] = ListFciChain[j];
                            ++ListIdxTgt[k];
                            // BDoParent is never reset for the rest of chain i, so every later
                            // level of this chain records a replace.
                            if (ListIdxTgt[k] == ListFciChain2.Count - 1)
                                // Chain just got shrunk!
                                BDoParent = true;
                        }
                    }

                    // If this is last elem in this chain or the previous new folder's
                    // children were all moved, do a replace;
                    // only if previous chain elem is different than new folder
                    if (j == ListFciChain.Count - 1 || BDoParent)
                        if (! FciPrevChainElem.MSideid.Equals(
                            ListFciChain[j].MSideid) )
                            ListReplids.Add ( new ReplaceIDs(
                                FciPrevChainElem.MSideid.IdEntry,
                                ListFciChain[j].MSideid.IdEntry ) );
                }
            }
        }

        /// <summary>Given a folder chain info list, move a folder by changing
        /// its id with SideidDst to Sideid,
        /// and restoring parents of the folder; also returns folder element number
        /// SideidTgt should be Sideid for Move, and a variation for Copy</summary>
        /// <remarks>Returns -1 if sideidTgt is not found</remarks>
        /// <param name="ListFciChain">Chain to process</param>
        /// <param name="SideidTgt">Id to find</param>
        /// <param name="SideidDst">Id to replace</param>
        /// <param name="SideidNew">Id to replace with</param>
        /// <param name="ITgt">Index of tgt elem</param>
        public void MoveFolderInChain(List<FolderChainInfo> ListFciChain,
            StoreidEid SideidTgt, StoreidEid SideidDst, StoreidEid SideidNew, out int ITgt)
        {
            ITgt = -1;
            
            // Find elem with sideid
            int IElem = 0;
            // Only the first element matching SideidTgt is moved.
            for (; IElem < ListFciChain.Count; ++IElem)
                if (SideidTgt.Equals( ListFciChain[IElem].MSideid ) )
                    break;
            if (IElem == ListFciChain.Count)
                // sideidTgt is not found
                return;

            // Record the folder change
            ListFciChain[IElem] = new FolderChainInfo(SideidNew, MNsMapi);

            // The chain's parents must be rebuilt because the moved folder may now sit at a
            // different depth.
            RefreshParentsInChain ( ListFciChain, IElem, out ITgt );
        }

        /// <summary>
        /// Refresh parents of folder chain item which came from the Idx'th
        /// folder in the list; avoid trailing repetition for edge cases
        /// </summary>
        /// <param name="ListFciChain">Folder chain</param>
        /// <param name="IFci">Idx of folder which was moved</param>
        /// <param name="ITgt">Idx of target folder (may be shifted if chain is longer 
        /// or shorter than the original chain b/c of refresh of parents)</param>
        protected void RefreshParentsInChain(List<FolderChainInfo> ListFciChain, 
            int IFci, out int ITgt)
        {
            ITgt = IFci;
            // The walk climbs through real parents until the `as` cast yields null, which ends it
            // at the top of the hierarchy.
            while (true)
            {
                MAPIFolder MapifoldGp =
                    FolderManagerUtils.MAPIFolderFromStoreidEid(
                        ListFciChain[IFci].MSideid, MNsMapi);
                // Reads the parent of the element just written, or of the element just inserted at
                // 0.
                MapifoldGp = MapifoldGp.Parent as MAPIFolder ;
                // Folder may be null
                if (null == MapifoldGp)
                    break;

                // Each step overwrites the element above the current one; once the front is
                // reached, new parents are inserted and the target index shifts up. Example: [R,
                // X] with X moved to R>A>B becomes [R, A, B, X] and ITgt goes from 1 to 3.
                FolderChainInfo FciParent = new FolderChainInfo(
                    new StoreidEid(MapifoldGp.StoreID, MapifoldGp.EntryID), MapifoldGp);
                if (IFci > 0)
                {
                    // Update the Idx'th element with new folder if still part of chain
                    --IFci;
                    ListFciChain[IFci] = FciParent;
                }
                else
                {
                    // Nothing before element idx-th; add new element to front
                    // of Idx'th list elem
                    ListFciChain.Insert(0, FciParent);
                    
                    // And the target element is shifted up
                    ++ITgt;
                }
            }

            // If current folder somehow has more parents than the chain length beyond
            // the Idx'th folder, then take a chunk off the chain
            if (IFci > 0)
                for (int i = 0; i < IFci; ++i)
                {
                    // Remove the "parent" from the chain
                    ListFciChain.RemoveAt(0);

                    // This means that the target element is also shifted down
                    --ITgt;
                }
        }
    }
}
