using System.Drawing;
using System.Windows.Forms;

namespace MyAlbum.Controls
{
    /// <summary>
    /// The program's flat button; a Button, so it accepts the designer's transparent colours and
    /// serves as a form's AcceptButton or CancelButton.
    /// </summary>
    public class ButtonXP : Button
    {
        public ButtonXP()
        {
            FlatStyle = FlatStyle.Flat;
        }

        public Image _Image { get; set; }
    }
}
