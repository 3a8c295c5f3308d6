using System;

namespace DRADEVO.Game
{
    /// <summary>
    /// 極座標 (角度は度)
    /// </summary>
    [Serializable]
    public class Polar
    {
        public float radius;

        /// <summary>
        /// 真上からの角度 (0で真上、90で水平)
        /// </summary>
        public float theta;

        /// <summary>
        /// 鉛直軸まわりの角度 (0で正面)
        /// </summary>
        public float phi;

        public Polar()
        {
        }

        public Polar(float radius, float theta, float phi)
        {
            this.radius = radius;
            this.theta = theta;
            this.phi = phi;
        }
    }
}
