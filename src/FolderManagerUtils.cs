using System;
using System.Collections.Generic;
using System.Linq;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Windows.Forms;

namespace FolderMasterAddIn
{
	internal class FolderManagerUtils
	{
		/// <summary>
		/// Mail, post and every unlisted item type map to the Inbox folder type.
		/// </summary>
		public static Outlook.OlDefaultFolders FolderTypeFromItemType( Outlook.OlItemType Itemtype )
		{
			switch ( Itemtype )
			{
				case Outlook.OlItemType.olAppointmentItem:
					return Outlook.OlDefaultFolders.olFolderCalendar;
				case Outlook.OlItemType.olContactItem:
					return Outlook.OlDefaultFolders.olFolderContacts;
				case Outlook.OlItemType.olJournalItem:
					return Outlook.OlDefaultFolders.olFolderJournal;
				case Outlook.OlItemType.olMailItem:
				case Outlook.OlItemType.olPostItem:
				default:
					return Outlook.OlDefaultFolders.olFolderInbox;
				case Outlook.OlItemType.olNoteItem:
					return Outlook.OlDefaultFolders.olFolderNotes;
				case Outlook.OlItemType.olTaskItem:
					return Outlook.OlDefaultFolders.olFolderTasks;
			}
		}

		/// <summary>
		/// Both IDs must match. StoreID is checked first so that folders from other stores are
		/// rejected early.
		/// </summary>
		public static bool IsFolderDeletedItems( Outlook.MAPIFolder MapifoldT, Outlook.NameSpace NsMapi )
		{
			Outlook.MAPIFolder MapifoldDI = NsMapi.GetDefaultFolder( Outlook.OlDefaultFolders.olFolderDeletedItems );
			if ( MapifoldT.StoreID != MapifoldDI.StoreID )
				return false;
			if ( MapifoldT.EntryID != MapifoldDI.EntryID )
				return false;
			return true;
		}

		///	See if given folder is "beneath" Deleted items
		public static bool IsFolderInDeletedItems( Outlook.MAPIFolder MapifoldT, Outlook.NameSpace NsMapi )
		{
			Outlook.MAPIFolder MapifoldDI = NsMapi.GetDefaultFolder( Outlook.OlDefaultFolders.olFolderDeletedItems );
			return IsFolderASubfolder( MapifoldT, MapifoldDI );
		}

		///	See if given folder is a subfolder of a given parent folder.
		public static bool IsFolderASubfolder( Outlook.MAPIFolder MapifoldT, Outlook.MAPIFolder MapifoldParent )
		{
			if ( MapifoldT == null || MapifoldParent == null )
				return false;
			if ( MapifoldT.StoreID != MapifoldParent.StoreID )
				return false;
			while ( MapifoldT != null )
			{
				if ( MapifoldT.EntryID == MapifoldParent.EntryID )
					return true;
				try
				{
					// The failed cast ends the walk at the top of the store.
					MapifoldT = ( Outlook.MAPIFolder ) MapifoldT.Parent;	///	The Parent of a top-level folder is not a MAPIFolder
				}
				catch ( InvalidCastException )
				{
					MapifoldT = null;
				}
			}
			return false;
		}

		public static Outlook.MAPIFolder MAPIFolderFromStoreidEid( StoreidEid Sideid, Outlook.NameSpace NsMapi )
		{
			///	We catch all exceptions from COM in order to catch problems with getting the folder itself.
			try
			{
				return NsMapi.GetFolderFromID( Sideid.IdEntry, Sideid.IdStore );
			}
			catch
			{
				return null;
			}
		}
		
		public static string ConcatIds( string IdStore, string IdEntry )
		{
			return ( IdStore + "." + IdEntry );
		}

		/// <summary>
		/// Callers must use the returned string.
		/// </summary>
		public static string AppendExcepMsg( string StrIn, Exception e )
		{
			if ( e != null && e.Message.Length > 0 )
				return StrIn + "\n    " + e.Message;
			return StrIn;
		}

		/// <summary>
		/// Returns true for a node with no children. The node's own check state is not considered.
		/// </summary>
		public static bool SubfoldersChecked( TreeNode NodeT )
		{
			foreach ( TreeNode NodeSubfold in NodeT.Nodes )
				if ( !NodeSubfold.Checked || !SubfoldersChecked( NodeSubfold ) )
					return false;

			return true;
		}

		///	This counts the nodes in a TreeNodeCollection down to CLevels levels.
		///	If CLevels <= 0, this function returns 0.
		///	If CLevels == 1, this function counts only the nodes in Nodes.
		///	If CLevels == 2, this function counts the nodes in Nodes and their children, and so on.
		public static int CountNodes( TreeNodeCollection Nodes, int CLevels )
		{
			if ( CLevels <= 0 )
				return 0;

			int CNodes = Nodes.Count;

			if ( CLevels == 1 )
				return CNodes;

			foreach ( TreeNode Node in Nodes )
			{
				CNodes += CountNodes( Node.Nodes, CLevels - 1 );
			}
			return CNodes;
		}


