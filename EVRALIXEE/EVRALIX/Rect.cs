using System;

namespace EVRALIX {
	/// <summary>
	/// This structure handles a rectangle
	/// </summary>
	public partial struct Rect {
        #region Public constructors
        /// <summary>
        /// The layout stores edges, not width and height, so it can be filled directly by the
        /// GetWindowRect call.
        /// </summary>
        public Rect(
			int Left,
			int Top,
			int Right,
			int Bottom
		) {
			m_Left = Left;
			m_Top = Top;
			m_Right = Right;
			m_Bottom = Bottom;
		}
        #endregion

        #region Public properties
        /// <summary>
        /// X and Left share one field, so moving X does not move Right and changes Width.
        /// </summary>
        public int X {
			get => m_Left; 
        set => m_Left = value; 
        }

		public int Y {
			get => m_Top; 
        set => m_Top = value; 
        }

		public int Left {
			get => m_Left; 
        set => m_Left = value; 
        }

		public int Top {
			get => m_Top; 
        set => m_Top = value; 
        }

		public int Right {
			get => m_Right; 
        set => m_Right = value; 
        }

		public int Bottom {
			get => m_Bottom; 
        set => m_Bottom = value; 
        }

		public int Height {
			get => m_Bottom - m_Top; 
        // Setting Height keeps Top fixed and moves Bottom: Top 10, Height 20 gives Bottom 30.
        set => m_Bottom = value + m_Top; 
        }

		public int Width {
			get => m_Right - m_Left; 
        set => m_Right = value + m_Left; 
        }

		public System.Drawing.Point Location {
			get => new System.Drawing.Point(Left, Top); 
        set {
				// Setting Location moves only the top-left edges, so Width and Height change
				// unless Right and Bottom are moved too.
				m_Left = value.X;
				m_Top = value.Y;
			}
		}

		public System.Drawing.Size Size {
			get => new System.Drawing.Size(Width, Height); 
        set {
				// Size is applied relative to the current Left and Top, so set Location before
				// Size.
				m_Right = value.Width + m_Left;
				m_Bottom = value.Height + m_Top;
			}
		}
        #endregion

        #region Public static operators
        /// <summary>
        /// Converting to Rectangle turns edges into width and height: edges 10,20,110,70 give width
        /// 100, height 50.
        /// </summary>
        public static implicit operator System.Drawing.Rectangle(Rect Rectangle) {
			return new System.Drawing.Rectangle(
				Rectangle.Left,
				Rectangle.Top,
				Rectangle.Width,
				Rectangle.Height
			);
		}

		public static implicit operator Rect(System.Drawing.Rectangle Rectangle) {
			return new Rect(
				Rectangle.Left,
				Rectangle.Top,
				Rectangle.Right,
				Rectangle.Bottom
			);
		}

		public static bool operator ==(Rect Rectangle1, Rect Rectangle2) {
			return Rectangle1.Equals(Rectangle2);
		}

		public static bool operator !=(Rect Rectangle1, Rect Rectangle2) {
			return !Rectangle1.Equals(Rectangle2);
		}

		/// <summary>
		/// Returns a text describing the bounds of this instance.
		/// </summary>
		/// <returns>A <see cref="T:System.String"></see> containing the bounds.</returns>
		public override string ToString() {
			return "" + m_Left.ToString()
				+ "" + m_Top.ToString()
				+ "" + m_Right.ToString()
				+ "" + m_Bottom.ToString()
				+ "";
		}

		/// <summary>
		/// Returns the hash code for this instance.
		/// </summary>
		/// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
		public override int GetHashCode() {
			// The hash comes from the text form, so it stays consistent with Equals because both
			// use all four edges.
			return ToString().GetHashCode();
		}

		/// <summary>
		/// Indicates whether this instance and a specified object are equal.
		/// </summary>
		/// <param name="Rectangle">Another object to compare to.</param>
		/// <returns>
		/// true if obj and this instance are the same type and represent the same value; otherwise, false.
		/// </returns>
		public bool Equals(Rect Rectangle) {
			return (
				Rectangle.Left == m_Left &&
				Rectangle.Top == m_Top &&
				Rectangle.Right == m_Right &&
				Rectangle.Bottom == m_Bottom
			);
		}

		/// <summary>
		/// Indicates whether this instance and a specified object are equal.
		/// </summary>
		/// <param name="Object">The object to compare with the current instance.</param>
		/// <returns>
		/// <see langword="true"/> if <paramref name="Object"/> and this instance are the same type and represent the same value; otherwise, <see langword="false"/>.
		/// </returns>
		public override bool Equals(object Object) {
			if (Object is Rect) {
				return Equals((Rect)Object);
			}
			else if (Object is System.Drawing.Rectangle) {
				// A Rectangle compares equal when its edges match, so Equals is not symmetric with
				// Rectangle.Equals.
				System.Drawing.Rectangle r = (System.Drawing.Rectangle)Object;
				return Equals(new Rect(r.Left, r.Top, r.Right, r.Bottom));
			}

			return false;
		}
        #endregion

        #region Private fields
        private int m_Left;
		private int m_Top;
		private int m_Right;
		private int m_Bottom;
		#endregion
	}
}
