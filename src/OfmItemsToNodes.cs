/*
 * Declares three small value types that each bundle a pair: a tree node with a destination node, a
 * tree node with a name string, and an Outlook item type with an image index.
 */
using System.Windows.Forms;
using System.Timers;

using Outlook = Microsoft.Office.Interop.Outlook;

namespace FolderMasterAddIn
{
    public struct NodeToMove
    { public TreeNode Node; public TreeNode NodeDest;
      public NodeToMove(TreeNode NodeT, TreeNode NodeDestT)
      { Node = NodeT; NodeDest = NodeDestT; }
    }

    public struct NodeToAdd
    { public TreeNode Node; public string NameToAddTo;
      public NodeToAdd(TreeNode NodeT, string NameT)
      { Node = NodeT; NameToAddTo = NameT; }
    }


    /// <summary>
    /// As a struct it is copied by value, so changing ImageIndex on a copy leaves the original
    /// unchanged.
    /// </summary>
    public struct ItemtypeIndex 
    { public Outlook.OlItemType Itemtype; public int ImageIndex;
      public ItemtypeIndex(Outlook.OlItemType ItemtypeT, int ImageIndexT)
      { Itemtype = ItemtypeT; ImageIndex = ImageIndexT;
      }
    }
}
