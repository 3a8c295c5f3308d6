/*
 * Base for every table row; carries only the abolished flag.
 */
using System;

namespace DRADEVO.Databases
{
    [Serializable]
    public class Row
    {
        /// <summary>
        /// 廃止されたレコード（Rows()には出てこない）
        /// </summary>
        public bool abolition;
    }
}
