/*
 * Answers queries on the prop master table: category lists and per-category lists go through
 * Rows(), while Find searches the full m_Rows list.
 */
using System.Collections.Generic;
using System.Linq;

namespace DRADEVO.Databases
{
    public class StuffModelTable : Table<StuffModelRow>
    {
        public StuffModelTable(List<StuffModelRow> rows = null) : base(rows)
        {
        }

        /// <summary>
        /// カテゴリ一覧（出てきた順、重複なし）
        /// </summary>
        public List<int> Categories()
        {
            // Distinct keeps first-occurrence order, so categories are in data order, not sorted.
            return Rows().Select(r => r.Category).Distinct().ToList();
        }

        public List<StuffModelRow> FindManyByCategory(int category)
        {
            // OrderBy is stable, so props with equal No keep their data order.
            return Rows().Where(r => r.Category == category).OrderBy(r => r.No).ToList();
        }

        /// <summary>
        /// 廃止済みも返す（セーブデータから復元するため）
        /// </summary>
        public StuffModelRow Find(int id)
        {
            return m_Rows.Find(r => r.Id == id);
        }
    }
}
