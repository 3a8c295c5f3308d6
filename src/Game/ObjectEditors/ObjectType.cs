/*
 * Kinds of placeable object: character, prop or effect.
 */
namespace DRADEVO.Game.ObjectEditors
{
    /// <summary>
    /// 配置するオブジェクトの種類
    /// </summary>
    public enum ObjectType
    {
        Human,
        Stuff,
        Effect,
    }
}
