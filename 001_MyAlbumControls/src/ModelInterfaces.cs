/*
 * Declares the model contracts that the controls use. IAlbum stands for an album and IPhoto for a
 * photo, and each raises an event whose enum value says what changed. Photos can also be committed
 * or rolled back through IModelObject. Two more delegates carry thumbnail reordering and files
 * dropped on an album.
 */
using System;
using System.Drawing;

namespace MyAlbum.Controls
{
    /// <summary>
    /// A model whose changes can be saved or undone together.
    /// </summary>
    public interface IModelObject
    {
        void Rollback();
        void Commit();
        /// <summary>
        /// Write-only; the controls can switch it but cannot read it.
        /// </summary>
        bool AutoCommit { set; }
    }

    public enum PhotoChangedItem
    {
        SeqNo,
        Title
    }

    public delegate void PhotoChangedHandler(PhotoChangedItem item);

    /// <summary>
    /// The photo behind a thumbnail.
    /// </summary>
    public interface IPhoto : IModelObject
    {
        long OID { get; }
        long AlbumOID { get; }
        int SeqNo { get; set; }
        string Title { get; set; }
        string Description { get; set; }
        DateTime TakenDateTime { get; set; }
        Image Thumbnail { get; set; }
        string ImageFileFullPath { get; }
        /// <summary>
        /// Thumbnail.SeqNo turns this off while it renumbers a photo, so renumbering raises no
        /// OnPhotoChanged.
        /// </summary>
        bool EnablePhotoChangedEvent { set; }
        event PhotoChangedHandler OnPhotoChanged;
    }

    /// <summary>
    /// What changed in an album.
    /// </summary>
    public enum AlbumChangedItem
    {
        TextChanged,
        ImageChanged,
        AllChanged,
        LockChanged,
        ShowAtScreenSaverChanged
    }

    public delegate void AlbumChangedHandler(AlbumChangedItem item);

    /// <summary>
    /// The album behind an AlbumControl.
    /// </summary>
    public interface IAlbum
    {
        event AlbumChangedHandler AlbumChanged;
        long OID { get; }
        int PhotoesCount { get; }
        int SeqNo { get; set; }
        string Title { get; set; }
        Image AlbumImage { get; set; }
        bool Locked { get; set; }
        bool ShowAtScreenSaver { get; set; }
        IPhoto AddPhoto(IPhoto photo);
        void DeletePhoto(IPhoto photo);
        /// <summary>
        /// AlbumListControl.SelectAlbum refuses the selection when this returns false.
        /// </summary>
        bool CanSelect();
    }

    public delegate void ThumbnailSeqNoChangedHandler(Thumbnail thumbnail);

    /// <summary>
    /// fileNames is passed as an untyped Array.
    /// </summary>
    public delegate void FileDropHandler(AlbumControl sender, Array fileNames);
}
