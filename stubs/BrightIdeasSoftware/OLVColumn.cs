// Stand-in: part of the small working replacement for the ObjectListView library (BrightIdeasSoftware),
// which NuGet does not serve. Written for DrasaVo from its callers; only the members they use.
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>
    /// A column of an ObjectListView. A cell's value comes from AspectGetter, or else from the
    /// row object's property or field named by AspectName (a dotted name follows a path); its text
    /// from AspectToStringConverter, or else AspectToStringFormat ("{0:d}"), or else ToString().
    /// </summary>
    public class OLVColumn : ColumnHeader
    {
        public OLVColumn()
        {
        }

        public OLVColumn(string title, string aspectName)
        {
            Text = title;
            AspectName = aspectName;
        }

        public string AspectName { get; set; }
        public Func<object, object> AspectGetter { get; set; }
        public Func<object, string> AspectToStringConverter { get; set; }
        public string AspectToStringFormat { get; set; }
        public bool IsVisible { get; set; } = true;
        public bool FillsFreeSpace { get; set; }
        public int MinimumWidth { get; set; }
        public bool WordWrap { get; set; }
        public StringAlignment CellVerticalAlignment { get; set; } = StringAlignment.Center;
        /// <summary>TextMatchFilter looks only in searchable columns.</summary>
        public bool Searchable { get; set; } = true;
        /// <summary>Kept for the designer; this replacement has no cell editing.</summary>
        public bool IsEditable { get; set; } = true;
        /// <summary>Draws this column's cells; null leaves them to the list's DefaultRenderer.</summary>
        public AbstractRenderer Renderer { get; set; }

        public string GetStringValue(object rowObject)
        {
            object value = AspectGetter != null ? AspectGetter(rowObject) : GetAspect(rowObject, AspectName);
            if (AspectToStringConverter != null)
                return AspectToStringConverter(value) ?? "";
            if (value == null)
                return "";
            return string.IsNullOrEmpty(AspectToStringFormat) ? value.ToString() : string.Format(AspectToStringFormat, value);
        }

        /// <summary>The value at the dotted path of public properties or fields; null if a step is missing.</summary>
        internal static object GetAspect(object value, string aspectName)
        {
            if (string.IsNullOrEmpty(aspectName))
                return null;
            foreach (string name in aspectName.Split('.'))
            {
                if (value == null)
                    return null;
                MemberInfo member = null;
                for (Type type = value.GetType(); type != null && member == null; type = type.BaseType)
                    member = (MemberInfo)type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                        ?? type.GetField(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                var property = member as PropertyInfo;
                var field = member as FieldInfo;
                value = property != null ? property.GetValue(value, null) : field != null ? field.GetValue(value) : null;
            }
            return value;
        }
    }
}
