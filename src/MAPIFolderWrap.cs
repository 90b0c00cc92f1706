using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace FolderMasterAddIn
{
	/// <summary>
	/// Every call goes through the MAPIFolder it currently holds. Only Delete with BPermanent
	/// replaces that reference.
	/// </summary>
	class MAPIFolderWrap
	{
		///	This wraps the Microsoft Outlook.MAPIFolder class to provide extra error handling, etc.
		///	It seems to help in some cases where Outlook, possibly updating Indexed search, blows away our MAPIFolder
		///	references by deleting and recreating the underlying MAPI object.
		///	It also allows us to conserve references to Outlook objects so we don't use up too many RPC handles (0xC0090016 RPC_S_UNKNOWN_IF).
		protected Outlook.MAPIFolder MMapifold = null;
		protected Outlook.NameSpace	MNsMapi = null;
		///	Need to observe stuff in case one wants to synchronize changes made to this folder with other copies of the folder.
		protected IMAPIFolderWrapObserver MMfoldwrapobs = null;

		public MAPIFolderWrap( Outlook.MAPIFolder Mapifold, Outlook.NameSpace NsMapi )
		{
			MMapifold = Mapifold;
			MNsMapi = NsMapi;
			MMfoldwrapobs = null;
		}

		public MAPIFolderWrap( Outlook.MAPIFolder Mapifold, Outlook.NameSpace NsMapi, IMAPIFolderWrapObserver Mfoldwrapobs )
			: this( Mapifold, NsMapi )
		{
			MMfoldwrapobs = Mfoldwrapobs;
		}

		public Outlook.MAPIFolder Mapifold()
		{
			return MMapifold;
		}

		public Outlook.MAPIFolder CopyTo( Outlook.MAPIFolder MapifoldDst )
		{
			return MMapifold.CopyTo( MapifoldDst );
		}
		
		public Outlook.MAPIFolder MoveTo( Outlook.MAPIFolder MapifoldDst )
		{
			// This must run before the move, so the moved folder shows up afterwards as a
			// subfolder that is new in MapifoldDst.
			Dictionary<string,bool>	DictIdsOld = RememberSubfolders( MapifoldDst );
			string StrName = MMapifold.Name;
			Outlook.OlItemType Itemtype = MMapifold.DefaultItemType;
			// The name, type and IDs are captured before the move, because the held reference may
			// not describe the folder once it has moved.
			StoreidEid Sideid = new StoreidEid( MMapifold.StoreID, MMapifold.EntryID );
			///
			///	The move has been observed to fail intermittently with MAPI_E_NO_ACCESS, apparently while Outlook
			///	is busy with the folder in the background.
			/// The workaround here is to retry a few times with exponential backoff.
			///
			bool		BSucceeded = false;
			int			NTriesLeft = 5;
			int			MSecSleepTime = 250;
			while ( !BSucceeded && NTriesLeft > 0 )
			{
				NTriesLeft--;
				try
				{
					MMapifold.MoveTo( MapifoldDst );
					BSucceeded = true;
				}
				catch ( Exception ExcepMapi ) {
					COMException		ExcepCOM = ExcepMapi as COMException;
					// Only the low 16 bits are compared, so any HRESULT ending in 0x0119 is
					// retried. Other errors, and the fifth failure, are rethrown.
					if ( NTriesLeft == 0 || ExcepCOM == null || ( ExcepCOM.ErrorCode & 0xFFFF ) != 0x0119 )
						throw;		///	0xC00A0119 == MAPI_E_NO_ACCESS

					System.Threading.Thread.Sleep( MSecSleepTime );
					// Integer math gives sleeps of 250, 975, 3802 and 14827 ms, about 19.9 s in
					// the worst case before the last try.
					MSecSleepTime = MSecSleepTime * 39 / 10;	///	Increase time to wait on next try by about 3.9x
					if ( MMfoldwrapobs != null )
					{
						MMfoldwrapobs.IntermittentError( ExcepCOM );
					}
				}
			}

			FolderChainInfo Fci = new FolderChainInfo();
			Fci.MSideid = Sideid;
			Fci.MStrName = StrName;
			Fci.MItemtype = Itemtype;

			// Returns null when the moved folder cannot be matched to exactly one folder under
			// MapifoldDst.
			return FolderManagerUtils.FindNewSubfolder( MNsMapi, MapifoldDst, Fci, DictIdsOld );
		}

		public void Delete( bool BPermanent )
		{
			// The IDs are saved first so that the folder can be looked up again after the first
			// Delete.
			string IdEntry = MMapifold.EntryID, IdStore = MMapifold.StoreID;
			// A failure of the first Delete reaches the caller.
			MMapifold.Delete();
			try
			{
				// When BPermanent is set, the folder is looked up again by its saved IDs and
				// deleted a second time. A failure here is swallowed, since the first Delete may
				// already have removed the folder for good.
				if ( BPermanent )
				{
					MMapifold = MNsMapi.GetFolderFromID( IdEntry, IdStore );
					if ( MMapifold != null )
						MMapifold.Delete();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns null when both attempts fail. If the first Add failed and the name is not
		/// already taken, no second attempt is made.
		/// </summary>
		public Outlook.MAPIFolder AddSubfolder( string StringName, Outlook.OlDefaultFolders Foldtype )
		{
			Outlook.MAPIFolder	MapifoldSubfolNew = null;

			///	Adding a subfolder can fail, e.g. when a subfolder with that name already exists.
			///	In that case we retry once with a name that isn't in use yet.
			///
			try
			{
				MapifoldSubfolNew = MMapifold.Folders.Add( StringName, Foldtype );
				if ( MapifoldSubfolNew != null )
				{
					return MapifoldSubfolNew;
				}
			}
			catch
			{
			}

			Dictionary<string,bool>	DictSubfolNames = new Dictionary<string, bool>();
			foreach ( Outlook.MAPIFolder MapifoldChildOfPFold in MMapifold.Folders )
			{
				///	Store all subfolder names of parent in Dict
				DictSubfolNames[ MapifoldChildOfPFold.Name ] = true;
			}

			///	Try a new name that isn't in use
			if ( DictSubfolNames.ContainsKey( StringName ) )
			{
				string StrNameNew = null;
				// Suffixes are appended without a separator. If "Reports" and "Reports1" exist,
				// "Reports2" is used. With all 100 taken, null is returned.
				for ( int INextDigit = 1 ; INextDigit <= 100 ; INextDigit++ )	///	Limit to 100 tries to avoid endless loop
				{
					string	StrNameTest = StringName + INextDigit;
					if ( !DictSubfolNames.ContainsKey( StrNameTest ) )
					{
						StrNameNew = StrNameTest;
						break;
					}
				}

				try
				{
					if ( StrNameNew != null )
					{
						/// Have found an unused subfolder name
						MapifoldSubfolNew = MMapifold.Folders.Add( StrNameNew, Foldtype );
						if ( MapifoldSubfolNew != null )
						{
							return MapifoldSubfolNew;
						}
					}
				}
				catch
				{
				}
			}

			return null;
		}
		
		protected Dictionary<string,bool> RememberSubfolders( Outlook.MAPIFolder MapifoldDst )
		{
			Dictionary<string,bool>	DictIds = new Dictionary<string,bool>();
			foreach ( Outlook.MAPIFolder MapifoldSubfold in MapifoldDst.Folders )
			{
				DictIds[ MapifoldSubfold.EntryID ] = true;	///	Record subfolders already in Dst
			}
			return DictIds;
		}
	}
}
