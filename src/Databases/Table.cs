/*
 * In-memory table of rows that hides abolished rows from reads; Add appends without checks and
 * Truncate empties the list in place.
 */
using System.Collections.Generic;

namespace DRADEVO.Databases
{
    public class Table<T> : Table where T : Row
    {
        protected List<T> m_Rows;

        public Table(List<T> rows = null)
        {
            m_Rows = rows ?? new List<T>();
        }

        /// <summary>
        /// FindAll builds a new list on each call, so changing the result does not touch the table.
        /// </summary>
        public List<T> Rows()
        {
            return m_Rows.FindAll(r => !r.abolition);
        }

        public void Add(T row)
        {
            m_Rows.Add(row);
        }

        public void Add(IEnumerable<T> rows)
        {
            foreach (var row in rows)
            {
                Add(row);
            }
        }

        public Table<T> Truncate()
        {
            m_Rows ??= new List<T>();
            m_Rows.Clear();
            return this;
        }
    }
}
