// Stand-in for UnityEngine.Quaternion: unit quaternion rotations with Unity's conventions. Left-handed space; Euler angles
// in degrees applied Z, then X, then Y (Euler(x, y, z) = Y * X * Z); eulerAngles read back in [0, 360).
using System;

namespace UnityEngine
{
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        /// <summary>
        /// Private here, where Unity's four-float constructor is public; this one takes doubles and
        /// rounds each to float.
        /// </summary>
        private Quaternion(double x, double y, double z, double w)
        {
            this.x = (float)x;
            this.y = (float)y;
            this.z = (float)z;
            this.w = (float)w;
        }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        public Vector3 eulerAngles { get { return ToEulerDegrees(this); } }

        public static Quaternion Euler(Vector3 euler)
        {
            return Euler(euler.x, euler.y, euler.z);
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            const double halfDeg = Math.PI / 360.0;
            double hx = x * halfDeg, hy = y * halfDeg, hz = z * halfDeg;
            double sx = Math.Sin(hx), cx = Math.Cos(hx);
            double sy = Math.Sin(hy), cy = Math.Cos(hy);
            double sz = Math.Sin(hz), cz = Math.Cos(hz);

            // qY * qX
            double yxX = cy * sx;
            double yxY = sy * cx;
            double yxZ = -sy * sx;
            double yxW = cy * cx;

            // (qY * qX) * qZ, with qZ = (0, 0, sz, cz)
            return new Quaternion(yxX * cz + yxY * sz, yxY * cz - yxX * sz, yxW * sz + yxZ * cz, yxW * cz - yxZ * sz);
        }

        private static Vector3 ToEulerDegrees(Quaternion q)
        {
            double x = q.x, y = q.y, z = q.z, w = q.w;
            double n = x * x + y * y + z * z + w * w;
            if (n < 1e-20) return Vector3.zero;
            double inv = 1.0 / Math.Sqrt(n);
            x *= inv; y *= inv; z *= inv; w *= inv;

            // Rotation matrix elements of R = Ry * Rx * Rz.
            double m00 = 1.0 - 2.0 * (y * y + z * z);
            double m01 = 2.0 * (x * y - w * z);
            double m02 = 2.0 * (x * z + w * y);
            double m12 = 2.0 * (y * z - w * x);
            double m20 = 2.0 * (x * z - w * y);
            double m21 = 2.0 * (y * z + w * x);
            double m22 = 1.0 - 2.0 * (x * x + y * y);

            double sinX = -m12;
            double cosX = Math.Sqrt(m02 * m02 + m22 * m22);
            double ex = Math.Atan2(sinX, cosX);
            double ey, ez;
            if (cosX > 1e-6)
            {
                ey = Math.Atan2(m02, m22);
                // Z from Ry^-1 * R = Rx * Rz, whose first row is (cos z, -sin z, 0): stays exact near gimbal lock.
                double cy = Math.Cos(ey), sy = Math.Sin(ey);
                ez = Math.Atan2(sy * m21 - cy * m01, cy * m00 - sy * m20);
            }
            else
            {
                // Gimbal lock: Y and Z turn about the same axis; put it all in Y.
                ey = Math.Atan2(-m20, m00);
                ez = 0.0;
            }

            const double toDeg = 180.0 / Math.PI;
            return new Vector3(WrapDegrees(ex * toDeg), WrapDegrees(ey * toDeg), WrapDegrees(ez * toDeg));
        }

        // Into [0, 360); rounding noise a hair under 360 (or a negative zero) reads back as 0.
        private static float WrapDegrees(double angle)
        {
            angle %= 360.0;
            if (angle < 0.0) angle += 360.0;
            if (angle >= 360.0 - 1e-4) angle = 0.0;
            float f = (float)(angle + 0.0);
            return f >= 360f ? 0f : f;
        }

