using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Outlook;
// watch out for GetFolderFromID throwing exceptions - it likes to do that when
//  the folder has been deleted before subsequent operations on it

namespace FolderMasterAddIn
{
    /// <summary>
    /// Moves, copies or deletes every item of one folder as one undoable step. For a move or copy
    /// it first creates an empty folder of the same name and type under the destination parent.
    /// </summary>
    class MoveItemIndivCmd : FoldCmdBase
    {
        protected string MIdFoldTgt;
        protected string MIdFoldTgtNew;
        protected string MIdFoldParentFrom;
        protected string MIdStoreFrom;
        protected string MIdFoldParentTo;
        protected string MIdStoreTo;
        protected NameSpace MNsMapi;
        protected Foldop MFoldop;

        //Name of folder that items are in, primarily for error messages:
        protected string MNameOrig;

        /// <summary>
        /// IdDestNew is the id planned for the new folder. DoCmd replaces it with the id of the
        /// folder it actually creates.
        /// </summary>
        public MoveItemIndivCmd(NameSpace NsMapi, string IdFoldTgt,
            string NameOrig, string IdFoldParentFrom, string IdStoreFrom,
            string IdFoldParentTo, string IdStoreTo, string IdDestNew,
            Foldop FoldopToDo)
        {
            MIdFoldTgt = IdFoldTgt;
            MIdFoldParentFrom = IdFoldParentFrom;
            MIdStoreFrom = IdStoreFrom;
            MIdFoldParentTo = IdFoldParentTo;
            MIdStoreTo = IdStoreTo;
            MIdFoldTgtNew = IdDestNew;
            MNsMapi = NsMapi;
            MFoldop = FoldopToDo;

            MNameOrig = NameOrig;
        }
        public override FoldCmdType GetFoldCmdType()
        {
            return FoldCmdType.FctUndefined;
        }

