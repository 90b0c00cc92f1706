using System;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Windows.Forms;

namespace FolderMasterAddIn
{
	/// <summary>
	/// Equality and hashing go through ToString, which compares the two IDs case-sensitively. The
	/// fields are public, so changing them after the object is used as a dictionary key makes it
	/// unfindable.
	/// </summary>
	public class StoreidEid
	{
		//	There appears not to be a 100%-everything-supports-it way to hash an Outlook.MAPIFolder (which has
		//	a .StoreID and .EntryID).
		//	You can use the two strings together as a unique key though, allegedly.
		public string	IdStore;
		public string	IdEntry;

		public StoreidEid()
		{
		}

		public StoreidEid( string IdStoreParam, string IdEntryParam )
		{
			IdStore = IdStoreParam;
			IdEntry = IdEntryParam;
		}

		public string	IdConcat()
		{
			return FolderManagerUtils.ConcatIds( IdStore, IdEntry );
		}

		public override string ToString()
		{
			return "("+IdStore+", "+IdEntry+")";
		}

		public override bool Equals( object obj )
		{
			StoreidEid	SideidOther = obj as StoreidEid;
			if ( SideidOther == null )
				return false;
			return ToString().Equals( SideidOther.ToString() );
		}

		public override int GetHashCode()
		{
			return ToString().GetHashCode();
		}
	}
}
