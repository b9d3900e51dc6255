/*
 * Splits the client area of a LayoutPanel into equal strips, one per child control in collection
 * order, side by side or stacked; Panel must be set before DoLayout is called.
 */
using System.Drawing;

using System.Windows.Forms;
namespace MyAlbum.Controls
{
	public class QLayout:ILayoutManager
	{
		public enum Direction:byte
		{
			Horizontal=0,
			Vertical=1,
			
		}
		private LayoutPanel pan;
		
		private Direction dir;
		
		public QLayout(Direction dir)
		{
			Dir=dir;
		}
		public Direction Dir
		{
			get{return dir;}
			set
			{
				// Other byte values cast to Direction are ignored, keeping the old direction.
				if(value==Direction.Horizontal||value==Direction.Vertical)
					dir=value;
			}
		}
		public LayoutPanel Panel
		{
			get{return pan;}
			set
			{
				if(value!=null&&value!=pan)
					pan=value;
			}
		}
		
		public void DoLayout()
		{
			if(pan.Controls.Count>0)
			{
				int dd;
				if(dir==Direction.Horizontal)
				{
					// Integer division drops the remainder: a width of 100 with 3 controls gives
					// 33-pixel strips at 0, 33 and 66.
					dd=pan.ClientSize.Width/pan.Controls.Count;
					for(int i=0;i<pan.Controls.Count;i++)
					{
						pan.Controls[i].Bounds=new Rectangle(i*dd,0,dd,pan.ClientSize.Height);
					}
				}
				else
				{
					dd=pan.ClientSize.Height/pan.Controls.Count;
					for(int i=0;i<pan.Controls.Count;i++)
					{
						pan.Controls[i].Bounds=new Rectangle(0,i*dd,pan.ClientSize.Width,dd);
					}
				}
			}
		}
		
		
		/// <summary>
		/// Nothing is tracked here, because DoLayout rereads the panel's controls on every call.
		/// </summary>
		public void ControlAdded(Control c)
		{}
		public void ControlRemoved(Control c)
		{}
	}
}
