// Stand-in: part of the small working replacement for the ObjectListView library (BrightIdeasSoftware),
// which NuGet does not serve. Written for DrasaVo from its callers; only the members they use.
using System;
using System.Linq;

namespace BrightIdeasSoftware
{
    /// <summary>
    /// Hides the rows whose model does not pass.
    /// </summary>
    public interface IModelFilter
    {
        bool Filter(object modelObject);
    }

    /// <summary>
    /// Passes the models for which any searchable column shown in the list contains one of the
    /// texts, ignoring case. An empty text matches every model.
    /// </summary>
    public class TextMatchFilter : IModelFilter
    {
        private readonly ObjectListView listView;

        private TextMatchFilter(ObjectListView listView, string[] texts)
        {
            this.listView = listView;
            Texts = texts.Select(t => t ?? "").ToArray();
        }

        internal string[] Texts { get; private set; }

        public static TextMatchFilter Contains(ObjectListView listView, params string[] texts)
        {
            return new TextMatchFilter(listView, texts);
        }

        public bool Filter(object modelObject)
        {
            foreach (OLVColumn column in listView.Columns.OfType<OLVColumn>().Where(c => c.Searchable))
            {
                string value = column.GetStringValue(modelObject);
                if (Texts.Any(t => value.IndexOf(t, StringComparison.CurrentCultureIgnoreCase) >= 0))
                    return true;
            }
            return false;
        }
    }
}
