using Outlook = Microsoft.Office.Interop.Outlook;
using System.Windows.Forms;

namespace FolderMasterAddIn
{
	/// <summary>
	/// Tree-node payload that holds folder IDs rather than a live MAPIFolder.
	/// </summary>
	public class NodeInfo
	{
		protected StoreidEid MSideid = null;
		protected Outlook.Folders MMapifolds = null;		////	Subfolders
		private bool		MBSpecial = false;			///	A folder we don't want user to mess with, like a subfolder of Deleted Items
		private bool		MBNoAutoCheckSubfolds = false;	///	Determines what to follow when a check mark is applied to this folder

		///	We use lazy evaluation on these two members.  Getting the counts costs about 10 milliseconds PER FOLDER,
		///	which adds up quickly for folders with many subfolders.  So we wait until a particular one of these numbers
		///	is actually needed before getting it.
		protected int	MCItems = -1;	///	Number of items in folder
		protected int	MCItemsUnread = -1;	///	Number of unread items in folder

		public	NodeInfo( StoreidEid SideidT, Outlook.Folders MapifoldsT, bool BNoNotifs )
		{
			///	Subfolders are only kept when BNoNotifs is false.
			MSideid = SideidT;
			if ( !BNoNotifs )
				MMapifolds = MapifoldsT;
			// -1 means not fetched yet. Real counts are never negative, so the sentinel cannot
			// collide with a fetched value.
			MCItems = MCItemsUnread = -1;	///	Unknown
		}

		public NodeInfo( Outlook.MAPIFolder Mapifold, bool BNoNotifs )
		{
			///	Subfolders are only kept when BNoNotifs is false.
			MSideid = new StoreidEid( Mapifold.StoreID, Mapifold.EntryID );
			if ( !BNoNotifs )
				MMapifolds = Mapifold.Folders;
			MCItems = MCItemsUnread = -1;	///	Unknown
		}

		public Outlook.MAPIFolder MAPIFolder( Outlook.NameSpace NsMapi )
		{
			return FolderManagerUtils.MAPIFolderFromStoreidEid( MSideid, NsMapi );
		}

		/// <summary>
		/// Returns null when the node was built with BNoNotifs true.
		/// </summary>
		public Outlook.Folders Subfolds()
		{
			return MMapifolds;
		}

		public StoreidEid StoreidEid()
		{
			return MSideid;
		}
		
		public bool Special
		{
			get { return MBSpecial; }
			set { MBSpecial = value; }
		}

		public bool NoAutoCheckSubfolds
		{
			get { return MBNoAutoCheckSubfolds; }
			set { MBNoAutoCheckSubfolds = value; }
		}

		/// <summary>
		/// A COM failure returns 0 without caching it, so the next call tries again.
		/// </summary>
		public int GetItemCount( Outlook.NameSpace NsMapi )
		{
			if ( MCItems != -1 )
				return MCItems;
			
			try
			{
				MCItems = MAPIFolder( NsMapi ).Items.Count;
			}
			catch
			{
				///	Some COM problem in accessing this folder (MAPI somewhere).  Return 0;
				return 0;
			}
			return MCItems;
		}
		
		public int GetItemCountUnread( Outlook.NameSpace NsMapi )
		{
			if ( MCItemsUnread != -1 )
				return MCItemsUnread;
			
			try
			{
				MCItemsUnread = MAPIFolder( NsMapi ).UnReadItemCount;
			}
			catch
			{
				///	Some COM problem in accessing this folder (MAPI somewhere).  Return 0;
				return 0;
			}
			return MCItemsUnread;
		}
		
		/// <summary>
		/// Call this after items change. Otherwise the cached counts are served indefinitely.
		/// </summary>
		public void ResetItemCounts()
		{
			MCItems = -1;
			MCItemsUnread = -1;
		}
	};
}
