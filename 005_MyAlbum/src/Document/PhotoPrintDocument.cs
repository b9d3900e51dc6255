/*
 * Prints one photo on a single page, optionally inside a frame. Setting PhotoFrame loads the frame
 * image and rotates it for portrait paper. For a grey-scale frame it also blends the frame with
 * the photo into a masked copy, and FrameColor and MaskColor redo that blend. At print time
 * OnPrintPage passes the margin bounds to paintPhoto, which scales the photo to fit. It then draws
 * the photo inside a sliced real-frame image, draws the masked photo with a generated gradient
 * border, or draws the plain photo. Orientation is chosen from the photo's shape in the
 * constructor and is read when a frame is assigned.
 */
namespace MyAlbum.Document
{
	using System;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Windows.Forms;
	using MyAlbum.Controls.General;

	
	public class PhotoPrintDocument : System.Drawing.Printing.PrintDocument, System.IDisposable
	{
		/// <summary>
		/// The caller's photo; Dispose leaves it alone, unlike the frame and masked images created
		/// here.
		/// </summary>
		private System.Drawing.Image _photo=null;
		private System.Drawing.Image _maskedPhoto=null;
		private PhotoFrame _photoFrame=null;
		private System.Drawing.Image _frameImage=null;
		private Color _frameColor = Color.Blue;
		private Color _maskColor = Color.White;	
		/// <summary>
		/// Border width used on every side by paintPhoto; the setter keeps it at least 1.
		/// </summary>
		private int  _frameThickness = 50;
		private bool _strechToFit=true;

		public PhotoPrintDocument(System.Drawing.Image photo,string photoTitle,bool strechToFit){
			_photo = photo;
			this.DocumentName = photoTitle;
			_strechToFit = strechToFit;

			// A 1600x1200 photo gives landscape paper; a square photo is not wider than tall, so
			// it gets portrait.
			if(photo.Width>photo.Height)
				//--picture is landscape
				this.DefaultPageSettings.Landscape = true;
			else
				//--picture is portrait
				this.DefaultPageSettings.Landscape = false;

			//--all margins will 20
			Margins margins = new Margins(20,20,20,20);
			// PrintDocument margins are in hundredths of an inch; OnPrintPage prints inside the
			// resulting MarginBounds.
			this.DefaultPageSettings.Margins = margins;
		}

		/// <summary>
		/// Nulling the fields after disposal means a second call does not dispose the same images
		/// again.
		/// </summary>
		public void Dispose(){
			base.Dispose();
			if(_frameImage!=null){
				_frameImage.Dispose();
			}
			if(_maskedPhoto!=null){
				_maskedPhoto.Dispose();
			}
			this._frameImage = null;
			this._maskedPhoto = null;
			this._photoFrame = null;
		}


		public bool StrechToFit{
			get{
				return _strechToFit;
			}
			set{
				 _strechToFit =value;
			}
		}

		public int FrameThickness{
			get{
				return _frameThickness;
			}

			set{
				// Zero or negative input becomes 1, so -5 stores 1.
				if(value>0){
					_frameThickness=value;
				}else{
					_frameThickness=1;
				}
			}
		}

		public PhotoFrame PhotoFrame{
			get{
				return _photoFrame;
			}
			set{
				// The old frame image is disposed before the new one loads. On any failure a
				// message box shows the error and all three frame fields are reset to null, which
				// leaves the document unframed.
				try{
					_photoFrame = value;
					if(_frameImage!=null){
						_frameImage.Dispose();
						_frameImage = null;
					}
					if(_photoFrame!=null){
						_frameImage =Image.FromFile(value.frameFileName);

						//--if the paper is portrait, need rotate the frame
						if(this.DefaultPageSettings.Landscape==false){
							// Rotates a quarter turn clockwise; paintPhoto's portrait branch
							// remaps the thicknesses to match this rotation.
							_frameImage.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
						}
					}

					if(_maskedPhoto!=null){
						_maskedPhoto.Dispose();
						_maskedPhoto = null;
					}

					if(_photoFrame!=null && _photoFrame.category=="grey-scale"){
						// The blend uses the mask color, not the frame color.
						_maskedPhoto =PhotoFrameBlender.BlendPhotoFrame(this._photo,_frameImage,this._maskColor);
					}
					

				}catch(Exception ex){
					MessageBox.Show(ex.Message);
					if(_frameImage!=null){
						_frameImage.Dispose();
					}
					if(_maskedPhoto!=null){
						_maskedPhoto.Dispose();
					}								
					this._photoFrame = null;
					this._frameImage = null;
					this._maskedPhoto = null;
				}
			}
		}


