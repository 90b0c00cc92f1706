using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Microsoft.Office.Interop.Outlook; 
// for accessing MAPIFolder type

// Individual Move/Delete Configuration Dialog
// Shows before and after states of move
namespace FolderMasterAddIn
{
    /// <summary>
    /// Dialog box to confirm folder move, copy or deletion
    /// </summary>
    public class IndivMoveConfDlg : System.Windows.Forms.Form
    {
        /// <summary>Folder operation - a singleton object</summary>
        protected Foldop MFoldop;
        /// <summary>Destination MAPI folder</summary>
        protected MAPIFolder MMapifoldDest;
        /// <summary>Nodes manager</summary>
        protected NodesManager MNodesmgr;

        // Default constructor
        public IndivMoveConfDlg()
        {
            // Make every label transparent so the gradient from IndivMoveConfDlg_Paint shows
            // behind it.
            InitializeComponent();

            // Set folder label backcolors to transparent
            Control[] ArControls = { labelIntro, labelBefore, labelAfter, 
                labelBeforeBlack, labelBeforeRed, labelAfterBlack, labelAfterGreen, labelAfterBlue,
                labelPrompt};
            foreach ( Control ControlT in ArControls )
                ControlT.BackColor = Color.Transparent;
        }

        /// <summary>Set an image list to use for the treeviews</summary>
        public void SetImageList ( ImageList ImagelistToUse )
        {
            // Both trees share one image list, so the image indices copied onto the "C" nodes
            // point to the same icons.
            treeViewBefore.ImageList = ImagelistToUse;
            treeViewAfter.ImageList = ImagelistToUse;
        }

        /// <summary>Compute the before and after states of the move, 
        /// given tree nodes of folder tree widget;
        /// create treeviews with before/after</summary>
        /// <param name="Nodes">Nodes collection to copy from before changes</param>
        public void ComputeBeforeAfter ( TreeNodeCollection Nodes )
        {
            // SetFoldop, SetDestFold and SetNodesmgr must be called first. Before mirrors the
            // caller's tree, and After is copied from Before, so both trees hold the same node
            // names for Find and ExpandNodes.
            FolderManagerUtils.CopyNodes ( treeViewBefore.Nodes, Nodes, null );

            List<string> ListStrNodesToExpand = new List<string>(32);
            FolderManagerUtils.CopyNodes(
                treeViewAfter.Nodes, treeViewBefore.Nodes, ListStrNodesToExpand);
            // Starts with the names gathered by the copy, then collects the parents touched by the
            // copy and remove steps below.
            List<string> ListStrPostExpand = new List<string>(32);
            ListStrPostExpand.AddRange(ListStrNodesToExpand);
        
            // Copy checked afters under dest to tree
            if ((Foldop.FoldopCopy == MFoldop) || (Foldop.FoldopMove == MFoldop))
            {
                // Find dest folder in treeview
                TreeNode NodeDest = MNodesmgr.TreeNodeFromMAPIFold(MMapifoldDest);
                // Find same node in treeviewAfter
                TreeNode NodeDestAfter =
                    treeViewAfter.Nodes.Find(NodeDest.Name, true)[0];

                // Move checked afters; 
                // doing a copy, this move will effectively copy the source folders
                CopyCheckedNodes(treeViewAfter.Nodes, NodeDestAfter, ListStrPostExpand);
            }
        
            // Delete checked afters (these are copies of orig folders)
            if ((Foldop.FoldopMove == MFoldop) || (Foldop.FoldopDelete == MFoldop))
            {
                // Delete checked afters
                RemoveCheckedNodes(treeViewAfter.Nodes, ListStrPostExpand);
            }

            // Expansion runs after both structural passes so names resolve against the final After
            // tree. Names of removed nodes find nothing and are skipped.
            ExpandNodes ( ListStrPostExpand );

            // Only move and delete set Checked on re-parented nodes, which are then drawn dark
            // blue, so the blue legend is needed only for them.
            if ( Foldop.FoldopCopy != MFoldop )
                labelAfterBlue.Visible = true;
        }

