using System;
using System.Collections.Generic;
using System.Drawing;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace EVRALIX
{
    /// <summary>
    /// A triangle mesh shown in a view (a COLLADA model of an overlay layer, a 3D surface of a
    /// model layer): vertices, triangle indices, normals and colours, placed by Position, Rotation
    /// (degrees about X, Y and Z) and ScaleFactor. A time-varying sub-object (useTime) is shown from
    /// its TimeControl time until the next object's.
    /// </summary>
    public class Object3D
    {
        public int ID;
        public string Name = "";
        public string FilePath = "";
        public Vector3[] Vertices;
        public int[] Indices;
        public Vector3[] Normals;
        public Vector4[] Colors;
        public Vector3 Min;
        public Vector3 Max;
        public Vector3 Position = Vector3.Zero;
        public Vector3 Rotation = Vector3.Zero;
        public Vector3 ScaleFactor = Vector3.One;
        public Color ObjectColor = Color.Cyan;
        public bool useColor;
        public bool Visible = true;
        public bool IsLegendOn;
        public bool useTime;
        public float TimeControl;
        public bool notLoadAgain;
        public bool WireFrame;
        public PolygonMode FrontMode = PolygonMode.Fill;
        public PolygonMode BackMode = PolygonMode.Fill;
        /// <summary>
        /// Buffer handles: 0 the index count, 1 vertices, 2 indices, 3 normals, 5 colours.
        /// </summary>
        public int[] VBO;

        public Object3D(int id)
        {
            ID = id;
        }

        /// <summary>
        /// Uploads an array into a new GL array buffer and returns its handle.
        /// </summary>
        public static int SetArrayBuffer<T>(T[] data, int size, string name = "") where T : struct
        {
            int id;
            GL.GenBuffers(1, out id);
            GL.BindBuffer(BufferTarget.ArrayBuffer, id);
            GL.BufferData(BufferTarget.ArrayBuffer, (IntPtr)(data.Length * size), data, BufferUsageHint.StaticDraw);
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
            return id;
        }

        /// <summary>
        /// Uploads indices into a new GL element buffer and returns its handle.
        /// </summary>
        public static int SetElementArrayBuffer(int[] data, string name = "")
        {
            int id;
            GL.GenBuffers(1, out id);
            GL.BindBuffer(BufferTarget.ElementArrayBuffer, id);
            GL.BufferData(BufferTarget.ElementArrayBuffer, (IntPtr)(data.Length * sizeof(int)), data, BufferUsageHint.StaticDraw);
            GL.BindBuffer(BufferTarget.ElementArrayBuffer, 0);
            return id;
        }

        /// <summary>
        /// Moves the mesh so that the centre of its extent (Min, Max) is the origin; Position then
        /// places it.
        /// </summary>
        public void Normalize()
        {
            Vector3 c = 0.5f * (Min + Max);
            for (int i = 0; i < Vertices.Length; i++) Vertices[i] -= c;
            Min -= c;
            Max -= c;
        }

        /// <summary>
        /// Normalize, then place the mesh at the centre of the view.
        /// </summary>
        public void Normalize2D(Viewer viewer)
        {
            Normalize();
            if (viewer != null && viewer.Bounds != null) Position = viewer.Bounds.Centroid;
        }

        public Matrix4 Transform
        {
            get
            {
                return Matrix4.CreateScale(ScaleFactor)
                    * Matrix4.CreateRotationX(MathHelper.DegreesToRadians(Rotation.X))
                    * Matrix4.CreateRotationY(MathHelper.DegreesToRadians(Rotation.Y))
                    * Matrix4.CreateRotationZ(MathHelper.DegreesToRadians(Rotation.Z))
                    * Matrix4.CreateTranslation(Position);
            }
        }

        /// <summary>
        /// Shows a time-varying object only from its switch time until the next object's.
        /// times[i] is the switch time of the layer's object i (this object is ID - 1).
        /// </summary>
        public void CheckTime(double time, List<float> times)
        {
            if (!useTime || times == null) return;
            int i = ID - 1;
            if (i < 0 || i >= times.Count) return;
            Visible = time >= times[i] && (i + 1 >= times.Count || time < times[i + 1]);
        }

        public void OnMouseMove(float dx, float dy)
        {
            Position += new Vector3(dx, dy, 0);
        }

        /// <summary>
        /// The object when the ray meets one of its triangles, else null.
        /// </summary>
        public object GetObjectAt(Ray3D ray, float tolerance)
        {
            if (!Visible || Vertices == null || Indices == null) return null;
            Matrix4 m = Transform;
            for (int i = 0; i + 2 < Indices.Length; i += 3)
            {
                if (ray.IntersectTriangle(Vector3.TransformPosition(Vertices[Indices[i]], m), Vector3.TransformPosition(Vertices[Indices[i + 1]], m),
                    Vector3.TransformPosition(Vertices[Indices[i + 2]], m)))
                    return this;
            }
            return null;
        }

        /// <summary>
        /// Puts the mesh into GL buffers when the view's GL has them (version 1.5 and later).
        /// </summary>
        public void LoadVBO(Viewer viewer)
        {
            if (Vertices == null || Indices == null || viewer.VersionGL < 1500) return;
            VBO = new int[6];
            VBO[0] = Indices.Length;
            VBO[1] = SetArrayBuffer(Vertices, Vector3.SizeInBytes);
            VBO[2] = SetElementArrayBuffer(Indices);
            if (Normals != null && Normals.Length == Vertices.Length) VBO[3] = SetArrayBuffer(Normals, Vector3.SizeInBytes);
            if (Colors != null && Colors.Length == Vertices.Length) VBO[5] = SetArrayBuffer(Colors, Vector4.SizeInBytes);
        }

        public void Draw(Viewer viewer, bool selectionMode)
        {
            if (!Visible || Vertices == null || Indices == null) return;
            GL.PushMatrix();
            Matrix4 m = Transform;
            GL.MultMatrix(ref m);
            if (WireFrame) GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Line);
            bool perVertex = !useColor && Colors != null && Colors.Length == Vertices.Length;
            if (!perVertex)
            {
                if (useColor || Colors == null || Colors.Length == 0) GL.Color4(ObjectColor);
                else GL.Color4(Colors[0]);
            }
            if (VBO != null && VBO[1] != 0 && VBO[2] != 0)
            {
                GL.EnableClientState(ArrayCap.VertexArray);
                GL.BindBuffer(BufferTarget.ArrayBuffer, VBO[1]);
                GL.VertexPointer(3, VertexPointerType.Float, 0, IntPtr.Zero);
                if (VBO[3] != 0)
                {
                    GL.EnableClientState(ArrayCap.NormalArray);
                    GL.BindBuffer(BufferTarget.ArrayBuffer, VBO[3]);
                    GL.NormalPointer(NormalPointerType.Float, 0, IntPtr.Zero);
                }
                if (perVertex && VBO[5] != 0)
                {
                    GL.EnableClientState(ArrayCap.ColorArray);
                    GL.BindBuffer(BufferTarget.ArrayBuffer, VBO[5]);
                    GL.ColorPointer(4, ColorPointerType.Float, 0, IntPtr.Zero);
                }
                GL.BindBuffer(BufferTarget.ElementArrayBuffer, VBO[2]);
                GL.DrawElements(PrimitiveType.Triangles, VBO[0], DrawElementsType.UnsignedInt, IntPtr.Zero);
                GL.BindBuffer(BufferTarget.ElementArrayBuffer, 0);
                GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
                GL.DisableClientState(ArrayCap.ColorArray);
                GL.DisableClientState(ArrayCap.NormalArray);
                GL.DisableClientState(ArrayCap.VertexArray);
            }
            else
            {
                GL.Begin(PrimitiveType.Triangles);
                foreach (int k in Indices)
                {
                    if (perVertex) GL.Color4(Colors[k]);
                    if (Normals != null && k < Normals.Length) GL.Normal3(Normals[k]);
                    GL.Vertex3(Vertices[k]);
                }
                GL.End();
            }
            if (WireFrame) GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill);
            GL.PopMatrix();
        }

        /// <summary>
        /// Outlines the object's extent (the selection mark).
        /// </summary>
        public void DrawBox(Viewer viewer)
        {
            GL.PushMatrix();
            Matrix4 m = Transform;
            GL.MultMatrix(ref m);
            GL.Begin(PrimitiveType.Lines);
            for (int i = 0; i < 8; i++)
            {
                for (int axis = 0; axis < 3; axis++)
                {
                    int j = i | (1 << axis);
                    if (j == i) continue;
                    GL.Vertex3(Corner(i));
                    GL.Vertex3(Corner(j));
                }
            }
            GL.End();
            GL.PopMatrix();
        }

        private Vector3 Corner(int bits)
        {
            return new Vector3((bits & 1) != 0 ? Max.X : Min.X, (bits & 2) != 0 ? Max.Y : Min.Y, (bits & 4) != 0 ? Max.Z : Min.Z);
        }

        /// <summary>
        /// Reads the mesh of a COLLADA file into this object (its first model).
        /// </summary>
        public void LoadFromFile(string fileName, View3D viewer)
        {
            List<object> objects = new List<object>();
            if (!ColladaModel.LoadColladaFile(fileName, objects, new Bounds(), new Bounds(), viewer, true)) return;
            Object3D model = objects.Count > 0 ? objects[0] as Object3D : null;
            if (model == null) return;
            Vertices = model.Vertices;
            Indices = model.Indices;
            Normals = model.Normals;
            Colors = model.Colors;
            Min = model.Min;
            Max = model.Max;
            FilePath = fileName;
        }
    }
}
