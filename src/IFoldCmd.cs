/*
 * Contract for one reversible folder operation. CmdProcess calls DoCmd in list order or UndoCmd in
 * reverse, passing a shared list of ID replacements and a refresh set. Afterwards it passes the
 * collected replacements to every command's ReplaceIDs.
 */
using System.Collections.Generic;

namespace FolderMasterAddIn
{
    public interface IFoldCmd
    {
        FoldCmdErrRet DoCmd(List<ReplaceIDs> ListReplids,
                            Dictionary<StoreidEid, bool> DictIdsRefresh,
                            IFolderManagerProgressObserver Progobserver,
                            ICheckCancel Checkcancel);
        FoldCmdErrRet UndoCmd(List<ReplaceIDs> ListReplids,
                              Dictionary<StoreidEid, bool> DictIdsRefresh,
                              IFolderManagerProgressObserver Progobserver,
                              ICheckCancel Checkcancel);
        void ReplaceIDs(string IdOld, string IdNew);
        void ReplaceIDs(List<ReplaceIDs> ListReplids);
        bool Succeeded();
        IFoldCmd GetUndoFoldcmd();
        FoldCmdType GetFoldCmdType();
        int IdCmd { get; set; }
        /// <summary>
        /// When nonzero, DoCmds runs this command only if the command whose IdCmd equals it has
        /// Succeeded; Temp commands are skipped when a copy is undone.
        /// </summary>
        int IdCmdDependent { get; set; }
        bool Temp { get; set; }
    }
}