        /// <summary>Copy checked nodes to their 
        /// place under the destination node</summary>
        protected void CopyCheckedNodes (
            TreeNodeCollection Nodes, TreeNode NodeDest,
            List<string> ListNodesToExpand )
        {
            // Source nodes and where they should go in destination
            List<NodeToAdd> Listnodestoadd = new List<NodeToAdd>();
            
            // Get all checked nodes in source tree ("after") which need to be 
            // copied into appropriate place in dest tree ("before")
            GetCheckedNodesToCopy ( Nodes, NodeDest.Name, Listnodestoadd );

            // For all adds, do
            for ( int i = 0; i < Listnodestoadd.Count; ++i )
            {
                // Entries come in pre-order, so a checked parent's "C" copy already exists when
                // its checked descendants look up "C" plus that parent's name. A missing target
                // makes [0] throw.
                NodeToAdd Nodetoadd = Listnodestoadd[i];

                // Find parent node in treeview before
                TreeNode NodeTgt =
                    Nodes.Find(Nodetoadd.NameToAddTo, true)[0];

                // Create a node to copy things to; give it a C
                // This is both to distinguish it so that it can be expanded
                // and to not cause naming conflicts with real folders and
                // so the source folders of the move will be distinct
                TreeNode NodeToCopy = new TreeNode();
                // A source named "F1" yields a copy named "CF1". The copy carries no Checked
                // state, so the later RemoveCheckedNodes pass leaves every copy in place.
                NodeToCopy.Name = "C" + Nodetoadd.Node.Name;
                NodeToCopy.Text = Nodetoadd.Node.Text;
                NodeToCopy.ImageIndex = Nodetoadd.Node.ImageIndex;
                NodeToCopy.SelectedImageIndex = Nodetoadd.Node.SelectedImageIndex;

                // Only checked nodes are copied; unchecked children of a checked node get no copy.
                FolderManagerUtils.AddSorted(NodeTgt.Nodes, NodeToCopy);

                // Expand parent node in the end
                ListNodesToExpand.Add(NodeToCopy.Parent.Name);
            }
        }

        /// <summary>Get nodes to copy and their paths in destination tree</summary>
        /// <param name="Nodes">Treenode collection</param>
        /// <param name="StrNameDest">Name of folder node to copy to</param>
        /// <param name="ListNodestoadd">
        /// List of nodes which contain folder nodes to copy to destination tree</param>
        protected void GetCheckedNodesToCopy ( 
            TreeNodeCollection Nodes, string StrNameDest, List<NodeToAdd> ListNodestoadd )
        {
            // Pre-order walk: a checked node goes under the inherited destination, and its
            // descendants go under its "C" copy. Example: dest D, checked A, unchecked B under A,
            // checked X under B: A goes under D and X under "CA".
            foreach ( TreeNode NodeT in Nodes )
            {
                // Get destination name for this level
                string StrNameDestLocal = StrNameDest;

                if ( NodeT.Checked )
                {
                    // Add this node to the index
                    ListNodestoadd.Add ( new NodeToAdd ( NodeT, StrNameDest ) );

                    // Descend recursively; StrNameDestLocal becomes
                    // name of this node
                    StrNameDestLocal = "C" + NodeT.Name;
                }

                // Recursing after the Add keeps each parent ahead of its descendants in the list.
                GetCheckedNodesToCopy ( NodeT.Nodes, StrNameDestLocal, ListNodestoadd );
            }
        }

