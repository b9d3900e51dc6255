using System.Windows.Forms;

namespace MyAlbum.Controls
{
    public interface ILayoutManager
    {
        LayoutPanel Panel { get; set; }
        void DoLayout();
        void ControlAdded(Control c);
        void ControlRemoved(Control c);
    }

    /// <summary>
    /// A panel whose children a layout manager places.
    /// </summary>
    public class LayoutPanel : Panel
    {
    }
}
