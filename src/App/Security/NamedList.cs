/*
 * Keeps a name with its own copy of some strings and renders them on one line; Caption and Footer
 * are plain slots that the constructor sets to null and ToString ignores.
 */
using System.Collections.Generic;
using System.Linq;
using Text;

namespace App.Security
{
    public sealed class NamedList
    {
        public readonly string Name;

        public readonly List<string> Items;

        private string caption;

        private string footer;

        public NamedList(string name, IEnumerable<string> items)
        {
            this.Name = name;
            this.Items = new List<string>(items);
            this.Footer = null;
            this.Caption = null;
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value; }
        }

        public string Footer
        {
            get { return footer; }
            set { footer = value; }
        }

        public override string ToString()
        {
            string text;

            // Begins with Name plus a prefix string, adds each item followed by a separator, then
            // strips every trailing comma and space, including any that end the last item, or that
            // end Name and the prefix when Items is empty.
            text =
                Items.Aggregate(
                    Name + StringTable.GetString67(),
                    (string current, string item) => current + item + StringTable.GetString69()).TrimEnd(',', ' ');

            return text + StringTable.GetString68();
        }
    }
}