        //DoCmd should move (or copy or delete) all items in the old directory to
        //  the new (which has already been created as empty). ListReplids is the
        //  list of folders whose IDs have changed since the folder IDs were
        //  gathered, and then gathers new folders that are created 
        //  (ListReplids.Add(idOld, idNew)).
        //  DictIdsRefresh is a dictionary of idStore's and idFolder's that will
        //  need to be refreshed, and the list should get updated at this point
        public override FoldCmdErrRet DoCmd(List<ReplaceIDs> ListReplids,
            Dictionary<StoreidEid, bool> DictIdsRefresh,
            IFolderManagerProgressObserver Progobserver, ICheckCancel Checkcancel)
        {
            FoldCmdErrRet errret = new FoldCmdErrRet();
            bool bok = true;
            //NumberMinors is the number of minor steps taken. Here it is the
            //  number of items processed. Keep this in a variable so the exception
            //  handler doesn't need to know if the Progobserver has been updated to
            //  it's latest state.
            int NumberMinors = 0;
            int i = 0;
            List<string> ListStrFailedItems = new List<string>();
            try
            {
                MBSucceeded = false;
                // Earlier commands may have replaced the destination parent's id. The list is
                // applied in order, so a chain A→B then B→C ends at C.
                foreach (ReplaceIDs idrep in ListReplids)
                {
                    if (idrep.IdOld == MIdFoldParentTo)
                        MIdFoldParentTo = idrep.IdNew;
                }


                //Do the folder stuff - try to create it if it doesn't already
                //  exist when copying and moving
                MAPIFolder FoldFrom =
                    MNsMapi.GetFolderFromID(MIdFoldTgt, MIdStoreFrom);
                MAPIFolder FoldParTo =
                    MNsMapi.GetFolderFromID(MIdFoldParentTo, MIdStoreTo);
                MAPIFolder FoldCreated = null;
                // A delete needs no destination folder, so FoldCreated stays null and MoveCopyItem
                // never uses it on that path.
                if (FoldParTo != null && MFoldop != Foldop.FoldopDelete)
                {
                    MAPIFolderWrap mapifoldparwrap =
                        new MAPIFolderWrap(FoldParTo, MNsMapi);

                    FoldCreated = mapifoldparwrap.AddSubfolder(
                        FoldFrom.Name,
                        FolderManagerUtils.FolderTypeFromItemType(
                        FoldFrom.DefaultItemType));
                    if (FoldCreated == null)
                    {
                        errret.StrStatus = "Unable to create subfolder \"" +
                            FoldFrom.Name + "\" in folder \"" +
                            FoldParTo.Name + "\".";
                        return errret;
                    }

                    //Add this subfolder to the list of folders to refresh
                    StoreidEid storeideid = new StoreidEid(FoldParTo.StoreID,
                        FoldParTo.EntryID);
                    // The parent has gained a child, so its view must be refreshed.
                    DictIdsRefresh[storeideid] = true;

                    //Add the new id to the ReplaceIDs list, see if the
                    //  destination id has changed
                    string IdAdded = FoldCreated.EntryID;
                    ReplaceIDs ridadded;
                    // Records the created folder's id as the replacement for the planned id, so
                    // later commands that point at MIdFoldTgtNew follow it. UndoCmd finds the
                    // folder through the updated MIdFoldTgtNew.
                    ridadded.IdOld = MIdFoldTgtNew;
                    ridadded.IdNew = IdAdded;
                    ListReplids.Add(ridadded);
                    MIdFoldTgtNew = IdAdded;
                }

                // The count is taken once, before any item leaves the folder. Items.Count shrinks
                // with every move or delete, so reading it inside the loop would stop halfway:
                // with 4 items, after 2 moves Count is 2 and i is 2.
                NumberMinors = FoldFrom.Items.Count;
                Progobserver.SetNumMinor (NumberMinors);
                
                // Outlook collections are 1-based. A copy leaves the source unchanged, so it walks
                // positions 1..NumberMinors. Move and delete remove each item they handle, while
                // one that failed may stay, so the items not yet tried are the last
                // NumberMinors - i: with 3 items and no failure, a move reads Items[1] three times.
                for (i = 0; i<NumberMinors; i++)
                {
                    // A cancel returns before MBSucceeded is set, so it stays false. Items already
                    // handled stay where they were put, and the created folder is kept.
                    if (Checkcancel.CheckCancel())
                        return errret;
                    //Get the item each time, as the index will recompute,
                    //  making it impractical to cache them (Moving an item removes
                    //  it from the collection, so if we're moving get the first one
                    //  of those not yet tried, after any that could not be moved)
                    object obVal = FoldFrom.Items[(MFoldop==Foldop.FoldopCopy)?
                                                  (i+1):
                                                  (FoldFrom.Items.Count-(NumberMinors-i)+1)];
                    if (!MoveCopyItem(obVal, FoldCreated, MFoldop))
                    {
                        bok = false;
                        string itemtitle = GetItemTitle(obVal);
                        ListStrFailedItems.Add(itemtitle);
                    }
                    Progobserver.IncMinor(1);
                    Progobserver.SetText (
                        ((MFoldop==Foldop.FoldopCopy)? "Copied " : 
                            (MFoldop==Foldop.FoldopMove)? "Moved " : "Deleted ")
                        + (i + 1).ToString() + " of " + NumberMinors.ToString()
                        + " " + ((NumberMinors==1)?"item ":"items ")
                        + "of folder '" + FoldFrom.Name + "'");
                }
            }
            catch (System.Exception ex)
            {
                // Progress is advanced by the whole count in one call, using the value kept
                // outside the try.
                Progobserver.IncMinor(NumberMinors);
                // NumberMinors is still zero in two cases: the failure came before the item count
                // was read (a folder lookup, the subfolder creation or the count itself), or the
                // folder holds no items. The message then speaks of the folder rather than its
                // items.
                if (NumberMinors == 0)
                {
                    errret.StrStatus = "Unable to " +
                        ((MFoldop == Foldop.FoldopCopy) ? "make a copy of " :
                        (MFoldop == Foldop.FoldopMove) ? "move " : "delete ") +
                        ((MNameOrig != null && MNameOrig.Length > 0) ?
                        "the folder '" + MNameOrig + "'." : "folder.");
                }
                else
                {
                    // i is zero when the first item threw, so no item was handled and "The items"
                    // is used. Otherwise some were handled, and "Some items" is used.
                    errret.StrStatus = ((i == 0) ? "The items " : "Some items ") +
                        "could not be " +
                        ((MFoldop == Foldop.FoldopCopy) ? "copied " :
                        (MFoldop == Foldop.FoldopMove) ? "moved " : "deleted ") +
                        ((MNameOrig != null && MNameOrig.Length > 0) ?
                        "for the folder '" + MNameOrig + "'." : ".");
                }
                errret.StrStatus =
                    FolderManagerUtils.AppendExcepMsg(errret.StrStatus, ex);
                return errret;
            }
            // Success is recorded only here, after every item was tried. A cancel or an exception
            // leaves MBSucceeded false.
            errret.BSuccess = bok;
            MBSucceeded = bok;
            if (!bok && (errret.StrStatus == null || errret.StrStatus.Length == 0))
            {
                // There is one entry for each item MoveCopyItem reported as failed. A single
                // failure quotes its title, which is empty for types GetItemTitle does not know.
                // More failures give a count plus up to four titles.
                if (ListStrFailedItems.Count > 0)
                {
                    //There were problems moving individual items:
                    bool bOne = (ListStrFailedItems.Count == 1);
                    errret.StrStatus =
                          "• There " +
                          ((bOne) ?
                                "was one item (\"" + ListStrFailedItems[0] + "\") " :
                                "were " + ListStrFailedItems.Count.ToString() + " items ")
                        + "which could not be " +
                          ((MFoldop == Foldop.FoldopCopy)? "copied." : (MFoldop == Foldop.FoldopDelete)? "deleted." : "moved.");
                    errret.StrStatus += AddListFailedItems(ListStrFailedItems); 
                }
                else
                {
                    errret.StrStatus = "Some items could not be " +
                    ((MFoldop == Foldop.FoldopCopy)?
                    "copied." : (MFoldop == Foldop.FoldopDelete)? "deleted." : "moved.");
                }
            } 
            return errret;
        }
        public override FoldCmdErrRet UndoCmd(List<ReplaceIDs> ListReplids,
                                  Dictionary<StoreidEid, bool> DictIdsRefresh,
                                  IFolderManagerProgressObserver Progobserver,
                                              ICheckCancel Checkcancel)
        {
            FoldCmdErrRet errret = new FoldCmdErrRet();
            // The original folder may have been given a new id by later commands. This keeps
            // MIdFoldTgt pointing at the folder the items are to return to.
            foreach (ReplaceIDs idrep in ListReplids)
            {
                if (MIdFoldTgt == idrep.IdOld)
                    MIdFoldTgt = idrep.IdNew;
            }

            bool bok = true;
            // NumberMinors is the number of items to process, progress is updated in
            //  per-item steps. NumberMinors is kept in a variable so that the
            //  exception handler can report atomically rather than worry about
            //  whether the progress object has reached the end of processing the
            //  current item:
            int NumberMinors = 0;
            int j = 0;
            List<string> ListStrFailedItems = new List<string>();
            try
            {
                MBSucceeded = false;

                MAPIFolder FoldCreated;
                MAPIFolder FoldFrom;
                // FoldCreated is the folder DoCmd created, under the id DoCmd updated. FoldFrom is
                // the original folder the items came from.
                FoldCreated = MNsMapi.GetFolderFromID(MIdFoldTgtNew, MIdStoreTo);
                FoldFrom = MNsMapi.GetFolderFromID(MIdFoldTgt, MIdStoreFrom);

                NumberMinors = FoldCreated.Items.Count;
                // Returning here leaves MBSucceeded false and errret with no status, and the
                // created folder is not removed.
                if (MFoldop == Foldop.FoldopDelete && NumberMinors > 0)
                {
                    //Undeleting a folder with items in it won't remove the
                    //items in the recycle bin, so unless we're prepared
                    //to search the bin for the items in the other folder,
                    //we might as well not do anything here. If we ever
                    //change the code in DoCmd so it can handle folders
                    //with items in the recycle bin, this should probably
                    //be changed to just remove the items from the recycle
                    //bin with their store doesn't match the recycle bin:
                    return errret;
                }

                Progobserver.SetNumMinor (NumberMinors);
                // Only a move brings items back. Inside this branch MFoldop is Move, so the index
                // is that of the first item not yet tried: each item moved back leaves FoldCreated,
                // one that failed may stay, and the last NumberMinors - j are still to come.
                if (MFoldop == Foldop.FoldopMove)
                {
                    for (j = 0; j < NumberMinors; j++)
                    {
                        if (Checkcancel.CheckCancel())
                            return errret;
                        object obVal = FoldCreated.Items[(MFoldop==Foldop.FoldopCopy)?
                                                         (j+1):
                                                         (FoldCreated.Items.Count-(NumberMinors-j)+1)];
                        if (!MoveCopyItem(obVal, FoldFrom, MFoldop))
                        {
                            bok = false;
                            string itemtitle = GetItemTitle(obVal);
                            ListStrFailedItems.Add(itemtitle);
                        }
                        Progobserver.IncMinor (1);
                        Progobserver.SetText("Restored " + (j + 1).ToString()
                        + " of " + NumberMinors.ToString()
                        + " " + ((NumberMinors==1)?"item ":"items ")
                        + "for folder '" + FoldCreated.Name + "'");
                        
                    }
                }
                else
                {
                    // Copies are not returned one by one. They go away with the folder deleted
                    // below, so progress jumps by the whole count.
                    Progobserver.IncMinor(NumberMinors);
                }
                // The created folder is deleted only when every item was handled. If any failed,
                // it still holds them and is kept.
                if(bok)
                {
                    MAPIFolderWrap mapifoldwrap =
                        new MAPIFolderWrap(FoldCreated, MNsMapi);
                    // The key is built before Delete, since the deleted folder's StoreID and
                    // EntryID may no longer be readable afterwards.
                    StoreidEid storeideid = new StoreidEid(FoldCreated.StoreID,
                                                           FoldCreated.EntryID);
                    mapifoldwrap.Delete(true);
                    StoreidEid storeideidparent = new StoreidEid(MIdStoreTo,
                                                                 MIdFoldParentTo);
                    // The destination parent has lost a child, so it is refreshed. The deleted
                    // folder is dropped from the refresh set so that nothing tries to refresh a
                    // folder that no longer exists.
                    DictIdsRefresh[storeideidparent] = true;
                    DictIdsRefresh.Remove(storeideid);
                }                
            }
            catch (System.Exception ex)
            {
                Progobserver.IncMinor(NumberMinors);
                // Same rule as in DoCmd: zero means the failure came before the items were
                // counted, so the message names the folder.
                if (NumberMinors == 0)
                {
                    errret.StrStatus = "Unable to " +
                        ((MFoldop == Foldop.FoldopCopy) ? "remove the copy of " :
                        (MFoldop == Foldop.FoldopMove) ? "move back " : "undelete ") +
                        ((MNameOrig != null && MNameOrig.Length > 0) ?
                        "the folder '" + MNameOrig + "'." : "folder.");
                }
                else
                {
                    errret.StrStatus = ((j == 0) ? "The " : "Some ") +
                        ((MFoldop == Foldop.FoldopCopy) ? "copies of the " : "") +
                        "items could not be " +
                        ((MFoldop == Foldop.FoldopCopy) ? "removed " :
                        (MFoldop == Foldop.FoldopMove) ? "moved back " : "undeleted ") +
                        ((MNameOrig != null && MNameOrig.Length > 0) ?
                        "for the folder '" + MNameOrig + "'." : ".");
                }
                errret.StrStatus =
                    FolderManagerUtils.AppendExcepMsg(errret.StrStatus, ex);
                return errret;
            }
            errret.BSuccess = bok;
            MBSucceeded = bok;
            if (!bok && (errret.StrStatus == null || errret.StrStatus.Length == 0))
            {
                if (ListStrFailedItems.Count > 0)
                {
                    //There were problems moving individual items:
                    bool bOne = (ListStrFailedItems.Count == 1);
                    errret.StrStatus =
                          "• There " +
                          ((bOne) ?
                                "was one item (\"" + ListStrFailedItems[0] + "\") " :
                                "were " + ListStrFailedItems.Count.ToString() + " items ")
                        + "which could not be " +
                          ((MFoldop== Foldop.FoldopCopy) ? "removed." : (MFoldop== Foldop.FoldopDelete) ? "undeleted." : "moved back.");
                    errret.StrStatus += AddListFailedItems(ListStrFailedItems);
                }
                else
                {
                    errret.StrStatus = "Some items could not be " +
                    (MFoldop== Foldop.FoldopCopy? "removed." : (MFoldop== Foldop.FoldopDelete)? "undeleted." : "moved back.");
                }
            } 
            return errret;
        }
        /// <summary>
        /// Nothing is kept here. DoCmd and UndoCmd remap their own ids from ListReplids when they
        /// run.
        /// </summary>
        public override void ReplaceIDs(string IdOld, string IdNew)
        {
            // DON'T ACTUALLY CHANGE ANYTHING, taken care of in base class
        }
        public override void ReplaceIDs(List<ReplaceIDs> ListReplids)
        {
            // DON'T ACTUALLY CHANGE ANYTHING, DoCmd and UndoCmd remap from ListReplids themselves
        }
        public override IFoldCmd GetUndoFoldcmd()
        {
            throw new NotSupportedException();
        }

