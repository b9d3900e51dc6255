/*
 * Wraps a database category record, keeping its sequence number and topic in local fields, owning
 * the folder for its photos and holding one Album object per album record read at construction.
 * Adding or removing albums goes through the list and raises the instance AlbumsChanged event. A
 * changed sequence number committed through EndEdit raises the static CategorySeqNoChanged event,
 * which is shared by every category. Edits follow the IEditableObject order: BeginEdit takes a
 * snapshot, the property setters change the fields, and then EndEdit writes the changes to the
 * record or CancelEdit restores the snapshot.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace MyAlbum.Document
{
    public class Category : IEditableObject
    {
        /// <summary>
        /// Backing database record; OID, the stored sequence number and the album records all come
        /// from it.
        /// </summary>
        MyAlbum.DBAdapter.BizCategory _bizCategory;
        ArrayList _albumList;

        public delegate void AlbumsChangedHander();
        event AlbumsChangedHander _albmChanged;
        public event AlbumsChangedHander AlbumsChanged
        {
            add { _albmChanged += value; }
            remove { _albmChanged -= value; }
        }

        public delegate void CategorySeqNoChangedHandler(Category seqNoChangedCategory);
        /// <summary>
        /// Static, so one subscription hears sequence changes from every Category instance.
        /// </summary>
        static event CategorySeqNoChangedHandler _seqNoChanged;
        public static event CategorySeqNoChangedHandler CategorySeqNoChanged
        {
            add { _seqNoChanged += value; }
            remove { _seqNoChanged -= value; }
        }

        int _seqNo;
        string _topic;
        /// <summary>
        /// Snapshot taken by BeginEdit; it only means something while _editing is true.
        /// </summary>
        int _editSeqNo;
        string _editTopic;
        bool _editing;

        #region Constructor
        public Category(MyAlbum.DBAdapter.BizCategory category)
        {
            _bizCategory = category;
            _seqNo = _bizCategory.SeqNo;
            _topic = _bizCategory.Topic;
            _editing = false;

            // Subscribing the empty handlers keeps both delegates non-null, so AddAlbum,
            // DeleteAlbum and EndEdit can invoke them without a null check.
            this._albmChanged += new AlbumsChangedHander(NullEventHandler);
            _seqNoChanged += new CategorySeqNoChangedHandler(NullEventHandler);

            // The photo folder is made here if it is missing, so later code can write into
            // CategoryDir without checking for it.
            System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(CategoryDir);
            if (!dir.Exists)
                dir.Create();

            ArrayList albums = _bizCategory.GetAlbums();
            _albumList = new ArrayList(albums.Count);
            foreach (MyAlbum.DBAdapter.BizAlbum album in albums)
                _albumList.Add(new Album(this, album));

        }

        #endregion

        #region Property
        public long OID
        {
            get { return _bizCategory.OID; }
        }

        public int SeqNo
        {
            get { return _seqNo; }
            // Unlike Topic, this setter writes through to the record at once.
            set
            {
                _seqNo = value;
                _bizCategory.SeqNo = value;
            }
        }

        public string Topic
        {
            get { return _topic; }
            // Only the local field changes; the record gets the new topic in EndEdit.
            set { _topic = value; }
        }

        public int AlbumsCount
        {
            get { return _albumList.Count; }
        }

        public ArrayList Alubms
        {
            get { return _albumList; }
        }

        public string CategoryDir
        {
            get
            {
                Document.SystemSettings sett = Document.SystemSettings.Instance();
                // For an OID of 7, this gives the folder Topic7 in the photo directory.
                return System.IO.Path.Combine(sett.PhotoDirectory, "Topic" + OID);
            }
        }
        #endregion

        private void NullEventHandler()
        {
        }

        private void NullEventHandler(Category seqNoChangedCategory)
        {
        }

        #region Method
        public MyAlbum.DBAdapter.BizCategory GetBizCategory()
        {
            return _bizCategory;
        }
        /// <summary>
        /// Removes the record first, then the folder together with every file inside it.
        /// </summary>
        public void Delete()
        {
            this._bizCategory.Delete();
            System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(CategoryDir);
            if (dir.Exists)
                dir.Delete(true);
        }

        /// <summary>
        /// Creates the record through the database layer first, so the new Album wraps a stored
        /// record before listeners hear of it.
        /// </summary>
        public Album AddAlbum(string title, System.Drawing.Image image)
        {
            // Add Album in database
            MyAlbum.DBAdapter.BizAlbum bizA = _bizCategory.AddAlbum(title, image);

            Album album = new Album(this,bizA);

            _albumList.Add(album);

            _albmChanged();

            return album;
        }

        /// <summary>
        /// Appends an existing Album object as it is, without creating any record.
        /// </summary>
        public void AddAlbum(Album album)
        {

            _albumList.Add(album);

            _albmChanged();
        }

        public void DeleteAlbum(int index)
        {
            DeleteAlbum(index,false);
        }

        public void DeleteAlbum(Album album)
        {
            DeleteAlbum(album, false);
        }

        /// <summary>
        /// An out-of-range index is ignored and raises no event. With removeOnly true the album
        /// leaves this list, but its Delete is not called.
        /// </summary>
        public void DeleteAlbum(int index, bool removeOnly)
        {
            if (index >= 0 && index < _albumList.Count)
            {
                Album album = (Album)_albumList[index];

                _albumList.RemoveAt(index);

                if (!removeOnly)
                    album.Delete();

                _albmChanged();
            }
        }

        public void DeleteAlbum(Album album, bool removeOnly)
        {

            // An album not in the list gives IndexOf -1, which the index overload ignores.
            int index = _albumList.IndexOf(album);
            DeleteAlbum(index, removeOnly);
        }

        /// <summary>
        /// Swaps the album with its left neighbour: [A, B, C] with B gives [B, A, C]. The first
        /// album, or one not in the list, stays put, and no event is raised.
        /// </summary>
        public void MoveLeft(Album album)
        {
            int index = _albumList.IndexOf(album);
            if (index > 0)
            {
                _albumList[index] = _albumList[index - 1];
                _albumList[index - 1] = album;
            }
        }

        public void MoveRight(Album album)
        {
            int index = _albumList.IndexOf(album);
            // The last album, or one not in the list (index -1), stays put; otherwise it swaps
            // with its right neighbour.
            if (index >= 0 && index < _albumList.Count - 1)
            {
                _albumList[index] = _albumList[index + 1];
                _albumList[index + 1] = album;
            }
        }

        #endregion

        #region IEditableObject Members

        public void BeginEdit()
        {
            // A second BeginEdit before EndEdit or CancelEdit keeps the first snapshot.
            if (!_editing)
            {
                _editSeqNo = _seqNo;
                _editTopic = _topic;
                _editing = true;
            }
        }
        public void EndEdit()
        {
            if (_editing)
            {
                // Nothing is written when neither value changed; otherwise the topic is always
                // written, and the sequence number only when it differs.
                if (_editTopic != _topic || _editSeqNo != _seqNo)
                {
                    try
                    {
                        // Update DB
                        _bizCategory.Topic = _topic;

                        // Update DB
                        if (_editSeqNo != _seqNo)
                        {
                            _bizCategory.SeqNo = _seqNo;
                            // Raised after the record holds the new number, so listeners see the
                            // stored value.
                            _seqNoChanged(this);
                        }


                    }
                    catch (Exception exception)
                    {
                        // Update failed
                        CancelEdit();

                        // On failure the fields go back to the snapshot and the error text is
                        // shown in a modal box.
                        System.Windows.Forms.MessageBox.Show(null,
                        exception.Message,
                        "Information",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Information);

                    }
                }
                _editing = false;
            }

        }
        public void CancelEdit()
        {
            if (_editing)
            {
                // Only the local fields are restored; nothing is written to the record here.
                _seqNo = _editSeqNo;
                _topic = _editTopic;
                _editing = false;
            }
        }


        #endregion
    }
}
