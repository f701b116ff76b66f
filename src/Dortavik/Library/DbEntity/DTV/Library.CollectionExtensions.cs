/*
 * Extension methods for item lists: each InsertEmpty overload puts a placeholder built from the
 * given text at index 0 and returns the same list so calls can chain, and ToIdNameObjList copies
 * named items into a new IdNameItem list.
 */
using System.Collections.Generic;
using Entities;

namespace Dortavik.Library.DbEntity.DTV
{
    public static class DtvExtensions
    {
        public static List<INamedItem> InsertEmpty(this List<INamedItem> list, string text = "")
        {
            list.Insert(0, new NamedItem(text, 0));
            return list;
        }

        public static List<IGuidItem> InsertEmpty(this List<IGuidItem> list, string text = "")
        {
            list.Insert(0, new GuidItem(text, null));
            return list;
        }

        public static List<ILabelItem> InsertEmpty(this List<ILabelItem> list, string text = "")
        {
            list.Insert(0, new LabelItem(text, default(decimal)));
            return list;
        }

        public static List<IdNameItem> ToIdNameObjList(this List<INamedItem> list)
        {
            List<IdNameItem> list2 = new List<IdNameItem>();

            // Keeps source order, so a placeholder inserted earlier stays first.
            foreach (INamedItem item in list)
            {
                list2.Add(new IdNameItem(item.ID, item.TEXT));
            }

            return list2;
        }
    }
}
