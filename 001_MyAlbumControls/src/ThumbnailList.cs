using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace MyAlbum.Controls
{
	public class ThumbnailList : BZUserControl
	{
		#region private fileds

		// inset for Thumbnail control
		private const int INSETS = 2 ;

		// the number of thumbnail columns
		private int thumbnailColumns = 2;

		private bool useCheckBox4Thumbnail = true;

		private bool dragDropAllowed  = false;

		// Thumbnail list
		private ArrayList thumbnailArrayList = new ArrayList(50);

		private ThumbnailSeqNoChangedHandler _thumbnailSeqNoChangedHandler = null;

		private Thumbnail _thumbnailSeqNoChangedEventRegister = null;

		// a flag used to do AutoScroll when do DragDrop operator.
		private Label _lable4AutoScroll = null;

		private DateTime _autoScrollTime = DateTime.MinValue;
		/// <summary>
		/// OnDragOver ignores calls made within this interval of the last handled one, which limits
		/// how often hit testing and scrolling run.
		/// </summary>
		private TimeSpan _autoScrollTimeSpan = new TimeSpan( TimeSpan.TicksPerMillisecond*60 );	// = 60 milliSeconds

		private int _newSeqNoOfThumbnailForDnD = -1;
		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ThumbnailList()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			_thumbnailSeqNoChangedHandler = new ThumbnailSeqNoChangedHandler(OnThumbnailSeqNoChanged);

			_lable4AutoScroll = new Label();
			_lable4AutoScroll.BackColor = Color.Lime;
			_lable4AutoScroll.Width = 5;
			// The label is the drag-drop hint marker. It is added to Controls only while a
			// thumbnail is being dragged.
			_lable4AutoScroll.Height = 160;		// this value is a litte larger than Thumbnail's height (140+20)
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.AllowDrop = true;
			this.AutoScroll = true;
			Name = "ThumbnailList";
			Size = new System.Drawing.Size(200, 168);
		}
		#endregion

		#region Properties

		[BrowsableAttribute(true)]
		[CategoryAttribute("ThumbnailList Config")]
		[DefaultValueAttribute(2)]
		[DescriptionAttribute("The number of thumbnail columns")]
		public int Columns
		{
			get
			{
				return this.thumbnailColumns;
			}
			set
			{
				// At least one column, and the thumbnails already shown follow the new count.
				this.thumbnailColumns = Math.Max(1, value);
				if (thumbnailArrayList.Count > 0)
					AdjustThumbnailLocation(GetFirstThumbnail().Width, GetFirstThumbnail().Height);
			}
		}

		[BrowsableAttribute(true)]
		[CategoryAttribute("ThumbnailList Config")]
		[DefaultValueAttribute(true)]
		[DescriptionAttribute("use check box for displaying thumbnail title.")]
		public bool UseCheckBox
		{
			get
			{
				return useCheckBox4Thumbnail;
			}
			set
			{
				this.useCheckBox4Thumbnail = value;

				// syn. all sub-thumbnails
				for(int i=0;i<thumbnailArrayList.Count;i++)
				{
					Thumbnail thumbnailItem = (Thumbnail)thumbnailArrayList[i];
					thumbnailItem.UseCheckBox = value;
				}
			}
		}

		[BrowsableAttribute(true)]
		[CategoryAttribute("ThumbnailList Config")]
		[DefaultValueAttribute(false)]
		[DescriptionAttribute("allow or disallow DnD for thumbnail control")]
		public bool DragDrogAllowed
		{
			get
			{
				return dragDropAllowed;
			}
			set
			{
				dragDropAllowed = value;
			}
		}

		[BrowsableAttribute(false)]
		[CategoryAttribute("ThumbnailList Config")]
		[DefaultValueAttribute(false)]
		[DescriptionAttribute("select all thumbnails")]
		public bool SelectAll
		{
			set
			{
				foreach(object item in this.thumbnailArrayList)
				{
					Thumbnail thumbnail = item as Thumbnail;
					thumbnail.Selected = value;
				}
			}
		}

		[BrowsableAttribute(false)]
		public int ThumbnailCount
		{
			get
			{
				return thumbnailArrayList.Count;
			}
		}

		#endregion

		#region public methods

		// register Thumbnail's SeqNoChanged event delegate
		public void RegisterThumbnailSeqNoChangedHandler(Thumbnail thumbnail)
		{
			// straighten the old event
			if(_thumbnailSeqNoChangedEventRegister != null)
				_thumbnailSeqNoChangedEventRegister.ThumbnailSeqNoChanged -= _thumbnailSeqNoChangedHandler;

			// Only one thumbnail's SeqNoChanged is wired at a time: the previous subscription is
			// removed before the new one is added. Passing null only unsubscribes.
			if(thumbnail != null)
				thumbnail.ThumbnailSeqNoChanged += _thumbnailSeqNoChangedHandler;
			this._thumbnailSeqNoChangedEventRegister = thumbnail;
		}

		public ArrayList GetThumbnails()
		{
			// This is the live list, not a copy. Adding or removing through it skips the Controls
			// collection and the layout.
			return this.thumbnailArrayList;
		}

		public ArrayList GetSelectedThumbnails()
		{
			ArrayList selectedItems = new ArrayList(thumbnailArrayList.Count);

			foreach(object item in thumbnailArrayList)
			{
				Thumbnail temp = item as Thumbnail;
				if(temp.Selected)
				{
					selectedItems.Add(temp);
				}
			}

			return selectedItems;
		}

		public Thumbnail GetFirstThumbnail()
		{
			if(thumbnailArrayList.Count > 0)
				return (Thumbnail)thumbnailArrayList[0];
			else
				return null;
		}

        public Thumbnail GetNextThumbnail(Thumbnail currentThumbnail)
        {
            int index = thumbnailArrayList.IndexOf(currentThumbnail);
            // The last item and unknown thumbnails (index -1) wrap to the first thumbnail. This
            // returns null only when the list is empty.
            if ((index >= 0) && (index < thumbnailArrayList.Count - 1))
                return (Thumbnail)thumbnailArrayList[index + 1];
            else
                return GetFirstThumbnail();
        }

        public Thumbnail GetPrevThumbnail(Thumbnail currentThumbnail)
        {
            int index = thumbnailArrayList.IndexOf(currentThumbnail);
            // The first item and unknown thumbnails wrap to the last thumbnail.
            if (index > 0)
                return (Thumbnail)thumbnailArrayList[index - 1];
            else
                return GetLastThumbnail();
        }

        public Thumbnail GetLastThumbnail()
        {
            // Get the index for last thumbnail control
            if (thumbnailArrayList.Count > 0)
                return (Thumbnail)thumbnailArrayList[thumbnailArrayList.Count - 1];
            else
                return null;
        }

        // Add the given thumbnail to the last position of the thumbnail list.
        public void Add(Thumbnail thumbnail)
        {
            if (this.InvokeRequired)
            {
                AddThumbnailCallback _addThumbnailCallback = new AddThumbnailCallback(Add);
                Object[] argObjects = new Object[] { thumbnail };
                this.Invoke(_addThumbnailCallback, argObjects);
                return;
            }

            int tWidth = thumbnail.Width;
            int tHeight = thumbnail.Height;

            // explain : (how many rows will be display ,and how many cols in it)
            // eg: indicator   row_yyyy     col_xxxxx
            //                  0            0
            //                  0            1
            //                  1            0
            //                  1            1
            int row = thumbnailArrayList.Count / Columns;
            int col = thumbnailArrayList.Count % Columns;
            // With INSETS 2 and 100-pixel-wide thumbnails, column 0 starts at x = 6 and column 1
            // at x = 110. Adding AutoScrollPosition.Y, which is zero or negative once scrolled,
            // places the thumbnail by content position rather than by what is currently visible.
            thumbnail.Location = new Point(col*(tWidth+INSETS*2)+INSETS*3,row*(tHeight+INSETS)+this.AutoScrollPosition.Y);

            thumbnail.UseCheckBox = this.UseCheckBox;
            thumbnail.ParentThumbnailList = this;

            // add to parent control
            this.Controls.Add(thumbnail);

            // add to arraylist
            thumbnailArrayList.Add(thumbnail);
        }

		/// <summary>
		/// Delete thumbnail and sync. all thumbnail's seqno.
		/// </summary>
		/// <param name="thumbnail"></param>
		/// <returns>
		/// Return the next visible thumbnail if it could get, or the
		/// specified thumbnail parameter is null, the first Thumbnail
		/// control will be returned, return null otherwise.
		/// </returns>
		public Thumbnail Delete(Thumbnail thumbnail)
		{
			if(thumbnail == null)
			{
				return GetFirstThumbnail();
			}

			// get the index of deleted thumbnail
			int index = thumbnailArrayList.IndexOf(thumbnail);

			// The next thumbnail is found before removal, because afterwards IndexOf can no longer
			// locate the deleted one. GetNextThumbnail wraps to the first item, so with a single
			// thumbnail it returns that same thumbnail.
			Thumbnail nextThumbnail = GetNextThumbnail(thumbnail);
			if(nextThumbnail.Equals(thumbnail))//only one thumbnail left, so no next
				nextThumbnail = null;

			// remove current thumbnail
			thumbnailArrayList.Remove(thumbnail);
			this.Controls.Remove(thumbnail);

			// Auto-commit and change events are turned off while the following thumbnails are
			// renumbered. The Commit after that saves the changes together.
			thumbnail.PhotoModel.AutoCommit = false;
			thumbnail.PhotoModel.EnablePhotoChangedEvent = false;

			// adjust next thumbnail's seq no.
			for(int i=index;i<thumbnailArrayList.Count;i++)
			{
				// After the removal, the item that followed the deleted one now sits at 'index'.
				// So renumbering starts there, and each later item moves one SeqNo lower.
				Thumbnail thumb = (Thumbnail)thumbnailArrayList[i];
				thumb.SeqNo -= 1;
			}

			thumbnail.PhotoModel.EnablePhotoChangedEvent = true;
			thumbnail.PhotoModel.AutoCommit = true;
			// store changes to DB
			thumbnail.PhotoModel.Commit();

			// adjust the location of thumbnail after the given thumbnail.
			AdjustThumbnailLocation(thumbnail.Width,thumbnail.Height);

			// This is null when the deleted thumbnail was the only one.
			return nextThumbnail;
		}

        // remove thumbnail from thumbnail list.
        // NOTE: all thumbnail's seqno will NOT be changed.
        public void Remove(Thumbnail thumbnail)
        {
            if (this.InvokeRequired)
            {
                RemoveThumbnailCallback _rmThumbnailCallback = new RemoveThumbnailCallback(Remove);
                Object[] argObjects = new Object[] { thumbnail };
                this.Invoke(_rmThumbnailCallback, argObjects);
                return;
            }

            // The list and the Controls collection are kept in step. SeqNos and the positions of
            // the remaining thumbnails are left unchanged.
            thumbnailArrayList.Remove(thumbnail);
            this.Controls.Remove(thumbnail);
        }

        // move specified thumbnail up.
        // once moved, its Seqno would be decreased
        public void MoveUp(Thumbnail thumbnail)
        {
            int currentIndex = thumbnailArrayList.IndexOf(thumbnail);

            if (currentIndex < 0)
                return;

            // The first item wraps to the last position: with 5 thumbnails, index 0 becomes SeqNo
            // 5.
            if (currentIndex == 0)
                currentIndex = ThumbnailCount;

            IPhoto photoModel = thumbnail.PhotoModel;
            // Only the model's SeqNo is set here, which makes the target one slot earlier. Index 2
            // (SeqNo 3) becomes SeqNo 2. The list itself is reordered wherever the SeqNo change is
            // handled.
            photoModel.SeqNo = currentIndex;
        }

		// move specified thumbnail down.
		// once moved, its Seqno would be increased
		public void MoveDown(Thumbnail thumbnail)
		{
            // This is the thumbnail's own 1-based position. The -1 from IndexOf for an unknown
            // thumbnail becomes 0 and returns below.
            int currentIndex = thumbnailArrayList.IndexOf(thumbnail) + 1;

			if(currentIndex <= 0)
				return;

            // The last item wraps to SeqNo 1. Otherwise the SeqNo becomes one past its current
            // one: with 5 thumbnails, index 1 (SeqNo 2) becomes SeqNo 3.
            if ((currentIndex) == ThumbnailCount)
                currentIndex = 1;
            else
                currentIndex++;

            IPhoto photoModel = thumbnail.PhotoModel;
			photoModel.SeqNo = currentIndex;
		}

		// clear all thumbnails
		public void Clear()
		{
			this.Controls.Clear();
			// The list is replaced with a new one rather than cleared. An ArrayList obtained
			// earlier from GetThumbnails still holds the old items.
			thumbnailArrayList = new ArrayList(50);
			GC.Collect();
		}

		public void SortThumbnails(Comparison<Thumbnail> comparer, bool needAdjustSeqNo)
		{
			// With fewer than two items there is nothing to order. The check also guarantees that
			// thumbs[0] exists for the layout call below.
			if(this.thumbnailArrayList.Count < 2)
				return;

			// first , changed all thumbnails' seqno
			Thumbnail[] thumbs = new Thumbnail[this.thumbnailArrayList.Count];
			int j = 0;
			foreach(object item in this.thumbnailArrayList)
			{
				thumbs[j] = item as Thumbnail;
				j++;
			}

			Array.Sort(thumbs,comparer);

			// second , rearange all thumbnail
			{
				if(needAdjustSeqNo)
				{
					for(j=0;j<thumbs.Length;j++)
					{
						Thumbnail thumb = thumbs[j];
						// SeqNo is 1-based, so the sorted order is written as 1..n.
						thumb.SeqNo = j+1;
					}
				}
				thumbnailArrayList.Clear();
				thumbnailArrayList.AddRange(thumbs);


				this.SuspendLayout();
				// Controls are re-added in sorted order so that the child order matches
				// thumbnailArrayList.
				this.Controls.Clear();
				this.Controls.AddRange(thumbs);

				// adjust the thumbnails' location in list, and scroll to the first one.
				AdjustThumbnailLocation(thumbs[0].Width,thumbs[0].Height);			

				this.ResumeLayout();
			}
		}

		public void SortByTitle(bool isAscendingOrder)
		{
			Comparison<Thumbnail> thumbnailComparer;

			// determine which comparison to be used
			if(isAscendingOrder)
			{
				// The comparison delegates are static and created lazily, so every instance of the
				// list shares them.
				if(_comparisonForAscendingOrderByName == null)
				{
					_comparisonForAscendingOrderByName = new Comparison<Thumbnail>(CompareByNameAscendingOrder);
				}

				thumbnailComparer = _comparisonForAscendingOrderByName;
			}
			else
			{
				if(_comparisonForDescendingOrderByName == null)
				{
					_comparisonForDescendingOrderByName = new Comparison<Thumbnail>(CompareByNameDescendingOrder);
				}

				thumbnailComparer = _comparisonForDescendingOrderByName;
			}

			this.SortThumbnails(thumbnailComparer,true);
		}

		public void SortByDateTime(bool isAscendingOrder)
		{
			Comparison<Thumbnail> thumbnailComparer;

			// determine which comparison to be used
			if(isAscendingOrder)
			{
				if(_comparisonForAscendingOrderByTakenDateTime == null)
				{
					_comparisonForAscendingOrderByTakenDateTime = new Comparison<Thumbnail>(CompareByDateTimeAscendingOrder);
				}

				thumbnailComparer = _comparisonForAscendingOrderByTakenDateTime;
			}
			else
			{
				if(_comparisonForDescendingOrderByTakenDateTime == null)
				{
					_comparisonForDescendingOrderByTakenDateTime = new Comparison<Thumbnail>(CompareByDateTimeDescendingOrder);
				}

				thumbnailComparer = _comparisonForDescendingOrderByTakenDateTime;
			}

			this.SortThumbnails(thumbnailComparer,true);
		}

		public void AdjustThumbnailLocation(int thumbnailWidth, int thumbnailHeight)
		{
			// Layout may be requested from a worker thread, so the call is marshalled to the UI
			// thread just as Add and Remove are.
			if(this.InvokeRequired)
			{
				AdjustThumbnailLocationCallback tLocationCallback = new AdjustThumbnailLocationCallback(AdjustThumbnailLocation);
				Object[] argObjects = new Object[]{thumbnailWidth,thumbnailHeight};
				this.Invoke(tLocationCallback,argObjects);
				return;
			}

			// adjust location of thumbnail
			this.SuspendLayout();

			for(int i=0;i<thumbnailArrayList.Count;i++)
			{
				int row = i/Columns;
				int col = i%Columns;

				// get next thumbnail to step through.
				Thumbnail thumb = (Thumbnail)thumbnailArrayList[i];

				// This uses the same formula as Add, so that re-laid-out items line up with newly
				// added ones.
				thumb.Location = new Point((thumbnailWidth+INSETS*2)*col+INSETS*3,(thumbnailHeight+INSETS)*row+this.AutoScrollPosition.Y);
			}

			this.ResumeLayout();
			this.Invalidate();
		}
		#endregion public methods

		#region private methods

		private void OnThumbnailSeqNoChanged(Thumbnail thumbnail)
		{
			IPhoto photoModel = thumbnail.PhotoModel;

			// Note: !!!IMPORTANT!!!

			// In Photo Model, SeqNo is stepping from 1...n(Project),
			// BUT in UI, Thumbnail List, the SeqNo In Photo Model, should minus 1, and step from 0...n-1.

			int newIndex = photoModel.SeqNo-1;
			// ensure [0, thumbnailArrayList.Count-1) as new index
			if(photoModel.SeqNo<1)
				newIndex = 0;
			else if(photoModel.SeqNo >= this.ThumbnailCount)
				newIndex = this.ThumbnailCount-1;

			// determine whether the specified thumbnail could find out in the current list
			int oldIndex = thumbnailArrayList.IndexOf(thumbnail);
			// Thumbnails not in this list are ignored, and so is a change that lands on the
			// current index. Because of this, assigning a thumbnail's own SeqNo back to it does
			// nothing.
			if(oldIndex < 0 || newIndex == oldIndex)
				return;	// not found or not changed, ignore it.

			try
			{
				// Turning AutoCommit off lets all the SeqNo updates below be saved by the single
				// Commit, or undone together by Rollback. Photo-changed events stay off while the
				// list is half shifted.
				photoModel.AutoCommit = false;
				// disable event raise operation from Photo Model
				thumbnail.PhotoModel.EnablePhotoChangedEvent = false;

				// move and rearrange Thumbnail list
				if(newIndex < oldIndex)
				{
					// move next...old-1 thumbnails to next !!! step is down !!!
					for(int i = oldIndex; i > newIndex; i--)
					{
						// Moving up, the items in between shift one slot later. With old index 4
						// and new index 1, the items at 3, 2 and 1 move to 4, 3 and 2. Each one
						// gets SeqNo index + 1.
						thumbnailArrayList[i] = thumbnailArrayList[i-1];
						Thumbnail temp = (Thumbnail)thumbnailArrayList[i];
						temp.SeqNo = i+1;
					}

					// re-insert the specified thumbnail
					thumbnailArrayList[newIndex] = thumbnail;
					thumbnail.SeqNo = newIndex + 1;
				}
				else
				{	
					// move from old+1 to new-1 thumbnails to previous
					for(int i = oldIndex; i < newIndex; i++)
					{
						// Moving down, the items in between shift one slot earlier. With old index
						// 1 and new index 3, the items at 2 and 3 move to 1 and 2.
						thumbnailArrayList[i] = thumbnailArrayList[i+1];
						Thumbnail temp = (Thumbnail)thumbnailArrayList[i];
						temp.SeqNo = i+1;
					}

					// re-insert the specified thumbnail
					thumbnailArrayList[newIndex] = thumbnail;
					thumbnail.SeqNo = newIndex + 1;
				}

				// Positions are recomputed from list order, so this must run after the array has
				// been rearranged.
				AdjustThumbnailLocation(thumbnail.Width,thumbnail.Height);
				
				// ensure it's visible
				this.ScrollControlIntoView(thumbnail);

				// Commit change
				photoModel.Commit();
			}
			catch(Exception ex) // Any exception occur , rollback the given Model modification.
			{
				photoModel.Rollback();

				throw ex;
			}
			finally
			{
				// enable event raise operation from Photo Model
				thumbnail.PhotoModel.EnablePhotoChangedEvent = true;
				photoModel.AutoCommit = true;
			}
		}

		/// <summary>
		/// Gets the thumbnail of given position.
		/// </summary>
		/// <param name="thumbnailHeight"></param>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="thumbnailHitInfo"></param>
		private void GetHitThumbnail(int thumbnailHeight,int x, int y, ref ThumbnailHitInfo thumbnailHitInfo)
		{
			// translate source (x,y) to target (x,y)
			Point tp = this.PointToClient(new Point(x,y));
			int tx = tp.X;
			int ty = tp.Y;

			int index = 0;
			foreach(object item in this.thumbnailArrayList)
			{
				Thumbnail thumbnail = item as Thumbnail;

				// The loop does not stop at the first match, so a later matching thumbnail
				// overwrites an earlier one.
				if(ty >= thumbnail.Location.Y)//row hit
				{
					if( (ty <= thumbnail.Location.Y+thumbnail.Height) //col hit
						&&	(tx >= thumbnail.Location.X)
						&&	(tx <= thumbnail.Location.X+thumbnail.Width)
						)//col hit
					{
						// hit ok
						thumbnailHitInfo.index = index;
						thumbnailHitInfo.thumbnail = thumbnail;
						thumbnailHitInfo.row = index / this.thumbnailColumns;
						thumbnailHitInfo.col = index % this.thumbnailColumns;
					}
				}
				index++;
			}
		}
		#endregion

		#region file drop support

		/// <summary>
		/// Multi-cast delegate member for FileDrop notification.
		/// </summary>
		private FileDropHandler fileDropped = null;


		/// <summary>
		/// Provides / unprovides an external entity with call-back notifications, for when a file has been dropped onto the list.
		/// </summary>
		public event FileDropHandler FileDropped
		{
			// The add and remove accessors are synchronized so that concurrent subscribers do not
			// lose updates to the multicast delegate.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add{fileDropped+= value;}
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove{fileDropped-= value;}
		}
		#endregion

		#region dnd override

		protected override void OnDragDrop(DragEventArgs e)
		{
			if(!DragDrogAllowed)
				return;

			if(e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				if(fileDropped != null)
				{
					object fileData = e.Data.GetData(DataFormats.FileDrop);
					Array tArray = fileData as Array;
					// Dropped file paths are passed on as an Array with a null sender. The files
					// are not added to the list here.
					fileDropped(null,tArray);
					e.Effect = DragDropEffects.Copy;
				}
			}
			else
			{
				// no need to save to db, just change the arrangement of thumbnail
				Thumbnail t = (Thumbnail)e.Data.GetData(typeof(Thumbnail));
				// The hint marker is removed before the SeqNo is assigned, so that a relayout
				// triggered by the change does not include it.
				this.Controls.Remove(_lable4AutoScroll);
				if(t.PhotoModel.SeqNo != this._newSeqNoOfThumbnailForDnD)
				{
					t.PhotoModel.SeqNo = this._newSeqNoOfThumbnailForDnD;
					e.Effect = DragDropEffects.Copy;
				}
				else
				{
					e.Effect = DragDropEffects.None;
				}
			}
		}

		protected override void OnDragLeave(EventArgs e)
		{
			if(!DragDrogAllowed)
				return;

			if(_lable4AutoScroll != null)
				this.Controls.Remove(_lable4AutoScroll);
		}

		protected override void OnDragOver(DragEventArgs e)
		{
			base.OnDragOver (e);

			if(!DragDrogAllowed)
				return;

			if(e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.Copy;
			}
			else			
			{
				// check if we need to scroll
				DateTime tNowTime =DateTime.Now;
				// Drag-over events arrive continuously, so at most one is processed every 60 ms.
				if( (tNowTime - _autoScrollTime) < this._autoScrollTimeSpan)	//60 milliseconds
					return;
				_autoScrollTime = tNowTime;

				Thumbnail tSource = (Thumbnail)e.Data.GetData(typeof(Thumbnail));
				if(tSource != null)
				{
					ThumbnailHitInfo tInfo = new ThumbnailHitInfo(-1);
					GetHitThumbnail(tSource.Height, e.X, e.Y, ref tInfo);

					if(tInfo.index >= 0)
					{
						// drag mouse position is valid
						_newSeqNoOfThumbnailForDnD = tInfo.thumbnail.PhotoModel.SeqNo;
						// Determine the horizontal position of drag-drop hint
						int tDragLabelPositionX = (tSource.Width+INSETS*2)*tInfo.col;
						int tDragLabelPositionY;
						if(tInfo.row == 0)
						{
							// On the first row the marker is pinned to the top so that it is not
							// placed above the client area. Other rows put it 20 pixels above the
							// hit thumbnail.
							tDragLabelPositionY = 0;
						}
						else
						{
							// Determine the vertical position of drag-drop hint
							tDragLabelPositionY = tInfo.thumbnail.Location.Y - 20;
						}
						_lable4AutoScroll.Location = new Point(tDragLabelPositionX,tDragLabelPositionY);
						// Scrolling the marker into view is what auto-scrolls the list while
						// dragging near an edge.
						this.ScrollControlIntoView(this._lable4AutoScroll);

						e.Effect = DragDropEffects.Copy;
					}
					else
					{
						e.Effect = DragDropEffects.None;
					}
				}
			}
		}

		protected override void OnDragEnter(DragEventArgs e)
		{
			base.OnDragEnter (e);

			if(!DragDrogAllowed)
				return;

			if(e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				Thumbnail t = (Thumbnail)e.Data.GetData(typeof(Thumbnail));

				if(t != null)
				{
					// The dragged thumbnail is selected if it is not already selected.
					if(t.Selected == false)
						t.SelectThumbnail();

					e.Effect = DragDropEffects.Copy;

					// add a Label which presents the DragDropHint-Label to the thumbnail list
					this.Controls.Add(this._lable4AutoScroll);
					_autoScrollTime = DateTime.Now;

					// get the original seqno of Thumbnail in which DnD event is raised.
					this._newSeqNoOfThumbnailForDnD = t.PhotoModel.SeqNo;
				}
			}
		}

		#endregion

		#region private struct definition
		private struct ThumbnailHitInfo
		{
			public ThumbnailHitInfo(int index)
			{
				// Every field starts at -1 or null regardless of the argument. GetHitThumbnail
				// sets them only when a thumbnail is hit, so index -1 means no hit.
				this.index = -1;
				this.thumbnail = null;
				this.row = -1;
				this.col = -1;
			}


			public int index ;
			public Thumbnail thumbnail;
			public int row;
			public int col;
		}

		#endregion

		#region private Delegate definition
		private delegate void AddThumbnailCallback(Thumbnail thumbnail);
		private delegate void AdjustThumbnailLocationCallback(int thumbnailWidth, int thumbnailHeight);
		private delegate void RemoveThumbnailCallback(Thumbnail thumbnail);
		#endregion
		
		#region Compare static fields
		static Comparison<Thumbnail> _comparisonForAscendingOrderByName;
		static Comparison<Thumbnail> _comparisonForDescendingOrderByName;
		static Comparison<Thumbnail> _comparisonForAscendingOrderByTakenDateTime;
		static Comparison<Thumbnail> _comparisonForDescendingOrderByTakenDateTime;

		#region Compare methods

		static int CompareByNameAscendingOrder(Thumbnail first, Thumbnail second)
		{
			// we handle the Name (case sensitive) here
			return first.Text.CompareTo(second.Text);
		}

		static int CompareByNameDescendingOrder(Thumbnail first, Thumbnail second)
		{
			// we handle the Name (case sensitive) here
			return -first.Text.CompareTo(second.Text);
		}

		static int CompareByDateTimeAscendingOrder(Thumbnail first, Thumbnail second)
		{
			return first.TakenDateTime.CompareTo(second.TakenDateTime);
		}

		static int CompareByDateTimeDescendingOrder(Thumbnail first, Thumbnail second)
		{
			return -first.TakenDateTime.CompareTo(second.TakenDateTime);
		}
		#endregion

		#endregion
	}
}
