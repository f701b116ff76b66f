using System;
using System.Globalization;

namespace Dortavik.Library.DbEntity
{
    /// <summary>
    /// Base of records filled from one database row: Wear keeps the row's values and calls
    /// WearDataRow, where the subclass reads its columns by index. The row is private, so it never
    /// reaches XML.
    /// </summary>
    public abstract class DataWearable
    {
        private object[] m_row;

        protected DataWearable()
        {
        }

        public void Wear(object[] row)
        {
            m_row = row;
            WearDataRow();
        }

        protected virtual void WearDataRow()
        {
        }

        protected int RowLength { get { return m_row.Length; } }

        /// <summary>
        /// Null and DBNull give the default value; other values are converted, e.g. a long column
        /// to int.
        /// </summary>
        protected T Get<T>(int index)
        {
            object value = m_row[index];
            if (value == null || value is DBNull)
                return default(T);
            if (value is T)
                return (T)value;
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }

        protected Guid GetGuid(int index) { return Get<Guid>(index); }
        protected string GetString(int index) { return Get<string>(index); }
        protected int GetInt(int index) { return Get<int>(index); }
        protected DateTime GetDateTime(int index) { return Get<DateTime>(index); }
        protected bool GetBool(int index) { return Get<bool>(index); }
    }
}
