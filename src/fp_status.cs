/*
 * Holds device identification strings shown in one property-grid category, placed in order 1 to 4
 * by PropOrderConverter.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

namespace FPUser
{
[TypeConverter(typeof(PropOrderConverter))]
public class fp_status
{
	public const string cat="Информация за устройството";
	/// <summary>
	/// Every ReadOnly attribute below takes this constant, so all four fields stay editable while
	/// it is false.
	/// </summary>
	public const bool ro=false;

	[DisplayName("Индивидуален № на ФУ")]
	[Category(cat)]
	[ReadOnly(ro)]
	[PropertyOrder(Order = 1)]
	public string serial { get; set; }

	[DisplayName("Индивидуален № на ФП")]
	[Category(cat)]
	[ReadOnly(ro)]
	[PropertyOrder(Order = 2)]
	public string fiscal { get; set; }

	[DisplayName("ЕИК")]
	[Category(cat)]
	[ReadOnly(ro)]
	[PropertyOrder(Order = 3)]
	public string eik { get; set; }

	[DisplayName("Версия")]
	[Category(cat)]
	[ReadOnly(ro)]
	[PropertyOrder(Order = 4)]
	public string version { get; set; }

	
	/// <summary>
	/// Starting with empty strings keeps the grid from showing null values.
	/// </summary>
	public fp_status()
	{
		serial = "";
		fiscal = "";
		eik = "";
		version = "";
	}
}
}