        // Forward (Z) along forward, up (Y) in the plane of forward and world up: a pitch then a yaw, no roll.
        public static Quaternion LookRotation(Vector3 forward)
        {
            const double toDeg = 180.0 / Math.PI;
            // A zero forward comes out as identity here with no log, where Unity logs that the
            // look rotation viewing vector is zero.
            double horizontal = Math.Sqrt((double)forward.x * forward.x + (double)forward.z * forward.z);
            return Euler((float)(Math.Atan2(-forward.y, horizontal) * toDeg), (float)(Math.Atan2(forward.x, forward.z) * toDeg), 0f);
        }

        public static Quaternion Inverse(Quaternion rotation)
        {
            float n = rotation.x * rotation.x + rotation.y * rotation.y + rotation.z * rotation.z + rotation.w * rotation.w;
            if (n <= 0f) return new Quaternion(0, 0, 0, 0);
            return new Quaternion(-rotation.x / n, -rotation.y / n, -rotation.z / n, rotation.w / n);
        }

        // Spherical interpolation along the shorter arc, t clamped to [0, 1].
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp01(t);
            double ax = a.x, ay = a.y, az = a.z, aw = a.w;
            double bx = b.x, by = b.y, bz = b.z, bw = b.w;
            double an = Math.Sqrt(ax * ax + ay * ay + az * az + aw * aw);
            double bn = Math.Sqrt(bx * bx + by * by + bz * bz + bw * bw);
            if (an < 1e-12) return b;
            if (bn < 1e-12) return a;
            ax /= an; ay /= an; az /= an; aw /= an;
            bx /= bn; by /= bn; bz /= bn; bw /= bn;

            double dot = ax * bx + ay * by + az * bz + aw * bw;
            if (dot < 0.0)
            {
                bx = -bx; by = -by; bz = -bz; bw = -bw;
                dot = -dot;
            }

            double s0, s1;
            if (dot > 0.9999)
            {
                s0 = 1.0 - t;
                s1 = t;
            }
            else
            {
                double theta0 = Math.Acos(Math.Min(dot, 1.0));
                double sin0 = Math.Sin(theta0);
                s0 = Math.Sin((1.0 - t) * theta0) / sin0;
                s1 = Math.Sin(t * theta0) / sin0;
            }
            return Normalized(s0 * ax + s1 * bx, s0 * ay + s1 * by, s0 * az + s1 * bz, s0 * aw + s1 * bw);
        }

        // Linear interpolation along the shorter arc, normalised afterwards; t clamped to [0, 1].
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp01(t);
            double sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0f ? -1.0 : 1.0;
            return Normalized(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t, a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
        }

        private static Quaternion Normalized(double x, double y, double z, double w)
        {
            double n = Math.Sqrt(x * x + y * y + z * z + w * w);
            return n < 1e-12 ? identity : new Quaternion(x / n, y / n, z / n, w / n);
        }

        public static Quaternion operator *(Quaternion lhs, Quaternion rhs)
        {
            return new Quaternion(
                lhs.w * rhs.x + lhs.x * rhs.w + lhs.y * rhs.z - lhs.z * rhs.y,
                lhs.w * rhs.y + lhs.y * rhs.w + lhs.z * rhs.x - lhs.x * rhs.z,
                lhs.w * rhs.z + lhs.z * rhs.w + lhs.x * rhs.y - lhs.y * rhs.x,
                lhs.w * rhs.w - lhs.x * rhs.x - lhs.y * rhs.y - lhs.z * rhs.z);
        }

        // Rotates the point by the rotation.
        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            float x = rotation.x * 2f;
            float y = rotation.y * 2f;
            float z = rotation.z * 2f;
            float xx = rotation.x * x;
            float yy = rotation.y * y;
            float zz = rotation.z * z;
            float xy = rotation.x * y;
            float xz = rotation.x * z;
            float yz = rotation.y * z;
            float wx = rotation.w * x;
            float wy = rotation.w * y;
            float wz = rotation.w * z;

            return new Vector3(
                (1f - (yy + zz)) * point.x + (xy - wz) * point.y + (xz + wy) * point.z,
                (xy + wz) * point.x + (1f - (xx + zz)) * point.y + (yz - wx) * point.z,
                (xz - wy) * point.x + (yz + wx) * point.y + (1f - (xx + yy)) * point.z);
        }
    }
}
