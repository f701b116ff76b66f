using System;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using DrasaVo.Core.Languages;
using Text;

namespace App.Security
{
	/// <summary>
	/// Converts a list of entries to a readable string
	/// </summary>
	public class ListTypeConverter : StringConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				return
					true;
			}
			else
			{
				return
					false;
			}
		}

		/// <summary>
		/// Values that are not IndicatorItem sequences become null and so render as the empty value.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
		{
			return
				ListTypeConverter.ToText(
					value as IEnumerable<IndicatorItem>,
					false);
		}

		/// <summary>
		/// Display only: the text form cannot be parsed back into a list.
		/// </summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
		{
			return false;
		}

		/// <summary>
		/// Null input, or input that builds no text, yields LangHelper.EmptyValue rather than an
		/// empty string.
		/// </summary>
		public static string ToText(IEnumerable<IndicatorItem> entries, bool multiline = false)
		{
			// (1) some checks
			if (entries != null)
			{
				// (1/3) prepare variable
				StringBuilder builder = new StringBuilder();

				// (2/3) multi lines
				if (multiline)
				{
					foreach (IndicatorItem entry in entries)
					{
						builder.AppendLine(
							entry.ToString());
					}
				}
				// (3/3) single line
				else
				{
					foreach (IndicatorItem entry in entries)
					{
						// The separator goes only between entries, never before the first.
						if (builder.Length > 0)
						{
							builder.Append(StringTable.GetString66());
						}

						builder.Append(
							entry.ToString());
					}
				}

				// (3/3) Is it empty?
				if (builder.Length == 0)
				{
					return
						LangHelper.EmptyValue;
				}
				else
				{
					return
						builder.ToString();
				}
			}
			else
			{
				return
					LangHelper.EmptyValue;
			}
		}
	}
}
