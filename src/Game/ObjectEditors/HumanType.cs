/*
 * Character kinds; the values must match HumanRow ids, because icons are looked up by cast.
 */
namespace DRADEVO.Game.ObjectEditors
{
    /// <summary>
    /// キャラクターの種類 (値はHumanRowのId)
    /// </summary>
    public enum HumanType
    {
        None = 0,
        Human001 = 1,
        Human002 = 2,
        Human003 = 3,
    }
}
