using System;

namespace DRADEVO.Databases
{
    /// <summary>
    /// マスタテーブル(Table&lt;T&gt;)とユーザーテーブル(UpdatableTable)の共通の基底
    /// </summary>
    [Serializable]
    public abstract class Table
    {
    }
}
