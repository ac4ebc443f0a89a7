/*
 * Extends DataGridView so each row header shows a running row number, columns cannot be sorted,
 * and one click on a data cell opens it for editing. Numeric columns store parsed decimals. The
 * int in Tag is an offset added to row indexes, and it also feeds the row cap that MaxRows sets
 * through add_final_row and delete_final_row, which run after the user adds or deletes a row.
 */
using System.Windows.Forms;
using System.Drawing;

namespace FPUser
{
public class ECRDataGrid : DataGridView
{
	public ECRDataGrid()
	{
		this.RowHeadersWidth = 70;
		this.AllowUserToResizeRows = false;
		this.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
	}
	protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
	{
		if (!Rows[e.RowIndex].IsNewRow && this.RowHeadersVisible)
		{
			int offset = 0;
			if (Tag != null)
			{
				offset = (int)Tag;
			}
			// The padded text is only measured, so the header is sized for at least four digits
			// while the number itself is drawn unpadded: with offset 1, row 0 measures "0001" but
			// draws "1".
			string str = (e.RowIndex+offset).ToString();
			while (str.Length<4)
				str = "0" + str;

			SizeF textSize = e.Graphics.MeasureString(str, DefaultCellStyle.Font);	
			if (RowHeadersWidth < (int)(textSize.Width + 20))
			{
				RowHeadersWidth = (int)(textSize.Width + 20);
			}
			Brush b = SystemBrushes.ControlText;
			StringFormat drawFormat = new StringFormat();
			drawFormat.Alignment = StringAlignment.Far;
			RectangleF drawRect = new RectangleF(
				e.RowBounds.Location.X,
				e.RowBounds.Location.Y + (e.RowBounds.Height - textSize.Height) / 2,
				RowHeadersWidth-10,
				textSize.Height);
			e.Graphics.DrawString((e.RowIndex + offset).ToString(), this.DefaultCellStyle.Font, b, drawRect, drawFormat);
			drawFormat.Dispose();
		}
		base.OnRowPostPaint(e);
	}

	protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
	{
		e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
		base.OnColumnAdded(e);
	}
	
	public int MaxRows = 0;
	public bool add_final_row()
	{
		// Rows.Count includes the blank new row. With Tag 1 and MaxRows 10, the test is Count >
		// 10, which becomes true at ten data rows plus the new row, so numbering ends at 10. Tag
		// is read only when MaxRows is above zero, and it must then hold an int.
		if (MaxRows>0 && this.Rows.Count>MaxRows+1-(int)Tag)
		{
			AllowUserToAddRows = false;
			return true;
		}
		return false;
	}
	public void delete_final_row()
	{
		AllowUserToAddRows = true;
	}
	protected override void OnUserAddedRow(DataGridViewRowEventArgs e)
	{
		base.OnUserAddedRow(e);
		add_final_row();
	}
	protected override void OnUserDeletedRow(DataGridViewRowEventArgs e)
	{
		delete_final_row();
		base.OnUserDeletedRow(e);
	}
	

	protected override void OnCellClick(DataGridViewCellEventArgs e)
	{
		if (e.ColumnIndex>=0 && e.RowIndex>=0)
		{
		BeginEdit(false);
	}
		else
		{
		EndEdit();
	}
		base.OnCellClick(e);
	}

	protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
	{
	if (e.ColumnIndex>=0 && e.RowIndex>=0)
	{
		string fmt = this.Columns[e.ColumnIndex].DefaultCellStyle.Format;
		// Only columns with an N format are converted; text that fails decimal parsing in the
		// current culture clears the cell to null.
		if (fmt.Length>0 && fmt[0]=='N')
		{
			decimal d=0;
			if (decimal.TryParse(this[e.ColumnIndex,e.RowIndex].EditedFormattedValue.ToString(),out d))
			{
				this[e.ColumnIndex,e.RowIndex].Value = d;
			}
			else
			{
				this[e.ColumnIndex,e.RowIndex].Value = null;
			}
		}
	}
	base.OnCellEndEdit(e);
	}

}
}
