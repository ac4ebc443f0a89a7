/*
 * Supplies property-grid drop-down lists for string properties: one numbered list built on demand
 * from 1 up to a shared limit, and three fixed lists of coded choices built once. Each list only
 * suggests values, because free text stays allowed. The attribute class carries an Order that
 * PropOrderConverter reads to arrange properties.
 */
using System;
using System.ComponentModel;

namespace FPUser
{
public class NumberConverter : StringConverter
{
	/// <summary>
	/// Static and shared by every instance; pg_item.grid_cols also uses it as the article grid's
	/// row cap, so changing it affects both the drop-down and how many rows the grid accepts.
	/// </summary>
	public static int limit = 10;
	public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
	{
		return true;
	}

	public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
	{
		return false; // allows to enter a value which is not in the list
	}

	public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
	{
		string[] values ;
		// Rebuilt on every call, so a new limit shows at once: limit 3 gives "1", "2", "3", and 0
		// gives an empty list.
		values = new string[limit];
		for (int i=0; i<values.Length; i++)
		{
			values[i] = string.Format("{0}",i+1);
		}

		return new StandardValuesCollection(values);
	}
}


public class UserPriceConverter : StringConverter
{
	public static string[] Values = new string[] { "0 - Забранена" ,"1 - Разрешена", "2 - Ограничена" };
	
	/// <summary>
	/// Built once, when the type is first used, from Values.
	/// </summary>
	private static StandardValuesCollection list_values = new StandardValuesCollection(Values);

	public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }
	public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return false;}
	public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) { return list_values;}
}


public class QtyModeConverter : StringConverter
{
	public static string[] Values = new string[] { "0 - Не се следи" ,"1 - Забранено отрицателно", "2 - Разрешено отрицателно" };
	
	private static StandardValuesCollection list_values = new StandardValuesCollection(Values);

	public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }
	public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return false;}
	public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) { return list_values;}
}


public class UIC_Converter : StringConverter
{
	public static string[] Values = new string[] { "0 - БУЛСТАТ" , "1 - ЕГН" , "2 - ЛНЧ", "3 - Служебен номер на НАП" };

	private static StandardValuesCollection list_values = new StandardValuesCollection(Values);

	public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }
	public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return false;}
	public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) { return list_values;}
}



class PropertyOrderAttribute : Attribute
{
	public int Order
	{
		get;set;
	}
}



}
