/*
 * Represents a photo in an album, and every database operation is handed to the DBManager
 * singleton. The static methods add, list and count photos for an album OID. The SeqNo, Title,
 * Description and TakenDateTime setters each call Update as soon as they store a value. Thumbnail
 * uses its own DBManager call instead. Constructors only fill fields, from either an Image or
 * encoded thumbnail bytes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace MyAlbum.DBAdapter
{
    public class BizPhoto : BizObject
    {
        private int seqNo;
        private string title;
        private string description;
        private DateTime takenDate;
        private Image thumbnail;
        private long albumOID;

        public BizPhoto() : base()
        {
        }

        /// <summary>
        /// Only assigns fields and makes no database call.
        /// </summary>
        public BizPhoto(long oid, int photoSeqNo, string photoTitle, string photoDesc, DateTime photoDate, Image photoThumbnail, long albumOID)
            : base(oid)
        {
            seqNo = photoSeqNo;
            title = photoTitle;
            description = photoDesc;
            takenDate = photoDate;
            thumbnail = photoThumbnail;
            this.albumOID = albumOID;
        }

        /// <summary>
        /// The bytes must be in a format Image.FromStream can decode, and a null array fails at the
        /// Length read.
        /// </summary>
        public BizPhoto(long oid, int photoSeqNo, string photoTitle, string photoDesc, DateTime photoDate, byte[] photoThumbnailData, long albumOID)
            : base(oid)
        {
            seqNo = photoSeqNo;
            title = photoTitle;
            description = photoDesc;
            takenDate = photoDate;
            this.albumOID = albumOID;

            // The stream is rewound after writing, since Image.FromStream reads from the stream's
            // position, and it stays open because the image may need it for its lifetime.
            MemoryStream ms = new MemoryStream();
            ms.Write(photoThumbnailData, 0, photoThumbnailData.Length);
            ms.Position = 0;
            thumbnail = Image.FromStream(ms);
        }

        /// <summary>
        /// Returns whatever BizPhoto DBManager builds for the added image.
        /// </summary>
        public static BizPhoto AddPhoto(string title, string description, DateTime takenDate, Image image, long albumOID)
        {
            return DBManager.Instance().AddPhoto(title, description, takenDate, image, albumOID);
        }

        public static List<BizPhoto> GetPhotoes(long albumOID)
        {
            return DBManager.Instance().GetPhotoesByAlbumOID(albumOID);
        }

        public static int GetPhotoesCount(long albumOID)
        {
            return DBManager.Instance().GetPhotoesCount(albumOID);
        }

        /// <summary>
        /// Assigning three of these properties in a row issues three separate Update calls, one per
        /// setter.
        /// </summary>
        public int SeqNo
        {
            set { 
                seqNo = value;
                this.Update();
            }
            get { return seqNo; }
        }

        public string Title
        {
            set {
                title = value;
                this.Update();
            }
            get { return title; }
        }

        public string Description
        {
            set {
                description = value;
                this.Update();
            }
            get { return description; }
        }

        public DateTime TakenDateTime
        {
            set {
                takenDate = value;
                this.Update();
            }
            get { return takenDate; }
        }

        public Image Thumbnail
        {
            set
            {
                thumbnail = value;
                // Unlike the other setters, this passes the whole photo to a thumbnail-specific
                // DBManager method rather than calling Update.
                DBManager.Instance().UpdateThumbnailImage(this);
            }
            get { return thumbnail; }
        }

        /// <summary>
        /// There is no setter, and the field is set only in constructors.
        /// </summary>
        public long AlbumOID
        {
            get { return albumOID; }
        }

        public void Update()
        {
            DBManager.Instance().Update(this);
        }

        /// <summary>
        /// The object's fields, including its OID, are left unchanged in memory.
        /// </summary>
        public void Delete()
        {
            DBManager.Instance().Delete(this);
        }
    }
}
