/*
 * Master table of characters; adds nothing to the base table.
 */
using System.Collections.Generic;

namespace DRADEVO.Databases
{
    public class HumanTable : Table<HumanRow>
    {
        public HumanTable(List<HumanRow> rows = null) : base(rows)
        {
        }
    }
}
