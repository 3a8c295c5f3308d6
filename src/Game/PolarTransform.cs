/*
 * Places its object on a sphere around a center, from a radius and two angles in degrees, and
 * turns it to face the center. Apply runs in every LateUpdate as well as whenever polar or Center
 * is set. Because of that, edits made in place to the returned Polar take effect by the next frame
 * even without calling Apply.
 */
using UnityEngine;

namespace DRADEVO.Game
{
    /// <summary>
    /// 中心点のまわりの球面上に置き、中心を向かせる
    /// </summary>
    public class PolarTransform : MonoBehaviour
    {
        [SerializeField]
        private Polar m_Polar = new Polar(5f, 60f, 0f);

        [SerializeField]
        private Vector3 m_Center;

        public Polar polar
        {
            get { return m_Polar; }
            set
            {
                // A null assignment is ignored, keeping the current coordinates.
                if (value == null)
                {
                    return;
                }
                // セーブデータと同じインスタンスを共有しないように複製する
                m_Polar = new Polar(value.radius, value.theta, value.phi);
                Apply();
            }
        }

        public Vector3 Center
        {
            get { return m_Center; }
            set
            {
                m_Center = value;
                Apply();
            }
        }

        private void Start()
        {
            Apply();
        }

        private void LateUpdate()
        {
            Apply();
        }

        public void Apply()
        {
            float theta = m_Polar.theta * Mathf.Deg2Rad;
            float phi = m_Polar.phi * Mathf.Deg2Rad;
            // Theta 0 gives (0,1,0), straight above; theta 90 with phi 0 gives (0,0,-1), in front
            // of the center along negative z.
            Vector3 direction = new Vector3(Mathf.Sin(theta) * Mathf.Sin(phi), Mathf.Cos(theta), -Mathf.Sin(theta) * Mathf.Cos(phi));
            transform.position = m_Center + direction * m_Polar.radius;
            // LookAt uses world up, so the object keeps no roll.
            transform.LookAt(m_Center);
        }
    }
}
