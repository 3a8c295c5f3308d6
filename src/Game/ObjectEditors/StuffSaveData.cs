/*
 * Saved prop holding its model id; CreateStruct turns it into a spawn description without the
 * transform.
 */
namespace DRADEVO.Game.ObjectEditors
{
    /// <summary>
    /// 小物セーブ用データ
    /// </summary>
    [System.Serializable]
    public class StuffSaveData : ObjectSaveData
    {
        public int modelId;

        public StuffStruct CreateStruct()
        {
            return new StuffStruct(modelId);
        }

    }
}
