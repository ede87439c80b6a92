/*
 * Represents a ray by two points, Start and End, and tests it against spheres, boxes, triangles,
 * planes and disks. Direction is End − Start and is not normalized, so most tests measure t in
 * multiples of that segment, with t = 0 at Start and t = 1 at End. The (x, y) constructor reads
 * the current projection, modelview and viewport from OpenGL. It then unprojects the pixel at
 * depths 0 and 1 through Math3D.UnProject, which gives a pick ray.
 */
using System;
using System.Linq;
using System.Drawing;
using OpenTK.Graphics.OpenGL;
using OpenTK;

namespace EVRALIX
{
    public class Ray3D
    {
        private OpenTK.Vector3 m_start;
        private OpenTK.Vector3 m_end;

        public OpenTK.Vector3 Start
        {
            get { return m_start; }
        }
        public OpenTK.Vector3 End
        {
            get { return m_end; }
        }
        public OpenTK.Vector3 Direction
        {
            get { return m_end - m_start; }
        }

        public Ray3D(OpenTK.Vector3 start, OpenTK.Vector3 end)
        {
            m_start = start;
            m_end = end;
        }

        /// <summary>
        /// Only the viewport's width and height are used; its x, y offset is not subtracted from
        /// the pixel coordinates.
        /// </summary>
        public Ray3D(int x, int y)
        { // create a ray from (x,y) screen coords
            int[] viewport;

            OpenTK.Matrix4 P;
            GL.GetFloat(GetPName.ProjectionMatrix, out P);

            OpenTK.Matrix4 V;
            GL.GetFloat(GetPName.ModelviewMatrix, out V);

            viewport = new int[4];
            GL.GetInteger(GetPName.Viewport, viewport);
            Size windowSize = new Size(viewport[2], viewport[3]);
            m_start = Math3D.UnProject(new OpenTK.Vector3(x, y, 0.0f), P, V, windowSize);
            m_end = Math3D.UnProject(new OpenTK.Vector3(x, y, 1.0f), P, V, windowSize);
        }

        /// <summary>
        /// |(p − Start) × (p − End)| is twice the area of the triangle the three points form.
        /// Dividing it by the base |End − Start| gives the distance from the point to the infinite
        /// line through Start and End.
        /// </summary>
        public float Distance(OpenTK.Vector3 point)
        {
            return OpenTK.Vector3.Cross(OpenTK.Vector3.Subtract(point, this.m_start), OpenTK.Vector3.Subtract(point, this.m_end)).Length /
                   OpenTK.Vector3.Subtract(this.m_end, this.m_start).Length;
        }

        /// <summary>
        /// Distance measures to the whole line, so whether the center lies before Start or past End
        /// does not affect the result.
        /// </summary>
        public bool IntersectSphere(OpenTK.Vector3 center, float radius)
        {
            return Distance(center) < radius;
        }

        /// <summary>
        /// Slab test: on each axis, t1 and t2 are where the line crosses the box's two faces. The
        /// hit intervals on X, Y and Z must overlap, and the method returns false as soon as one
        /// pair fails to.
        /// </summary>
        public bool IntersectBox(OpenTK.Vector3 boxMin, OpenTK.Vector3 boxMax)
        {
            OpenTK.Vector3 invRaydir = this.m_end - this.m_start;
            OpenTK.Vector3 t1 = OpenTK.Vector3.Divide((boxMin - this.m_start), invRaydir);
            OpenTK.Vector3 t2 = OpenTK.Vector3.Divide((boxMax - this.m_start), invRaydir);
            OpenTK.Vector3 tMin = OpenTK.Vector3.ComponentMin(t1, t2);
            OpenTK.Vector3 tMax = OpenTK.Vector3.ComponentMax(t1, t2);
            float t1tmp = tMin.X;
            float t2tmp = tMax.X;

            if ((t1tmp > tMax.Y) || (t2tmp < tMin.Y))
                return false;

            if (t1tmp < tMin.Y)
                t1tmp = tMin.Y;
            if (t2tmp > tMax.Y)
                t2tmp = tMax.Y;
            if ((t1tmp > tMax.Z) || (t2tmp < tMin.Z))
                return false;

            if (t1tmp < tMin.Z)
                t1tmp = tMin.Z;
            if (t2tmp > tMax.Z)
                t2tmp = tMax.Z;

            return true;
        }

