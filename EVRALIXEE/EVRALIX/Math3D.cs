/*
 * Static helpers for 4×4 matrices and vectors built on OpenTK types: projection, view, bias,
 * rotation, scale and translation matrices, some inverses, screen-to-world unprojection and axis
 * rotations. Matrices are filled in OpenTK's layout, with translation in the fourth row (M41–M43).
 * The Multiply overloads instead dot each matrix row with the vector. Rotate builds on
 * RotationMatrix and Multiply, and Ray3D uses UnProject to turn pixel coordinates into world
 * points.
 */
using System;
using System.Drawing;
using OpenTK.Graphics.OpenGL;
using OpenTK;

namespace EVRALIX
{
    public class Math3D
    {
        public static OpenTK.Vector4 Multiply(OpenTK.Matrix4 m, OpenTK.Vector4 v)
        {
            return new OpenTK.Vector4(m.M11 * v.X + m.M12 * v.Y + m.M13 * v.Z + m.M14 * v.W,
                                m.M21 * v.X + m.M22 * v.Y + m.M23 * v.Z + m.M24 * v.W,
                                m.M31 * v.X + m.M32 * v.Y + m.M33 * v.Z + m.M34 * v.W,
                                m.M41 * v.X + m.M42 * v.Y + m.M43 * v.Z + m.M44 * v.W);
        }

        /// <summary>
        /// Uses only the upper-left 3×3 block, so any translation in row four is ignored.
        /// </summary>
        public static OpenTK.Vector3 Multiply(OpenTK.Matrix4 m, OpenTK.Vector3 v)
        {
            return new OpenTK.Vector3(m.M11 * v.X + m.M12 * v.Y + m.M13 * v.Z,
                                m.M21 * v.X + m.M22 * v.Y + m.M23 * v.Z,
                                m.M31 * v.X + m.M32 * v.Y + m.M33 * v.Z);
        }

        /// <summary>
        /// angle is in degrees and v is the rotation axis; u gets w = 1 before the product.
        /// </summary>
        public static OpenTK.Vector4 Rotate(OpenTK.Vector3 u, float angle, OpenTK.Vector3 v)
        {
            OpenTK.Vector4 y = new OpenTK.Vector4(u, 1.0f);
            return Math3D.Multiply(Math3D.RotationMatrix(angle, v), y);
        }

        public static OpenTK.Vector4 Rotate(OpenTK.Vector2 u, float angle)
        {
            OpenTK.Vector4 y = new OpenTK.Vector4(u.X, u.Y, 0.0f, 1.0f);
            return Math3D.Multiply(Math3D.RotationMatrix(angle, new OpenTK.Vector3(0.0f, 0.0f, 1.0f)), y);
        }

        /// <summary>
        /// Maps [−1, 1] to [0, 1] on each axis as x·0.5 + 0.5, with the 0.5 offsets in row four.
        /// The inverse below maps back with x·2 − 1, so 0.5 becomes 0.
        /// </summary>
        public static OpenTK.Matrix4 BiasMatrix()
        {
            return new OpenTK.Matrix4(0.5f, 0.0f, 0.0f, 0.0f, 0.0f, 0.5f, 0.0f, 0.0f,
                            0.0f, 0.0f, 0.5f, 0.0f, 0.5f, 0.5f, 0.5f, 1.0f);
        }

        public static OpenTK.Matrix4 BiasMatrixInverse()
        {
            return new OpenTK.Matrix4(2.0f, 0.0f, 0.0f, 0.0f, 0.0f, 2.0f, 0.0f, 0.0f,
                                0.0f, 0.0f, 2.0f, 0.0f, -1.0f, -1.0f, -1.0f, 1.0f);
        }

        /// <summary>
        /// The camera axes x, y and z fill the columns, and row four holds −dot(axis, position), so
        /// position itself maps to the origin.
        /// </summary>
        public static OpenTK.Matrix4 ViewMatrix(OpenTK.Vector3 x, OpenTK.Vector3 y, OpenTK.Vector3 z, OpenTK.Vector3 position)
        {
            return new OpenTK.Matrix4(x.X, y.X, z.X, 0.0f, x.Y, y.Y, z.Y, 0.0f,
                        x.Z, y.Z, z.Z, 0.0f, -OpenTK.Vector3.Dot(x, position), -OpenTK.Vector3.Dot(y, position), -OpenTK.Vector3.Dot(z, position), 1.0f);
        }

