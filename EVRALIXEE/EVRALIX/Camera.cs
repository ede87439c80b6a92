using System;
using System.IO;
using System.Windows.Forms;
using OpenTK;

namespace EVRALIX
{
	/// <summary>
	/// Orbiting camera: Position circles Reference, and m_xa/m_ya/m_za are the axes that
	/// Math3D.ViewMatrix turns into m_view.
	/// </summary>
	public class Camera
	{
		// Camera View Matrix
		protected Matrix4 m_view;
		public Matrix4 View
		{
			get { return m_view; }
			// The axes and Position are read back from the assigned matrix before
			// CalculateViewMatrix rebuilds m_view from them.
			set {
				m_view = value;
				StopRotate();
				CalculateViewMatrix();
			}
		}

		protected float m_speed;

		// Camera vectors
		protected Vector3 m_xa;
		protected Vector3 m_ya;
		protected Vector3 m_za;

		public Vector3 Position; // camera position
		public Vector3 Reference; // Where the camera is pointing at
		public float Distance
		{
			get { return (this.Position - Reference).Length; }
		}

		public Camera()
		{
			m_speed = 5.0f;
			m_xa = new Vector3(1, 0, 0);
			m_ya = new Vector3(0, 1, 0);
			m_za = new Vector3(0, 0, 1);
			Position = new Vector3(0, 0, 5);
			Reference = new Vector3(0, 0, 0);
		}

		/// <summary>
		/// Sets m_view directly, leaving axes, Position and m_speed as they were, so the next
		/// CalculateViewMatrix overwrites it.
		/// </summary>
		public void FlightCam(Matrix4 Cam)
		{
			m_view = Cam;
		}

		public void CalculateViewMatrix()
		{
            #region optimiere
			// Picks the move speed from the distance to the origin, not to Reference. A length
			// exactly on a bound (1.0, 5, 15) or at most 0.05 matches no band and keeps the
			// previous speed. Example: length 3.2 gives speed 3.0.
			if (Position.Length < 0.5 && Position.Length > 0.05f)
				m_speed = 0.1f;

			if (Position.Length < 1.0 && Position.Length > 0.5)
				m_speed = 0.5f;

			if (Position.Length < 1.5 && Position.Length > 1.0)
				m_speed = 1.0f;

			if (Position.Length < 2.0 && Position.Length > 1.5)
				m_speed = 1.5f;

			if (Position.Length < 2.5 && Position.Length > 2.0)
				m_speed = 2.0f;

			if (Position.Length < 3.0 && Position.Length > 2.5)
				m_speed = 2.5f;

			if (Position.Length < 4.0 && Position.Length > 3.0)
				m_speed = 3.0f;

			if (Position.Length < 5 && Position.Length > 4.0)
				m_speed = 3.5f;

			if (Position.Length < 7 && Position.Length > 5)
				m_speed = 4.0f;

			if (Position.Length < 10 && Position.Length > 7)
				m_speed = 4.5f;

			// Between 10 and 15 the speed drops back to 4.0, below the 4.5 of the previous band.
			if (Position.Length < 15 && Position.Length > 10)
				m_speed = 4.0f;

			if (Position.Length > 15)
				m_speed = 5.0f;  
            #endregion
			m_view = Math3D.ViewMatrix(m_xa, m_ya, m_za, Position);
		}

		public void SetView(Vector3 position, Vector3 ax, Vector3 ay, Vector3 az)
		{
			Position = position;
			m_xa = ax;
			m_ya = ay;
			m_za = az;
			m_view = Math3D.ViewMatrix(ax, ay, az, position);
		}

		public void Rotate(float angle, Vector3 axis)
		{

			// Rebuilds the matrix from the stored axes each call, so the angle is absolute from
			// the last stored orientation and does not accumulate across calls.
			m_view = Math3D.ViewMatrix(m_xa, m_ya, m_za, Position);

			Matrix4 m = Math3D.RotationMatrix(angle, axis);
			m_view = m * m_view;
		}

		// To save system load it's better to stop continous updating while rotating with a mouse.
		public void StopRotate()
		{
			// Reads the axes back from the rotated matrix's rotation columns, so later calls like
			// OnMouseMove continue from the rotated orientation.
			m_xa = new Vector3(m_view.M11, m_view.M21, m_view.M31);
			m_ya = new Vector3(m_view.M12, m_view.M22, m_view.M32);
			m_za = new Vector3(m_view.M13, m_view.M23, m_view.M33);

			Matrix4 m = Math3D.ViewMatrixInverse(m_view);
			Position = new Vector3(m.Row3.X, m.Row3.Y, m.Row3.Z);
		}

		// Look to reference from position
		// if RotateAroundReference false, then only looking at reference from position
		public void LookAt(Vector3 reference, Vector3 position, bool RotateAroundReference)
		{
			Position = position;
			Reference = reference;
			// m_za points from reference to position. The cross product with world Y leaves m_xa
			// zero-length (NaN after normalizing) when looking straight along Y, or when position
			// equals reference.
			m_za = (Vector3.Normalize(position-reference) );
			m_xa = (Vector3.Normalize(Vector3.Cross(new Vector3(0, 1, 0), m_za)));
			m_ya = (Vector3.Cross(m_za, m_xa));
			if (RotateAroundReference==false)
			{
				// Reference moves to the old position and the camera steps 0.05 back along m_za,
				// so later orbiting turns about that point.
				Reference = new Vector3(Position);
				Position += m_za * 0.05f;
			}
			CalculateViewMatrix();
		}

