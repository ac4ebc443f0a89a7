/*
 * Base for the property-grid pages that read and program the device through fp. Single-item read
 * and program do nothing by default. Bulk read, bulk program and grid column setup throw a
 * not-supported exception unless a page overrides them.
 */
using Tremol;
using System;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;

namespace FPUser
{
public class pg_base
{
	public FP fp;
	public int count;

	[Browsable(false)]
	public virtual bool auto_read
	{
		get { return true; }
	}

	public virtual void read() 
	{
	}
	

	public virtual void read_all(FormProgress parent, ArrayList res) { throw new Exception("Функцията не се поддържа."); }
	
	public virtual string grid_to_line(DataGridViewRow row)
	{
		throw new Exception("Функцията не се поддържа."); 
	}
	
	public virtual void form_shown(FormPG f)
	{
	}
	
	public virtual void program() { }

	public virtual void program_all(FormProgress parent, string[] str) { throw new Exception("Функцията не се поддържа."); }

    public virtual void grid_cols(ECRDataGrid grid) { throw new Exception("Функцията не се поддържа."); }


	/// <summary>
	/// Pads with spaces or cuts to exactly len characters: "ab" with len 4 gives "ab  ", and
	/// "abcdef" gives "abcd".
	/// </summary>
	protected string fix(string str, int len)
	{
		return str.PadRight(len,' ').Substring(0,len);
	}

	public virtual string title() { return ""; }
}
}
