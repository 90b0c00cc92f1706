/*
 * Lets the user pick the destination folder in a copy of the main window's folder tree, then maps
 * that pick back to an Outlook folder. The constructor copies the main tree's nodes into the
 * dialog's tree and shares its image list. FormClosing saves the selected node's Name.
 * MapifoldChosen then looks that name up in the main tree and asks that node's NodeInfo for the
 * folder, so it gives a folder only once the dialog has closed.
 */
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace FolderMasterAddIn
{
    /// <summary>
    /// Asks for the destination folder of a move or copy in a copy of the main window's tree.
    /// </summary>
    public class ChooseFolderDlg : PFMStdForm
    {
        protected TreeView MTreeviewFolders;
        protected Outlook.NameSpace MNsMapi;
        protected string MStrNodeChosen;

        private System.Windows.Forms.Label labelChoose;
        private System.Windows.Forms.TreeView treeViewChoose;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;

        public ChooseFolderDlg(TreeView TreeviewFolders, Outlook.NameSpace NsMapi)
        {
            InitializeComponent();

            MTreeviewFolders = TreeviewFolders;
            MNsMapi = NsMapi;
            treeViewChoose.ImageList = TreeviewFolders.ImageList;
            FolderManagerUtils.CopyNodes(treeViewChoose.Nodes, TreeviewFolders.Nodes, null);
            labelChoose.BackColor = System.Drawing.Color.Transparent;
        }

        /// <summary>
        /// The folder of the selected node, found through the same node in the main tree; null
        /// when nothing is selected.
        /// </summary>
        public Outlook.MAPIFolder MapifoldChosen()
        {
            // Find searches every level of the main tree by node name, so this relies on the
            // copied nodes keeping the main tree's names; if several nodes match, the first one is
            // used.
            TreeNode[] RgNode = MStrNodeChosen == null ? new TreeNode[0] : MTreeviewFolders.Nodes.Find(MStrNodeChosen, true);
            return RgNode.Length == 0 ? null : (RgNode[0].Tag as NodeInfo).MAPIFolder(MNsMapi);
        }

        private void ChooseFolderDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Read while the window still has its tree: a closed window's tree may have lost it.
            MStrNodeChosen = treeViewChoose.SelectedNode == null ? null : treeViewChoose.SelectedNode.Name;
        }

        private void InitializeComponent()
        {
            this.labelChoose = new System.Windows.Forms.Label();
            this.treeViewChoose = new System.Windows.Forms.TreeView();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelChoose
            // 
            this.labelChoose.Location = new System.Drawing.Point(12, 9);
            this.labelChoose.Name = "labelChoose";
            this.labelChoose.Size = new System.Drawing.Size(276, 18);
            this.labelChoose.TabIndex = 0;
            this.labelChoose.Text = "Choose the destination folder:";
            // 
            // treeViewChoose
            // 
            this.treeViewChoose.HideSelection = false;
            this.treeViewChoose.Location = new System.Drawing.Point(12, 30);
            this.treeViewChoose.Name = "treeViewChoose";
            this.treeViewChoose.Size = new System.Drawing.Size(276, 300);
            this.treeViewChoose.TabIndex = 1;
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(132, 340);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(213, 340);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // ChooseFolderDlg
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(300, 375);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.treeViewChoose);
            this.Controls.Add(this.labelChoose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChooseFolderDlg";
            this.Text = "Choose Folder";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChooseFolderDlg_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
