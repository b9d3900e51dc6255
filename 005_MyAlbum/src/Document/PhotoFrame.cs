/*
 * Holds one frame definition read from a FrameXMLSchema.frameRow: image paths placed under the
 * "frames" folder, a category, a page index, the four border thicknesses in the frame file, and a
 * thumbnail loaded at construction.
 */
namespace MyAlbum.Document
{
	using BZ.Document;
	using System.Drawing;

	/// <summary>
	/// Photo frame.
	/// </summary>
	public class PhotoFrame
	{
		public string frameFileName;
		public string thumbnailFileName;
		public Image  thumbnailImage;
		public string category;
		public int pageIndex;
		public int topThickness;
		public int bottomThickness;
		public int leftThickness;
		public int rightThickness;

		public PhotoFrame(FrameXMLSchema.frameRow row)
		{
			this.frameFileName = System.IO.Path.Combine("frames", row.frameFileName);
			this.thumbnailFileName = System.IO.Path.Combine("frames", row.thumbnailFileName);
			this.category = row.category;
			this.pageIndex = (int) row.pageIndex;
            this.topThickness = (int) row.topThickness;
            this.bottomThickness = (int) row.bottomThickness;
            this.leftThickness = (int) row.leftThickness;
            this.rightThickness = (int) row.rightThickness;

			
			// The thumbnail is loaded at once, so a missing or unreadable file makes the
			// constructor throw.
			this.thumbnailImage = Image.FromFile(this.thumbnailFileName);
	

		}
	}
}