        /// <summary>
        /// Inverts by transposing the 3×3 block and rotating back the negated translation. This is
        /// a true inverse only when that block is orthonormal, as it is from ViewMatrix.
        /// </summary>
        public static OpenTK.Matrix4 ViewMatrixInverse(OpenTK.Matrix4 V)
        {
            var M = new OpenTK.Matrix4();

            M.M11 = V.M11;
            M.M12 = V.M21;
            M.M13 = V.M31;
            M.M14 = 0.0f;

            M.M21 = V.M12;
            M.M22 = V.M22;
            M.M23 = V.M32;
            M.M24 = 0.0f;

            M.M31 = V.M13;
            M.M32 = V.M23;
            M.M33 = V.M33;
            M.M34 = 0.0f;

            M.M41 = -(M.M11 * V.M41 + M.M21 * V.M42 + M.M31 * V.M43);
            M.M42 = -(M.M12 * V.M41 + M.M22 * V.M42 + M.M32 * V.M43);
            M.M43 = -(M.M13 * V.M41 + M.M23 * V.M42 + M.M33 * V.M43);
            M.M44 = 1.0f;

            return M;
        }

        public static OpenTK.Matrix4 OrthogonalProjectionMatrix(float left, float right, float bottom, float top, float n, float f)
        {
            return new OpenTK.Matrix4(2.0f / (right - left), 0.0f, 0.0f, 0.0f, 0.0f, 2.0f / (top - bottom), 0.0f, 0.0f, 0.0f, 0.0f, -2.0f / (f - n), 0.0f,
                                -(right + left) / (right - left), -(top + bottom) / (top - bottom), -(f + n) / (f - n), 1.0f);
        }

        /// <summary>
        /// fovy is the full vertical angle in degrees, and fovy·π/360 is half of it in radians, so
        /// 90 gives cot = 1. aspect = x / y, with y ≤ 0 replaced by 1 to avoid dividing by zero.
        /// </summary>
        public static OpenTK.Matrix4 PerspectiveProjectionMatrix(float fovy, float x, float y, float n, float f)
        {
            float cot = (float)(1.0 / Math.Tan(fovy * Math.PI / 360.0));
            float aspect = x / ((y > 0.0f) ? y : 1.0f);

            return new OpenTK.Matrix4(cot / aspect, 0.0f, 0.0f, 0.0f, 0.0f, cot, 0.0f, 0.0f, 0.0f, 0.0f, (n + f) / (n - f), -1.0f,
                                0.0f, 0.0f, (2.0f * n * f) / (n - f), 0.0f);
        }

        /// <summary>
        /// Reads only M11, M22, M33, M34 and M43, so it inverts only matrices of the shape
        /// PerspectiveProjectionMatrix returns.
        /// </summary>
        public static OpenTK.Matrix4 PerspectiveProjectionMatrixInverse(OpenTK.Matrix4 PP)
        {
            return new OpenTK.Matrix4(1.0f / PP.M11, 0.0f, 0.0f, 0.0f, 0.0f, 1.0f / PP.M22, 0.0f, 0.0f,
                                                0.0f, 0.0f, 0.0f, 1.0f / PP.M43, 0.0f, 0.0f, 1.0f / PP.M34, -PP.M33 / (PP.M34 * PP.M43));
        }

        /// <summary>
        /// angle is in degrees and the axis is normalized first; c holds 1 − cos, so the diagonal
        /// terms read 1 + c(v² − 1).
        /// </summary>
        public static OpenTK.Matrix4 RotationMatrix(float angle, OpenTK.Vector3 u)
        {
            angle = (float)(angle / 180.0 * Math.PI);
            float c = 1.0f - (float)Math.Cos(angle);
            float s = (float)Math.Sin(angle);
            OpenTK.Vector3 v = OpenTK.Vector3.Normalize(u);

            return new OpenTK.Matrix4(
                        1.0f + c * (v.X * v.X - 1.0f), c * v.X * v.Y + v.Z * s, c * v.X * v.Z - v.Y * s, 0.0f,
                        c * v.X * v.Y - v.Z * s, 1.0f + c * (v.Y * v.Y - 1.0f), c * v.Y * v.Z + v.X * s, 0.0f,
                        c * v.X * v.Z + v.Y * s, c * v.Y * v.Z - v.X * s, 1.0f + c * (v.Z * v.Z - 1.0f), 0.0f,
                        0.0f, 0.0f, 0.0f, 1.0f);
        }

