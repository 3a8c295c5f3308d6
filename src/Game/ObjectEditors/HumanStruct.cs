/*
 * Immutable description of a character to spawn, holding its HumanType and starting animation id;
 * the factory refuses to build it while the type is None.
 */
using UnityEngine;

namespace DRADEVO.Game.ObjectEditors
{
    /// <summary>
    /// 人を作るのに使う構造体
    /// </summary>
    [System.Serializable]
    public class HumanStruct : ObjectStruct
    {
        [SerializeField] private HumanType m_Type;
        [SerializeField] private int m_AnimationId;

        /// <summary>
        /// Both parameters have defaults, so a parameterless instance describes nothing buildable.
        /// </summary>
        public HumanStruct(HumanType type = HumanType.None, int animationId = 0)
        {
            m_Type = type;
            m_AnimationId = animationId;
        }

        public HumanType Type
        {
            get { return m_Type; }
        }

        public int AnimationId
        {
            get { return m_AnimationId; }
        }

        public override bool CanCreate()
        {
            return m_Type != HumanType.None;
        }
    }
}