        /// <summary>Remove checked nodes from before, and put
        /// back unchecked children of checked nodes into before</summary>
        /// <param name="Nodes">Nodes to remove checked nodes</param>
        protected void RemoveCheckedNodes(TreeNodeCollection Nodes,
            List<string> ListNodesToExpand)
        {
            // Get nodes to move and remove
            List<NodeToMove> Listnodetomove = new List<NodeToMove>();
            // Nodes are gathered first and changed afterwards, because removing nodes while
            // enumerating a TreeNodeCollection would break the walk.
            List<TreeNode> Listnode = new List<TreeNode>();
            GetNodesToMoveAndRemove(Nodes, Listnodetomove, Listnode);

            // Move nodes
            for (int i = 0; i < Listnodetomove.Count; ++i)
            {
                // Moves run before removals so unchecked descendants leave their checked parents
                // before those subtrees are dropped.
                NodeToMove Nodetomove = Listnodetomove[i];
                // Remove node; check it; add it to new dest and expand parent
                Nodetomove.Node.Parent.Nodes.Remove(Nodetomove.Node);
                // Marking the moved node checked makes the After tree draw it dark blue. The
                // removal list is already fixed, so this node is not deleted.
                Nodetomove.Node.Checked = true;
                FolderManagerUtils.AddSorted(Nodetomove.NodeDest.Nodes, Nodetomove.Node);
                // After AddSorted, Parent is the new destination node.
                ListNodesToExpand.Add(Nodetomove.Node.Parent.Name);
            }

            // Remove nodes; expand parents
            for (int i = 0; i < Listnode.Count; ++i)
            {
                TreeNode Node = Listnode[i];
                // The parent name is read before Remove, which detaches the node from its parent.
                ListNodesToExpand.Add(Node.Parent.Name);
                Node.Parent.Nodes.Remove(Node);
            }
        }

        /// <summary>
        /// Given list of treenodes, find nodes to move with respective dest node,
        /// and nodes to remove;
        /// checked subnodes are removed; nodes with checked parent where parent
        /// is not removed -> move to closest checked ancestor
        /// </summary>
        /// <param name="Nodes">Nodes to find nodes to move and remove</param>
        /// <param name="ListNodetomove">Nodes to move with respective dest nodes</param>
        /// <param name="ListNodeToDel">Nodes to remove</param>
        protected void GetNodesToMoveAndRemove(TreeNodeCollection Nodes, 
            List<NodeToMove> ListNodetomove, List<TreeNode> ListNodeToDel)
        {
                // Post-order: children are listed before their parents, so each checked node is
                // removed while its parent is still attached.
                foreach (TreeNode NodeT in Nodes)
                {
                // An unchecked child of a checked top-level node is not moved, so it goes away
                // with that node's subtree.
                GetNodesToMoveAndRemove(NodeT.Nodes, ListNodetomove, ListNodeToDel);

                // Check whether to move
                // must not be checked with checked parent not at root which
                // is to be deleted too
                if (!NodeT.Checked && (null != NodeT.Parent) && NodeT.Parent.Checked
                    && (null != NodeT.Parent.Parent))
                {
                    // Find highest checked ancestor
                    TreeNode NodeAncestor = NodeT.Parent.Parent;
                    // Climbs past checked ancestors but stops at a top-level node even if it is
                    // checked. Example: Root > A(checked) > B(checked) > C: C moves under Root.
                    while (NodeAncestor.Checked && (null != NodeAncestor.Parent))
                        NodeAncestor = NodeAncestor.Parent;
                    // Move to it
                    ListNodetomove.Add(new NodeToMove(NodeT, NodeAncestor));
                }

                // Check whether to remove
                if (NodeT.Checked)
                    ListNodeToDel.Add(NodeT);
            }
        }

        /// <summary>
        /// Given list of nodes to expand, expand them in both treeviews;
        /// pick the first selected node for each treeview
        /// </summary>
        /// <param name="ListNodesToExpand">
        /// Nodes to expand in both treeviews</param>
        public void ExpandNodes(List<string> ListNodesToExpand)
        {
            // Pick the first selected node for each treeview
            bool[] ArBoolSelected = { false, false };
            TreeView[] ArTreeview = { treeViewBefore, treeViewAfter };

            // Do for each node
            for (int i = 0; i < ListNodesToExpand.Count; ++i)
            {
                // Find nodes
                TreeNode[] ArNodeBefore =
                    treeViewBefore.Nodes.Find(ListNodesToExpand[i], true);
                TreeNode[] ArNodeAfter =
                    treeViewAfter.Nodes.Find(ListNodesToExpand[i], true);
                // Index 0 is Before and 1 is After, matching ArTreeview and ArBoolSelected.
                TreeNode[][] ArTreenode = { ArNodeBefore, ArNodeAfter };

                for (int j = 0; j < ArTreenode.Length; ++j)
                {
                    // Get node; null if none found
                    TreeNode NodeFind = null;
                    // A name can be absent from one tree, since "C" copies exist only in After and
                    // removed nodes only in Before. Only the first match is used.
                    if (ArTreenode[j].Length > 0)
                        NodeFind = ArTreenode[j][0];

                    if (null != NodeFind)
                    {
                        // Expand node and all ancestors
                        FolderManagerUtils.ExpandNodeAndParents(NodeFind);

                        // If the node is the first, select it too
                        if (!ArBoolSelected[j])
                        {
                            // The first name in list order that is found in each tree becomes that
                            // tree's selection.
                            ArTreeview[j].SelectedNode = NodeFind;
                            ArBoolSelected[j] = true;
                        }
                    }
                }
            }
        }

