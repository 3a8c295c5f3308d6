/*
 * Base for spawn descriptions; the factory builds one only when CanCreate returns true.
 */
namespace DRADEVO.Game.ObjectEditors
{
    /// <summary>
    /// 編集するオブジェクトを作る為の構造体
    /// </summary>
    [System.Serializable]
    public abstract class ObjectStruct
    {
        public abstract bool CanCreate();
    }
}
