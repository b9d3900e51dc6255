/*
 * Photo variant that also exposes the album title, category id and category topic, each read on
 * every access from the BizPhotoExt record it was constructed with, which is also handed to the
 * base Photo constructor.
 */
using MyAlbum;
using MyAlbum.Document;
using MyAlbum.UI;
using MyAlbum.DBAdapter;

namespace MyAlbum.Document
{
    public class PhotoExt : Photo
    {
        private BizPhotoExt _bizPhotoExt;
        public PhotoExt(Album parent, BizPhotoExt bizPhotoExt) : base(parent, bizPhotoExt)
        {
            _bizPhotoExt = bizPhotoExt;
        }

        public string AlbumTitle 
        {
            get {return _bizPhotoExt.AlbumTitle;}
        }

        public long CategoryOID
        {
            get {return _bizPhotoExt.CategoryOID;}
        }

        public string CategoryTopic
        {
            get {return _bizPhotoExt.CategoryTopic;}
        }
    }
}
