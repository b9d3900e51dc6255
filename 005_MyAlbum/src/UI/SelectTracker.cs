/*
 * Lets the user move and resize a rectangular selection over a WinForms control by hooking that
 * control's mouse events. Hovering with no button pressed runs SelectCursor, which both picks the
 * cursor and records which of eight handles is under the pointer. A press and drag that follows
 * resizes that edge or corner, while a drag with no handle chosen moves the whole rectangle. Both
 * kinds of drag are clamped to BoundRectangle and announced through NeedPaintTracker. Nothing is
 * drawn until a caller passes a Graphics to PaintTracker, and presses and hovering are ignored
 * until IsActive is true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MyAlbum.UI
{
    public class SelectTracker
    {
        /// <summary>
        /// In MM_DRAWING a press starts a fresh 10x10 rectangle at the pointer, and release drops
        /// the mode to MM_NONE. MM_OBJ_SELECTED means the last press landed inside the selection,
        /// and MM_NONE means it landed outside.
        /// </summary>
        private enum MOUSE_MODE
        {
            MM_NONE,
            MM_DRAWING,
            MM_OBJ_SELECTED
        }
        /// <summary>
        /// Handler type for NeedPaintTracker; it receives the tracker whose geometry changed.
        /// </summary>
        public delegate void NeedPaintTrackerHandler(SelectTracker tracker);

        /// <summary>
        /// This records the handle the pointer was last over, as set by SelectCursor; RB_NONE means
        /// a drag moves the rectangle instead of resizing it.
        /// </summary>
        private enum RESIZE_BORDER
        {
            RB_NONE,
            RB_TOP,
            RB_RIGHT,
            RB_BOTTOM,
            RB_LEFT,
            RB_TOP_LEFT,
            RB_TOP_RIGHT,
            RB_BOTTOM_LEFT,
            RB_BOTTOM_RIGHT
        }

        /// <summary>
        /// Starting in MM_OBJ_SELECTED lets hover detect handles as soon as the tracker becomes
        /// active, without a first click inside the selection.
        /// </summary>
        private MOUSE_MODE _mouseMode = MOUSE_MODE.MM_OBJ_SELECTED;
        private Control _parentControl;
        private bool _isActive = false;
        private bool _mouseDown = false;
        private Point _startPoint;
        private Image _trackerBitmap = null;

        /// <summary>
        /// This is the limit for drags: both the pointer position used for resizing and the moved
        /// rectangle are clamped to it.
        /// </summary>
        private Rectangle _paintBoundRect;
        /// <summary>
        /// It sets the size of the offscreen bitmap in PaintTracker and where that bitmap is drawn.
        /// It is taken from the parent's client area at construction and changes after that only
        /// through MaxRectangle.
        /// </summary>
        private Rectangle _maxBoundRect;
        /// <summary>
        /// The current selection, in the parent's client coordinates.
        /// </summary>
        private Rectangle _trackerRect;

        private RESIZE_BORDER _resizeBorderIndex = RESIZE_BORDER.RB_NONE;

        private MouseEventHandler _mouseDownEventHandler;
        private MouseEventHandler _mouseMoveEventHandler;
        private MouseEventHandler _mouseUpEventHandler;

        /// <summary>
        /// These are the 10x10 handle rectangles built by InitTrackerRects. Drags change
        /// _trackerRect directly, so the handles keep their old positions until the next
        /// PaintTracker or property set, and hover hit-testing uses those positions.
        /// </summary>
        private Rectangle _topLeft;
        private Rectangle _topCenter;
        private Rectangle _topRight;

        private Rectangle _centerLeft;
        private Rectangle _centerRight;

        private Rectangle _bottomLeft;
        private Rectangle _bottomCenter;
        private Rectangle _bottomRight;

        /// <summary>
        /// This is the handle edge length in pixels and the size of the rectangle a press starts in
        /// MM_DRAWING. The -5 in InitTrackerRects is half of it.
        /// </summary>
        private const int _offset = 10;
        /// <summary>
        /// Raised after a drag changes the rectangle and on release in MM_OBJ_SELECTED. The tracker
        /// never draws on its own, so a subscriber has to arrange a repaint that calls
        /// PaintTracker.
        /// </summary>
        public event NeedPaintTrackerHandler NeedPaintTracker;

        /// <summary>
        /// The three handlers are attached to the parent immediately, and the parent's current
        /// client rectangle becomes MaxRectangle.
        /// </summary>
        public SelectTracker(Control parentControl)
        {
            _mouseDownEventHandler = new MouseEventHandler(this.OnMouseDown);
            _mouseMoveEventHandler = new MouseEventHandler(this.OnMouseMove);
            _mouseUpEventHandler   = new MouseEventHandler(this.OnMouseUp);

            _parentControl = parentControl;
            _maxBoundRect  = _parentControl.ClientRectangle;
            _parentControl.MouseDown += _mouseDownEventHandler;
            _parentControl.MouseMove += _mouseMoveEventHandler;
            _parentControl.MouseUp   += _mouseUpEventHandler;
        }

        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value;}
        }

        public Rectangle MaxRectangle
        {
            get { return _maxBoundRect; }
            set { _maxBoundRect = value;}
        }

        /// <summary>
        /// Setting this also resets the selection to fill the whole bound, so set it before
        /// TrackerRectangle or X/Y/Width/Height.
        /// </summary>
        public Rectangle BoundRectangle
        {
            get { return _paintBoundRect; }
            set
            {
                _paintBoundRect = value;
                _trackerRect    = value;
                InitTrackerRects(_trackerRect);
            }
        }
        /// <summary>
        /// Unlike mouse drags, this setter and X, Y, Width and Height do not clamp to
        /// BoundRectangle; each one only rebuilds the handles.
        /// </summary>
        public Rectangle TrackerRectangle
        {
            get { return _trackerRect; }
            set
            {
                _trackerRect = value;
                InitTrackerRects(_trackerRect);
            }
        }

        public int X
        {
            set 
            { 
                _trackerRect.X = value;
                InitTrackerRects(_trackerRect); 
            }
            get { return _trackerRect.X; }
        }

        public int Y
        {
            set 
            {
                _trackerRect.Y = value;
                InitTrackerRects(_trackerRect); 
            }
            get { return _trackerRect.Y; }
        }

        public int Width
        {
            set 
            {
                _trackerRect.Width = value;
                InitTrackerRects(_trackerRect); 
            }
            get { return _trackerRect.Width; }
        }

        public int Height
        {
            set
            {
                _trackerRect.Height = value;
                InitTrackerRects(_trackerRect);
            }
            get { return _trackerRect.Height; }
        }

        /// <summary>
        /// Each call allocates a new bitmap the size of MaxRectangle, draws the dotted outline and
        /// the eight blue handles on it, and then draws the bitmap onto the caller's Graphics. It
        /// does nothing while inactive.
        /// </summary>
        public void PaintTracker(Graphics g)
        {
            if (!IsActive)
                return;
            // The previous frame's bitmap is released before it is replaced, because a new one is
            // created on every paint.
            if (_trackerBitmap != null)
                _trackerBitmap.Dispose();
            _trackerBitmap = new Bitmap(_maxBoundRect.Width, _maxBoundRect.Height);
            Graphics dg = Graphics.FromImage(_trackerBitmap);
            ControlPaint.DrawFocusRectangle(dg, _trackerRect, Color.Blue, Color.Transparent);

            // Rebuilding the handles here picks up any change mouse drags made directly to
            // _trackerRect.
            InitTrackerRects(_trackerRect);

            Brush trackerBrush = new SolidBrush(Color.Blue);
            dg.FillRectangle(trackerBrush, _topLeft);
            dg.FillRectangle(trackerBrush, _topCenter);
            dg.FillRectangle(trackerBrush, _topRight  );

            dg.FillRectangle(trackerBrush, _centerLeft );
            dg.FillRectangle(trackerBrush, _centerRight);

            dg.FillRectangle(trackerBrush, _bottomLeft  );
            dg.FillRectangle(trackerBrush, _bottomCenter);
            dg.FillRectangle(trackerBrush, _bottomRight );
            trackerBrush.Dispose();

            dg.Dispose();
            // Shapes are drawn at their own coordinates inside the bitmap, and the bitmap is then
            // placed at MaxRectangle. They therefore line up with the control only when
            // MaxRectangle starts at (0,0), and any part outside the bitmap is clipped.
            g.DrawImage(_trackerBitmap, this.MaxRectangle);
        }

        /// <summary>
        /// Corner handles sit just inside the rectangle's corners, and edge handles are centred on
        /// each side. For example, rc=(20,30,100,60) gives topLeft (20,30), topCenter (65,30),
        /// topRight (110,30), centerLeft (20,55), centerRight (110,55) and bottomRight (110,80).
        /// </summary>
        private void InitTrackerRects(Rectangle rc)
        {
            Size trackSize = new Size(_offset, _offset);
 
            _topLeft   = new Rectangle(new Point(rc.X, rc.Y), trackSize);
            _topCenter = new Rectangle(new Point((rc.X + rc.Width/2) - 5, rc.Y), trackSize);
            _topRight  = new Rectangle(new Point(rc.X + rc.Width - _offset, rc.Y), trackSize);

            _centerLeft  = new Rectangle(new Point(rc.X, rc.Y + rc.Height / 2 - 5), trackSize);
            _centerRight = new Rectangle(new Point(rc.X + rc.Width - _offset, rc.Y + rc.Height / 2 - 5), trackSize);

            _bottomLeft   = new Rectangle(new Point(rc.X, rc.Y + rc.Height - _offset), trackSize);
            _bottomCenter = new Rectangle(new Point((rc.X + rc.Width/2) -5, rc.Y + rc.Height - _offset), trackSize);
            _bottomRight  = new Rectangle(new Point(rc.X + rc.Width - _offset, rc.Y + rc.Height - _offset), trackSize);
        }

        /// <summary>
        /// Edge-centre handles are tested before corners, so where handles overlap on a small
        /// rectangle the edge wins. At width 10, for example, topCenter starts at X just like
        /// topLeft, so RB_TOP is chosen.
        /// </summary>
        private Cursor SelectCursor(Point pt)
        {
            // Resetting the handle first means a hover off every handle puts the next drag back
            // into move mode.
            _resizeBorderIndex = RESIZE_BORDER.RB_NONE;

            if (_topCenter.Contains(pt))
            {
                _resizeBorderIndex = RESIZE_BORDER.RB_TOP;
                return Cursors.SizeNS;
            }
            else if (_centerRight.Contains(pt))
            {
                _resizeBorderIndex = RESIZE_BORDER.RB_RIGHT;
                return Cursors.SizeWE;
            }
            else if (_bottomCenter.Contains(pt))
            {
                _resizeBorderIndex = RESIZE_BORDER.RB_BOTTOM;
                return Cursors.SizeNS;
            }
            else if (_centerLeft.Contains(pt))
            {
                _resizeBorderIndex = RESIZE_BORDER.RB_LEFT;
                return Cursors.SizeWE;
            }
            else if (_topLeft.Contains(pt))
            {
                _resizeBorderIndex = RESIZE_BORDER.RB_TOP_LEFT;
                return Cursors.SizeNWSE;
            }
            else if (_topRight.Contains(pt))
            {
                _resizeBorderIndex = RESIZE_BORDER.RB_TOP_RIGHT;
                return Cursors.SizeNESW;
            }
            else if (_bottomLeft.Contains(pt))
            {
                _resizeBorderIndex = RESIZE_BORDER.RB_BOTTOM_LEFT;
                return Cursors.SizeNESW;
            }
            else if (_bottomRight.Contains(pt))
            {
                _resizeBorderIndex = RESIZE_BORDER.RB_BOTTOM_RIGHT;
                return Cursors.SizeNWSE;
            }
            else if (_trackerRect.Contains(pt))
            {
                return Cursors.Hand;
            }

            return Cursors.Default;
        }

        /// <summary>
        /// A press records the start point and decides between resizing, moving or neither,
        /// depending on the mode and the handle found by the last hover.
        /// </summary>
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (!IsActive)
                return;

            _mouseDown = true;
            switch (_mouseMode)
            {
                case MOUSE_MODE.MM_DRAWING:
                {
                    _startPoint = new Point(e.X, e.Y);
                    _trackerRect = new Rectangle(_startPoint.X, _startPoint.Y, _offset, _offset);
                }
                break;

                case MOUSE_MODE.MM_OBJ_SELECTED:
                case MOUSE_MODE.MM_NONE:
                {
                    // A handle chosen while hovering is kept, and the press returns early so the
                    // coming drag resizes from that handle; _mouseDown is already set at this
                    // point.
                    if ((_mouseMode == MOUSE_MODE.MM_OBJ_SELECTED) && (_resizeBorderIndex != RESIZE_BORDER.RB_NONE))
                        return;

                    _startPoint = new Point(e.X, e.Y);
                    // A press inside the selection enters move mode, and a press outside it leaves
                    // MM_NONE. From MM_NONE, hovering no longer updates the cursor or the handle
                    // until a press lands inside again.
                    if (_trackerRect.Contains(_startPoint))
                    {
                        _mouseMode = MOUSE_MODE.MM_OBJ_SELECTED;
                        _parentControl.Cursor = Cursors.Hand;
                    }
                    else
                        _mouseMode = MOUSE_MODE.MM_NONE;
                }
                break;
            }
        }

        /// <summary>
        /// With the button down this resizes from the chosen handle or moves the rectangle. With
        /// the button up it only updates the cursor and handle choice, and only while active in
        /// MM_OBJ_SELECTED.
        /// </summary>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {            
            if (_mouseDown)
            {
                if (_resizeBorderIndex != RESIZE_BORDER.RB_NONE)
                {
                    // The pointer is clamped into _paintBoundRect, so an edge can never be dragged
                    // outside it. For example, bound (0,0,200,100) and a pointer at (250,-5) give
                    // (200,0).
                    int newMouseX, newMouseY;
                    // Test the X-Border
                    if ( e.X >= _paintBoundRect.X )
                        newMouseX = Math.Min(e.X, _paintBoundRect.X + _paintBoundRect.Width);
                    else
                        newMouseX = _paintBoundRect.X;
                    // Test the Y-Border
                    if ( e.Y >= _paintBoundRect.Y )
                        newMouseY = Math.Min(e.Y, _paintBoundRect.Y + _paintBoundRect.Height);
                    else
                        newMouseY = _paintBoundRect.Y;
 
                    // For the top and left edges, the new size is computed from the old far edge
                    // before the origin moves, so the opposite edge stays fixed. For example, Y=30
                    // and Height=60 (bottom 90) with the pointer at 40 give Height 50 and Y 40.
                    switch (_resizeBorderIndex)
                    {
                        case RESIZE_BORDER.RB_TOP:
                        {
                            _trackerRect.Height = _trackerRect.Y + _trackerRect.Height - newMouseY;
                            _trackerRect.Y      = newMouseY;
                        }
                        break;
                            
                        case RESIZE_BORDER.RB_RIGHT:
                        {
                            _trackerRect.Width  = newMouseX - _trackerRect.X;
                        }
                        break;

                        case RESIZE_BORDER.RB_BOTTOM:
                        {
                            _trackerRect.Height = newMouseY - _trackerRect.Y;
                        }
                        break;

                        case RESIZE_BORDER.RB_LEFT:
                        {
                            _trackerRect.Width  = _trackerRect.X + _trackerRect.Width - newMouseX;
                            _trackerRect.X      = newMouseX;
                        }
                        break;

                        case RESIZE_BORDER.RB_TOP_LEFT:
                        {
                            _trackerRect.Width  = _trackerRect.X + _trackerRect.Width - newMouseX;
                            _trackerRect.Height = _trackerRect.Y + _trackerRect.Height - newMouseY;
                            _trackerRect.X      = newMouseX;
                            _trackerRect.Y      = newMouseY;
                        }
                        break;

                        case RESIZE_BORDER.RB_TOP_RIGHT:
                        {
                            _trackerRect.Width  = newMouseX - _trackerRect.X;
                            _trackerRect.Height = _trackerRect.Y + _trackerRect.Height - newMouseY;
                            _trackerRect.Y      = newMouseY;
                        }
                        break;

                        case RESIZE_BORDER.RB_BOTTOM_LEFT:
                        {
                            _trackerRect.Width  = _trackerRect.X + _trackerRect.Width - newMouseX;
                            _trackerRect.Height = newMouseY - _trackerRect.Y;
                            _trackerRect.X      = newMouseX;
                        }
                        break;

                        case RESIZE_BORDER.RB_BOTTOM_RIGHT:
                        {
                            _trackerRect.Width  = newMouseX - _trackerRect.X;
                            _trackerRect.Height = newMouseY - _trackerRect.Y;
                        }
                        break;
                    }
                    // The resized rectangle is reported at once, but the handle rectangles are
                    // only rebuilt at the next PaintTracker.
                    if (NeedPaintTracker != null)
                        NeedPaintTracker(this);
                }
                else if (_mouseMode == MOUSE_MODE.MM_OBJ_SELECTED)
                {
                    // The move is incremental: the offset since the previous move event is added,
                    // because _startPoint is refreshed after each step.
                    _trackerRect.X += e.X - _startPoint.X;
                    _trackerRect.Y += e.Y - _startPoint.Y;

                    // This clamp keeps the whole rectangle inside the bound. For example, bound
                    // (0,0,200,100) with the rectangle moved to X=170 at width 40 ends at 210 >
                    // 200, so X becomes 160.
                    if (_trackerRect.X < _paintBoundRect.X)
                        _trackerRect.X = _paintBoundRect.X;
                    else if (_trackerRect.X + _trackerRect.Width > (_paintBoundRect.X + _paintBoundRect.Width))
                        _trackerRect.X = _paintBoundRect.X + _paintBoundRect.Width - _trackerRect.Width;

                    if (_trackerRect.Y < _paintBoundRect.Y)
                        _trackerRect.Y = _paintBoundRect.Y;
                    else if (_trackerRect.Y + _trackerRect.Height > _paintBoundRect.Y + _paintBoundRect.Height)
                        _trackerRect.Y = _paintBoundRect.Y + _paintBoundRect.Height - _trackerRect.Height;

                    _startPoint = new Point(e.X, e.Y);

                    if (NeedPaintTracker != null)
                        NeedPaintTracker(this);
                }
            }
            else if (_mouseMode == MOUSE_MODE.MM_OBJ_SELECTED && IsActive)
            {
                 // Hovering is what chooses the resize handle, because SelectCursor also stores
                 // _resizeBorderIndex for the next press.
                 _parentControl.Cursor = SelectCursor(new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Release ends the drag, raises a final repaint request in move mode, and returns from
        /// MM_DRAWING to MM_NONE. Presses made while inactive are ignored here too.
        /// </summary>
        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (!IsActive)
                return;

            if (_mouseMode == MOUSE_MODE.MM_DRAWING)
                _parentControl.Cursor = Cursors.Default;
            else if (_mouseMode == MOUSE_MODE.MM_OBJ_SELECTED)
            {
                if (NeedPaintTracker != null)
                    NeedPaintTracker(this);
            }

            // _resizeBorderIndex is not cleared here; the next hover move recomputes it.
            _mouseDown = false;
            if (_mouseMode == MOUSE_MODE.MM_DRAWING)
                _mouseMode = MOUSE_MODE.MM_NONE;
        }
    }
}
