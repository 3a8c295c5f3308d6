/*
 * Implements ILighting on a singleton by rotating its transform about the world vertical axis,
 * with left using a negative angle.
 */
using UnityEngine;

namespace DRADEVO.Game
{
    /// <summary>
    /// ライトを鉛直軸まわりに回す
    /// </summary>
    public class Lighting : Singleton<Lighting>, ILighting
    {
        public void TurnLeft(int angle)
        {
            Turn(-angle);
        }

        public void TurnRight(int angle)
        {
            Turn(angle);
        }

        private void Turn(float angle)
        {
            // Multiplying on the left applies the turn in world space, so it stays about world up
            // even when the light is tilted.
            transform.rotation = Quaternion.Euler(0f, angle, 0f) * transform.rotation;
        }
    }
}
