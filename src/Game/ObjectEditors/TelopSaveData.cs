/*
 * Saved caption texts; both fields start as the same placeholder string, and Clear restores it.
 */
namespace DRADEVO.Game.ObjectEditors
{
    /// <summary>
    /// テロップのセーブデータ
    /// </summary>
    [System.Serializable]
    public class TelopSaveData
    {
        public string telop = "タップで編集";
        public string caption = "タップで編集";

        public void Clear()
        {
            telop = "タップで編集";
            caption = "タップで編集";
        }
    }
}
