/*
 * Renders a perspective 3D view whose navigation is handed to a Camera: look-at, rotation, mouse
 * drags, the wheel and keys all go through m_camera, and the view matrix is read back from it.
 * UpdateBounds fits the bounds into a box of diameter 2 with Z multiplied by m_zscale. Distance
 * turns a screen length into a world length near the bounds centroid. SetView stores the viewport,
 * loads the projection and leaves GL in modelview mode for the immediate-mode helpers that draw
 * axes, a grid and a colored cube. Bounds and camera are saved and read together per ini section.
 */
using System;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using System.Windows.Forms;
using System.Drawing;

namespace EVRALIX
{
    public class View3D : Viewer
    {
        /// <summary>
        /// Created in the constructor and replaceable through Camera. Every navigation method and
        /// ViewMatrix dereference it, so it has to stay non-null.
        /// </summary>
        protected Camera m_camera;
        protected float m_FOV;

        protected Matrix4 m_viewmatrix;
        protected Matrix4 m_projmatrix;

        public Matrix4 ViewMatrix
        {
            get
            {
                return m_camera.View;
            }
        }

        public Camera Camera
        {
            get
            {
                return m_camera;
            }

            set
            {
                m_camera = value;
            }
        }


        public View3D():base()
        {
            m_camera = new Camera();
            m_FOV = 45f;
            // Z values are multiplied by this factor when UpdateBounds fits the scene.
            m_zscale = 10f;
            m_IsView3D = true;
        }

        public override double Distance(float delta)
        {
            // Measures how many pixels 100 world units along X span at the bounds centroid, then
            // scales delta by that. If they span 50 pixels, a delta of 10 gives 10 / 50 * 100 = 20
            // world units. The division runs left to right, so it is (delta / d) * size, and d = 0
            // gives infinity or NaN.
            double size = 100;
            Vector3 c1 = m_bounds.Centroid;
            Point3D pc1 = new Point3D(c1.X, c1.Y, c1.Z);
            Point3D pc2 = new Point3D(c1.X+size, c1.Y, c1.Z);

            PointF sc1 = WorldToScreen(pc1);
            PointF sc2 = WorldToScreen(pc2);

            float dx = sc2.X - sc1.X;
            float dy = sc2.Y - sc1.Y;
            
            double d = Math.Sqrt(dx*dx + dy*dy);
            return delta / d*size;
        }

        public override void UpdateBounds()
        {
            Vector3 center = m_bounds.Centroid;
            Vector3 size = m_bounds.Size;

            // center and size are Vector3 copies, so exaggerating Z here leaves m_bounds
            // untouched.
            center.Z *=m_zscale;
            size.Z *= m_zscale;


            double maxsize = size.Length;

            if (maxsize > 0)
            {
                // Scales so the bounds diagonal spans 2 units and shifts so the centroid lands at
                // the origin. For example, a diagonal of 5 gives f = 0.4, and a centroid X of 10
                // then gives a shift X of -4.
                double f = 2f/maxsize;
                m_scale.X = (float)f;
                m_scale.Y = (float)f;
                m_scale.Z = (float)f;

                m_shift.X = -m_scale.X * center.X;
                m_shift.Y = (float)(-m_scale.Y* center.Y);
                m_shift.Z = -m_scale.Z * center.Z;
            }
            else
            {
                // Empty or single-point bounds keep unit scale and are only moved to the origin.
                m_scale.X = 1f;
                m_scale.Y = 1f;
                m_scale.Z = 1f;
                
                m_shift.X = -m_scale.X * center.X;
                m_shift.Y = (float)(-m_scale.Y* center.Y);
                m_shift.Z = -m_scale.Z * center.Z;
            }
        }