		///	Adds a node in alphabetical order of its text.  Simply appending and re-sorting would be
		///	an O(n^2) algorithm for larger numbers of nodes such as numbers of Outlook folders.
		///	This function is O(1) if the nodes being added are already sorted.  Otherwise binary search cost is O(ln n)
		///	per search, or O(n ln n) for all nodes to add.
		public static void AddSorted( TreeNodeCollection Nodes, TreeNode TreenodeT )
		{
			if ( Nodes.Count == 0 || String.Compare( TreenodeT.Text, Nodes[ Nodes.Count - 1].Text) >= 0 )
				Nodes.Add( TreenodeT );
			else if ( String.Compare( TreenodeT.Text, Nodes[ 0 ].Text ) <= 0 )
				Nodes.Insert( 0, TreenodeT );
			else
			{
				int INodeFirst = 0;
				// The loop keeps Nodes[First] <= new text < Nodes[Last]. Inserting at Last
				// therefore puts the node after any equal texts. For example, inserting D into
				// A,C,E ends with First=1 and Last=2, giving A,C,D,E.
				int INodeLast = Nodes.Count - 1;	///	Know up to this point is not greater than Treenode

				while ( INodeLast - INodeFirst > 1 )	///	Haven't closed in yet
				{
					int INodeMid = ( INodeFirst + INodeLast ) / 2;		///	Try in the middle next
					string	StrTreenodeMid = Nodes[ INodeMid ].Text;
					
					if ( String.Compare( TreenodeT.Text, StrTreenodeMid ) < 0 )
						INodeLast = INodeMid;
					else
						INodeFirst = INodeMid;
				}

				Nodes.Insert( INodeLast, TreenodeT );
			}
		}

		///	Copy node and children to given location, optionally rebuild list of checked nodes
		///	if ListStrNodesChecked is not null.
		public static void CopyNode( TreeNodeCollection NodesDest, TreeNode NodeT, List<string> ListStrNodesChecked )
		{
			TreeNode	NodeCopied = NodesDest.Add( NodeT.Name, NodeT.Text, NodeT.ImageIndex, NodeT.SelectedImageIndex );

			NodeCopied.Checked = NodeT.Checked;
			// Names are collected in pre-order, parent before children.
			if ( NodeT.Checked && ListStrNodesChecked != null )
				ListStrNodesChecked.Add( NodeT.Name );

			///	Recursively copy under NodeCopied
			CopyNodes( NodeCopied.Nodes, NodeT.Nodes, ListStrNodesChecked );
		}

		///	Copy all given nodes and children to given location, optionally rebuild list of checked nodes
		///	if ListStrNodesChecked is not null.
		public static void CopyNodes( TreeNodeCollection NodesDest, TreeNodeCollection NodesSrc, List<string> ListStrNodesChecked )
		{
			foreach ( TreeNode NodeT in NodesSrc )
				CopyNode( NodesDest, NodeT, ListStrNodesChecked );
		}

		/// <summary>
		/// The node itself is not expanded.
		/// </summary>
		public static void ExpandParents( TreeNode Node )
		{
			///	Expand all parents so the node becomes visible
			for ( ; Node.Parent != null ; Node = Node.Parent )
				Node.Parent.Expand();
		}

		public static void ExpandNodeAndParents( TreeNode Node )
		{
			Node.Expand();
			ExpandParents( Node );
		}

		///	Someone is trying to connect a MAPIFolder reference we had to the folder it was moved into
		///	MapifoldParent.  Perhaps the folder got renamed, as happens when a folder with the same name
		///	already exists there.  Try to find a replacement among the new subfolders of MapifoldParent.
		public static Outlook.MAPIFolder FindNewSubfolder( Outlook.NameSpace NsMapi, Outlook.MAPIFolder MapifoldParent, FolderChainInfo Fci, Dictionary<string,bool> DictIds )
		{
			Outlook.MAPIFolder	MapifoldOrigFolder, MapifoldOrigParentTest;
			try
			{
				// If the move kept the folder's ID and it now sits under MapifoldParent, it is
				// returned directly. Only the EntryID of the parent is compared.
				MapifoldOrigFolder = MAPIFolderFromStoreidEid( Fci.MSideid, NsMapi );
				if ( MapifoldOrigFolder != null )
				{
					MapifoldOrigParentTest = MapifoldOrigFolder.Parent as Outlook.MAPIFolder;
					if ( MapifoldOrigParentTest != null && MapifoldOrigParentTest.EntryID == MapifoldParent.EntryID )
						return MapifoldOrigFolder;
				}
			}
			catch
			{
				MapifoldOrigFolder = null;	///	Passed ID probably doesn't correspond to a MAPI folder anymore.
			}

			Dictionary<string,bool>	DictIdsNew = new Dictionary<string,bool>();
			foreach ( Outlook.MAPIFolder MapifoldChildOfPFold in MapifoldParent.Folders )
			{
				///	Keep only the EntryIDs of subfolders that weren't there before (not in DictIds)
				string	StrNewEntryID = MapifoldChildOfPFold.EntryID;
				// A null DictIds treats every subfolder as new.
				if ( DictIds == null || !DictIds.ContainsKey( StrNewEntryID ) )
					DictIdsNew[ StrNewEntryID ] = true;
			}

			Outlook.MAPIFolder	MapifoldBest = null;
			Outlook.MAPIFolder	MapifoldT;
			int CNameMatchCount = 0;

			///	The case we're trapping here is one where, for example, a folder "XYZ" ends up as "XYZ2" or similar
			///	because the name was already taken.  The folder is accepted only if exactly one new subfolder matches
			///	by name and item type.
			foreach ( string SfoldEntryIDT in DictIdsNew.Keys )
			{
				MapifoldT = NsMapi.GetFolderFromID( SfoldEntryIDT, MapifoldParent.StoreID );
				if ( FolderNameMatch( MapifoldT.Name, Fci.MStrName ) && MapifoldT.DefaultItemType == Fci.MItemtype )
				{
					MapifoldBest = MapifoldT;
					CNameMatchCount++;
				}
			}
			// Zero matches or several matches both return null, so an ambiguous rename is never
			// guessed.
			if ( CNameMatchCount == 1 )
				return MapifoldBest;

			return null;
		}

