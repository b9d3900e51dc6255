using System.Windows.Forms;

namespace MyAlbum.Controls
{
    /// <summary>
    /// Base of the program's own user controls.
    /// </summary>
    public class BZUserControl : UserControl
    {
    }
}
