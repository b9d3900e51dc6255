/*
 * Draws one image as a 100×140 tile: the picture on top and, below it, the title shown by either a
 * check box or a label. Its data comes from an IPhoto when PhotoModel is set, with the photo's
 * title and SeqNo changes forwarded. Otherwise it comes from a file through SetThumbnail. All
 * visual updates go through RunOnUIThread, so the properties can be set from a worker thread. A
 * left press selects the tile and arms a drag box. Leaving that box starts a drag with the tile as
 * its data, and after a Move drop on a sibling album the photo leaves its own album and list.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MetadataExtractor;
using MetadataExtractor.Formats.Exif;

namespace MyAlbum.Controls
{
    /// <summary>
    /// A small picture with its title under it, for an image file (Text and ImageFileFullPath set,
    /// then SetThumbnail) or for a photo of an album (PhotoModel set). It may be created and
    /// filled on a worker thread; it starts the drag of itself.
    /// </summary>
    public class Thumbnail : UserControl
    {
        /// <summary>
        /// The longest side of the small picture, in pixels.
        /// </summary>
        private const int IMAGE_SIZE = 96;

        public delegate void ThumbnailSelected(Thumbnail thumbnail, bool selected);
        public event ThumbnailSelected OnThumbnailSelected;
        public event ThumbnailSeqNoChangedHandler ThumbnailSeqNoChanged;

        private CheckBox checkBox = new CheckBox();
        private Label titleLabel = new Label();
        private IPhoto photoModel;
        /// <summary>
        /// Kept in a field so that the same delegate instance can be unsubscribed when the model
        /// changes.
        /// </summary>
        private PhotoChangedHandler photoChangedHandler;
        private AlbumControl parentAlbum;
        private ThumbnailList parentThumbnailList;
        private string imageFileFullPath;
        private string imageHeaderInfo;
        /// <summary>
        /// Only a fallback until SetThumbnail reads the real date.
        /// </summary>
        private DateTime takenDateTime = DateTime.Now;
        private Image thumbnailImage;
        private bool selected;
        private bool useCheckBox = true;
        /// <summary>
        /// Becomes true once SetThumbnail succeeds or a PhotoModel is set.
        /// </summary>
        private bool valid;
        private int seqNo;
        /// <summary>
        /// Set while Selected writes to the check box, so that OnCheckBoxCheckedChanged ignores the
        /// change and raises no OnThumbnailSelected.
        /// </summary>
        private bool settingCheckBox;
        /// <summary>
        /// Empty means that no drag is armed.
        /// </summary>
        private Rectangle dragBox = Rectangle.Empty;

        public Thumbnail()
        {
            Size = new Size(100, 140);
            BackColor = Color.White;
            DoubleBuffered = true;
            checkBox.SetBounds(2, IMAGE_SIZE + 14, 96, 22);
            // Both children share one place below the image area, and UseCheckBox decides which of
            // them is visible.
            titleLabel.SetBounds(2, IMAGE_SIZE + 14, 96, 22);
            titleLabel.TextAlign = ContentAlignment.MiddleCenter;
            titleLabel.AutoEllipsis = checkBox.AutoEllipsis = true;
            titleLabel.Visible = false;
            checkBox.CheckedChanged += OnCheckBoxCheckedChanged;
            photoChangedHandler = new PhotoChangedHandler(OnPhotoChanged);
            foreach (Control child in new Control[] { checkBox, titleLabel })
            {
                child.MouseMove += delegate (object sender, MouseEventArgs e) { OnMouseMove(e); };
                child.MouseEnter += delegate (object sender, EventArgs e) { OnMouseEnter(e); };
                Controls.Add(child);
            }
            // Only the label forwards MouseDown; a press on the check box toggles it instead of
            // arming a drag.
            titleLabel.MouseDown += delegate (object sender, MouseEventArgs e) { OnMouseDown(e); };
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                // base.Text is set on the calling thread, and only the children's texts are
                // marshalled.
                RunOnUIThread(delegate { checkBox.Text = titleLabel.Text = value; });
            }
        }

        public IPhoto PhotoModel
        {
            get { return photoModel; }
            set
            {
                if (photoModel != null)
                {
                    // Unsubscribes from the old model so it stops updating this tile.
                    photoModel.OnPhotoChanged -= photoChangedHandler;
                }
                photoModel = value;
                if (value != null)
                {
                    value.OnPhotoChanged += photoChangedHandler;
                    Text = value.Title;
                    valid = true;
                    RunOnUIThread(Invalidate);
                }
            }
        }

        public AlbumControl ParentAlbum
        {
            get { return parentAlbum; }
            set { parentAlbum = value; }
        }

        public ThumbnailList ParentThumbnailList
        {
            get { return parentThumbnailList; }
            set { parentThumbnailList = value; }
        }

        /// <summary>
        /// The image file; for a photo of an album, the photo's file.
        /// </summary>
        public string ImageFileFullPath
        {
            // A path set explicitly wins over the model's path.
            get { return (imageFileFullPath == null && photoModel != null) ? photoModel.ImageFileFullPath : imageFileFullPath; }
            set { imageFileFullPath = value; }
        }

        public string ImageHeaderInfo
        {
            get { return imageHeaderInfo; }
        }

        public DateTime TakenDateTime
        {
            get { return photoModel != null ? photoModel.TakenDateTime : takenDateTime; }
        }

        public Image ThumbnailImage
        {
            // The model's thumbnail is used when it has one.
            get { return (photoModel != null && photoModel.Thumbnail != null) ? photoModel.Thumbnail : thumbnailImage; }
        }

        public CheckBox ThumbnailCheckBox
        {
            get { return checkBox; }
        }

        public bool Valid
        {
            get { return valid; }
        }

        /// <summary>
        /// Highlight and check mark only; OnThumbnailSelected is raised by SelectThumbnail.
        /// </summary>
        public bool Selected
        {
            get { return selected; }
            set
            {
                selected = value;
                RunOnUIThread(delegate
                {
                    settingCheckBox = true;
                    checkBox.Checked = value;
                    settingCheckBox = false;
                    BackColor = value ? SystemColors.Highlight : Color.White;
                    titleLabel.ForeColor = checkBox.ForeColor = value ? SystemColors.HighlightText : SystemColors.ControlText;
                });
            }
        }

        public bool UseCheckBox
        {
            get { return useCheckBox; }
            set
            {
                useCheckBox = value;
                RunOnUIThread(delegate
                {
                    checkBox.Visible = value;
                    titleLabel.Visible = !value;
                });
            }
        }

        /// <summary>
        /// The position in its list, from 1; for a photo, the photo's SeqNo. Set by the list
        /// while it arranges itself, so no change event is raised.
        /// </summary>
        public int SeqNo
        {
            get { return photoModel != null ? photoModel.SeqNo : seqNo; }
            set
            {
                seqNo = value;
                if (photoModel != null)
                {
                    // Events are off so that a renumbering made by the list does not come back as
                    // ThumbnailSeqNoChanged.
                    photoModel.EnablePhotoChangedEvent = false;
                    photoModel.SeqNo = value;
                    photoModel.EnablePhotoChangedEvent = true;
                }
            }
        }

        public void SelectThumbnail()
        {
            Selected = true;
            if (OnThumbnailSelected != null)
            {
                OnThumbnailSelected(this, true);
            }
        }

        /// <summary>
        /// Reads the image file into the small picture, the date taken and the header
        /// information; throws when the file is no readable image.
        /// </summary>
        public void SetThumbnail()
        {
            // The full image is disposed at the end; the thumbnail made from it is a separate
            // image.
            using (Image image = GetFullImageFromFile())
            {
                // A 400×300 image gives 96×72 and a 300×400 image gives 72×96; Max(1) keeps an
                // extreme panorama at least 1 px high or wide.
                int w = image.Width >= image.Height ? IMAGE_SIZE : Math.Max(1, IMAGE_SIZE * image.Width / image.Height);
                int h = image.Width >= image.Height ? Math.Max(1, IMAGE_SIZE * image.Height / image.Width) : IMAGE_SIZE;
                // The abort callback never asks to abort; the API requires one.
                thumbnailImage = image.GetThumbnailImage(w, h, delegate { return false; }, IntPtr.Zero);
                takenDateTime = ReadTakenDateTime();
                // Rounded up to whole KB: 1 byte gives 1 KB, 1024 gives 1 and 1025 gives 2.
                imageHeaderInfo = string.Format("{0} x {1}, {2} KB", image.Width, image.Height, (new FileInfo(ImageFileFullPath).Length + 1023) / 1024);
            }
            // Reached only if everything above succeeded, so a throwing file leaves valid false.
            valid = true;
            RunOnUIThread(Invalidate);
        }

        private DateTime ReadTakenDateTime()
        {
            try
            {
                // Only ImageProcessingException is caught here; other errors propagate.
                ExifSubIfdDirectory exif = ImageMetadataReader.ReadMetadata(ImageFileFullPath).OfType<ExifSubIfdDirectory>().FirstOrDefault();
                DateTime taken;
                if (exif != null && exif.TryGetDateTime(ExifDirectoryBase.TagDateTimeOriginal, out taken))
                {
                    return taken;
                }
            }
            catch (ImageProcessingException)
            {
            }
            // Without an EXIF original date, the file's last write time is used.
            return File.GetLastWriteTime(ImageFileFullPath);
        }

        /// <summary>
        /// The whole picture, read into memory so the file stays free.
        /// </summary>
        public Image GetFullImageFromFile()
        {
            return Image.FromStream(new MemoryStream(File.ReadAllBytes(ImageFileFullPath)));
        }

        /// <summary>
        /// A new thumbnail of the same file, with no album, list or photo.
        /// </summary>
        public Thumbnail Copy()
        {
            Thumbnail copy = new Thumbnail();
            copy.Text = Text;
            // The path comes through the getter, so the copy keeps an explicit path even when this
            // tile took its path from a model.
            copy.imageFileFullPath = ImageFileFullPath;
            copy.imageHeaderInfo = imageHeaderInfo;
            copy.takenDateTime = TakenDateTime;
            // The Bitmap is copied, so disposing one tile's image leaves the other's intact.
            copy.thumbnailImage = ThumbnailImage == null ? null : new Bitmap(ThumbnailImage);
            copy.valid = valid;
            return copy;
        }

        private void OnPhotoChanged(PhotoChangedItem item)
        {
            // SeqNo changes are passed on to the list through ThumbnailSeqNoChanged; title changes
            // update the text.
            if (item == PhotoChangedItem.SeqNo && ThumbnailSeqNoChanged != null)
            {
                ThumbnailSeqNoChanged(this);
            }
            else if (item == PhotoChangedItem.Title)
            {
                Text = photoModel.Title;
            }
        }

        private void OnCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            if (settingCheckBox)
            {
                return;
            }
            // A toggle by the user sets the selection and reports the new state, which may be
            // false.
            Selected = checkBox.Checked;
            if (OnThumbnailSelected != null)
            {
                OnThumbnailSelected(this, selected);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Image image = ThumbnailImage;
            // The image area is inset 2 px and is 104 px high; without stretch, ScaleToFit centres
            // a small image at its own size.
            Rectangle area = new Rectangle(2, 2, Width - 4, IMAGE_SIZE + 8);
            if (image != null)
            {
                e.Graphics.DrawImage(image, General.GDIUtil.ScaleToFit(image, area, false));
            }
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                Size dragSize = SystemInformation.DragSize;
                // The box is DragSize wide and centred on the press; moves inside it count as part
                // of a click.
                dragBox = new Rectangle(new Point(e.X - dragSize.Width / 2, e.Y - dragSize.Height / 2), dragSize);
                SelectThumbnail();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Releasing the button inside the box cancels the armed drag.
            dragBox = Rectangle.Empty;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button != MouseButtons.Left || dragBox == Rectangle.Empty || dragBox.Contains(e.X, e.Y))
            {
                return;
            }
            // The box is cleared first, so further moves during the drag start no second one.
            dragBox = Rectangle.Empty;
            // Under Mono's X11 drag and drop the target may handle the drop after DoDragDrop has
            // returned, so a moved photo leaves its album from the target album's DragDrop, after
            // the target's own handler has copied it there.
            if (parentAlbum != null && parentAlbum.Parent != null)
            {
                foreach (Control album in parentAlbum.Parent.Controls)
                {
                    // Unsubscribing first keeps one subscription per album, however many drags
                    // there are.
                    album.DragDrop -= OnDroppedOnAlbum;
                    album.DragDrop += OnDroppedOnAlbum;
                }
            }
            // The tile itself is the drag data; targets read it with GetData(typeof(Thumbnail)).
            DoDragDrop(this, DragDropEffects.Copy | DragDropEffects.Move);
        }

        private void OnDroppedOnAlbum(object sender, DragEventArgs e)
        {
            // This handler acts only on a Move of this very tile, because every dragged thumbnail
            // subscribes too; a Copy leaves the photo where it was.
            if (e.Effect == DragDropEffects.Move && e.Data.GetData(typeof(Thumbnail)) == this)
            {
                OnMovedToAnotherAlbum();
            }
        }

        // Dropped on another album, the photo was added there: it leaves its own album and list.
        private void OnMovedToAnotherAlbum()
        {
            // A file thumbnail with no album model or list is never removed.
            if (parentAlbum != null && parentAlbum.AlbumModel != null && parentThumbnailList != null)
            {
                parentAlbum.AlbumModel.DeletePhoto(photoModel);
                // Delete returns the thumbnail to select next, or null.
                Thumbnail next = parentThumbnailList.Delete(this);
                if (next != null)
                {
                    next.SelectThumbnail();
                }
            }
        }

        private void RunOnUIThread(MethodInvoker action)
        {
            if (InvokeRequired)
            {
                // Invoke blocks the worker thread until the UI thread has run the action.
                Invoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
