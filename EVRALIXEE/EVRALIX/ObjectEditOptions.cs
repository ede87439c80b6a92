/*
 * Carries one edit request made of the edit option, a 3D point, the target object, a Selection and
 * an index. The constructor stores each exactly as given, and settable properties expose them.
 */
using System;

using EVRALIX;

namespace EVRALIX
{
	public class ObjectEditOptions
	{
		private object m_object;
		private EditOptions m_option;
		private Point3D m_point;
		private Selection m_selection;
		private int m_index;

		public object Object
		{
			get { return m_object; }
			set { m_object = value; }
		}

		public EditOptions Option
		{
			get { return m_option; }
			set { m_option = value; }
		}

		public Point3D Point
		{
			get { return m_point; }
			set { m_point = value; }
		}

		public Selection Objects
		{
			get { return m_selection; }
			set { m_selection = value; }
		}

		public int Index
		{
			get { return m_index; }
			set { m_index = value; }
		}

		/// <summary>
		/// Index defaults to -1 when the caller passes none.
		/// </summary>
		public ObjectEditOptions(EditOptions opt, Point3D point, object obj, Selection selection, int index = -1)
		{
			Option = opt;
			Object = obj;
			Point = point;
			Objects = selection;
			Index = index;
		}
	}
}