        public static OpenTK.Matrix4 ScaleMatrix(float x, float y, float z)
        {
            return new OpenTK.Matrix4(x, 0.0f, 0.0f, 0.0f, 0.0f, y, 0.0f, 0.0f, 0.0f, 0.0f, z, 0.0f, 0.0f, 0.0f, 0.0f, 1.0f);
        }

        public static OpenTK.Matrix4 TranslationMatrix(float x, float y, float z)
        {
            return new OpenTK.Matrix4(1.0f, 0.0f, 0.0f, 0.0f, 0.0f, 1.0f, 0.0f, 0.0f, 0.0f, 0.0f, 1.0f, 0.0f, x, y, z, 1.0f);
        }

        /// <summary>
        /// mouse holds pixel x and y plus a depth used directly as the normalized-device z. Pixels
        /// map to [−1, 1]: with Width 800, x = 400 gives 0, and y is negated because window rows
        /// grow downward. The point then goes through the inverse projection and the inverse view,
        /// and is divided by w unless |w| ≤ 1e−6.
        /// </summary>
        public static OpenTK.Vector3 UnProject(OpenTK.Vector3 mouse, OpenTK.Matrix4 projection, OpenTK.Matrix4 view, Size viewport)
        {
            OpenTK.Vector4 vec;

            vec.X = 2.0f * mouse.X / viewport.Width - 1;
            vec.Y = -(2.0f * mouse.Y / viewport.Height - 1);
            vec.Z = mouse.Z;
            vec.W = 1.0f;

            OpenTK.Matrix4 viewInv = OpenTK.Matrix4.Invert(view);
            OpenTK.Matrix4 projInv = OpenTK.Matrix4.Invert(projection);

            OpenTK.Vector4.Transform(ref vec, ref projInv, out vec);
            OpenTK.Vector4.Transform(ref vec, ref viewInv, out vec);

            if (vec.W > 1.0e-06f || vec.W < -1.0e-06f)
            {
                vec.X /= vec.W;
                vec.Y /= vec.W;
                vec.Z /= vec.W;
            }

            return vec.Xyz;
        }

        /// <summary>
        /// Crosses v with the axis of its smallest absolute component, so the result is nonzero for
        /// nonzero v but is not normalized. For (3, 1, 2) the Y axis wins and the result is (−2, 0,
        /// 3).
        /// </summary>
        public static OpenTK.Vector3 Perpendicular(OpenTK.Vector3 v)
        {
            float absX = Math.Abs(v.X);
            OpenTK.Vector3 minAxis = new OpenTK.Vector3(1.0f, 0.0f, 0.0f);

            if (Math.Abs(v.Y) < absX)
            {
                absX = Math.Abs(v.Y);
                minAxis = new OpenTK.Vector3(0.0f, 1.0f, 0.0f);
            }

            if (Math.Abs(v.Z) < absX)
                minAxis = new OpenTK.Vector3(0.0f, 0.0f, 1.0f);

            return OpenTK.Vector3.Cross(v, minAxis);
        }

        /// <summary>
        /// Rodrigues' rotation with angle in radians, unlike RotationMatrix, which takes degrees.
        /// The axis is normalized only when its length is off 1.
        /// </summary>
        public static OpenTK.Vector3 RotateAboutAxis(OpenTK.Vector3 v, float angle, OpenTK.Vector3 axis)
        {
            OpenTK.Vector3 n = new OpenTK.Vector3(axis);
            if (Math.Abs(n.Length - 1.0f) >= 1.0e-09)
                n.Normalize();

            float cTheta = (float)Math.Cos(angle);
            float sTheta = (float)Math.Sin(angle);
            OpenTK.Vector3 vn = OpenTK.Vector3.Cross(n, v);
            
            return v * cTheta + vn * sTheta + n * (OpenTK.Vector3.Dot(n, v) * (1.0f - cTheta));
        }
    }
}
