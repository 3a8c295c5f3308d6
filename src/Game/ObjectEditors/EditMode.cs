/*
 * Edit modes for the selected object: none, move, rotate or scale.
 */
namespace DRADEVO.Game.ObjectEditors
{
    /// <summary>
    /// 選択中のオブジェクトの編集モード
    /// </summary>
    public enum EditMode
    {
        None,
        Translate,
        Rotate,
        Scale,
    }
}
