/*
 * Provides the shared state of an undoable folder command and one such command, which deletes an
 * Outlook folder and can recreate it. DeleteFolderCmd.DoCmd looks the folder up by entry id and
 * store id, records its real name, default item type and whether it is empty, deletes it, and
 * marks its parent for refresh. UndoCmd relies on those recorded fields, so it is meaningful only
 * after DoCmd has run on the same instance. Undo first rewrites the parent id from the shared
 * old-to-new id list, recreates an empty folder of the recorded type, and then appends its own
 * old-to-new pair so that later undo steps can find the new folder.
 */
using System;
using System.Collections.Generic;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Windows.Forms;

namespace FolderMasterAddIn
	{
	public abstract class FoldCmdBase : IFoldCmd
		{
		protected bool MBSucceeded;
		protected int MIdCmd;
		protected int MIdCmdDependent;
		protected bool MBTemp;

		/// <summary>
		/// Implementations report the outcome through the returned FoldCmdErrRet and record folders
		/// that need refreshing in DictIdsRefresh, keyed by store id and entry id.
		/// </summary>
		public abstract FoldCmdErrRet DoCmd(List<ReplaceIDs> ListReplids,
											Dictionary<StoreidEid, bool> DictIdsRefresh,
											IFolderManagerProgressObserver Progobserver,
											ICheckCancel Checkcancel);
		public abstract FoldCmdErrRet UndoCmd(List<ReplaceIDs> ListReplids,
											  Dictionary<StoreidEid, bool> DictIdsRefresh,
											  IFolderManagerProgressObserver Progobserver,
											  ICheckCancel Checkcancel);
		public abstract void ReplaceIDs(string IdOld, string IdNew);
		public abstract void ReplaceIDs(List<ReplaceIDs> ListReplids);
		public abstract IFoldCmd GetUndoFoldcmd();
		public abstract FoldCmdType GetFoldCmdType();

		/// <summary>
		/// Both ids start at -1 until a caller sets them through IdCmd and IdCmdDependent.
		/// </summary>
		public FoldCmdBase()
			{
			MIdCmd = -1;
			MIdCmdDependent = -1;
			MBSucceeded = false;
			}

		public bool Succeeded()
			{
			return MBSucceeded;
			}
		public int IdCmd
			{
			get
				{
				return MIdCmd;
				}
			set
				{
				MIdCmd = value;
				}
			}
		public int IdCmdDependent
			{
			get
				{
				return MIdCmdDependent;
				}
			set
				{
				MIdCmdDependent = value;
				}
			}
		public bool Temp
			{
			get
				{
				return MBTemp;
				}
			set
				{
				MBTemp = value;
				}
			}

		}

	/// <summary>
	/// The constructor's folder name is only a fallback for messages, because DoCmd overwrites it
	/// with the name read from the folder itself.
	/// </summary>
	class DeleteFolderCmd : FoldCmdBase
		{
		protected string MIdFoldTgt;
		protected string MIdFoldParentFrom;
		protected string MIdStoreFrom;
		protected string MNameFoldTgt;
		/// <summary>
		/// True only when the folder had no items and no subfolders at delete time, because undo
		/// recreates just an empty folder.
		/// </summary>
		protected bool MBUndoable;
		protected Outlook.OlDefaultFolders MFoldtypeTgt;
		protected Outlook.NameSpace MNsMapi;
		/// <summary>
		/// Set when a cancel is seen before anything was deleted, so UndoCmd can treat the command
		/// as a successful no-op.
		/// </summary>
		protected bool MBCanceled;


		public DeleteFolderCmd(Outlook.NameSpace NsMapi, string IdFoldTgt, string StrFoldTgtName, 
								string IdFoldParentFrom, string IdStoreFrom, int IdFoldcmdDependent)
			{
			MIdFoldTgt = IdFoldTgt;
			MIdFoldParentFrom = IdFoldParentFrom;
			MIdStoreFrom = IdStoreFrom;
			MNsMapi = NsMapi;
			MBUndoable = false;
			MBCanceled = false;
			MNameFoldTgt = StrFoldTgtName;
			MIdCmdDependent = IdFoldcmdDependent;
			}

		public override FoldCmdType GetFoldCmdType()
			{
			return FoldCmdType.FctDelete;
			}
		public override FoldCmdErrRet DoCmd(List<ReplaceIDs> ListReplids,
											Dictionary<StoreidEid, bool> DictIdsRefresh,
											IFolderManagerProgressObserver Progobserver,
											ICheckCancel Checkcancel)
			{
			FoldCmdErrRet Ret = new FoldCmdErrRet();

			try
				{
				Progobserver.SetNumMinor(1);

				Outlook.MAPIFolder FoldTgt = MNsMapi.GetFolderFromID(MIdFoldTgt, MIdStoreFrom);

				// A folder that cannot be found yields the fresh result without BSuccess being
				// set.
				if (FoldTgt == null)
					{
					return Ret;
					}

				MNameFoldTgt = FoldTgt.Name;

				Progobserver.SetText("Processing folder '" + MNameFoldTgt + "'...");

				// Type and emptiness are read now, because once the folder is deleted they can no
				// longer be looked up.
				MFoldtypeTgt = FolderManagerUtils.FolderTypeFromItemType(FoldTgt.DefaultItemType);
				MBUndoable = FoldTgt.Items.Count == 0 && FoldTgt.Folders.Count == 0;

				StoreidEid SeidFoldTgt = new StoreidEid(MIdStoreFrom, MIdFoldTgt);

				// The cancel check comes before the delete, so a cancel here leaves Outlook
				// unchanged.
				if (Checkcancel.CheckCancel() == true)
					{
					MBCanceled = true;
					return Ret;
					}

				MAPIFolderWrap Holder = new MAPIFolderWrap(FoldTgt, MNsMapi);
				Holder.Delete(true);

				StoreidEid SeidFoldParent = new StoreidEid(MIdStoreFrom, MIdFoldParentFrom);

				// The parent's contents changed, so it needs a refresh, while the deleted folder's
				// key now points at nothing.
				DictIdsRefresh[SeidFoldParent] = true;
				DictIdsRefresh.Remove(SeidFoldTgt);	// No longer valid. If we need it again later, we will add it back.

				Progobserver.IncMinor(1);
				}
			catch (Exception e)
				{
				Progobserver.IncMinor(1);
                Ret.StrStatus = "• The folder" + (MNameFoldTgt.Length > 0 ? " '" + MNameFoldTgt + "'" : "") + " could not be deleted.";
				Ret.StrStatus = FolderManagerUtils.AppendExcepMsg(Ret.StrStatus, e);
				return Ret; // We didn't complete all tasks, so don't say that we did.
				}
			Ret.BSuccess = true;
			return Ret;
			}
		public override FoldCmdErrRet UndoCmd(List<ReplaceIDs> ListReplids,
											  Dictionary<StoreidEid, bool> DictIdsRefresh,
											  IFolderManagerProgressObserver Progobserver,
											  ICheckCancel Checkcancel)
			{
			FoldCmdErrRet Ret = new FoldCmdErrRet();

			try
				{
				// Nothing was deleted, so there is nothing to restore.
				if (MBCanceled)
					{
					Ret.BSuccess = true;
					return Ret;
					}

				Progobserver.SetNumMinor(1);

				// Show the folder name
				if (MNameFoldTgt.Length > 0)
					{
					Progobserver.SetText("Restoring folder '" + MNameFoldTgt + "'");
					}

				// The parent may itself have been recreated by an earlier undo step that logged
				// its ids. For example, a pair (A, B) in the list turns a parent id of A into B
				// before the lookup.
				ReplaceIDs(ListReplids);

				// First create the subfolder
				Outlook.MAPIFolder FoldParentFrom = MNsMapi.GetFolderFromID(MIdFoldParentFrom, MIdStoreFrom);

				if (FoldParentFrom == null)
					{
					return Ret;
					}

				if (Checkcancel.CheckCancel() == true)
					{
					return Ret;
					}

				MAPIFolderWrap Holder = new MAPIFolderWrap(FoldParentFrom, MNsMapi);
				// The recreated folder gets a new entry id, which is captured below.
				Outlook.MAPIFolder NewFolder = Holder.AddSubfolder(MNameFoldTgt, MFoldtypeTgt);

				if (NewFolder == null)
					{
					Ret.StrStatus = "Unable to restore the folder" + (MNameFoldTgt != null && MNameFoldTgt.Length > 0 ? " '" + MNameFoldTgt + "'." : ".");
					return Ret;
					}

				StoreidEid SeidFoldParent = new StoreidEid(MIdStoreFrom, MIdFoldParentFrom);
				DictIdsRefresh[SeidFoldParent] = true;
				string IdNew = NewFolder.EntryID;
				ReplaceIDs Replid;
				Replid.IdOld = MIdFoldTgt;
				Replid.IdNew = IdNew;
				ListReplids.Add(Replid);	// So that the parent of the folder can be stored correctly.
				// Later steps of this command use the recreated folder's id.
				MIdFoldTgt = IdNew;

				Progobserver.IncMinor(1);
				// The folder exists again but held items or subfolders that were not restored, so
				// BSuccess stays false.
				if (MBUndoable == false)
					{
                    Ret.StrStatus = "The contents of the folder" + (MNameFoldTgt.Length > 0 ? " '" + MNameFoldTgt + "'" : "") + " could not be undeleted, though the folder itself was recreated.";
					return Ret; // We didn't complete all tasks, so don't say that we did.
					}
				}
			catch (Exception e)
				{
				Progobserver.IncMinor(1);
                Ret.StrStatus = "The folder" + (MNameFoldTgt.Length > 0 ? " '" + MNameFoldTgt + "'" : "") + " could not be undeleted.";
				Ret.StrStatus = FolderManagerUtils.AppendExcepMsg(Ret.StrStatus, e);
				return Ret; // We didn't complete all tasks, so don't say that we did.
				}
			Ret.BSuccess = true;
			return Ret;
			}
		/// <summary>
		/// This overload does nothing here; only the list overload rewrites ids.
		/// </summary>
		public override void ReplaceIDs(string IdOld, string IdNew)
			{
			}
		public override void ReplaceIDs(List<ReplaceIDs> ListReplids)
			{
			foreach (ReplaceIDs Replid in ListReplids)
				{
				// Only the parent id is rewritten; the target id is replaced directly once the
				// folder has been recreated.
				if (Replid.IdOld == MIdFoldParentFrom)
					{
					MIdFoldParentFrom = Replid.IdNew;
					}
				}
			}
		public override IFoldCmd GetUndoFoldcmd()
			{
			throw new NotSupportedException();
			}
		}
	}
