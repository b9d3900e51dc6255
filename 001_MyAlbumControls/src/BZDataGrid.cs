/*
 * Extends the DataGrid with two events. RowSelectChanged fires after a mouse or key release when
 * the current row differs from the last reported row. AlbumDropped fires when an AlbumControl is
 * dropped on a cell or row header. lastRow holds the last row reported, and FireRowSelectChanged
 * both updates it and raises the event, so rows that the program selects are recorded as well.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MyAlbum.Controls
{
    /// <summary>
    /// A DataGrid that reports the user's change of the current row and takes AlbumControls
    /// dropped on a row.
    /// </summary>
    public class BZDataGrid : DataGrid
    {
        public delegate void RowSelectChangedHandler(int selectedRow);
        public delegate void AlbumDroppedHandler(int categoryRow, AlbumControl albumControl);

        public event RowSelectChangedHandler RowSelectChanged;
        public event AlbumDroppedHandler AlbumDropped;

        /// <summary>
        /// -1 means no row has been reported yet, so the first check reports whatever row is
        /// current.
        /// </summary>
        private int lastRow = -1;

        public void FireRowSelectChanged(int row)
        {
            // Stored even when no handler is attached, so later checks compare against it.
            lastRow = row;
            if (RowSelectChanged != null)
            {
                RowSelectChanged(row);
            }
        }

        // Only the user's choice of a row is reported; the program selects rows itself and
        // then calls FireRowSelectChanged.
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            CheckRowChanged();
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            CheckRowChanged();
        }

        private void CheckRowChanged()
        {
            // If the user clicks row 3 twice, the first click reports 3 and the second finds 3
            // equal to lastRow, so it reports nothing.
            if (CurrentRowIndex != lastRow)
            {
                FireRowSelectChanged(CurrentRowIndex);
            }
        }

        private int RowAt(DragEventArgs e)
        {
            // Drag events carry screen coordinates, and HitTest needs client coordinates.
            Point p = PointToClient(new Point(e.X, e.Y));
            HitTestInfo hit = HitTest(p);
            // A drop on a column header, the caption or empty space gives -1.
            return (hit.Type == HitTestType.Cell || hit.Type == HitTestType.RowHeader) ? hit.Row : -1;
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            // The Move cursor is shown only for an AlbumControl held over a row; None refuses the
            // drop.
            e.Effect = (e.Data.GetDataPresent(typeof(AlbumControl)) && RowAt(e) >= 0) ? DragDropEffects.Move : DragDropEffects.None;
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            AlbumControl album = e.Data.GetData(typeof(AlbumControl)) as AlbumControl;
            int row = RowAt(e);
            if (album != null && row >= 0 && AlbumDropped != null)
            {
                AlbumDropped(row, album);
            }
        }
    }
}
