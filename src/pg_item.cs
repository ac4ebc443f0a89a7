/*
 * Edits one device article through a property grid and moves many articles between the device and
 * an ECRDataGrid as tab-separated lines. read fills the properties from the article record plus a
 * separate barcode command, and program writes them back the same two ways. grid_cols defines nine
 * columns matching the nine fields read_all writes, and program_all uses fields 0, 1, 3, 5 and 6
 * of each line. count bounds both bulk loops and scales their progress.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;

using Tremol;

namespace FPUser
{


[TypeConverter(typeof(PropOrderConverter))]
public class pg_item : pg_base
{
	public const string cat1="1. Данни на артикул";
	public const string cat2="2. Продажби";

	[DisplayName("Номер")]
	[Category(cat1)]
	[TypeConverter(typeof(NumberConverter))]
	[PropertyOrder(Order = 1)]
	public string _number {
		get;set;
	}
	
	private int number
	{
		// Text that is not an integer yields 0, so an invalid entry addresses article 0.
		get {
			int res;
			int.TryParse(_number, out res);
			return res;
		}
		set {
			_number = value.ToString();
		}
	}
	
	[DisplayName("Име")]
	[Category(cat1)]
	[PropertyOrder(Order = 2)]
	public string name { get; set; }
	[DisplayName("Баркод")]
	[Category(cat1)]
	[PropertyOrder(Order = 3)]
	public string barcode { get; set; }
	[DisplayName("Цена")]
	[Category(cat1)]
	[PropertyOrder(Order = 4)]
	public decimal price { get; set; }
	[DisplayName("Данъчна група")]
	[Category(cat1)]
	[PropertyOrder(Order = 5)]
	public char tax_group { get; set; }
	[DisplayName("Департамент")]
	[Category(cat1)]
	[PropertyOrder(Order = 7)]
	public int subgroup { get; set; }

	[DisplayName("Оборот")]
	[Category(cat2)]
	[ReadOnly(true)]
	[PropertyOrder(Order = 5)]
	public decimal turnover { get; set; }
	[DisplayName("Количество")]
	[Category(cat2)]
	[ReadOnly(true)]
	[PropertyOrder(Order = 6)]
	public decimal sales { get; set; }

	public const string cat3 = "3. Последен отчет";

	[DisplayName("Номер")]
	[Category(cat3)]
	[ReadOnly(true)]
	[PropertyOrder(Order = 8)]
	public int rep_count { get; set; }
	[DisplayName("Дата")]
	[Category(cat3)]
	[ReadOnly(true)]
	[PropertyOrder(Order = 9)]
	public DateTime last_report { get; set; }

	public pg_item()
	{
		number = 1;
		name = "";
		barcode = "";
		tax_group= 'Б';
	}

	public override void read()
	{
		FP.ArticleInfo ar = fp.GetArticleInfo(number);
		string[] res1 = fp.SendCommandGetArray(new int[]{-1,1,13}, "k{0:00000};3", number);

		name = ar.Name;
		
		// A non-empty barcode is left-padded with zeros to 13 digits, so "12345" becomes
		// "0000000012345"; a blank one stays empty.
		string s = res1[2].Trim();
		if (s.Length>0)
			s = s.PadLeft(13, '0');
		barcode = s;
		price = ar.Price;
		tax_group = ar.TaxGroup;
		turnover = ar.Turnover;
		sales = ar.Sells;
		subgroup = ar.Subgroup;
		rep_count = ar.Counter;
		last_report = ar.LastZeroing;
	}

	public override void program()
	{
		FP.ArticleInfo ai = new FP.ArticleInfo(number, name, price, tax_group);
		ai.Subgroup = subgroup;
		fp.SetArticleInfo(ai);

		// An empty barcode is sent as 13 spaces; any other is zero-padded to 13, matching read.
		string s = barcode.Trim();
		if (s.Length==0)
			s = "".PadLeft(13,' ');
		else
			s = s.PadLeft(13, '0');

		try
		{
			fp.SendCommand(true,"K{0:00000};#@3+$;{1}", number, s);
		}
		catch (FPException ex)
		{
			// Error code 4 from the barcode command is ignored, so the article data already
			// written stands; any other code is raised again with the same code.
			if (ex.ErrorCode != 4)
				throw new FPException(ex.ErrorCode);
		}
	}

	public override void read_all(FormProgress parent, ArrayList res)
	{
		string s;
		for (int i=0; i<count; i++)
		{
			FP.ArticleInfo ar = fp.GetArticleInfo(i+1);

			// The stop flag is checked after the fetch, so one more article is read after a stop
			// request. The progress value is a percentage: item 5 of 10 gives 50.
			if (parent.f_break)
				break;
			parent.progressBar1.Value = (i+1)*100 / count; 
			Application.DoEvents();

			// The invariant culture writes the price with a dot, which program_all parses back
			// with the same culture. The barcode is written empty, and the last three fields as
			// fixed 1, 0 and 0.
			s = String.Format(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}", 
				i+1, ar.Name, "", ar.Price, 1, ar.TaxGroup, ar.Subgroup, 0, 0);
			
			res.Add(s);
		}
	}
	
	public override void program_all(FormProgress parent, string[] str)
	{
		int count2 = str.Length;
		// Ends at whichever is shorter, count or the number of lines. A malformed number in a line
		// throws and stops the whole loop.
		for (int i=0; i<count && i<count2; i++)
		{
			string[] sa = str[i].Split('\t');

			FP.ArticleInfo ai = new FP.ArticleInfo();
			ai.Number = int.Parse(sa[0]);
			ai.Name = sa[1];
			ai.Price = decimal.Parse(sa[3], CultureInfo.InvariantCulture);
			// A tax group that is not exactly one character becomes '0'.
			ai.TaxGroup = sa[5].Length == 1 ? sa[5][0] : '0';
			ai.Subgroup = int.Parse(sa[6]);
			fp.SetArticleInfo(ai);

			parent.progressBar1.Value = (i+1)*100 / count; 
			Application.DoEvents();
			if (parent.f_break)
				break;
		}
	}

	public override void grid_cols(ECRDataGrid grid)
	{
		// Each group of five gives column name, header, max input length, display format and a
		// value stored in the column's Tag. A length of 0 hides the column, so only name, price,
		// tax group and department are visible.
		string[] cols = new string [] { 
		"item_code",			"",		"0" ,"",		null,
		"item_name",			"Име",	"20","",		"",
		"item_barcode",			"Баркод","0","",		"",
		"item_price",			"Цена",	"11","N2",		"",
		"item_user_price",		"",		"0","",			"1",
		"item_tax_group",		"Дан.гр.",		"1","",	"" ,
		"item_dept",			"Департамент",		"2","N0", "",
		"item_in_stock",		"",		"0","",			"0",
		"item_count_mode",		"",		"0","",			"0",

		};

		// An offset of 1 numbers rows from 1 and enters the row cap test together with MaxRows.
		grid.Tag = 1;
		grid.MaxRows = NumberConverter.limit;
		for (int i=0; i<cols.Length; i+=5)
		{
			int max = 0;
			int.TryParse(cols[i+2], out max);
            int ndx = grid.Columns.Add(cols[i+0], cols[i+1]);
			grid.Columns[ndx].Tag = cols[i+4];
			if (max>0)
			{
				// Columns.Add with a name and header creates text box columns, so this cast holds.
				DataGridViewTextBoxColumn col = (DataGridViewTextBoxColumn)grid.Columns[ndx];
				col.MaxInputLength = max;
				if (cols[i+3].Length>0)
				{
					col.DefaultCellStyle.Format = cols[i+3];
					col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
				}
				else if (max==1)
					col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			}
			else
			{
				grid.Columns[ndx].Visible=false;
			}
		}

	}


	public override string title() { return "Програмиране на артикули"; }
}
}
