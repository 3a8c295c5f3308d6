/*
 * Immutable description of a prop to spawn, identified by a model id.
 */
using UnityEngine;

namespace DRADEVO.Game.ObjectEditors
{
    /// <summary>
    /// 小物を作る為の構造体
    /// </summary>
    [System.Serializable]
    public class StuffStruct : ObjectStruct
    {
        [SerializeField] private int m_Id = 0;

        public StuffStruct(int id = 0)
        {
            m_Id = id;
        }

        public int Id
        {
            get { return m_Id; }
        }
        
        public override bool CanCreate()
        {
            // Only positive ids are buildable, so the default id 0 yields nothing.
            return m_Id > 0;
        }
    }
}
