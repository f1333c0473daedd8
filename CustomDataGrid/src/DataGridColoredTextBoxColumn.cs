/*
 * Paints cells of a grid text column as blue, underlined sans-serif text on a white background,
 * ignoring the brushes the grid passes in.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CustomDataGrid
{
	public class DataGridColoredTextBoxColumn : DataGridTextBoxColumn
	{
		protected override void Paint( Graphics g,
												 Rectangle Bounds,
												 CurrencyManager Source,
												 int RowNum,
												 Brush BackBrush,
												 Brush ForeBrush,
												 bool AlignToRight )
		{
			// Replacing the supplied brush means selected rows are painted white as well.
			BackBrush = Brushes.White;
			g.FillRectangle( BackBrush, Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height );

			Font font = new Font( FontFamily.GenericSansSerif, 8.25f, FontStyle.Underline );

			string sContents = base.GetColumnValueAtRow( Source, RowNum ).ToString();

			g.DrawString( sContents, font, Brushes.Blue, Bounds.X, Bounds.Y );
			font.Dispose();
		}
	}
}
