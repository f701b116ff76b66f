/*
 * Converts a double[] to and from one line of text. Text is split on ';' and spaces and each piece
 * is parsed with the invariant culture, so a comma is never taken as the decimal separator. An
 * array is written back joined by "; ".
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace App.Security
{
	/// <summary>
	/// Edits a list of lot multipliers as text: values separated by ';' or spaces, with a
	/// decimal point.
	/// </summary>
	public class MultiplierTypeConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string text = value as string;
			if (text == null)
				return base.ConvertFrom(context, culture, value);
			// "1.5; 2 3" gives {1.5, 2, 3}. Repeated separators leave no empty pieces, so an empty
			// text gives an empty array. A piece that is not a number makes double.Parse throw a
			// FormatException.
			return text.Split(new[] { ';', ' ' }, StringSplitOptions.RemoveEmptyEntries)
				.Select(item => double.Parse(item, CultureInfo.InvariantCulture)).ToArray();
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			double[] values = value as double[];
			// Any other destination type, or a value that is not a double[], goes to the base
			// converter.
			if (destinationType == typeof(string) && values != null)
				return string.Join("; ", values.Select(item => item.ToString(CultureInfo.InvariantCulture)));
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
