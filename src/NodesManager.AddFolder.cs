using Microsoft.Office.Interop.Outlook;

using System.Windows.Forms;

namespace FolderMasterAddIn
{
    public partial class NodesManager
    {
        /// <summary>
        /// The tree's image for each folder item type; the first one also serves any other type.
        /// </summary>
        public static readonly ItemtypeIndex[] RgItemtypeIndex = {
            new ItemtypeIndex(OlItemType.olMailItem, 0),
            new ItemtypeIndex(OlItemType.olAppointmentItem, 1),
            new ItemtypeIndex(OlItemType.olContactItem, 2),
            new ItemtypeIndex(OlItemType.olTaskItem, 3),
            new ItemtypeIndex(OlItemType.olJournalItem, 4),
            new ItemtypeIndex(OlItemType.olNoteItem, 5),
            new ItemtypeIndex(OlItemType.olPostItem, 6)
        };

        /// <summary>
        /// Adds a node for the folder to Nodes and registers it. With notifications on, the
        /// folder's subfolder collection is kept in the node's NodeInfo and its changes come to
        /// the folder event handlers. Returns the new node, or null when the folder can't be read.
        /// </summary>
        public TreeNode AddFolderToTree(MAPIFolder Mapifold, TreeNodeCollection Nodes, bool BChecked,
          bool BManyChildren, AddFolderToTreeSort Sorting)
        { try
          { NodeInfo Nodeinfo = new NodeInfo(Mapifold, !MBNotifs);
            TreeNode TreenodeNew = new TreeNode(Mapifold.Name);
            TreenodeNew.Tag = Nodeinfo;
            TreenodeNew.Checked = BChecked;
            TreenodeNew.ImageIndex = TreenodeNew.SelectedImageIndex = ImageIndexFromItemtype(Mapifold.DefaultItemType);
            AssignNodeName(TreenodeNew);

            // Sorted adds in order unless there are many children; First goes to the front.
            if (Sorting == AddFolderToTreeSort.First) Nodes.Insert(0, TreenodeNew);
            else if (Sorting == AddFolderToTreeSort.Sorted && !BManyChildren) FolderManagerUtils.AddSorted(Nodes, TreenodeNew);
            else Nodes.Add(TreenodeNew);
            OnAddedNode(Nodeinfo.StoreidEid(), TreenodeNew);

            Folders Folds = Nodeinfo.Subfolds();
            if (Folds != null)
            { Folds.FolderAdd += new FoldersEvents_FolderAddEventHandler(FolderAddEvent);
              Folds.FolderChange += new FoldersEvents_FolderChangeEventHandler(FolderChangeEvent);
              Folds.FolderRemove += new FoldersEvents_FolderRemoveEventHandler(FolderRemoveEvent);
            }
            return TreenodeNew;
          } catch (System.Exception Ex)
          { OFMDbg.LogException(Ex, "Exception adding folder to tree");
            return null;
          }
        }

        public static int ImageIndexFromItemtype(OlItemType Itemtype)
        { foreach (ItemtypeIndex Iti in RgItemtypeIndex)
          { if (Iti.Itemtype == Itemtype) return Iti.ImageIndex; }
          return 0;
        }

        protected static void ReleaseComObject(object Obj)
        { if (System.Runtime.InteropServices.Marshal.IsComObject(Obj)) System.Runtime.InteropServices.Marshal.ReleaseComObject(Obj);
        }
    }
}
