/*
 * Keeps a row of album controls laid out left to right, with at most one of them selected. Add,
 * DeleteAlbum and Clear keep the list, the child controls and the Click subscriptions in step, and
 * each change is followed by DoLayout. A selection goes through SelectAlbum, which asks the
 * album's model whether it may be selected. It then goes to the private Select, which moves the
 * highlight, scrolls to the album and raises AlbumSelectionChanged. MoveLeft and MoveRight
 * exchange the selected album with a neighbour both in the list and in SeqNo, so the row order and
 * the stored order stay the same.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MyAlbum.Controls
{
    /// <summary>
    /// The albums of a category side by side, one of them selected. Moving an album left or
    /// right swaps its SeqNo with its neighbour's, which stores the order.
    /// </summary>
    public class AlbumListControl : UserControl
    {
        /// <summary>
        /// Pixels between neighbouring albums and from the left and top edges.
        /// </summary>
        private const int GAP = 4;

        public delegate void AlbumSelectionChangedHandler();
        public event AlbumSelectionChangedHandler AlbumSelectionChanged;

        private List<AlbumControl> albums = new List<AlbumControl>();
        /// <summary>
        /// Null when nothing is selected; only Select assigns it.
        /// </summary>
        private AlbumControl selectedAlbum;

        public AlbumControl SelectedAlbum
        {
            get { return selectedAlbum; }
            set
            {
                // Null clears the selection without any check, while an album goes through
                // SelectAlbum, so a locked album may quietly stay unselected.
                if (value == null)
                {
                    Select(null);
                }
                else
                {
                    SelectAlbum(value);
                }
            }
        }

        public void Add(AlbumControl album)
        {
            albums.Add(album);
            // A click on the album selects it through OnAlbumClick.
            album.Click += OnAlbumClick;
            Controls.Add(album);
            DoLayout();
        }

        public void Clear()
        {
            foreach (AlbumControl album in albums)
            {
                album.Click -= OnAlbumClick;
            }
            albums.Clear();
            Controls.Clear();
            // Select(null) raises AlbumSelectionChanged, so the event comes only when a selection
            // is really dropped.
            if (selectedAlbum != null)
            {
                Select(null);
            }
        }

        public void DeleteAlbum(AlbumControl album)
        {
            album.Click -= OnAlbumClick;
            albums.Remove(album);
            Controls.Remove(album);
            DoLayout();
            // The album is removed and the row closed up before the selection is cleared, so
            // listeners already see the list without it.
            if (album == selectedAlbum)
            {
                Select(null);
            }
        }

        public void DeleteSelectedAlbum()
        {
            if (selectedAlbum != null)
            {
                DeleteAlbum(selectedAlbum);
            }
        }

        public AlbumControl GetDefaultAlbum()
        {
            // The first album in list order, which after any moves is the leftmost one.
            return albums.Count > 0 ? albums[0] : null;
        }

        public void SelectDefaultAlbum()
        {
            AlbumControl album = GetDefaultAlbum();
            if (album != null)
            {
                SelectAlbum(album);
            }
        }

        /// <summary>
        /// False when the album refuses to be selected (a locked album without login).
        /// </summary>
        public bool SelectAlbum(AlbumControl album)
        {
            // Selecting the current album again succeeds without raising the event.
            if (album == selectedAlbum)
            {
                return true;
            }
            // An album with no model can always be selected.
            if (album.AlbumModel != null && !album.AlbumModel.CanSelect())
            {
                return false;
            }
            Select(album);
            return true;
        }

        public void MoveLeft()
        {
            // With nothing selected, IndexOf gives -1, and Swap rejects the call because its own
            // index is below zero.
            Swap(albums.IndexOf(selectedAlbum) - 1);
        }

        public void MoveRight()
        {
            Swap(albums.IndexOf(selectedAlbum) + 1);
        }

        private void Swap(int neighbourIndex)
        {
            int index = albums.IndexOf(selectedAlbum);
            // Nothing happens at either end of the row; for example, with 3 albums and the last
            // one selected, MoveRight asks for index 3, which is not below Count.
            if (index < 0 || neighbourIndex < 0 || neighbourIndex >= albums.Count)
            {
                return;
            }
            AlbumControl neighbour = albums[neighbourIndex];
            // Only the owners of the two SeqNo values change; for example, 5 and 6 become 6 and 5.
            int seqNo = selectedAlbum.SeqNo;
            selectedAlbum.SeqNo = neighbour.SeqNo;
            neighbour.SeqNo = seqNo;
            // The list positions are swapped too, so DoLayout shows the new SeqNo order.
            albums[neighbourIndex] = selectedAlbum;
            albums[index] = neighbour;
            DoLayout();
            ScrollControlIntoView(selectedAlbum);
        }

        private void Select(AlbumControl album)
        {
            if (selectedAlbum != null)
            {
                selectedAlbum.IsSelected = false;
            }
            selectedAlbum = album;
            if (album != null)
            {
                album.IsSelected = true;
                ScrollControlIntoView(album);
            }
            // Raised also when the selection becomes null.
            if (AlbumSelectionChanged != null)
            {
                AlbumSelectionChanged();
            }
        }

        private void OnAlbumClick(object sender, EventArgs e)
        {
            SelectAlbum((AlbumControl)sender);
        }

        private void DoLayout()
        {
            // Batches all the moves into one layout pass.
            SuspendLayout();
            for (int i = 0; i < albums.Count; i++)
            {
                // x is GAP + i × (width + GAP), so albums 80 px wide sit at 4, 88 and 172. Adding
                // AutoScrollPosition, which is negative while scrolled, turns row positions into
                // client coordinates.
                albums[i].Location = new Point(GAP + i * (albums[i].Width + GAP) + AutoScrollPosition.X, GAP + AutoScrollPosition.Y);
            }
            ResumeLayout();
        }
    }
}
