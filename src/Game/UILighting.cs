/*
 * Turns the lighting left or right by m_TurnAngle (30 by default) on each button press, through
 * the ILighting passed to Setup, which must be called before either handler runs.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DRADEVO.Game
{
    public class UILighting : MonoBehaviour
    {
        [SerializeField]
        private Button m_LeftButton;

        [SerializeField]
        private Button m_RightButton;

        private ILighting m_Lighting;

        [SerializeField]
        private int m_TurnAngle = 30;

        public void Setup(ILighting lighting)
        {
            m_Lighting = lighting;
        }

        public void OnLeft()
        {
            m_Lighting.TurnLeft(m_TurnAngle);
        }

        public void OnRight()
        {
            m_Lighting.TurnRight(m_TurnAngle);
        }
    }
}
