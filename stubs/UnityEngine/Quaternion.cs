// Stand-in for Unity's UnityEngine.Quaternion: rotation math on System.Numerics, with Unity's Euler
// convention (Z, then X, then Y; angles in degrees).
using System;
using System.Globalization;
using N = System.Numerics;

namespace UnityEngine
{
    [Serializable]
    public struct Quaternion : IEquatable<Quaternion>
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

        private N.Quaternion ToNumerics() => new N.Quaternion(x, y, z, w);
        private static Quaternion From(N.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            var n = N.Vector3.Normalize(new N.Vector3(axis.x, axis.y, axis.z));
            return From(N.Quaternion.CreateFromAxisAngle(n, angle * Mathf.Deg2Rad));
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
        }

        public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

        public Vector3 eulerAngles
        {
            get
            {
                var q = normalized.ToNumerics();
                float qx = q.X, qy = q.Y, qz = q.Z, qw = q.W;
                // Rotation matrix R = Ry * Rx * Rz; m12 = -sin(x).
                float m12 = 2f * (qy * qz - qw * qx);
                float ex, ey, ez;
                if (Math.Abs(m12) < 0.99999f)
                {
                    ex = (float)Math.Asin(-m12);
                    ey = (float)Math.Atan2(2f * (qx * qz + qw * qy), 1f - 2f * (qx * qx + qy * qy));
                    ez = (float)Math.Atan2(2f * (qx * qy + qw * qz), 1f - 2f * (qx * qx + qz * qz));
                }
                else
                {
                    ex = m12 < 0f ? Mathf.PI / 2f : -Mathf.PI / 2f;
                    ey = (float)Math.Atan2(-2f * (qx * qz - qw * qy), 1f - 2f * (qy * qy + qz * qz));
                    ez = 0f;
                }
                return new Vector3(Wrap(ex * Mathf.Rad2Deg), Wrap(ey * Mathf.Rad2Deg), Wrap(ez * Mathf.Rad2Deg));
            }
            set => this = Euler(value);
        }

        private static float Wrap(float degrees)
        {
            float d = degrees % 360f;
            if (d < 0f) d += 360f;
            return d >= 360f ? 0f : d;
        }

        public Quaternion normalized => ToNumerics().Length() < 1e-6f ? identity : From(N.Quaternion.Normalize(ToNumerics()));

        public static Quaternion Inverse(Quaternion q) => From(N.Quaternion.Inverse(q.ToNumerics()));
        public static float Dot(Quaternion a, Quaternion b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;

        public static Quaternion LookRotation(Vector3 forward) => LookRotation(forward, Vector3.up);

        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            var f = forward.normalized;
            // A zero direction gives identity with no message; Unity also logs that the look
            // rotation viewing vector is zero.
            if (f == Vector3.zero) return identity;
            var r = Vector3.Cross(upwards, f).normalized;
            if (r == Vector3.zero)
            {
                // forward is parallel to up: any perpendicular right axis will do
                r = Vector3.Cross(Math.Abs(f.x) < 0.9f ? Vector3.right : Vector3.forward, f).normalized;
                r = Vector3.Cross(f, r).normalized;
            }
            var u = Vector3.Cross(f, r);
            // Rows are the images of the unit axes (System.Numerics uses row vectors).
            var m = new N.Matrix4x4(r.x, r.y, r.z, 0f, u.x, u.y, u.z, 0f, f.x, f.y, f.z, 0f, 0f, 0f, 0f, 1f);
            return From(N.Quaternion.Normalize(N.Quaternion.CreateFromRotationMatrix(m)));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => From(a.ToNumerics() * b.ToNumerics());

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            var v = N.Vector3.Transform(new N.Vector3(point.x, point.y, point.z), rotation.ToNumerics());
            return new Vector3(v.X, v.Y, v.Z);
        }

        public static bool operator ==(Quaternion a, Quaternion b) => Dot(a, b) > 0.999999f;
        public static bool operator !=(Quaternion a, Quaternion b) => !(a == b);

        public bool Equals(Quaternion other) => x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z) && w.Equals(other.w);
        public override bool Equals(object other) => other is Quaternion q && Equals(q);
        public override int GetHashCode() => HashCode.Combine(x, y, z, w);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F5}, {1:F5}, {2:F5}, {3:F5})", x, y, z, w);
    }
}
