/*
 * A photo row carried together with the title of its album and the OID and topic of that album's
 * category. This lets a caller show where a photo belongs without loading the album and category
 * objects. The two constructors differ only in whether the thumbnail is given as an Image or as
 * raw bytes; both pass the photo fields to BizPhoto unchanged.
 */
using System;
using System.Drawing;

namespace MyAlbum.DBAdapter
{
	/// <summary>
	/// Summary description for BizPhotoExt.
	/// </summary>
	public class BizPhotoExt:BizPhoto
	{
		/// <summary>
		/// Read-only copies taken at construction; nothing in this class updates them if the album
		/// or category changes later.
		/// </summary>
		private string albumTitle;
		private long categoryOID;
		private string categoryTopic;

		public BizPhotoExt(long oid, 
						   int photoSeqNo, 
						   string photoTitle, 
						   string photoDesc, 
						   DateTime photoDate, 
						   Image photoThumbnail, 
						   long albumOID,
						   string albumTitle,
						   long categoryOID,
						   string categoryTopic):
			base(oid, photoSeqNo, photoTitle, photoDesc, photoDate, photoThumbnail, albumOID)
		{
			this.albumTitle = albumTitle;
			this.categoryOID = categoryOID;
			this.categoryTopic = categoryTopic;
		}

		public BizPhotoExt(long oid, 
						   int photoSeqNo, 
						   string photoTitle, 
						   string photoDesc, 
						   DateTime photoDate, 
						   byte[] photoThumbnailData, 
						   long albumOID,
						   string albumTitle,
						   long categoryOID,
						   string categoryTopic):
			base(oid, photoSeqNo, photoTitle, photoDesc, photoDate, photoThumbnailData, albumOID)
		{
			this.albumTitle = albumTitle;
			this.categoryOID = categoryOID;
			this.categoryTopic = categoryTopic;

		}
		
		public string AlbumTitle
		{
			get	{	return albumTitle;}
		}

		/// <summary>
		/// The category of the photo's album, as passed to the constructor.
		/// </summary>
		public long CategoryOID
		{
			get	{	return categoryOID;}
		}

		public string CategoryTopic
		{
			get	{	return categoryTopic;}
		}
	}
}
