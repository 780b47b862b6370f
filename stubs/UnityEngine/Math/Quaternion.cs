// Stand-in for UnityEngine.Quaternion: unit quaternion rotations with Unity's conventions. Left-handed space; Euler angles
// in degrees applied Z, then X, then Y (Euler(x, y, z) = Y * X * Z); eulerAngles read back in [0, 360).
using System;
using System.Globalization;
using Newtonsoft.Json;

namespace UnityEngine
{
    [JsonConverter(typeof(MathJsonConverter))]
    public struct Quaternion : IEquatable<Quaternion>
    {
        public const float kEpsilon = 0.000001f;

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

        public float this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0: return x;
                    case 1: return y;
                    case 2: return z;
                    case 3: return w;
                    default: throw new IndexOutOfRangeException("Invalid Quaternion index!");
                }
            }
            set
            {
                switch (index)
                {
                    case 0: x = value; break;
                    case 1: y = value; break;
                    case 2: z = value; break;
                    case 3: w = value; break;
                    default: throw new IndexOutOfRangeException("Invalid Quaternion index!");
                }
            }
        }

        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        public void Set(float newX, float newY, float newZ, float newW)
        {
            x = newX;
            y = newY;
            z = newZ;
            w = newW;
        }

        public Vector3 eulerAngles
        {
            get { return ToEulerDegrees(this); }
            set { this = Euler(value); }
        }

        public Quaternion normalized { get { return Normalize(this); } }

        public void Normalize()
        {
            this = Normalize(this);
        }

        public static Quaternion Normalize(Quaternion q)
        {
            double mag = Math.Sqrt((double)q.x * q.x + (double)q.y * q.y + (double)q.z * q.z + (double)q.w * q.w);
            if (mag < Mathf.Epsilon) return identity;
            return new Quaternion((float)(q.x / mag), (float)(q.y / mag), (float)(q.z / mag), (float)(q.w / mag));
        }

        public static float Dot(Quaternion a, Quaternion b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
        }

        private static bool IsEqualUsingDot(float dot)
        {
            return dot > 1f - kEpsilon;
        }

        // Angle in degrees between two rotations.
        public static float Angle(Quaternion a, Quaternion b)
        {
            float dot = Math.Min(Math.Abs(Dot(a, b)), 1f);
            return IsEqualUsingDot(dot) ? 0f : (float)(Math.Acos(dot) * 2.0 * Mathf.Rad2Deg);
        }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            double ax = axis.x, ay = axis.y, az = axis.z;
            double mag = Math.Sqrt(ax * ax + ay * ay + az * az);
            if (mag < 1e-12) return identity;
            double half = angle * (Math.PI / 180.0) * 0.5;
            double s = Math.Sin(half) / mag;
            return new Quaternion((float)(ax * s), (float)(ay * s), (float)(az * s), (float)Math.Cos(half));
        }

        public void ToAngleAxis(out float angle, out Vector3 axis)
        {
            Quaternion q = Normalize(this);
            double w = Math.Max(-1.0, Math.Min(1.0, q.w));
            angle = (float)(2.0 * Math.Acos(w) * (180.0 / Math.PI));
            double s = Math.Sqrt(1.0 - w * w);
            if (s < 1e-6)
            {
                axis = new Vector3(1f, 0f, 0f);
            }
            else
            {
                axis = new Vector3((float)(q.x / s), (float)(q.y / s), (float)(q.z / s));
            }
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return Euler(euler.x, euler.y, euler.z);
        }

        // Rotates z degrees about Z, then x about X, then y about Y (all about the fixed axes): q = qY * qX * qZ.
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
            double qx = yxX * cz + yxY * sz;
            double qy = yxY * cz - yxX * sz;
            double qz = yxW * sz + yxZ * cz;
            double qw = yxW * cz - yxZ * sz;
            return new Quaternion((float)qx, (float)qy, (float)qz, (float)qw);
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

        private static float WrapDegrees(double angle)
        {
            angle %= 360.0;
            if (angle < 0.0) angle += 360.0;
            angle += 0.0; // no negative zero
            // Values a hair under 360 (rounding noise around 0) read back as 0.
            if (angle >= 360.0 - 1e-4) angle = 0.0;
            float f = (float)angle;
            return f >= 360f ? 0f : f;
        }

        public static Quaternion LookRotation(Vector3 forward)
        {
            return LookRotation(forward, Vector3.up);
        }

        // Rotation whose forward (Z) axis points along forward and whose up (Y) axis lies in the plane of forward and upwards.
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            double fx = forward.x, fy = forward.y, fz = forward.z;
            double fMag = Math.Sqrt(fx * fx + fy * fy + fz * fz);
            if (fMag < 1e-12) return identity;
            fx /= fMag; fy /= fMag; fz /= fMag;

            // right = upwards x forward
            double ux = upwards.x, uy = upwards.y, uz = upwards.z;
            double rx = uy * fz - uz * fy;
            double ry = uz * fx - ux * fz;
            double rz = ux * fy - uy * fx;
            double rMag = Math.Sqrt(rx * rx + ry * ry + rz * rz);
            double uMag = Math.Sqrt(ux * ux + uy * uy + uz * uz);
            if (uMag < 1e-12 || rMag < 1e-6 * uMag)
            {
                // Up is parallel to forward (or zero): take the shortest turn from Z to forward.
                return FromToRotation(Vector3.forward, new Vector3((float)fx, (float)fy, (float)fz));
            }
            rx /= rMag; ry /= rMag; rz /= rMag;

            // up = forward x right
            double upx = fy * rz - fz * ry;
            double upy = fz * rx - fx * rz;
            double upz = fx * ry - fy * rx;

            return FromBasis(rx, ry, rz, upx, upy, upz, fx, fy, fz);
        }

        // Quaternion of the rotation matrix whose columns are the images of X, Y and Z.
        private static Quaternion FromBasis(double m00, double m10, double m20, double m01, double m11, double m21, double m02, double m12, double m22)
        {
            double trace = m00 + m11 + m22;
            double qx, qy, qz, qw;
            if (trace > 0.0)
            {
                double s = Math.Sqrt(trace + 1.0) * 2.0;
                qw = 0.25 * s;
                qx = (m21 - m12) / s;
                qy = (m02 - m20) / s;
                qz = (m10 - m01) / s;
            }
            else if (m00 > m11 && m00 > m22)
            {
                double s = Math.Sqrt(1.0 + m00 - m11 - m22) * 2.0;
                qw = (m21 - m12) / s;
                qx = 0.25 * s;
                qy = (m01 + m10) / s;
                qz = (m02 + m20) / s;
            }
            else if (m11 > m22)
            {
                double s = Math.Sqrt(1.0 + m11 - m00 - m22) * 2.0;
                qw = (m02 - m20) / s;
                qx = (m01 + m10) / s;
                qy = 0.25 * s;
                qz = (m12 + m21) / s;
            }
            else
            {
                double s = Math.Sqrt(1.0 + m22 - m00 - m11) * 2.0;
                qw = (m10 - m01) / s;
                qx = (m02 + m20) / s;
                qy = (m12 + m21) / s;
                qz = 0.25 * s;
            }
            double n = Math.Sqrt(qx * qx + qy * qy + qz * qz + qw * qw);
            return new Quaternion((float)(qx / n), (float)(qy / n), (float)(qz / n), (float)(qw / n));
        }

        // Shortest rotation taking direction fromDirection onto toDirection.
        public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
        {
            double ax = fromDirection.x, ay = fromDirection.y, az = fromDirection.z;
            double bx = toDirection.x, by = toDirection.y, bz = toDirection.z;
            double aMag = Math.Sqrt(ax * ax + ay * ay + az * az);
            double bMag = Math.Sqrt(bx * bx + by * by + bz * bz);
            if (aMag < 1e-12 || bMag < 1e-12) return identity;
            ax /= aMag; ay /= aMag; az /= aMag;
            bx /= bMag; by /= bMag; bz /= bMag;

            double dot = ax * bx + ay * by + az * bz;
            if (dot >= 1.0 - 1e-12) return identity;
            if (dot <= -1.0 + 1e-12)
            {
                // Opposite directions: half a turn about an axis perpendicular to from: from x right, or Y when from lies along X.
                double px = 0.0, py = az, pz = -ay;
                double pMag = Math.Sqrt(py * py + pz * pz);
                if (pMag < 1e-6) return new Quaternion(0f, 1f, 0f, 0f);
                return new Quaternion((float)(px / pMag), (float)(py / pMag), (float)(pz / pMag), 0f);
            }

            double cx = ay * bz - az * by;
            double cy = az * bx - ax * bz;
            double cz = ax * by - ay * bx;
            double qw = 1.0 + dot;
            double n = Math.Sqrt(cx * cx + cy * cy + cz * cz + qw * qw);
            return new Quaternion((float)(cx / n), (float)(cy / n), (float)(cz / n), (float)(qw / n));
        }

        public static Quaternion Inverse(Quaternion rotation)
        {
            float n = Dot(rotation, rotation);
            if (n <= 0f) return new Quaternion(0f, 0f, 0f, 0f);
            return new Quaternion(-rotation.x / n, -rotation.y / n, -rotation.z / n, rotation.w / n);
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            return SlerpUnclamped(a, b, Mathf.Clamp01(t));
        }

        // Spherical interpolation along the shorter arc.
        public static Quaternion SlerpUnclamped(Quaternion a, Quaternion b, float t)
        {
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
            double rx = s0 * ax + s1 * bx;
            double ry = s0 * ay + s1 * by;
            double rz = s0 * az + s1 * bz;
            double rw = s0 * aw + s1 * bw;
            double rn = Math.Sqrt(rx * rx + ry * ry + rz * rz + rw * rw);
            if (rn < 1e-12) return identity;
            return new Quaternion((float)(rx / rn), (float)(ry / rn), (float)(rz / rn), (float)(rw / rn));
        }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            return LerpUnclamped(a, b, Mathf.Clamp01(t));
        }

        // Linear interpolation along the shorter arc, normalised afterwards.
        public static Quaternion LerpUnclamped(Quaternion a, Quaternion b, float t)
        {
            double sign = Dot(a, b) < 0f ? -1.0 : 1.0;
            double rx = a.x + (sign * b.x - a.x) * t;
            double ry = a.y + (sign * b.y - a.y) * t;
            double rz = a.z + (sign * b.z - a.z) * t;
            double rw = a.w + (sign * b.w - a.w) * t;
            double rn = Math.Sqrt(rx * rx + ry * ry + rz * rz + rw * rw);
            if (rn < 1e-12) return identity;
            return new Quaternion((float)(rx / rn), (float)(ry / rn), (float)(rz / rn), (float)(rw / rn));
        }

        public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
        {
            float angle = Angle(from, to);
            if (angle == 0f) return to;
            return SlerpUnclamped(from, to, Math.Min(1f, maxDegreesDelta / angle));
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

            Vector3 res;
            res.x = (1f - (yy + zz)) * point.x + (xy - wz) * point.y + (xz + wy) * point.z;
            res.y = (xy + wz) * point.x + (1f - (xx + zz)) * point.y + (yz - wx) * point.z;
            res.z = (xz - wy) * point.x + (yz + wx) * point.y + (1f - (xx + yy)) * point.z;
            return res;
        }

        public static bool operator ==(Quaternion lhs, Quaternion rhs)
        {
            return IsEqualUsingDot(Dot(lhs, rhs));
        }

        public static bool operator !=(Quaternion lhs, Quaternion rhs) { return !(lhs == rhs); }

        public bool Equals(Quaternion other) { return x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z) && w.Equals(other.w); }
        public override bool Equals(object other) { return other is Quaternion q && Equals(q); }
        public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2) ^ (w.GetHashCode() >> 1); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w);
        }
    }
}