        public override void SetView(Rectangle rect)
        {
            m_viewport = rect;
            float height = m_viewport.Height;
            float width = m_viewport.Width;

            GL.Viewport(0, 0, m_viewport.Width, m_viewport.Height); // Use all of the glControl painting area
            if (m_text_writer == null) InitializeTextWriter(rect);

            // Replaces the projection with a perspective matrix built from m_FOV and the viewport
            // size. It then switches back to modelview so later transforms and drawing apply to
            // the model.
            m_projmatrix = Math3D.PerspectiveProjectionMatrix(m_FOV, width, height, 0.00525f, 512f);
            GL.MatrixMode(MatrixMode.Projection);
            GL.LoadMatrix(ref m_projmatrix);
            GL.MatrixMode(MatrixMode.Modelview);
        }

        public void LookAt(Vector3 reference,Vector3 position,bool RotateAroundReference = false)
        {
            m_camera.LookAt(reference, position, RotateAroundReference);
        }

        public void FlightCam(Matrix4 cam)
        {
            m_camera.FlightCam(cam);
        }

        public void Rotate(float angle, Vector3 axis)
        {
            m_camera.Rotate(angle, axis);
        }

        public void StopRotate()
        {
            m_camera.StopRotate();
        }

        public void BillboardBegin()
        {
            float[] modelview = new float[16];

            // The push saves the caller's modelview; BillboardEnd must pop it.
            GL.PushMatrix();
            //get the current modelview matrix
            GL.GetFloat(GetPName.ModelviewMatrix, modelview);

            //undo all rotations
            //beware all scaling is lost as well
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    // Writes identity into the upper-left 3x3 block and leaves indices 12 to 14,
                    // the translation in GL's column-major layout. Items drawn next therefore face
                    // the screen at the current position.
                    if (i == j) modelview[i * 4 + j] = 1.0f;
                    else modelview[i * 4 + j] = 0.0f;
                }
            }
            