        /// <summary>Set folder operation to FoldopMoveCopyDel</summary>
        public void SetFoldop(Foldop FoldopToDo)
        {
            // Read by ComputeBeforeAfter and by both DrawNode handlers.
            MFoldop = FoldopToDo;
        }

        /// <summary>Record destination folder</summary>
        public void SetDestFold(MAPIFolder MapifoldDest)
        {
            MMapifoldDest = MapifoldDest;
        }

        /// <summary>Record nodes manager</summary>
        public void SetNodesmgr(NodesManager Nodesmgr)
        {
            MNodesmgr = Nodesmgr;
        }

        /// <summary>Properly set prompt box</summary>
        public void SetPrompt(string StrPrompt)
        {
            labelPrompt.Text = StrPrompt;
        }

        // Draw treeview before nodes using custom colors
        private void treeViewBefore_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // Open rect
            Rectangle RectBounds = e.Bounds;
            // Widens the text box so bold text, wider than the regular-font bounds, is not
            // clipped. Example: width 60 becomes (70*4)/3 = 93 in integer arithmetic; height grows
            // by 2.
            Rectangle Rect = new Rectangle(RectBounds.Left, e.Bounds.Top, 
                (e.Bounds.Width+10) * 4/3, e.Bounds.Height+2 );

            // Check checked state
            if (e.Node.Checked)
            {
                Font FontBold = new Font(((TreeView)sender).Font, FontStyle.Bold);

                // A copy leaves its sources in place, so they keep the normal text colour. Move
                // and delete use dark red to match labelBeforeRed.
                if (Foldop.FoldopCopy == MFoldop)
                {
                    e.Graphics.DrawString(e.Node.Text, FontBold, 
                        SystemBrushes.WindowText, Rect);
                }
                else
                {
                    e.Graphics.DrawString(e.Node.Text, FontBold,
                        Brushes.DarkRed, Rect);
                }
                FontBold.Dispose();
            }
            else
            {
                // Unchecked folders are unaffected and drawn grey.
                e.Graphics.DrawString(e.Node.Text, ((TreeView)sender).Font,
                    Brushes.Gray, Rect );
            }
        }

        /// <summary>
        /// Draw treeview after nodes using custom colors:
        /// Copied nodes with dark green; moved or new with dark blue
        /// </summary>
        private void treeViewAfter_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            // Get bold font
            Font FontBold = new Font(((TreeView)sender).Font, FontStyle.Bold);
            // Open rect
            Rectangle RectBounds = e.Bounds;
            // The "C" prefix test comes first, so any node whose name starts with "C" is drawn
            // green whatever its checked state.
            Rectangle Rect = new Rectangle(RectBounds.Left, e.Bounds.Top, 
                (e.Bounds.Width+10) * 4/3, e.Bounds.Height+2 );