        /// <summary>
        /// Möller–Trumbore test: uvw holds the barycentric weights and t the hit parameter along
        /// Direction. det ≤ 1e-7 rejects rays parallel to the plane and triangles whose normal (v2
        /// − v1) × (v3 − v1) does not point back toward the ray. A t down to −0.01 still counts.
        /// distance caps t, so it is measured in units of |End − Start|.
        /// </summary>
        public bool IntersectTriangle(OpenTK.Vector3 v1, OpenTK.Vector3 v2, OpenTK.Vector3 v3, float distance = Single.PositiveInfinity)
        {
            OpenTK.Vector3 rd = this.Direction;
            OpenTK.Vector3 edge1 = v2 - v1;
            OpenTK.Vector3 edge2 = v3 - v1;
            OpenTK.Vector3 pvec = OpenTK.Vector3.Cross(rd, edge2);
            float det = OpenTK.Vector3.Dot(edge1, pvec);
            OpenTK.Vector3 tvec = this.m_start - v1;
            float[] uvw = new float[3];
            uvw[1] = OpenTK.Vector3.Dot(tvec, pvec) / det;
            OpenTK.Vector3 qvec = OpenTK.Vector3.Cross(tvec, edge1);
            uvw[2] = OpenTK.Vector3.Dot(rd, qvec) / det;
            uvw[0] = 1.0f - (uvw[1] + uvw[2]);
            float t = OpenTK.Vector3.Dot(edge2, qvec) / det;
            float epsi1 = 1.0e-07f;
            float epsi2 = 1.0e-10f;
            float epsi3 = -0.01f;

            if ((det <= epsi1) || // OR triangle is culled
                (t <= epsi3) ||  // OR triangle is behind the ray origin
                (uvw[0] < -epsi2) || (uvw[1] < -epsi2) || (uvw[2] < -epsi2)) // OR barycentric coordinates sum > 1
            { // No intersection was found
                t = Single.PositiveInfinity;
                return false;
            }

            return t < distance;
        }

        /// <summary>
        /// Intersects the triangle's plane, then checks that the hit lies on the inner side of each
        /// edge by comparing edge × (pt − vertex) with the normal. Both sides of each test use the
        /// same normal, so either winding is accepted. Hits with t &lt; 0 are rejected.
        /// </summary>
        public bool IntersectTriangle_new(OpenTK.Vector3 v1, OpenTK.Vector3 v2, OpenTK.Vector3 v3, float distance = Single.PositiveInfinity)
        {
            // http://geomalgorithms.com
            OpenTK.Vector3 dir = this.Direction;
            OpenTK.Vector3 u = v2 - v1;
            OpenTK.Vector3 v = v3 - v1;

            OpenTK.Vector3 n = OpenTK.Vector3.Cross(u, v);
            float len = n.Length;
            float SMALL_NUM = 0.0000000001f;
            float NO = OpenTK.Vector3.Dot(n, dir);

            if (Math.Abs(NO) < SMALL_NUM)
                return false; // ray and triangle are parallel
            float NP = OpenTK.Vector3.Dot(n, v1);
            float t = (NP - OpenTK.Vector3.Dot(n, this.m_start)) / NO;

            if (t < 0.0f)
                return false; // intersection is behind ray
                              // intersect with the plane of the triangle
            OpenTK.Vector3 pt = this.m_start + t * dir;

            // now see if the intersection point is in the triangle
            OpenTK.Vector3 vt = v2 - v1;
            OpenTK.Vector3 ptv1 = pt - v1;
            OpenTK.Vector3 np;
            np = OpenTK.Vector3.Cross(vt, ptv1);

            if (OpenTK.Vector3.Dot(n, np) < 0.0f)
                return false;

            vt = v3 - v2;
            OpenTK.Vector3 ptv2 = pt - v2;
            np = OpenTK.Vector3.Cross(vt, ptv2);

            if (OpenTK.Vector3.Dot(n, np) < 0.0f)
                return false;

            vt = v1 - v3;
            OpenTK.Vector3 ptv3 = pt - v3;
            np = OpenTK.Vector3.Cross(vt, ptv3);

            if (OpenTK.Vector3.Dot(n, np) < 0.0f)
                return false;

            return true;
        }

        /// <summary>
        /// Solves n·(Start + t·dir − pt0) = 0 for t. t may be negative, so the point can lie behind
        /// Start. When |n·dir| ≤ 1e-6 the method returns Vector3.Zero.
        /// </summary>
        public OpenTK.Vector3 IntersectPlane(OpenTK.Vector3 pt0, OpenTK.Vector3 norm)
        {
            // http://geomalgorithms.com
            OpenTK.Vector3 dir = this.Direction;
            float NO = OpenTK.Vector3.Dot(norm, dir);

            if (Math.Abs(NO) > 0.000001)
            {
                OpenTK.Vector3 tmp = this.m_start - pt0;
                float NP = -OpenTK.Vector3.Dot(norm, tmp);
                float t = NP / NO;

                return this.m_start + dir * t;
            }

            return OpenTK.Vector3.Zero;
        }

        /// <summary>
        /// Direction is normalized here, so t is a true distance. denom &gt; 1e-6 accepts only rays
        /// travelling along norm, so the disk is hit from one side only. The hit must also have t ≥
        /// 0 and lie within radius of pt0.
        /// </summary>
        public bool IntersectDisk(OpenTK.Vector3 pt0, OpenTK.Vector3 norm, float radius)
        {
            // http://geomalgorithms.com
            OpenTK.Vector3 dir = this.Direction.Normalized();
            float denom = OpenTK.Vector3.Dot(norm, dir);

            if (denom > 0.000001)
            {
                float t = OpenTK.Vector3.Dot(pt0 - this.m_start, norm) / denom;

                if (t >= 0.0f)
                {
                    OpenTK.Vector3 d = this.m_start + dir * t - pt0;
                    return Math.Sqrt(OpenTK.Vector3.Dot(d, d)) <= radius;
                } // distance t is negative
            } // dot product is zero

            return false;
        }
    }
}
