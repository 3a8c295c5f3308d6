/*
 * Wraps a spawned character model: Awake attaches a HumanAnimator to the same object, Play and
 * Sample forward to it while remembering the requested animation id, and Delete destroys the whole
 * object.
 */
using UnityEngine;

namespace DRADEVO.Game.ObjectEditors
{
    /// <summary>
    /// 人を作る
    /// </summary>
    public class Human : MonoBehaviour
    {
        private HumanAnimator m_HumanAnimator;
        private int m_AnimationId;

        private void Awake()
        {
            m_HumanAnimator = gameObject.AddComponent<HumanAnimator>();
        }

        public void Play(int animationId)
        {
            // The id is recorded before forwarding, so GetAnimationId reports the id last
            // requested by either Play or Sample.
            m_AnimationId = animationId;
            m_HumanAnimator.Play(animationId);
        }

        public void Sample(int animationId, float normalizedTime = 0f)
        {
            m_AnimationId = animationId;
            m_HumanAnimator.Sample(animationId, normalizedTime);
        }

        public int GetAnimationId()
        {
            return m_AnimationId;
        }

        public void Delete()
        {
            Destroy(gameObject);
        }
    }
}