		public static bool FolderNameMatch( string StrFold1, string StrFold2 )
		{
			///	First a cheap equality test.  This returns the overwhelming majority of the time.
			if ( StrFold1 == StrFold2 )
				return true;
			
			///	Catch case that a folder name got a positive number appended because another folder
			///	already had the original name.
			int NVal = -1;
			// "XYZ2" matches "XYZ" in either argument order. "XYZ0" and "XYZ-1" do not match,
			// because the suffix must parse to a positive number.
			if ( StrFold1.StartsWith( StrFold2 ) && int.TryParse( StrFold1.Substring( StrFold2.Length ), out NVal ) && NVal > 0
				|| StrFold2.StartsWith( StrFold1 ) && int.TryParse( StrFold2.Substring( StrFold1.Length ), out NVal ) && NVal > 0 )
				return true;
			
			return false;
		}

		///	Checks whether the folder's parent has the EntryID IdParent.  Moves sometimes take some time to actually
		///	complete, so we do a little retry loop with back-off to give it a shot to complete.
		public static bool CheckFolderParent( Outlook.MAPIFolder Mapifold, string IdParent )
		{
			if ( Mapifold == null )
				return false;

			// This allows 4 checks in total, with sleeps of 50, 200 and 800 ms between them, about
			// 1.05 s at most.
			int NTryLeft = 3;
			int MSecSleepTime = 50;
			while ( NTryLeft >= 0 )
			{
				if ( ( Mapifold.Parent as Outlook.MAPIFolder ).EntryID == IdParent )
					return true;

				NTryLeft--;

				if ( NTryLeft >= 0 )
				{
					///	Give Exchange/Outlook some latitude to complete the move
					System.Threading.Thread.Sleep( MSecSleepTime );
					MSecSleepTime *= 4;	///	Back-off strategy
				}
			}

			return false;
		}
		
		///	If SizeNew != than current font size, return replacement Font object, else
		///	returned FontOrig untouched.
		///	Use as:
		///	NodesMenu[I].NodeFont = FolderManagerUtils.ChangeFontSize( NodesMenu[I].NodeFont, 12.0F );

		public static System.Drawing.Font ChangeFontSize( System.Drawing.Font FontOrig, float SizeNew )
		{
			System.Drawing.Font	FontNew = FontOrig;
			if ( FontOrig != null )
			{
				float	SizeCurr = FontOrig.Size;

				if ( SizeCurr != SizeNew )
				{
					FontNew = new System.Drawing.Font( FontOrig.Name, SizeNew, FontOrig.Style, FontOrig.Unit );
				}
			}
			return FontNew;
		}
		
		///	Compute string width for given graphics, font, text.
		public static int GetStringWidth( System.Drawing.Graphics Gr, string StrText, System.Drawing.Font FontToUse )
		{
			///	Make size for nodes, from http://support.microsoft.com/kb/308811  (replaces MeasureString):
			System.Drawing.StringFormat	FormatMeasure = new System.Drawing.StringFormat();
			FormatMeasure.SetMeasurableCharacterRanges( new System.Drawing.CharacterRange[] { new System.Drawing.CharacterRange( 0, StrText.Length ) } );
			System.Drawing.Region[] RgrgnMeasureResult = Gr.MeasureCharacterRanges( StrText, FontToUse, new System.Drawing.Rectangle( 0, 0, 5000, 100 ), FormatMeasure );

			// The width is truncated before one is added. A measured 37.6 returns 38.
			int NWidth = ( int ) RgrgnMeasureResult[ 0 ].GetBounds( Gr ).Width + 1;	///	Add one for safety (rounding up somewhere else)
			RgrgnMeasureResult[ 0 ].Dispose();
			FormatMeasure.Dispose();
			return NWidth;
		}
	}
}