        //Moves one of the items around.
        protected bool MoveCopyItem(object o, MAPIFolder MapifoldDest, Foldop FoldopToDo)
        {
            bool bResult = true;
            try
            {
                //o is an object from the MAPIFolder Items (or Items.Restrict) function, and
                //  type should be one of:
                MailItem mi = o as MailItem;
                {
                    if (mi != null)
                    {
                        if (FoldopToDo == Foldop.FoldopCopy)
                        {
                            // Copy() makes the duplicate in the item's own folder, and Move then
                            // carries it to MapifoldDest, so the source folder keeps its count. A
                            // null copy counts as a failure.
                            MailItem minew = (MailItem)(mi.Copy());
                            if (minew != null)
                                minew.Move (MapifoldDest);
                            else
                                bResult = false;
                        }
                        else if (FoldopToDo == Foldop.FoldopMove)
                            mi.Move (MapifoldDest);
                        else
                        {
                            string entidorig = mi.EntryID;
                            // In Outlook, the first Delete on an item outside Deleted Items moves
                            // it there. The item is then looked up again by its old EntryID in the
                            // source store and deleted a second time if found. Anything the lookup
                            // throws lands in the outer catch, and the item counts as failed.
                            mi.Delete();
                            //Deleted, so may not be accessible from MIdF
                            mi = (MailItem)MNsMapi.GetItemFromID(entidorig, MIdStoreFrom);
                            if (mi != null)
                                mi.Delete();
                        }
                        return bResult;
                    }
                }
                AppointmentItem ai = o as AppointmentItem;
                {
                    if (ai != null)
                    {
                        if (FoldopToDo == Foldop.FoldopCopy)
                        {
                            AppointmentItem ainew = (AppointmentItem)(ai.Copy());
                            if (ainew != null)
                                ainew.Move (MapifoldDest);
                            else
                                bResult = false;
                        }
                        else if (FoldopToDo == Foldop.FoldopMove)
                            ai.Move (MapifoldDest);
                        else
                        {
                            string entidorig = ai.EntryID;
                            ai.Delete();
                            //Deleted, so may not be accessible from MIdF
                            ai = (AppointmentItem)MNsMapi.GetItemFromID(entidorig, MIdStoreFrom);
                            if (ai != null)
                                ai.Delete();
                        }
                        return bResult;
                    }
                }
                ContactItem ci = o as ContactItem;
                {   
                    if (ci != null)
                    {
                        if (FoldopToDo == Foldop.FoldopCopy)
                        {
                            ContactItem cinew = (ContactItem)(ci.Copy());
                            if (cinew != null)
                                cinew.Move (MapifoldDest);
                            else
                                bResult = false;
                        }
                        else if (FoldopToDo == Foldop.FoldopMove)
                            ci.Move (MapifoldDest);
                        else
                        {
                            string entidorig = ci.EntryID;
                            ci.Delete();
                            //Deleted, so may not be accessible from MIdF
                            ci = (ContactItem)MNsMapi.GetItemFromID(entidorig, MIdStoreFrom);
                            if (ci != null)
                                ci.Delete();
                        }
                        return bResult;
                    }
                }

                DistListItem dli = o as DistListItem;
                {
                    if (dli != null)
                    {
                        if (FoldopToDo == Foldop.FoldopCopy)
                        {
                            DistListItem dlinew = (DistListItem)(dli.Copy());
                            if (dlinew != null)
                                dlinew.Move (MapifoldDest);
                            else
                                bResult = false;
                        }
                        else if (FoldopToDo == Foldop.FoldopMove)
                            dli.Move (MapifoldDest);
                        else
                        {
                            string entidorig = dli.EntryID;
                            dli.Delete();
                            //Deleted, so may not be accessible from MIdF
                            dli = (DistListItem)MNsMapi.GetItemFromID(entidorig, MIdStoreFrom);
                            if (dli != null)
                                dli.Delete();
                        }
                        return bResult;
                    }
                }

                JournalItem ji = o as JournalItem;
                {
                    if (ji != null)
                    {
                        if (FoldopToDo == Foldop.FoldopCopy)
                        {
                            JournalItem jinew = (JournalItem)(ji.Copy());
                            if (jinew != null)
                                jinew.Move (MapifoldDest);
                            else
                                bResult = false;
                        }
                        else if (FoldopToDo == Foldop.FoldopMove)
                            ji.Move (MapifoldDest);
                        else
                        {
                            string entidorig = ji.EntryID;
                            ji.Delete();
                            //Deleted, so may not be accessible from MIdF
                            ji = (JournalItem)MNsMapi.GetItemFromID(entidorig, MIdStoreFrom);
                            if (ji != null)
                                ji.Delete();
                        }
                        return bResult;
                    }
                }

                MeetingItem mei = o as MeetingItem;
                {
                    if (mei != null)
                    {
                        if (FoldopToDo == Foldop.FoldopCopy)
                        {
                            MeetingItem meinew = (MeetingItem)(mei.Copy());
                            if (meinew != null)
                                meinew.Move (MapifoldDest);
                            else
                                bResult = false;
                        }
                        else if (FoldopToDo == Foldop.FoldopMove)
                            mei.Move (MapifoldDest);
                        else
                        {
                            string entidorig = mei.EntryID;
                            mei.Delete();
                            //Deleted, so may not be accessible from MIdF
                            mei = (MeetingItem)MNsMapi.GetItemFromID(entidorig, MIdStoreFrom);
                            if (mei != null)
                                mei.Delete();
                        }
                        return bResult;
                    }
                }

                NoteItem ni = o as NoteItem;
                {
                    if (ni != null)
                    {
                        if (FoldopToDo == Foldop.FoldopCopy)
                        {
                            NoteItem ninew = (NoteItem)(ni.Copy());
                            if (ninew != null)
                                ninew.Move (MapifoldDest);
                            else
                                bResult = false;
                        }
                        else
                        {
                            if (FoldopToDo == Foldop.FoldopMove)
                            {
                                // A moved note may leave the original behind in
                                //  the source folder, so remember where it was
                                //  and remove it afterwards if it is still there
                                string idnotesrc = ni.EntryID;
                                // These ids are read before Move, while ni still stands for the
                                // note in its source folder. The check below compares against
                                // them.
                                string idfoldsrc = ((MAPIFolder)ni.Parent).EntryID;
                                string idstoresrc = ((MAPIFolder)ni.Parent).StoreID;

                                NoteItem nimoved = (NoteItem)(ni.Move(MapifoldDest));
                                // Any error from this cleanup is swallowed, so the move is still
                                // reported as a success even when the leftover note could not be
                                // found or removed.
                                try
                                {
                                    // Find the original note wherever it was and
                                    //  remove it from the file folder it was in
                                    NoteItem notedel = (NoteItem)
                                        MNsMapi.GetItemFromID(idnotesrc, idstoresrc);
                                    // The lookup uses the source store id captured before the
                                    // move, so it searches the source store even when the
                                    // destination lies in another store.
                                    if (notedel != null && idfoldsrc == ((MAPIFolder)notedel.Parent).EntryID)
                                    {
                                        //Id of folder move item is from is the
                                        //  same as the one id of the item we've
                                        //  just found, now find out if our
                                        //  new item isn't in the same parent
                                        //  folder, and hasn't got the same id
                                        if (idfoldsrc != MapifoldDest.EntryID &&
                                            nimoved.EntryID != idnotesrc)
                                        {
                                            // Deletes only when three things hold: the original is
                                            // still in the source folder, the destination is a
                                            // different folder, and the moved note has a new
                                            // EntryID. If the id did not change, the lookup found
                                            // the moved note itself, and deleting it would lose
                                            // the only copy.
                                            notedel.Delete();
                                        }
                                    }
                                }
                                catch
                                {
                                    // Ignore any errors -- a whole heap are
                                    //  likely if id's could change deep
                                    //  down, and the folder the notetmp was
                                    //  in has been deleted, for instance
                                }
                            }
                            else
                            {
                                string entidorig = ni.EntryID;
                                ni.Delete();
                                //Deleted, so may not be accessible from MIdF
                                ni = (NoteItem)MNsMapi.GetItemFromID(entidorig, MIdStoreFrom);
                                if (ni != null)
                                    ni.Delete();
                            }
                        }
                        return bResult;
                    }
                }

                PostItem pi = o as PostItem;
                {
                    if (pi != null)
                    {
                        if (FoldopToDo == Foldop.FoldopCopy)
                        {
                            PostItem pinew = (PostItem)(pi.Copy());
                            if (pinew != null)
                                pinew.Move (MapifoldDest);
                            else
                                bResult = false;
                        }
                        else if (FoldopToDo == Foldop.FoldopMove)
                            pi.Move (MapifoldDest);
                        else
                        {
                            string entidorig = pi.EntryID;
                            pi.Delete();
                            //Deleted, so may not be accessible from MIdF
                            pi = (PostItem)MNsMapi.GetItemFromID(entidorig, MIdStoreFrom);
                            if (pi != null)
                                pi.Delete();
                        }
                        return bResult;
                    }
                }

                RemoteItem ri = o as RemoteItem;
                {
                    if (ri != null)
                    {
                        if (FoldopToDo == Foldop.FoldopCopy)
                        {
                            RemoteItem rinew = (RemoteItem)(ri.Copy());
                            if (rinew != null)
                                rinew.Move (MapifoldDest);
                            else
                                bResult = false;
                        }
                        else if (FoldopToDo == Foldop.FoldopMove)
                            ri.Move (MapifoldDest);
                        else
                        {
                            string entidorig = ri.EntryID;
                            ri.Delete();
                            //Deleted, so may not be accessible from MIdF
                            ri = (RemoteItem)MNsMapi.GetItemFromID(entidorig, MIdStoreFrom);
                            if (ri != null)
                                ri.Delete();
                        }
                        return bResult;
                    }
                }

                ReportItem rpi = o as ReportItem;
                {
                    if (rpi != null)
                    {
                        if (FoldopToDo == Foldop.FoldopCopy)
                        {
                            ReportItem rpinew = (ReportItem)(rpi.Copy());
                            if (rpinew != null)
                                rpinew.Move (MapifoldDest);
                            else
                                bResult = false;
                        }
                        else if (FoldopToDo == Foldop.FoldopMove)
                            rpi.Move (MapifoldDest);
                        else
                        {
                            string entidorig = rpi.EntryID;
                            rpi.Delete();
                            //Deleted, so may not be accessible from MIdF
                            rpi = (ReportItem)MNsMapi.GetItemFromID(entidorig, MIdStoreFrom);
                            if (rpi != null)
                                rpi.Delete();
                        }
                        return bResult;
                    }
                }

                TaskItem ti = o as TaskItem;
                {
                    if (ti != null)
                    {
                        if (FoldopToDo == Foldop.FoldopCopy)
                        {
                            TaskItem tinew = (TaskItem)(ti.Copy());
                            if (tinew != null)
                                tinew.Move (MapifoldDest);
                            else
                                bResult = false;
                        }
                        else if (FoldopToDo == Foldop.FoldopMove)
                            ti.Move (MapifoldDest);
                        else
                        {
                            string entidorig = ti.EntryID;
                            ti.Delete();
                            //Deleted, so may not be accessible from MIdF
                            ti = (TaskItem)MNsMapi.GetItemFromID(entidorig, MIdStoreFrom);
                            if (ti != null)
                                ti.Delete();
                        }
                        return bResult;
                    }
                }

                TaskRequestAcceptItem trai = o as TaskRequestAcceptItem;
                {
                    if (trai != null)
                    {
                        if (FoldopToDo == Foldop.FoldopCopy)
                        {
                            TaskRequestAcceptItem trainew = (TaskRequestAcceptItem)(trai.Copy());
                            if (trainew != null)
                                trainew.Move (MapifoldDest);
                            else
                                bResult = false;
                        }
                        else if (FoldopToDo == Foldop.FoldopMove)
                            trai.Move (MapifoldDest);
                        else
                        {
                            string entidorig = trai.EntryID;
                            trai.Delete();
                            //Deleted, so may not be accessible from MIdF
                            trai =  (TaskRequestAcceptItem)MNsMapi.GetItemFromID(entidorig, MIdStoreFrom);
                            if (trai != null)
                                trai.Delete();
                        }
                        return bResult;
                    }
                }
                TaskRequestDeclineItem tdi = o as TaskRequestDeclineItem;
                {
                    if (tdi != null)
                    {
                        if (FoldopToDo == Foldop.FoldopCopy)
                        {
                            TaskRequestDeclineItem tdinew = (TaskRequestDeclineItem)(tdi.Copy());
                            if (tdinew != null)
                                tdinew.Move (MapifoldDest);
                            else
                                bResult = false;
                        }
                        else if (FoldopToDo == Foldop.FoldopMove)
                            tdi.Move (MapifoldDest);
                        else
                        {
                            string entidorig = tdi.EntryID;
                            tdi.Delete();
                            //Deleted, so may not be accessible from MIdF
                            tdi = (TaskRequestDeclineItem)MNsMapi.GetItemFromID(entidorig, MIdStoreFrom);
                            if (tdi != null)
                                tdi.Delete();
                        }
                        return bResult;
                    }
                }

                TaskRequestItem tri = o as TaskRequestItem;
                {
                    if (tri != null)
                    {
                        if (FoldopToDo == Foldop.FoldopCopy)
                        {
                            TaskRequestItem trinew = (TaskRequestItem)(tri.Copy());
                            if (trinew != null)
                                trinew.Move (MapifoldDest);
                            else
                                bResult = false;
                        }
                        else if (FoldopToDo == Foldop.FoldopMove)
                            tri.Move (MapifoldDest);
                        else
                        {
                            string entidorig = tri.EntryID;
                            tri.Delete();
                            //Deleted, so may not be accessible from MIdF
                            tri = (TaskRequestItem)MNsMapi.GetItemFromID(entidorig, MIdStoreFrom);
                            if (tri != null)
                                tri.Delete();
                        }
                        return bResult;
                    }
                }

                TaskRequestUpdateItem tui = o as TaskRequestUpdateItem;
                {
                    if (tui != null)
                    {
                        if (FoldopToDo == Foldop.FoldopCopy)
                        {
                            TaskRequestUpdateItem tuinew = (TaskRequestUpdateItem)(tui.Copy());
                            if (tuinew != null)
                                tuinew.Move (MapifoldDest);
                            else
                                bResult = false;
                        }
                        else if (FoldopToDo == Foldop.FoldopMove)
                            tui.Move (MapifoldDest);
                        else
                        {
                            string entidorig = tui.EntryID;
                            tui.Delete();
                            //Deleted, so may not be accessible from MIdF
                            tui = (TaskRequestUpdateItem)MNsMapi.GetItemFromID(entidorig, MIdStoreFrom);
                            if (tui != null)
                                tui.Delete();
                        }
                        return bResult;
                    }
                }

                // OK, so if we get hear we failed:
                return false;
            }
            catch
            {
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Only these six types have a title here. Any other type gives an empty string, which
        /// AddListFailedItems leaves out.
        /// </summary>
        protected string GetItemTitle(object ItemT)
        {
            MailItem mi = ItemT as MailItem;
            {
                if (mi != null)
                {
                    return mi.Subject;
                }
            }
            AppointmentItem ai = ItemT as AppointmentItem;
            {
                if (ai != null)
                {
                    return ai.Subject;
                }
            }
            MeetingItem mei = ItemT as MeetingItem;
            {
                if (mei != null)
                {
                    return mei.Subject;
                }
            }
            ContactItem ci = ItemT as ContactItem;
            {   
                if (ci != null)
                {
                    return ci.Subject;
                }
            }
            NoteItem ni = ItemT as NoteItem;
            {
                if (ni != null)
                {
                    return ni.Subject;
                }
            }
            TaskItem ti = ItemT as TaskItem;
            {
                if (ti != null)
                {
                    return ti.Subject;
                }
            }
            return "";
        }

        /// <summary>
        /// Builds the tail of the failure message. It returns an empty string for a single failure,
        /// whose title is already quoted. Null and empty titles are skipped, and at most four
        /// titles are listed. Example: titles "", "A", "B", "C", "D", "E" give Including the
        /// following: "A", "B", "C", "D".
        /// </summary>
        protected string AddListFailedItems(List<string> ListStrFailedItems)
        {
            string strAppend = "";
            if (ListStrFailedItems.Count > 1)
            {
                int icntnullexcl = 0;

                for (int i = 0; i < ListStrFailedItems.Count; i++)
                {
                    if (ListStrFailedItems[i] != null && ListStrFailedItems[i].Length > 0)
                    {
                        // The first title starts the line with its prefix, and later ones are
                        // joined by commas.
                        if (icntnullexcl > 0)
                            strAppend += ", ";
                        else
                            strAppend = "\r\n    Including the following: ";
                        strAppend += "\"" + ListStrFailedItems[i] + "\"";
                        icntnullexcl++;

                        if (icntnullexcl >= 4)
                            break;
                    }
                }
            } // end if (ListStrFailedItems.Count > 1)
            return strAppend;
        } // end AddListFailedItems
    }
}
