/*
 * Keeps an object's on-screen size steady by scaling it each frame in proportion to its depth
 * along the main camera's view direction.
 */
using UnityEngine;

namespace DRADEVO.Game.ObjectEditors
{
    /// <summary>
    /// カメラからの視線上の距離に応じて見た目の大きさを一定に保つ
    /// </summary>
    public class ConstantlyScale : MonoBehaviour
    {
        [SerializeField] private Vector3 m_BaseScale;

        private bool m_Set = false;

        private void Start()
        {
            if (!m_Set)
            {
                // Unless SetBaseScale ran first, the base is the starting scale divided by the
                // starting depth: scale 1 at depth 10 gives 0.1, so at depth 20 the object is
                // drawn at scale 2.
                m_BaseScale = transform.localScale / GetDistance();
            }
        }

        private void Update()
        {
            transform.localScale = m_BaseScale * GetDistance();
        }

        public void SetBaseScale(Vector3 baseScale)
        {
            m_Set = true;
            m_BaseScale = baseScale;
        }

        private float GetDistance()
        {
            Vector3 thisPositon = transform.position - Camera.main.transform.position;
            // Projects the offset onto the camera's forward axis, so sideways offset does not
            // change the depth.
            thisPositon = Camera.main.transform.forward * Vector3.Dot(Camera.main.transform.forward, thisPositon);
            return thisPositon.magnitude;
        }
    }
}
