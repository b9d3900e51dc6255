/*
 * Albums inside a category, each with a sequence number, a title, a cover image, a lock flag and a
 * screen-saver flag. Loading, counting, adding and saving all go through the shared
 * DBManager.Instance() object, either from the static class methods or from the instance methods.
 * Most setters save at once: SeqNo, Title, Locked and ShowAtScreenSaver call Update, and
 * AlbumImage saves the image through its own call. MoveTo changes the album's category, and photo
 * counts and lists are fetched by the album's OID each time they are asked for.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace MyAlbum.DBAdapter
{
	/// <summary>
	/// Summary description for BizAlbum.
	/// </summary>
	public class BizAlbum:BizObject
	{
		#region ClassMethods
		public static ArrayList GetAlbums(long categoryOID)
		{
			return DBManager.Instance().GetAlbums(categoryOID);
		}

		public static int GetAlbumsCount(long categoryOID)
		{
			return DBManager.Instance().GetAlbumsCount(categoryOID);
		}

		public static BizAlbum AddAlbum(long categoryOID, string title, Image image)
		{
			return DBManager.Instance().AddAlbum(categoryOID,title,image);
		}

		public static BizAlbum LoadAlbum(long oid)
		{
			return DBManager.Instance().LoadAlbum(oid);
		}
		#endregion

		private int seqNo;
		private string title;
		private string description;
		private Image image;
		private bool locked;
		private bool showAtScreenSaver;
		private long categoryOID;

		public BizAlbum()
		{
		}
		
		/// <summary>
		/// The image arrives as bytes and is decoded here; a null array fails at Length, and
		/// Description is not set, so it stays null.
		/// </summary>
		public BizAlbum(long oid, int albumSeqNo, string albumTitle, byte[] albumImageData, bool isLocked, bool needShowAtScreenSaver, long albumCategoryOID):
			base(oid)
		{
			seqNo = albumSeqNo;
			title = albumTitle;
			locked = isLocked;
			showAtScreenSaver = needShowAtScreenSaver;
			categoryOID = albumCategoryOID;
			// The stream is not closed because GDI+ needs the stream behind Image.FromStream to
			// stay open while the image is in use.
			MemoryStream imgStream = new MemoryStream();
			imgStream.Write(albumImageData, 0, albumImageData.Length);
			imgStream.Position = 0;
			image = Image.FromStream(imgStream);
		}

		public int SeqNo
		{
			get	
			{
				return seqNo;
			}
			set
			{
				seqNo = value;
				Update();
			}
		}

		public string Title
		{
			get
			{	return title;
			}
			set
			{
				this.title = value;
				Update();
			}
		}

		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				this.description=value;
			}
		}

		public Image AlbumImage
		{
			get	
			{	
				return image;
			}
			set	
			{
				image=value;
				// Saves through UpdateAlbumImage rather than Update, so a new image is written
				// without going through the full record update.
				DBManager.Instance().UpdateAlbumImage(this);
			} 
		}

		public bool Locked
		{
			get{return locked;}
			set
			{
				locked = value;
				Update();
			}
		}

		public bool ShowAtScreenSaver
		{
			get{return showAtScreenSaver;}
			set
			{
				showAtScreenSaver = value;
				Update();
			}
		}

		public long CategoryOID
		{
			// No setter: MoveTo is the only code here that changes the category.
			get	{return categoryOID;}

		}

		public int PhotoesCount
		{
			// Queried again on every read, so the value follows photos added elsewhere.
			get	{return BizPhoto.GetPhotoesCount(OID);}
		}

		#region Methods

		public void Update()
		{
			DBManager.Instance().Update(this);
		}
		
		public void Delete()
		{
			DBManager.Instance().Delete(this);
		}

		/// <summary>
		/// The album takes the next number of its new category, as a new album does, and is saved
		/// at once through Update.
		/// </summary>
		public void MoveTo(BizCategory newCategory)
		{
			// Example: if the target holds albums numbered 1, 3 and 2, the new number is 4; an
			// empty category gives 1. If the album is already in that category, its own number
			// counts too.
			int maxSeqNo = 0;
			foreach (BizAlbum album in newCategory.GetAlbums())
			{
				maxSeqNo = Math.Max(maxSeqNo, album.SeqNo);
			}
			// The fields are set directly rather than through the setters, so the move costs one
			// Update instead of two.
			seqNo = maxSeqNo + 1;
			categoryOID = newCategory.OID;
			Update();
		}

		public BizPhoto AddPhoto(string title, string description, DateTime takenDate, Image image)
		{
			return BizPhoto.AddPhoto(title, description,takenDate, 
				image, this.OID);
		}

		public List<BizPhoto> GetPhotoes()
		{
			return BizPhoto.GetPhotoes(this.OID);
		}

		#endregion
	}
}
