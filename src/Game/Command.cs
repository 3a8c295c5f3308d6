/*
 * Base for undoable edits: Invoke runs the edit once, Undo reverts it and Redo repeats it after an
 * undo.
 */
namespace DRADEVO.Game
{
    /// <summary>
    /// CommandManagerを介して実行される操作
    /// </summary>
    public abstract class Command
    {
        public abstract void Invoke();

        public abstract void Undo();

        public abstract void Redo();

        /// <summary>
        /// falseを返すコマンドは履歴に残らない
        /// </summary>
        public virtual bool Enables()
        {
            return true;
        }
    }
}
