/*
 * Subclasses AxHost only to reach its protected helper that turns a System.Drawing image into an
 * OLE picture.
 */
using System;

namespace FolderMasterAddIn
	{
	public sealed class ConvertImage : System.Windows.Forms.AxHost
		{
		private ConvertImage() : base(null) { } 
		public static stdole.IPictureDisp Convert(System.Drawing.Image image)
			{
			return (stdole.IPictureDisp)
			GetIPictureDispFromPicture(image);
			}
		}
	}
