using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Dortavik.Library.DbEntity;

namespace Entities
{
    /// <summary>
    /// Represents an IN statement for index items
    /// </summary>
    public class LabeledIdList
    {
        public string Label;
        public IEnumerable<int> Ids;

        /// <summary>
        /// Constructor
        /// </summary>
        public LabeledIdList() { }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="list"></param>
        public LabeledIdList(IEnumerable<int> list) { this.Ids = list; }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="list"></param>
        /// <param name="columnname"></param>
        public LabeledIdList(IEnumerable<int> list, string columnname) { this.Ids = list; this.Label = columnname; }

        /// <summary>
        /// Return an IN statement with the items of the list.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            System.Text.StringBuilder sb = new StringBuilder();

            // Ids must be set, because a null Ids throws here. An empty sequence gives "Label IN
            // ()".
            foreach(int i in Ids)
            {
                // Commas go only between numbers, so Label "ID" with Ids {3, 7} gives "ID IN
                // (3,7)".
                if (sb.Length > 0) { sb.Append(","); }
                sb.Append(i.ToString());
            }

            return String.Format(@"{0} IN ({1})", this.Label, sb.ToString());
        }
    }

    /// <summary>
    /// Represents a DateTime and its version ID.
    /// </summary>
    public class TimedValue
    {
        private System.DateTime _Moment;
        private int _RecordVersion;
        /// <summary>
        /// This is false by default, so an instance from the parameterless constructor reports
        /// non-empty, with a default moment and version 0.
        /// </summary>
        private bool _IsEmpty;

        /// <summary>
        /// Constructor
        /// </summary>
        public TimedValue() { }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="moment"></param>
        /// <param name="recordversion"></param>
        public TimedValue(DateTime moment, int? recordversion)
        {
            this._Moment = moment;
            // A null version marks the value empty and leaves the version at 0.
            if (recordversion != null)
            {
                this._RecordVersion = recordversion.Value;
                this._IsEmpty = false;
            }
            else { this._IsEmpty = true; }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="moment"></param>
        /// <param name="recordversion"></param>
        public TimedValue(DateTime moment, int recordversion)
        {
            // A plain int argument resolves to this overload, which always marks the value
            // non-empty.
            this._Moment = moment;
            this._RecordVersion = recordversion;
            this._IsEmpty = false;
        }

        public DateTime GetTimestamp() { return _Moment; }
        /// <summary>
        /// Returns the record version given to the constructor.
        /// </summary>
        public int GetRecordVersion() { return _RecordVersion; }
        public bool IsEmpty() { return _IsEmpty; }
    }

    /// <summary>
    /// Represents a number and a text from database ID and Text respectively.
    /// </summary>
    public class IdNameItem
    {
        public int Id;
        public string Name;

        /// <summary>
        /// Constructor
        /// </summary>
        public IdNameItem() { }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="idColumnValue"></param>
        /// <param name="textcolumnvalue"></param>
        public IdNameItem(int idColumnValue, string textcolumnvalue)
        {
            this.Id = idColumnValue;
            this.Name = textcolumnvalue;
        }

        /// <summary>
        /// Returns only Name, so list displays show the text rather than the Id.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Holds a name-value pair
    /// </summary>
    public class WearableRecord : DataWearable
    {
        public object Payload;
        public int Revision;

        /// <summary>
        /// Constructor
        /// </summary>
        public WearableRecord() { }

        protected override void WearDataRow()
        {
            // The argument order fixes the mapping: index 0 fills Payload and index 1 fills
            // Revision.
            Payload = Get<object>(0);
            Revision = Get<int>(1);
        }
    }
}