            // Draw node
            if (e.Node.Name.StartsWith("C"))
            {
                // Draw copy destination node with dark green
                e.Graphics.DrawString(e.Node.Text, FontBold,
                    Brushes.DarkGreen,
                    Rect );
            }
            else if (e.Node.Checked)
            {
                // Checked nodes still present in After are the sources kept by a copy, or the
                // re-parented nodes from a move or delete, which are drawn dark blue.
                if ( Foldop.FoldopCopy == MFoldop )
                {
                    e.Graphics.DrawString(e.Node.Text, FontBold,
                        SystemBrushes.WindowText,
                        Rect );
                }
                else
                {
                    e.Graphics.DrawString(e.Node.Text, ((TreeView)sender).Font,
                        Brushes.DarkBlue,
                        Rect);
                }
            }
            else
            {
                e.Graphics.DrawString(e.Node.Text, ((TreeView)sender).Font,
                    Brushes.Gray, Rect );
            }
            FontBold.Dispose();
        }

        // Paint form background, with default light colors for all the widgets
        private void IndivMoveConfDlg_Paint(object sender, PaintEventArgs e)
        {
            // Vertical gradient across the whole client area, from top to bottom.
            System.Drawing.Drawing2D.LinearGradientBrush LgbUpper =
                new System.Drawing.Drawing2D.LinearGradientBrush(new Point(0, 0),
                    new Point(0, ClientSize.Height), 
                    Color.FromArgb(233, 247, 248), 
                    Color.FromArgb(240, 240, 240));
            Rectangle Rect=
                this.ClientRectangle;

            e.Graphics.FillRectangle(LgbUpper, Rect);
            LgbUpper.Dispose();
        }

        // Form elements
        private Label labelBefore;
        private Label labelAfter;
        private TreeView treeViewBefore;
        private TreeView treeViewAfter;
        private Label labelPrompt;
        private Button btnOK;
        private Button btnCancel;
        private System.ComponentModel.IContainer components;
        private Label labelIntro;
        private Label labelBeforeBlack;
        private Label labelAfterBlack;
        private Label labelBeforeRed;
        private Label labelAfterGreen;
        private Label labelAfterBlue;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelBefore = new System.Windows.Forms.Label();
            this.labelAfter = new System.Windows.Forms.Label();
            this.treeViewBefore = new System.Windows.Forms.TreeView();
            this.treeViewAfter = new System.Windows.Forms.TreeView();
            this.labelPrompt = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.labelIntro = new System.Windows.Forms.Label();
            this.labelBeforeBlack = new System.Windows.Forms.Label();
            this.labelAfterBlack = new System.Windows.Forms.Label();
            this.labelBeforeRed = new System.Windows.Forms.Label();
            this.labelAfterGreen = new System.Windows.Forms.Label();
            this.labelAfterBlue = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelBefore
            // 
            this.labelBefore.AutoSize = true;
            this.labelBefore.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBefore.ForeColor = System.Drawing.Color.DarkRed;
            this.labelBefore.Location = new System.Drawing.Point(112, 40);
            this.labelBefore.Name = "labelBefore";
            this.labelBefore.Size = new System.Drawing.Size(44, 13);
            this.labelBefore.TabIndex = 2;
            this.labelBefore.Text = "Before";
            // 
            // labelAfter
            // 
            this.labelAfter.AutoSize = true;
            this.labelAfter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAfter.ForeColor = System.Drawing.Color.DarkGreen;
            this.labelAfter.Location = new System.Drawing.Point(402, 40);
            this.labelAfter.Name = "labelAfter";
            this.labelAfter.Size = new System.Drawing.Size(34, 13);
            this.labelAfter.TabIndex = 4;
            this.labelAfter.Text = "After";
            // 
            // treeViewBefore
            // 
            this.treeViewBefore.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewBefore.Location = new System.Drawing.Point(23, 60);
            this.treeViewBefore.Name = "treeViewBefore";
            this.treeViewBefore.Size = new System.Drawing.Size(252, 265);
            this.treeViewBefore.TabIndex = 3;
            this.treeViewBefore.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewBefore_DrawNode);
            // 
            // treeViewAfter
            // 
            this.treeViewAfter.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeViewAfter.Location = new System.Drawing.Point(304, 60);
            this.treeViewAfter.Name = "treeViewAfter";
            this.treeViewAfter.Size = new System.Drawing.Size(252, 265);
            this.treeViewAfter.TabIndex = 5;
            this.treeViewAfter.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeViewAfter_DrawNode);
            // 
            // labelPrompt
            // 
            this.labelPrompt.AutoSize = true;
            this.labelPrompt.Location = new System.Drawing.Point(20, 362);
            this.labelPrompt.Name = "labelPrompt";
            this.labelPrompt.Size = new System.Drawing.Size(55, 13);
            this.labelPrompt.TabIndex = 6;
            this.labelPrompt.Text = "Is this ok?";
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(396, 394);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(481, 394);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // labelIntro
            // 
            this.labelIntro.AutoSize = true;
            this.labelIntro.Location = new System.Drawing.Point(20, 15);
            this.labelIntro.Name = "labelIntro";
            this.labelIntro.Size = new System.Drawing.Size(286, 13);
            this.labelIntro.TabIndex = 7;
            this.labelIntro.Text = "Here\'s how your folders will be arranged after the operation:";
            // 
            // labelBeforeBlack
            // 
            this.labelBeforeBlack.AutoSize = true;
            this.labelBeforeBlack.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBeforeBlack.Location = new System.Drawing.Point(20, 328);
            this.labelBeforeBlack.Name = "labelBeforeBlack";
            this.labelBeforeBlack.Size = new System.Drawing.Size(74, 13);
            this.labelBeforeBlack.TabIndex = 6;
            this.labelBeforeBlack.Text = "■ Selected";
            // 
            // labelAfterBlack
            // 
            this.labelAfterBlack.AutoSize = true;
            this.labelAfterBlack.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAfterBlack.Location = new System.Drawing.Point(301, 328);
            this.labelAfterBlack.Name = "labelAfterBlack";
            this.labelAfterBlack.Size = new System.Drawing.Size(74, 13);
            this.labelAfterBlack.TabIndex = 6;
            this.labelAfterBlack.Text = "■ Selected";
            // 
            // labelBeforeRed
            // 
            this.labelBeforeRed.AutoSize = true;
            this.labelBeforeRed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBeforeRed.ForeColor = System.Drawing.Color.DarkRed;
            this.labelBeforeRed.Location = new System.Drawing.Point(145, 328);
            this.labelBeforeRed.Name = "labelBeforeRed";
            this.labelBeforeRed.Size = new System.Drawing.Size(116, 13);
            this.labelBeforeRed.TabIndex = 6;
            this.labelBeforeRed.Text = "■ Moving/deleting";
            // 
            // labelAfterGreen
            // 
            this.labelAfterGreen.AutoSize = true;
            this.labelAfterGreen.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAfterGreen.ForeColor = System.Drawing.Color.DarkGreen;
            this.labelAfterGreen.Location = new System.Drawing.Point(425, 328);
            this.labelAfterGreen.Name = "labelAfterGreen";
            this.labelAfterGreen.Size = new System.Drawing.Size(106, 13);
            this.labelAfterGreen.TabIndex = 6;
            this.labelAfterGreen.Text = "■ Moved/copied";
            // 
            // labelAfterBlue
            // 
            this.labelAfterBlue.AutoSize = true;
            this.labelAfterBlue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAfterBlue.ForeColor = System.Drawing.Color.DarkBlue;
            this.labelAfterBlue.Location = new System.Drawing.Point(301, 343);
            this.labelAfterBlue.Name = "labelAfterBlue";
            this.labelAfterBlue.Size = new System.Drawing.Size(176, 13);
            this.labelAfterBlue.TabIndex = 6;
            this.labelAfterBlue.Text = "■ Unselected folders which moved";
            this.labelAfterBlue.Visible = false;
            // 
            // IndivMoveConfDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(582, 425);
            this.Controls.Add(this.labelIntro);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.labelAfterBlue);
            this.Controls.Add(this.labelAfterGreen);
            this.Controls.Add(this.labelBeforeRed);
            this.Controls.Add(this.labelAfterBlack);
            this.Controls.Add(this.labelBeforeBlack);
            this.Controls.Add(this.labelPrompt);
            this.Controls.Add(this.treeViewAfter);
            this.Controls.Add(this.treeViewBefore);
            this.Controls.Add(this.labelAfter);
            this.Controls.Add(this.labelBefore);
            this.Name = "IndivMoveConfDlg";
            this.Text = "Confirm Operation";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.IndivMoveConfDlg_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