            //set the modelview with no rotations
            GL.LoadMatrix(modelview);
        }

        public void BillboardEnd()
        {
            GL.PopMatrix();
        }

        public Ray3D GetMousePosition(int m_x,int m_y)
        {
            return new Ray3D(m_x, m_y);
        }

        public void OnMouseMove(int dx,int dy)
        {
            m_camera.OnMouseMove(dx, dy);
        }

        public void OnMouseMove_LMC(int dx, int dy)
        {
            // The camera turns the drag into a movement, which Move then applies.
            m_camera.Move(m_camera.OnMouseMove_LMC(dx, dy));
        }

        public void OnMouseWheel(float zDelta)
        {
            m_camera.OnMouseWheel(zDelta);
        }

        public void OnKeyPress(Keys keyCode)
        {
            // Each key press moves the camera by a step of 0.05.
            m_camera.Move(m_camera.OnKeys(keyCode, 0.05f));
        }

        public void DrawAxes()
        {
            // Each pair of vertices is one segment. The red X, green Y and blue Z axes run one
            // unit from the origin, and each is topped near its tip by short strokes that draw its
            // letter, such as two crossing segments for X. The line width is reset to 1
            // afterwards.
            GL.LineWidth(2);
            GL.Begin(PrimitiveType.Lines);

            GL.Color3(1.0f, 0f, 0f);
            GL.Vertex3(0.0f, 0, 0);
            GL.Vertex3(1, 0, 0);
            GL.Vertex3(1, 0, 0.1f);
            GL.Vertex3(1.1f, 0, -0.1f);
            GL.Vertex3(1.1f, 0, 0.1f);
            GL.Vertex3(1, 0, -0.1f);
           
            GL.Color3(0.0f, 1f, 0f);
            GL.Vertex3(0.0f, 0, 0);
            GL.Vertex3(0, 1, 0);
            GL.Vertex3(-0.05f, 1.05f, 0.1f);
            GL.Vertex3(0f, 1.05f, 0);
            GL.Vertex3(0.05f, 1.05f, 0.1f);
            GL.Vertex3(0f, 1.05f, 0);

            GL.Vertex3(0f, 1.05f, 0);
            GL.Vertex3(0f, 1.05f,  -0.1f);
            

            GL.Color3(0.0f, 0f, 1f);
            GL.Vertex3(0, 0, 0);
            GL.Vertex3(0, 0, 1);
            
            GL.Vertex3(-0.05f, 0, 1.25f);
            GL.Vertex3(0.05f, 0, 1.25f);

            GL.Vertex3(0.05f, 0, 1.25f);
            GL.Vertex3(-0.05f, 0, 1.05f);

            GL.Vertex3(-0.05f, 0, 1.05f);
            GL.Vertex3(0.05f, 0, 1.05f);

            GL.End();

            GL.LineWidth(1);
        }

        public void DrawGrid()
        {

           GL.LineWidth(1);
           GL.Color3(0.5f, 0.5f, 0.5f);
            GL.Begin(PrimitiveType.Lines);
            float i = 50f;
            // Lines one unit apart from -50 to 50 in the z = 0 plane, 101 per direction. j is a
            // float, but counting by 1 stays exact.
            for (float j = -i; j <= i; j++)
            {
                GL.Vertex3(j, -i, 0);
                GL.Vertex3(j, i, 0);
                GL.Vertex3(-i, j, 0);
                GL.Vertex3(i, j, 0);
            }
            GL.End();
        }

        public void DrawBox()
        {
            // Corners of a cube of side 2 centered on the origin, indexed by boxIndices.
            float[][] vertices = {
                new float[] { -1f, -1f, -1f },
                new float[] { +1f, -1f,-1f },
                new float[] { +1f, +1f, -1f },
                new float[] { -1f,+1f, -1f },
                new float[] { -1f, -1f, +1f },
                new float[] { +1f, -1f, +1f },
                new float[] { +1f,+1f, +1f },
                new float[] { -1f, +1f, +1f },
            };

            // Each normal equals its corner position, so it points diagonally outward with length
            // sqrt(3) rather than 1.
            float[][] normals = {
                new float[] { -1f, -1f, -1f },
                new float[] { +1f, -1f,-1f },
                new float[] { +1f, +1f, -1f },
                new float[] { -1f,+1f, -1f },
                new float[] { -1f, -1f, +1f },
                new float[] { +1f, -1f, +1f },
                new float[] { +1f,+1f, +1f },
                new float[] { -1f, +1f, +1f },
            };

            float[][] predefined_colors = new[]
                               {
                                   new float[]{0, 0, 0, 1}, // BLACK
                                   new float[]{1, 0, 0, 1}, // RED
                                   new float[]{1, 1, 0, 1 }, // YELLOW
                                   new float[]{0, 1, 0, 1 }, // GREEN
                                   new float[]{0, 0, 1, 1 }, // BLUE
                                   new float[]{1, 0, 1, 1}, // MAGENTA
                                   new float[]{1, 1, 1, 1 }, // WHITE
                                   new float[]{0, 1, 1, 1 }, // CYAN
                               };

           int[][] boxIndices = {
                new int[] {0,3,2,1 },
                new int[] {2,3,7,6},
                new int[] {0,4,7,3},
                new int[] {1,2,6,5},
                new int[] {4,5,6,7},
                new int[] {0,1,5,4}
            };

            // One polygon per face, six in all, so only the first six colors are used. GL.Color3
            // reads the RGB part of each entry.
            int len = boxIndices.GetLength(0);
            for (int i = 0; i < len; i++)
            {
                GL.Begin(PrimitiveType.Polygon);
                
                GL.Color3(predefined_colors[i]);

                for (int j = 0; j < boxIndices[i].Length; j++)
                {
                    int idx = boxIndices[i][j];
                    GL.Normal3(normals[idx]);
                    GL.Vertex3(vertices[idx]);
                }
                GL.End();
            }
        }


        public override void WriteIniFile(System.IO.StreamWriter fo, string Section)
        {
            base.WriteIniFile(fo, Section);
            m_bounds.WriteIniFile(fo,Section);
            // The camera is stored under its own Camera key inside the same section.
            m_camera.WriteIniFile(fo,Section,"Camera");
        }

        public override void ReadIniFile(IniFile fi, string Section)
        {
            base.ReadIniFile(fi, Section);
            m_bounds.ReadIniFile(fi,Section, "");
            m_camera.ReadIniFile(fi, Section,"Camera");
        }
    }
}
