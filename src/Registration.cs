using System;
using Microsoft.Win32;
using System.Windows.Forms;

namespace FolderMasterAddIn
{
	/// <summary>
	/// Licensing gate for the add-in. It keeps the trial start and the entered key in the registry
	/// key shared with the PFM app.
	/// </summary>
	public class Registration
	{
		protected OFMApp MOfmapp;

		public Registration( OFMApp Ofmapp )
		{
			MOfmapp = Ofmapp;
		}
		
		/// <summary>
		/// Returns true when the add-in may run without further prompting. Returns false once the
		/// key dialog has been shown, whatever the user did there. When BInfo is true the dialog is
		/// always shown, and the trial-start stamp is never written.
		/// </summary>
		public bool RegistrationCheck( bool BInfo )
		{
			///	Valid registration keys, each byte being a key character plus the matching character of the registry path.
			byte[][]	RgRgBValidKeys = {
				new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 },
				new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 },
				new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 },
			};

			DateTime	DtBase = DtBaseReg();

			string	StrRegKeyFolderMaster = "Software\\Microsoft\\Windows\\CurrentVersion\\Ext\\PFM";
			///
			///	We use the same registry path for this app as we did for the precursor PFM app.  Technically they
			/// are two different apps, but that way if upgrading someone doesn't have to re-enter their registration key,
			/// registration date (when the trial period started), etc.
			///
			bool	BInitialized = ( Registry.CurrentUser.OpenSubKey( StrRegKeyFolderMaster ) != null );
			bool	BRegistered = false;
			bool	BTrialPeriodExpired = false;

			// This must come after the existence check above. CreateSubKey creates the key, so
			// running it first would make every run look initialized.
			RegistryKey	RegkeyPFMReg = Registry.CurrentUser.CreateSubKey( StrRegKeyFolderMaster );
			int		NMajor = 0, NMinor = 0;

			// On the very first run the trial clock starts here, and the key is not checked at
			// all.
			if ( !BInitialized && !BInfo )
			{
				///	If the app is not yet installed, store the install/start timestamp.
				Settings.DttmSetOptBase( RegkeyPFMReg, "Inst", DateTime.Now, DtBase );
				return true;
			}

			///	See if the provided registration key is "good"
			BRegistered = GoodRegKeyEntered( StrRegKeyFolderMaster, RgRgBValidKeys );
			if ( BRegistered )
			{
				// The flag is set only when a nonzero version came back, so a failed check is
				// repeated on the next call.
				if ( Settings.NGetOpt( "RegKeyCheckedVersion" ) != 1 )
				{
					///	Check for new version if we haven't already done so.
					bool	BNotifiedAboutOrHasNewerVersion = false;
					MOfmapp.NewVersionAvail( VersionCheckMode.VcmKey, out NMajor, out NMinor, out BNotifiedAboutOrHasNewerVersion );
					if ( NMajor > 0 || NMinor > 0 )
						Settings.NSetOpt( "RegKeyCheckedVersion", 1 );
				}

				if ( !BInfo )
					return true;
			}

			///	See if the trial period is expired
			BTrialPeriodExpired = TrialPeriodExpired( RegkeyPFMReg, DtBase );
			// If the trial is still running and BInfo is false, this block is skipped and the
			// method returns true.
			if ( BTrialPeriodExpired || BInfo )
			{
				if ( BTrialPeriodExpired )
				{
					if ( Settings.NGetOpt( "TrialVerExpiredCheck" ) != 1 )
					{
						///	Check for new version if we haven't already done so.
						bool	BNotifiedAboutOrHasNewerVersion = false;
						MOfmapp.NewVersionAvail( VersionCheckMode.VcmReg, out NMajor, out NMinor, out BNotifiedAboutOrHasNewerVersion );
					}
					if ( !BInfo )
					{
						// The app is disabled before the dialog opens, so cancelling leaves it
						// disabled.
						MOfmapp.DisableApp();
					}

					// NMajor and NMinor still hold 0 here unless the check above ran and reported
					// a version.
					if ( NMajor > 0 || NMinor > 0 )
						Settings.NSetOpt( "TrialVerExpiredCheck", 1 );
				}

				bool BTryAgain = true;
				while ( BTryAgain )
				{
					BTryAgain = false;
					// Each retry builds a new dialog. The using block disposes the previous one
					// when continue leaves it.
					using ( EnterRegKey Erk = new EnterRegKey( MOfmapp ) )
					{
						if ( BRegistered )
							Erk.SetMode( EnterRegKey.EnterRegKeyMode.ErkmAlreadyRegistered );
						else if ( BInfo && !BTrialPeriodExpired )
							Erk.SetMode( EnterRegKey.EnterRegKeyMode.ErkmInfo );
						else
							Erk.SetMode( EnterRegKey.EnterRegKeyMode.ErkmNormal );

						if ( Erk.ShowDialog() != DialogResult.Cancel )
						{
							// The key is saved only after it validates, so a rejected key never
							// replaces the stored one.
							if ( GoodRegKeyEntered( Erk.RegKey(), StrRegKeyFolderMaster, RgRgBValidKeys ) )
							{
								Settings.StrSetOpt( "RegKey", Erk.RegKey() );
								MOfmapp.EnableApp();
								MessageBox.Show("Your registration key has been entered successfully.  Thank you for your support!",
									"Thanks!");
								if ( Settings.NGetOpt( "RegKeyCheckedVersion" ) != 1 )
								{
									///	Check for new version if we haven't already done so.
									bool	BNotifiedAboutOrHasNewerVersion = false;
									MOfmapp.NewVersionAvail( VersionCheckMode.VcmKey, out NMajor, out NMinor, out BNotifiedAboutOrHasNewerVersion );
									if ( NMajor > 0 || NMinor > 0 )
										Settings.NSetOpt( "RegKeyCheckedVersion", 1 );
								}
							}
							else
							{
								// An empty key skips the retry prompt and goes straight to the
								// purchase page.
								if ( Erk.RegKey().Length > 0 &&
									System.Windows.Forms.MessageBox.Show( "Sorry, the registration key does not match this version of "
									+ "the software.  If you have purchased this "
									+ "version of the software and "
									+ "have the correct registration key and this problem persists please contact Syvorix customer "
									+ "support.\r\n\r\nWould you like to try to enter the key again?",
									"Registration Key Not Recognized",
									System.Windows.Forms.MessageBoxButtons.OKCancel )
									== System.Windows.Forms.DialogResult.OK )
								{
									///	Had wrong key, tell them and go back and try again
									BTryAgain = true;
									continue;
								}
								else
								{
									///	Buy now
									MOfmapp.GoToWeb( GoToWebPage.GtwOFMReg, true );
								}
							}
						}
						// Reached after Cancel, after a successful entry, or after the purchase
						// page opens.
						return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Each character's low byte plus the matching path character's low byte, wrapped to 8
		/// bits, must equal the table byte. For example 0xC8 + 0x50 = 0x118 becomes 0x18. The path
		/// length caps the key length.
		/// </summary>
		public bool IsEqualToBinary( string StrTest, string StrObf, byte[] RgBTest )
		{
			if ( StrTest.Length != RgBTest.Length || StrTest.Length > StrObf.Length )
				return false;

			for ( int IS = 0 ; IS < StrTest.Length ; IS++ )
				if ( ( byte ) ( ( byte ) StrTest[ IS ] + ( byte ) StrObf[ IS ] ) != RgBTest[ IS ] )
					return false;

			return true;
		}

		public bool GoodRegKeyEntered( string StrObf, byte[][] RgRgBValidKeys )
		{
			string	StrKeyEntered = Settings.StrGetOpt( "RegKey" );
			return GoodRegKeyEntered( StrKeyEntered, StrObf, RgRgBValidKeys );
		}

		/// <summary>
		/// An empty key, or one with no letters or digits, never matches, because its length
		/// differs from every table entry.
		/// </summary>
		public bool GoodRegKeyEntered( string StrKeyEntered, string StrObf, byte[][] RgRgBValidKeys )
		{
			if ( StrKeyEntered.Length > 0 )
			{
				///	Get rid of spaces, hyphens, and convert to upper case so that user can type them in however they want.
				string StrKeyRaw = "";
				// Only letters and digits are kept, upper-cased. For example "ab-12 cd" becomes
				// "AB12CD".
				for ( int IS = 0 ; IS < StrKeyEntered.Length ; IS++ )
					if ( Char.IsLetterOrDigit( StrKeyEntered[ IS ] ) )
						StrKeyRaw += Char.ToUpper( StrKeyEntered[ IS ] );

				for ( int INum = 0 ; INum < RgRgBValidKeys.Length ; INum++ )
					if ( IsEqualToBinary( StrKeyRaw, StrObf, RgRgBValidKeys[ INum ] ) )
						return true;
			}
			return false;
		}

		public static bool TrialPeriodExpired( RegistryKey RegkeyPFMReg, DateTime DtBase )
		{
			int NDaysLeft = 30;
			return TrialPeriodExpired( RegkeyPFMReg, DtBase, out NDaysLeft );
		}

		/// <summary>
		/// Expiry needs more than 30.0 elapsed days. The count of days left is rounded separately
		/// and can read 0 before expiry.
		/// </summary>
		public static bool TrialPeriodExpired( RegistryKey RegkeyPFMReg, DateTime DtBase, out int NDaysLeft )
		{
			///	Get the registry time stamp for when the trial period began
			DateTime DttmTrialStart = Settings.DttmGetOptBase( RegkeyPFMReg, "Inst", DtBase );

			TimeSpan	TSIntervalTrial = DateTime.Now - DttmTrialStart;

			// The cast truncates toward zero. 10.2 days elapsed gives 20.3, shown as 20. 29.9 days
			// gives 0.6, shown as 0. 31 days gives -0.5, which also truncates to 0.
			NDaysLeft = ( int ) ( 30.5 - TSIntervalTrial.TotalDays );		///	Round up (or down) to nearest int

			///	See if we're in the trial period
			return ( TSIntervalTrial.TotalDays > 30.0 );
		}

		/// <summary>
		/// Negative counts are clamped to 0, so callers never see a value below zero.
		/// </summary>
		public static int NDaysTrialPeriodLeft()
		{
			DateTime DtBase = DtBaseReg();

			string StrRegKeyFolderMaster = "Software\\Microsoft\\Windows\\CurrentVersion\\Ext\\PFM";
			RegistryKey	RegkeyPFMReg = Registry.CurrentUser.CreateSubKey( StrRegKeyFolderMaster );
			int NDaysLeft = 30;

			TrialPeriodExpired( RegkeyPFMReg, DtBase, out NDaysLeft );

			if ( NDaysLeft < 0 )
				NDaysLeft = 0;
			return NDaysLeft;
		}

		/// <summary>
		/// This fixed base is passed with every trial-start read and write. Changing it changes how
		/// stored stamps are read back.
		/// </summary>
		protected static DateTime DtBaseReg()
		{
			return new DateTime( 2010, 06, 21, 12, 02, 16 );	///	2010/06/21 12:02:16
		}
	}
}