		// Moves the camera by the vector offset
		public void Move(Vector3 movement)
		{
			Reference += movement;
			Position += movement;
			CalculateViewMatrix();
		}


		public Vector3 OnKeys(Keys keyCode, float frameTime)
		{
			// Scaling by frameTime keeps the step per second the same at any frame rate.
			float fSpeed = m_speed * frameTime;
			Vector3 z = new Vector3(0, 0, 1);
			Vector3 x = m_xa;
			// Movement stays in the plane perpendicular to world Z and ignores camera tilt. R and
			// F move along world Z.
			Vector3 y = Vector3.Cross(z, x);
			y *= fSpeed; x *= fSpeed; z *= fSpeed;
			Vector3 move = new Vector3();
			switch (keyCode)
			{
				case Keys.Up:
					move += y;
					break;
				case Keys.Down:
					move -= y;
					break;
				case Keys.Left:
					move -= x;
					break;
				case Keys.Right:
					move += x;
					break;
				case Keys.R:
					move += z;
					break;
				case Keys.F:
					move -= z;
					break;
				default:
					break;
			}
			return move;
		}

		public Vector3 OnMouseMove_LMC(int dx, int dy)
		{
			// Only the sign of dx and dy counts, so every call moves a fixed step of m_speed *
			// 0.02.
			float fSpeed = m_speed * 0.02f;
			Vector3 z = new Vector3(0, 0, 1);
			Vector3 x = m_xa;
			Vector3 y = Vector3.Cross(z, x);
			y *= fSpeed;
			x *= fSpeed;
			Vector3 move = new Vector3();
			if (dy > 0)
				move += y;
			if (dy < 0)
				move -= y;
			if (dx > 0)
				move -= x;
			if (dx < 0)
				move += x;
			return move;
		}

		// Rotates the camera's y and z axis and position around a x axis
		// and x and y axis from the same amounts in opposite direction
		public void OnMouseMove(int dx, int dy)
		{
			float theta = 0.25f;
			float fSpeedDy = dy * theta;
			float fSpeedDx = dx * theta;
			// Update the camera's position to be around a rotation point

			Position -= Reference;

			// Rotate around x axis
			m_ya = new Vector3(Math3D.Rotate(m_ya, fSpeedDy, m_xa));
			m_za = new Vector3(Math3D.Rotate(m_za, fSpeedDy, m_xa));

			// Rotate around z axis
			Vector3 U = new Vector3(0, 0, 1);
			m_xa = new Vector3(Math3D.Rotate(m_xa, fSpeedDx, U));
			m_ya = new Vector3(Math3D.Rotate(m_ya, fSpeedDx, U));
			m_za = new Vector3(Math3D.Rotate(m_za, fSpeedDx, U));

			// Places the camera on m_za at its old radius from Reference, so the orbit keeps its
			// distance.
			Position = Reference + m_za * Position.Length;

			CalculateViewMatrix();
		}

		// Changes the distance between the camera and its reference.
		// zDelta = negative -> zoom out, positive -> zoom in
		public void OnMouseWheel(float zDelta)
		{
			Position -= Reference;
			// Each notch scales the offset by 10%. Zooming out stops once it reaches 500, and
			// zooming in stops at 0.0001, so Position never reaches Reference.
			if (zDelta<0 && Position.Length < 500)
				Position += Position * 0.1f;
			if (zDelta>0 && Position.Length > 0.0001f)
				Position -= Position *  0.1f;
			Position += Reference;
			CalculateViewMatrix();
		}

		public void SetViewMatrixPointer(Matrix4 view)
		{
			this.m_view = view;
			CalculateViewMatrix();
		}

		public void WriteIniFile(StreamWriter fo, string section, string prefix)
		{
			// Adds a separator so keys read "prefix" + separator + "Xa". Reading and writing must
			// build the same keys.
			if (!string.IsNullOrEmpty(prefix) && !prefix.EndsWith(ini.sSep1))
				prefix += ini.sSep2;
			IniWriter.WriteVector3(fo, prefix + "Xa", m_xa);
			IniWriter.WriteVector3(fo, prefix + "Ya", m_ya);
			IniWriter.WriteVector3(fo, prefix + "Za", m_za);
			IniWriter.WriteVector3(fo, prefix + "Ref", Reference);
			IniWriter.WriteVector3(fo, prefix + "Pos", Position);
		}

		public void ReadIniFile(IniFile fi, string section, string prefix)
		{
			if (!string.IsNullOrEmpty(prefix) && !prefix.EndsWith(ini.sSep1))
				prefix += ini.sSep2;
			// m_speed is not stored, so CalculateViewMatrix recomputes it from the loaded
			// Position.
			m_xa = fi.ReadVector3(section, prefix + "Xa", string.Empty);
			m_ya = fi.ReadVector3(section, prefix + "Ya", string.Empty);
			m_za = fi.ReadVector3(section, prefix + "Za", string.Empty);
			Reference = fi.ReadVector3(section, prefix + "Ref", string.Empty);
			Position = fi.ReadVector3(section, prefix + "Pos", string.Empty);
			CalculateViewMatrix();
		}

		public override string ToString()
		{
			// The "Ref" label shows Reference and "Pos" shows Position.
			return string.Format("Ref {0}" + Environment.NewLine + 
									" Pos {1}" + Environment.NewLine + 
									" Xa {2}" + Environment.NewLine + 
									" Ya {3}" + Environment.NewLine + 
									" Za {4}" + Environment.NewLine + 
									" View {5}",
									Reference.ToString(), Position.ToString(), m_xa.ToString(),
									m_ya.ToString(), m_za.ToString(), m_view.ToString());
		}
	}
}
