using System;
using System.Windows.Forms;

namespace CustomDataGrid
{
	public class DataGridHand : DataGrid
	{
		protected override void OnMouseMove( MouseEventArgs e )
		{
			// The grid's own handling drags column borders and raises MouseMove.
			base.OnMouseMove( e );
			DataGrid.HitTestInfo hitTest = this.HitTest( e.X, e.Y );
			// Resetting first covers every spot but a cell of the second column, so a hand or
			// resize cursor never sticks after the pointer leaves it; the switch then overrides it.
			if ( hitTest.Type != DataGrid.HitTestType.Cell || hitTest.Column != 1 )
				this.Cursor = Cursors.Default;
			
			switch( hitTest.Type )
			{
				case DataGrid.HitTestType.Cell:
					if ( hitTest.Column == 1 )
						this.Cursor = Cursors.Hand;
					break;
				case DataGrid.HitTestType.ColumnResize:
					this.Cursor = Cursors.SizeWE;
					break;
				
			}
		}
	}
}