		public Color FrameColor{
			get{
				return this._frameColor;
			}
			set{
				this._frameColor = value;
				//--change the mask color in the frame image
				if(_photoFrame!=null && _photoFrame.category=="grey-scale"){
					// Reblends with the current mask color; the new frame color itself is applied
					// later by paintPhoto.
					_maskedPhoto =PhotoFrameBlender.BlendPhotoFrame(this._photo,_frameImage,this._maskColor);
				}
			}
		}

		public Color MaskColor{
			get{
				return _maskColor;
			}
			set{
				this._maskColor = value;
				if(_photoFrame!=null && _photoFrame.category=="grey-scale"){
					_maskedPhoto =PhotoFrameBlender.BlendPhotoFrame(this._photo,_frameImage,this._maskColor);
				}
			}
		}


		/// <summary>
		/// True only when the photo is smaller in both dimensions, so 800x600 in 1000x700 is true
		/// and 800x800 is false.
		/// </summary>
		public bool NeedToStrech(System.Drawing.Rectangle targetArea){
			return ( _photo.Width < targetArea.Width && _photo.Height < targetArea.Height);
		}


		public void paintPhoto(Graphics g,Rectangle srcRect){
			// The photo rectangle is inset by t inside the fitted area, so a 1000x700 area with
			// t=50 gives (50,50,900,600).
			int t = this.FrameThickness;
			
			//--scale the photo based on the target area 
			Rectangle targetArea = GDIUtil.ScaleToFit(this._photo,srcRect,_strechToFit);

			//--the rectangle for photo
			Rectangle r = new Rectangle(t,t,targetArea.Width-t*2,targetArea.Height-t*2);


			// Composes on an offscreen bitmap the size of the fitted area, then stretches four
			// corners and four edges of the frame file into a t-wide border around the photo.
			if(_photoFrame!=null && _photoFrame.category=="real-frame"){

				//print the frame
				Bitmap bmpPaper = new Bitmap(targetArea.Width,targetArea.Height);
				Graphics gp = Graphics.FromImage(bmpPaper);
				gp.DrawImage(this._photo,r);

				// Border widths in frame-file pixels; for portrait they are swapped because the
				// frame image was rotated.
				int fileTopThickness;
				int fileBottomThickness;
				int fileLeftThickness;
				int fileRightThickness;
				
				//---the real frame need to know which page of frame file to get
				if(this.DefaultPageSettings.Landscape){//--landscape
					fileTopThickness = _photoFrame.topThickness;
					fileBottomThickness = _photoFrame.bottomThickness;
					fileLeftThickness = _photoFrame.leftThickness;
					fileRightThickness = _photoFrame.rightThickness;
				}else{//--portrait
					// After the clockwise turn the file's original left border is on top and its
					// bottom border is on the left, hence this mapping.
					fileTopThickness = _photoFrame.leftThickness;						
					fileBottomThickness  = _photoFrame.rightThickness;
					fileLeftThickness  = _photoFrame.bottomThickness;
					fileRightThickness  = _photoFrame.topThickness;
				}


				//---top left corner
				gp.DrawImage(_frameImage,
					new Rectangle(0,0,t,t),
					new Rectangle(0,0,fileLeftThickness,fileTopThickness),
					GraphicsUnit.Pixel);

				//---top edge
				gp.DrawImage(_frameImage,
					new Rectangle(t,0,targetArea.Width-t*2,t),
					new Rectangle(fileLeftThickness,0,_frameImage.Width-fileLeftThickness-fileRightThickness,fileTopThickness),
					GraphicsUnit.Pixel);

				//---top right corner
				gp.DrawImage(_frameImage,
					new Rectangle(targetArea.Width-t,0,t,t),
					new Rectangle(_frameImage.Width-fileRightThickness,0,fileRightThickness,fileTopThickness),
					GraphicsUnit.Pixel);

				//---left edge
				gp.DrawImage(_frameImage,
					new Rectangle(0,t,t,targetArea.Height-t*2),
					new Rectangle(0,fileTopThickness,fileLeftThickness,_frameImage.Height-fileTopThickness-fileBottomThickness),
					GraphicsUnit.Pixel);

				//---bottom left corner
				gp.DrawImage(_frameImage,
					new Rectangle(0,targetArea.Height-t,t,t),
					new Rectangle(0,_frameImage.Height-fileBottomThickness,fileLeftThickness,fileBottomThickness),
					GraphicsUnit.Pixel);

				//---right edge
				gp.DrawImage(_frameImage,
					new Rectangle(targetArea.Width-t,t,t,targetArea.Height-t*2),
					new Rectangle(_frameImage.Width-fileRightThickness,fileTopThickness,fileRightThickness,_frameImage.Height-fileTopThickness-fileBottomThickness),
					GraphicsUnit.Pixel);

				//---bottom right corner
				gp.DrawImage(_frameImage,
					new Rectangle(targetArea.Width-t,targetArea.Height-t,t,t),
					new Rectangle(_frameImage.Width-fileRightThickness,_frameImage.Height-fileBottomThickness,fileRightThickness,fileBottomThickness),
					GraphicsUnit.Pixel);

				//---bottom edge
				gp.DrawImage(_frameImage,
					new Rectangle(t,targetArea.Height-t,targetArea.Width-t*2,t),
					new Rectangle(fileLeftThickness,_frameImage.Height-fileBottomThickness,_frameImage.Width-fileLeftThickness-fileRightThickness,fileBottomThickness),
					GraphicsUnit.Pixel);
				
				
				gp.Dispose();
				// The composed bitmap is drawn onto the page at the fitted area's position.
				g.DrawImage(bmpPaper,targetArea);
				bmpPaper.Dispose();

			}else if(this._maskedPhoto!=null){
				//---convert the grey scalar frame to real frame, by give the color
				if(this._frameColor!=System.Drawing.Color.White){
					//--print the frame

					Bitmap bmpPaper = new Bitmap(targetArea.Width,targetArea.Height);
					Graphics gp = Graphics.FromImage(bmpPaper);
					gp.DrawImage(this._maskedPhoto,r);		

					// The colored gradient border is generated at full size with width t and drawn
					// over the inset masked photo.
					Image gradiendFrame =FrameGenerator.GenGradientFrame(targetArea.Width,targetArea.Height,t,_frameColor);
						
					Rectangle fr= new Rectangle(0,0,targetArea.Width,targetArea.Height);
					gp.DrawImage(gradiendFrame,fr);
					gp.Dispose();
					
					g.DrawImage(bmpPaper,targetArea);
					gradiendFrame.Dispose();
					
					bmpPaper.Dispose();
				}else{//no frame, print the masked picture on the paper
					// A white frame color means no border: the masked photo fills the whole fitted
					// area without an inset.
					g.DrawImage(this._maskedPhoto,targetArea);
				}
				
				
			}else{//no frame to print, print the original picture on the paper
				// Reached with no frame, or with a grey-scale frame whose masked photo is absent;
				// the plain photo is scaled into the fitted area.
				g.DrawImage(this._photo,targetArea);
			}
		}


		protected override void OnPrintPage(PrintPageEventArgs e){
			// HasMorePages is never set, so printing ends after this one page.
			this.paintPhoto(e.Graphics,e.MarginBounds); 
		}

	}
}
