/*
 * Holds the Outlook application object and an initial-visibility flag as public fields, both set
 * by the constructor.
 */
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Windows.Forms;

namespace FolderMasterAddIn
{
	internal class OFMStartInfo
	{
		public Outlook.Application	MOutapp = null;
		public bool					MBVisibleInitially = false;

		public OFMStartInfo( Outlook.Application Outapp, bool BVisibleInitially )
		{
			MOutapp = Outapp;
			MBVisibleInitially = BVisibleInitially;
		}
	}
}
