/*
 * Shows and edits the rotation and scale of one selected EditableObject. Open binds the object and
 * redraws whenever it raises onChangedTransform. Each button builds a rotation or scale command
 * from the object's current value plus a fixed step and hands it to CommandManager.I instead of
 * writing the transform directly, then redraws the labels.
 */
using DRADEVO.Game.ObjectEditors;
using UnityEngine;
using UnityEngine.UI;

namespace DRADEVO.Game
{
    public class UIInspector : MonoBehaviour
    {
        [SerializeField]
        private Text m_ValueRotationX;

        [SerializeField]
        private Text m_ValueRotationY;

        [SerializeField]
        private Text m_ValueRotationZ;

        [SerializeField]
        private Text m_ValueScale;

        /// <summary>
        /// Set by Open and read by every button handler and by Draw, so Open must be called before
        /// any of them.
        /// </summary>
        private EditableObject m_Current;

        [SerializeField]
        private int m_RotationStep = 10;

        [SerializeField]
        private float m_ScaleStep = 0.5f;

        public void Open(EditableObject editableObject)
        {
            m_Current = editableObject;
            m_Current.onChangedTransform += Draw;
            Draw();
            gameObject.SetActive(true);
        }

        public void Close()
        {
            if (m_Current != null)
            {
                m_Current.onChangedTransform -= Draw;
            }

            gameObject.SetActive(false);
        }

        private void Rotate(Quaternion addRotation)
        {
            // Putting the step on the right of the multiplication applies it about the axes of the
            // returned current rotation, not about world axes.
            var command = CommandManager.I.Create<ChangeRotationCommand>()
                .SetParameter(m_Current.Id, m_Current.GetCurrentRotation() * addRotation);
            CommandManager.I.Handle(command);
        }

        public void OnRotateXPlus()
        {
            Rotate(Quaternion.Euler(m_RotationStep, 0, 0));
            Draw();
        }

        public void OnRotateXMinus()
        {
            Rotate(Quaternion.Euler(-m_RotationStep, 0, 0));
            Draw();
        }

        public void OnRotateYPlus()
        {
            Rotate(Quaternion.Euler(0, m_RotationStep, 0));
            Draw();
        }

        public void OnRotateYMinus()
        {
            Rotate(Quaternion.Euler(0, -m_RotationStep, 0));
            Draw();
        }

        public void OnRotateZPlus()
        {
            Rotate(Quaternion.Euler(0, 0, m_RotationStep));
            Draw();
        }

        public void OnRotateZMinus()
        {
            Rotate(Quaternion.Euler(0, 0, -m_RotationStep));
            Draw();
        }

        private void Scale(float addScale)
        {
            // Scale is one float: for example, a current scale of 1.0 and OnScaleMinus with the
            // default step of 0.5 requests 0.5.
            var command = CommandManager.I.Create<ChangeScaleCommand>()
                .SetParameter(m_Current.Id, m_Current.GetCurrentScale() + addScale);
            CommandManager.I.Handle(command);
        }

        public void OnScalePlus()
        {
            Scale(m_ScaleStep);
            Draw();
        }

        public void OnScaleMinus()
        {
            Scale(-m_ScaleStep);
            Draw();
        }

        /// <summary>
        /// Reads the live transform, so the rotation labels show the signed values from
        /// DrawRotation, and the scale label shows only the x component of localScale.
        /// </summary>
        private void Draw()
        {
            DrawRotation(m_ValueRotationX, m_Current.transform.localEulerAngles.x);
            DrawRotation(m_ValueRotationY, m_Current.transform.localEulerAngles.y);
            DrawRotation(m_ValueRotationZ, m_Current.transform.localEulerAngles.z);
            m_ValueScale.text = m_Current.transform.localScale.x.ToString();
        }

        private void DrawRotation(Text text, float raw)
        {
            var t = Mathf.RoundToInt(raw);
            // Turns Unity's 0..360 Euler angles into signed degrees. For example, 350.4 rounds to
            // 350 and prints -10; exactly 180 stays 180; 180.6 rounds to 181 and prints -179;
            // 359.6 rounds to 360 and prints 0.
            t = t > 180 ? t - 360 : t;

            text.text = t.ToString();
        }
    }
}
