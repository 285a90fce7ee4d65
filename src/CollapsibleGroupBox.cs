using System;
using System.Drawing;
using System.Windows.Forms;

namespace RegexFindAndReplace
{
	/// <summary>
	/// A GroupBox with a small collapse box in its caption. A click on the box folds the group to
	/// its caption, or unfolds it to the height the designer gave it, and raises
	/// CollapseBoxClickedEvent so that the owner can lay itself out again.
	/// </summary>
	public class CollapsibleGroupBox : GroupBox
	{
		#region Events
		public delegate void CollapseBoxClickedEventHandler( object sender );

		public event CollapseBoxClickedEventHandler CollapseBoxClickedEvent;
		#endregion

		#region Fields

		private const int	COLLAPSE_BOX_SIZE = 10;

		private bool		isCollapsed = false;
		private int			fullHeight;
		#endregion

		#region Properties

		public bool IsCollapsed
		{
			get
			{
				return isCollapsed;
			}
		}

		/// <summary>
		/// The height of the caption alone.
		/// </summary>
		public int CollapsedHeight
		{
			get
			{
				return this.Font.Height + 6;
			}
		}

		public int FullHeight
		{
			get
			{
				return fullHeight;
			}
		}

		private Rectangle CollapseBoxBounds
		{
			get
			{
				return new Rectangle( this.Width - COLLAPSE_BOX_SIZE - 8, ( this.Font.Height - COLLAPSE_BOX_SIZE ) / 2, COLLAPSE_BOX_SIZE, COLLAPSE_BOX_SIZE );
			}
		}

		#endregion

		#region Overrides

		protected override void OnResize( EventArgs e )
		{
			// While the group is unfolded, its height is the one to come back to.
			if ( !isCollapsed )
			{
				fullHeight = this.Height;
			}

			base.OnResize( e );
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			Rectangle	box = CollapseBoxBounds;
			int			middle = box.Top + box.Height / 2;

			base.OnPaint( e );

			e.Graphics.FillRectangle( SystemBrushes.Window, box );
			e.Graphics.DrawRectangle( SystemPens.ControlDark, box );
			e.Graphics.DrawLine( SystemPens.ControlText, box.Left + 2, middle, box.Right - 2, middle );

			// A plus while folded, a minus while unfolded.
			if ( isCollapsed )
			{
				e.Graphics.DrawLine( SystemPens.ControlText, box.Left + box.Width / 2, box.Top + 2, box.Left + box.Width / 2, box.Bottom - 2 );
			}
		}

		protected override void OnMouseUp( MouseEventArgs e )
		{
			base.OnMouseUp( e );

			if ( ( e.Button == MouseButtons.Left ) && CollapseBoxBounds.Contains( e.Location ) )
			{
				isCollapsed = !isCollapsed;
				this.Height = isCollapsed ? CollapsedHeight : fullHeight;
				Invalidate();

				if ( CollapseBoxClickedEvent != null )
				{
					CollapseBoxClickedEvent( this );
				}
			}
		}

		#endregion
	}
}
