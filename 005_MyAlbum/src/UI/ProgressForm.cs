using System.Windows.Forms;

namespace MyAlbum.UI
{
    /// <summary>
    /// A modal progress bar that a worker thread fills and closes. Its window is made at once, so
    /// the worker may close it even before it is shown.
    /// </summary>
    public class ProgressForm : Form
    {
        public delegate void CloseProgressFormCallback();
        private delegate void SetProgressCallback(int percent);

        private ProgressBar progressBar = new ProgressBar();

        public ProgressForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(360, 44);
            progressBar.SetBounds(12, 12, 336, 20);
            Controls.Add(progressBar);
            CreateHandle();
        }

        public void SetProgress(int percent)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new SetProgressCallback(SetProgress), percent);
                return;
            }
            progressBar.Value = System.Math.Max(0, System.Math.Min(100, percent));
        }
    }
}
