/*
 * Draws an album as a narrow vertical tile and keeps it in step with an IAlbum model. OnPaint
 * draws a background picked by mouse state and selection, the title turned a quarter clockwise,
 * and the photo count. A child picture box draws the thumbnail, and a second child box plays an
 * animated GIF while the control is selected. Property setters write through to the model with the
 * AlbumChanged handler detached for the write, and model events come back through OnAlbumChanged,
 * SetAlbumData and Invalidate. Files and Thumbnail objects can be dropped onto the tile, and
 * dragging the tile starts a drag that carries the control itself.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using MyAlbum.Controls.General;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace MyAlbum.Controls
{
    /// <summary>
    /// ParentControlDesigner lets the control host child controls on the design surface.
    /// </summary>
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(IDesigner))]
    public class AlbumControl : UserControl
    {
        /// <summary>
        /// Mouse state chosen by the mouse overrides and read only by OnPaint to pick the
        /// background image.
        /// </summary>
        public enum States
        {
            Normal,
            MouseOver,
            Pushed
        }

        /// <summary>
        /// These statics are shared by every instance and loaded once in the static constructor.
        /// </summary>
        private static Cursor s_defaultCursor = null;
        private static Image s_albumNormalImage = null;
        private static Image s_albumMouseOverImage = null;
        private static Image s_albumPushedImage = null;
        private static Image s_albumOpenedImage = null;
        private static Image s_defaultAlbumThumbnail = null;
        private static Image s_lockedAlbumThumbnail = null;
        /// <summary>
        /// Rebuilt by OnUpdateUI each time UILocalization raises its event; OnPaint measures and
        /// draws both title and count with it.
        /// </summary>
        private static Font s_titleFont = null;


        /// <summary>
        /// Loaded per instance in the constructor; ImageAnimator keeps frame state per Image
        /// object, so each control steps its own copy.
        /// </summary>
        private Image _animationNormalImage = null;
        private Image _animationLockedImage = null;

        private IAlbum _albumModel = null;
        private bool _selected = false;
        /// <summary>
        /// Kept in a field so the same delegate can be removed and added again around each write to
        /// the model.
        /// </summary>
        private AlbumChangedHandler _albumChangedHandler = null;

        /// <summary>
        /// Replaced in the constructor by the model's title or, with no model, by Name.
        /// </summary>
        private string _title = "Aulbum";
        private PictureBox _imagePictureBox;
        private PictureBox animationPictureBox;
        private System.ComponentModel.Container components = null;
        private static Pen _lockSelectedPen = new Pen(Brushes.Red, 5);
        private static Pen _unlockSelectedPen = new Pen(Brushes.Blue, 5);

        [Description("The seletion state of the album")]
        [DefaultValue(false)]
        [Browsable(true)]
        [Category("Album config")]
        public bool IsSelected
        {
            get
            {
                return _selected;
            }
            set
            {
                // The field is set before RefreshImageAmination because that method reads
                // IsSelected.
                _selected = value;
                RefreshImageAmination();
                // The child boxes are repainted too: the animation box hides itself in its Paint.
                this.Invalidate(true);
            }
        }

        [DefaultValue("Album")]
        [Category("Album config")]
        [Description("The title of the album")]
        [Browsable(true)]
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
                // The inherited Text stays empty; the title is painted by OnPaint, and the new
                // Text property routes to Title.
                base.Text = "";
                if (_albumModel != null)
                {
                    // Detached so that any AlbumChanged the model raises for this write does not
                    // reach OnAlbumChanged; _title is already set.
                    _albumModel.AlbumChanged -= _albumChangedHandler;
                    _albumModel.Title = value;
                    _albumModel.AlbumChanged += _albumChangedHandler;
                }
                this.Invalidate();
            }
        }

        [Browsable(false)]
        public int SeqNo
        {
            get 
            {
                // Reads 0 without a model, and a set is dropped. The handler stays attached here,
                // so a model event from the write still reaches OnAlbumChanged.
                if (_albumModel != null)
                {
                    return _albumModel.SeqNo;
                }
                return 0;
            }
            set
            {
                if (_albumModel != null)
                {
                    _albumModel.SeqNo = value;
                }
            }
        }

        [Browsable(false)]
        public new string Text
        {
            get
            {
                return this.Title;
            }
            set
            {
                this.Title = value;
            }
        }

        private static void OnUpdateUI()
        {
            string fontName = UILocalization.GetConfigString("AlumbControl_Title_FontName");
            // The value "Not defined" is treated as absent and replaced by a fixed font name; the
            // size is always 11.
            if (fontName == "Not defined")
            {
                fontName = "Times New Roman";
            }
            s_titleFont = new Font(fontName, 11, FontStyle.Regular);
        }

        static AlbumControl()
        {
            s_defaultCursor = ResourceUtil.CreateCursorFromFile("MyAlbum.Controls.src.Resources.handCursor1.cur");
            s_albumNormalImage = ResourceUtil.GetImageFromEmbeddedResource("MyAlbum.Controls.AlbumImages.normalAlbum.png");
            s_albumMouseOverImage = ResourceUtil.GetImageFromEmbeddedResource("MyAlbum.Controls.AlbumImages.albumMouseOver.png");
            s_albumPushedImage = ResourceUtil.GetImageFromEmbeddedResource("MyAlbum.Controls.AlbumImages.albumPushed.png");
            s_albumOpenedImage = ResourceUtil.GetImageFromEmbeddedResource("MyAlbum.Controls.AlbumImages.albumOpened.png");
            s_defaultAlbumThumbnail = ResourceUtil.GetImageFromEmbeddedResource("MyAlbum.Controls.AlbumImages.defaultAlbumThumbnail.jpg");
            s_lockedAlbumThumbnail = ResourceUtil.GetImageFromEmbeddedResource("MyAlbum.Controls.AlbumImages.lockedAlbumThumbnail.jpg");
            // Subscribed before the first call, so the title font exists before any instance
            // paints and is rebuilt on each later localization update.
            UILocalization.OnUpdateUI += OnUpdateUI;
            OnUpdateUI();
        }

        public AlbumControl() : this(null) { }
        public AlbumControl(IAlbum albumModel)
        {
            // Must run first: SetAlbumData refreshes _imagePictureBox and the null branch reads
            // Name, both set up here.
            InitializeComponent();

            _albumModel = albumModel;
            _albumChangedHandler = new AlbumChangedHandler(OnAlbumChanged);
            if (albumModel != null)
            {
                // Data is loaded before subscribing, so no event can arrive before _title is
                // filled. For a model titled "Trip", _title becomes "Trip".
                SetAlbumData(AlbumChangedItem.AllChanged);
                _albumModel.AlbumChanged += _albumChangedHandler;
            }
            else
            {
                // Name is "AlbumControl" after InitializeComponent, so a control without a model
                // shows that title.
                this.Title = this.Name;
            }

            _imagePictureBox.Paint += OnAlbumImagePictureBoxPaint;
            this.Cursor = s_defaultCursor;

            // init amination image.
            _animationNormalImage = ResourceUtil.GetImageFromEmbeddedResource("MyAlbum.Controls.AlbumImages.animationNormal.gif");
            _animationLockedImage = ResourceUtil.GetImageFromEmbeddedResource("MyAlbum.Controls.AlbumImages.animationLocked.gif");
        }

        private void InitializeComponent()
        {
            this._imagePictureBox = new System.Windows.Forms.PictureBox();
            this.animationPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this._imagePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.animationPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _imagePictureBox
            // 
            this._imagePictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this._imagePictureBox.BackColor = System.Drawing.Color.Transparent;
            this._imagePictureBox.Location = new System.Drawing.Point(4, 100);
            this._imagePictureBox.Name = "_imagePictureBox";
            this._imagePictureBox.Size = new System.Drawing.Size(28, 24);
            this._imagePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this._imagePictureBox.TabIndex = 0;
            this._imagePictureBox.TabStop = false;
            // 
            // animationPictureBox
            // 
            this.animationPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.animationPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.animationPictureBox.Location = new System.Drawing.Point(3, 66);
            this.animationPictureBox.Name = "animationPictureBox";
            this.animationPictureBox.Size = new System.Drawing.Size(30, 30);
            this.animationPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.animationPictureBox.TabIndex = 1;
            this.animationPictureBox.TabStop = false;
            this.animationPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.animationPictureBox_Paint);
            // 
            // AlbumControl
            // 
            this.AllowDrop = true;
            this.Controls.Add(this.animationPictureBox);
            this.Controls.Add(this._imagePictureBox);
            this.ForeColor = System.Drawing.Color.Lime;
            this.Name = "AlbumControl";
            this.Size = new System.Drawing.Size(36, 144);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AlbumControl_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.AlbumControl_MouseMove);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.AlbumControl_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.AlbumControl_DragEnter);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AlbumControl_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this._imagePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.animationPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [Browsable(false)]
        public IAlbum AlbumModel
        {
            get { return _albumModel; }
            // The old model loses the handler before the new one gains it, so only the current
            // model can reach OnAlbumChanged; AllChanged then reloads the title and redraws the
            // thumbnail.
            set
            {
                if (_albumModel != null)
                {
                    _albumModel.AlbumChanged -= _albumChangedHandler;
                }
                _albumModel = value;
                _albumModel.AlbumChanged += _albumChangedHandler;
                SetAlbumData(AlbumChangedItem.AllChanged);
                this.Invalidate();
            }
        }

        private void RefreshImageAmination()
        {
            // Both GIFs are stopped first, so at most one animates afterwards: the locked one if
            // Locked, else the normal one.
            System.Drawing.ImageAnimator.StopAnimate(_animationNormalImage, OnAnimationImageFrameChanged);
            System.Drawing.ImageAnimator.StopAnimate(_animationLockedImage, OnAnimationImageFrameChanged);

            // Nothing here hides the box when unselected; animationPictureBox_Paint, run by the
            // IsSelected setter's Invalidate, sets Visible and Enabled from IsSelected.
            if (IsSelected)
            {
                animationPictureBox.Visible = true;
                animationPictureBox.Enabled = true;

                if (this.Locked)
                {
                    // Each new frame calls OnAnimationImageFrameChanged, which repaints the
                    // animation box.
                    System.Drawing.ImageAnimator.Animate(_animationLockedImage, OnAnimationImageFrameChanged);
                }
                else
                {
                    System.Drawing.ImageAnimator.Animate(_animationNormalImage, OnAnimationImageFrameChanged);
                }
            }
        }

        [Description("album's picture image.")]
        [Category("Album config")]
        public System.Drawing.Image Image
        {
            get
            {
                // Falls back to the shared default thumbnail when there is no model or the model
                // has no image.
                Image img = null;
                if (_albumModel != null)
                {
                    img = _albumModel.AlbumImage;
                }
                if (img == null)
                {
                    img = s_defaultAlbumThumbnail;
                }
                return img;
            }
            set
            {
                // Without a model the value is discarded; the box is still repainted.
                if (_albumModel != null)
                {
                    _albumModel.AlbumChanged -= _albumChangedHandler;
                    _albumModel.AlbumImage = value;
                    _albumModel.AlbumChanged += _albumChangedHandler;
                }
                _imagePictureBox.Refresh();
            }
        }

        [Browsable(false)]
        public bool Locked
        {
            get
            {
                // Reads false without a model, so a control without a model draws the model's
                // image and the normal animation.
                return (_albumModel != null) ? _albumModel.Locked : false;
            }
            set
            {
                if (_albumModel != null)
                {
                    // True only when the value differs from the model's, so an equal set writes
                    // nothing and skips the repaint.
                    if ((_albumModel.Locked && !value) || (!_albumModel.Locked && value))
                    {
                        _albumModel.AlbumChanged -= _albumChangedHandler;
                        _albumModel.Locked = value;
                        _albumModel.AlbumChanged += _albumChangedHandler;

                        // The picture box paints the locked thumbnail while the album is locked;
                        // the model keeps its own image for when it is unlocked.
                        _imagePictureBox.Refresh();
                    }
                }
                // Runs even when nothing changed, so the animation always matches the current lock
                // state.
                RefreshImageAmination();
            }
        }

        [Browsable(false)]
        public bool ShowAtScreenSaver
        {
            get
            {
                // Reads true without a model, so a control without a model draws the lime frame
                // around its thumbnail.
                return _albumModel != null ? _albumModel.ShowAtScreenSaver : true;
            }
            set
            {
                if (_albumModel != null)
                {
                    _albumModel.AlbumChanged -= _albumChangedHandler;
                    _albumModel.ShowAtScreenSaver = value;
                    _albumModel.AlbumChanged += _albumChangedHandler;
                    // The frame is drawn by the image box, a child, so children are repainted too.
                    this.Invalidate(true);
                }
            }
        }

        private void SetAlbumData(AlbumChangedItem changedItem)
        {
            // Only the title is cached; the image, lock, screensaver flag and photo count are read
            // from the model at paint time.
            switch (changedItem)
            {
                case AlbumChangedItem.TextChanged:
                    _title = _albumModel.Title;
                    break;
                case AlbumChangedItem.ImageChanged:
                    _imagePictureBox.Refresh();
                    break;
                case AlbumChangedItem.AllChanged:
                    _title = _albumModel.Title;
                    _imagePictureBox.Refresh();
                    break;
                // No cached data to update; OnAlbumChanged's Invalidate repaints the control and its
                // image and animation boxes from the model.
                case AlbumChangedItem.LockChanged:
                case AlbumChangedItem.ShowAtScreenSaverChanged:
                    break;
            }
        }

        private void OnAlbumChanged(AlbumChangedItem changedItem)
        {
            // Invalidate(true) also repaints both child boxes, which read the model in their own
            // Paint handlers.
            SetAlbumData(changedItem);
            this.Invalidate(true);
        }

        /// <summary>
        /// Raised with this control and the list of image paths to add, from a file drop or a
        /// copied thumbnail.
        /// </summary>
        public event FileDropHandler FileDropped;

        #region Mouse event handling

        protected override void OnMouseEnter(EventArgs e)
        {
            // Enter and leave change only the background image; OnPaint picks it from state.
            this.state = States.MouseOver;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            this.state = States.Normal;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Buttons other than the left one pass through without changing state.
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
            {
                base.OnMouseDown(e);
                return;
            }

            if (ClientRectangle.Contains(e.X, e.Y))
            {
                this.state = States.Pushed;
                // Taking focus also triggers OnEnter, which repaints.
                this.Focus();
            }
            else
            {
                this.state = States.Normal;
            }
            Invalidate();
            base.OnMouseDown(e);
        }

        #endregion
       
        protected override void OnEnter(EventArgs e)
        {
            Invalidate();
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            Invalidate();
            base.OnLeave(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // A left release returns to Normal even while the pointer is still over the control,
            // so the normal or opened background shows until the pointer enters again.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                this.state = States.Normal;
                Invalidate();
            }
            base.OnMouseUp(e);
        }

        private void animationPictureBox_Paint(object sender, PaintEventArgs e)
        {
            // The box is hidden here when not selected; RefreshImageAmination only ever shows it.
            this.animationPictureBox.Visible = this.IsSelected;
            this.animationPictureBox.Enabled = this.IsSelected;
            if (this.IsSelected)
            {
                Image img = this.Locked ? _animationLockedImage : _animationNormalImage;
                Rectangle r = GDIUtil.ScaleToFit(img, this.animationPictureBox.ClientRectangle, false);
                e.Graphics.DrawImage(img, r);
                // Moves the GIF to the frame ImageAnimator has flagged, so the next paint draws
                // the next frame.
                System.Drawing.ImageAnimator.UpdateFrames(img);
            }
        }

        private void OnAnimationImageFrameChanged(object sender, EventArgs e)
        {
            // Frame ticks repaint the box only while selected; this Invalidate leads back to
            // animationPictureBox_Paint.
            if (this.IsSelected)
            {
                this.animationPictureBox.Invalidate();
            }
        }

        private void OnAlbumImagePictureBoxPaint(object sender, PaintEventArgs e)
        {
            Rectangle r = _imagePictureBox.ClientRectangle;
            if (ShowAtScreenSaver)
            {
                // With the frame on, the image is fitted 1 pixel inside each edge: a 28x24 box
                // gives (1,1,26,22).
                r.X += 1; r.Y += 1; r.Width -= 2; r.Height -= 2;
            }

            // A locked album shows the shared locked thumbnail in place of its own image.
            Image img = this.Locked ? s_lockedAlbumThumbnail : this.Image;
            Rectangle r1 = GDIUtil.ScaleToFit(img, r, true);

            e.Graphics.DrawImage(img, r1);

            if (ShowAtScreenSaver)
            {
                // The fitted rectangle grows back by 1 pixel on each side, so the 2-pixel frame
                // lies around the image and not over it.
                r1.X -= 1; r1.Y -= 1; r1.Width += 2; r1.Height += 2;
                Pen pen = new Pen(Brushes.Lime, 2);
                e.Graphics.DrawRectangle(pen, r1);
                pen.Dispose();
            }
        }

        /// <summary>
        /// Bit values of DragEventArgs.KeyState; only CtrlKey is tested, in DragEffect.
        /// </summary>
        private enum KeyState
        {
            LeftMouseButton = 0x0001,
            RightMouseButton = 0x0002,
            ShiftKey = 0x0004,
            CtrlKey = 0x0008,
            MiddleMouseButton = 0x0010,
            AltKey = 0x0020
        } /* KeyState */

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Rectangle r = this.ClientRectangle;
            // The background is drawn 1 pixel inside each edge; a 36x144 control gives
            // (1,1,34,142).
            r.X += 1; r.Y += 1; r.Width -= 2; r.Height -= 2;

            Image img = s_albumNormalImage;
            switch (this.state)
            {
                case States.MouseOver:
                    img = s_albumMouseOverImage;
                    break;
                case States.Pushed:
                    img = s_albumPushedImage;
                    break;
                case States.Normal:
                default:
                    // Normal shows the opened image while selected, so selection stays visible
                    // when no mouse state applies.
                    img = this.IsSelected ? s_albumOpenedImage : s_albumNormalImage;
                    break;
            }

            e.Graphics.DrawImage(img, r);

            Graphics g = e.Graphics;
            SizeF sz = g.MeasureString(this.Title, s_titleFont);
            // The title is measured unrotated, so after turning a quarter clockwise its height
            // becomes its width on screen. Width 36 and height 18 give x = 9, and the text spans x
            // 9 to 27.
            int startPointX = (this.Width - (int)sz.Height) / 2;
            int startPointY = 10;
            
            // libgdiplus draws nothing with StringFormatFlags.DirectionVertical, so the title is
            // drawn on the Graphics turned a quarter clockwise.
            g.TranslateTransform(startPointX + sz.Height, startPointY);
            // After translating to (startPointX + height, 10), a clockwise quarter turn makes the
            // text read downward and fills leftward back to startPointX.
            g.RotateTransform(90);
            g.DrawString(this.Title, s_titleFont, Brushes.DarkBlue, 0, 0);
            g.ResetTransform();

            // The count is centred across the width, 2 pixels below the image box: at the design
            // layout that box spans y 100 to 124, so the count starts at y 126.
            int count = this.AlbumModel != null ? this.AlbumModel.PhotoesCount : 0;
            string txt = count.ToString();
            sz = g.MeasureString(txt, s_titleFont);
            startPointX = (this.Width - (int)sz.Width) / 2;
            startPointY = _imagePictureBox.Location.Y + _imagePictureBox.Size.Height + 2;
            g.DrawString(txt, s_titleFont, Brushes.Blue, startPointX, startPointY);
        }

        private Array GetFilteredImageFileNames(Array fileNames)
        {
            List<string> retFileNames = new List<string>();
            // Null or empty input yields an empty array, so callers can always read Length.
            if (fileNames == null || fileNames.Length == 0)
            {
                return retFileNames.ToArray();
            }

            foreach (object o in fileNames)
            {
                try
                {
                    string fn = o as string;
                    if (MyAlbum.Controls.General.FileUtil.IsDirectory(fn))
                    {
                        // A folder is replaced by the image files FileUtil finds in it; names that
                        // are neither folders nor image files are dropped.
                        List<string> fileNamesInDirectory = MyAlbum.Controls.General.FileUtil.GetImageFileNames(fn);
                        retFileNames.AddRange(fileNamesInDirectory);
                    }
                    else if (MyAlbum.Controls.General.FileUtil.IsImageFileName(fn))
                    {
                        retFileNames.Add(fn);
                    }
                }
                catch
                {
                }
            }
            return retFileNames.ToArray();
        }

        private void AlbumControl_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // With no FileDropped subscriber a file drop does nothing and returns, so it never
                // falls through to the thumbnail path.
                if (this.FileDropped != null)
                {
                    object data = e.Data.GetData(DataFormats.FileDrop);
                    Array fileNames = data as Array;
                    Array filteredFileNames = GetFilteredImageFileNames(fileNames);
                    if (filteredFileNames.Length > 0)
                    {
                        this.FileDropped(this, filteredFileNames);
                        e.Effect = DragDropEffects.Copy;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                    }
                }
                return;
            }

            // GetData gives null when no Thumbnail is on the data object, and DragDropEffect then
            // returns None, so the switch does nothing.
            Thumbnail thumbnail = (Thumbnail)e.Data.GetData(typeof(Thumbnail));
            DragDropEffects effect = DragDropEffect(thumbnail, e);
            switch (effect)
            {
                case DragDropEffects.Move:
                    {
                        // Move adds the dragged photo's model to this control's album model.
                        this.AlbumModel.AddPhoto(thumbnail.PhotoModel);
                        e.Effect = DragDropEffects.Move;
                    }
                    break;

                case DragDropEffects.Copy:
                    {
                        // Copy sends the thumbnail's image path to FileDropped as a one-item list,
                        // the same way as a dropped file.
                        string[] fileNames = { thumbnail.ImageFileFullPath };
                        if (this.FileDropped != null)
                        {
                            this.FileDropped(this, fileNames);
                        }
                        e.Effect = DragDropEffects.Copy;
                    }
                    break;

                default:
                    break;
            }
        }

        private DragDropEffects DragDropEffect(Thumbnail thumbnail, DragEventArgs e)
        {
            // A photo already in this album (equal AlbumOID and OID) gives None, so dropping a
            // photo on its own album does nothing.
            if (thumbnail != null)
            {
                IPhoto photo = thumbnail.PhotoModel;
                if (photo == null)
                {
                    // A thumbnail without a photo model can only be copied, by its file path.
                    return DragDropEffects.Copy;
                }
                else if (photo.AlbumOID != _albumModel.OID)
                {
                    // Ctrl held, or a thumbnail with no parent album, gives Copy; otherwise Move.
                    return ((e.KeyState & (int)KeyState.CtrlKey) == (int)KeyState.CtrlKey || thumbnail.ParentAlbum == null) ? DragDropEffects.Copy : DragDropEffects.Move;
                }
            }

            return DragDropEffects.None;
        }

        private void AlbumControl_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Any file drop shows Copy here; filtering to image files waits until the drop.
                e.Effect = DragDropEffects.Copy;
                return;
            }

            Thumbnail thumbnail = (Thumbnail)e.Data.GetData(typeof(Thumbnail));
            e.Effect = DragDropEffect(thumbnail, e);
        }

        /// <summary>
        /// Empty means no drag is pending; set on mouse down and cleared on mouse up.
        /// </summary>
        Rectangle _dragBoxFromMouseDown;
        private void AlbumControl_MouseDown(object sender, MouseEventArgs e)
        {
            // Remember the point where the mouse down occurred. The DragSize indicates
            // the size that the mouse can move before a drag event should be started.                
            Size dragSize = SystemInformation.DragSize;

            // Create a rectangle using the DragSize, with the mouse position being
            // at the center of the rectangle.
            _dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2),
                                                           e.Y - (dragSize.Height / 2)), dragSize);
        }

        private void AlbumControl_MouseUp(object sender, MouseEventArgs e)
        {
            // Reset the rectangle if the mouse is not held.
            _dragBoxFromMouseDown = Rectangle.Empty;
        }

        private void AlbumControl_MouseMove(object sender, MouseEventArgs e)
        {
            // If the mouse moves outside the rectangle, start the drag.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left &&
                 (_dragBoxFromMouseDown != Rectangle.Empty &&
                 !_dragBoxFromMouseDown.Contains(e.X, e.Y)))
            {
                // The control itself is the drag data.
                DoDragDrop(this, DragDropEffects.All);
            }
        }

        /// <summary>
        /// Starts as Normal and changes only in the mouse overrides.
        /// </summary>
        private States state = States.Normal;
    }
}
