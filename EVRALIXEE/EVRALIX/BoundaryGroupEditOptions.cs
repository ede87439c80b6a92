/*
 * Bundles a grid cell, a boundary group and an edit option into one object; the constructor sets
 * all three, and each property can read or replace its value afterwards.
 */
namespace EVRALIX
{
	public class BoundaryGroupEditOptions
	{
		private EFDC.Cell m_cell;
		private EFDC.BoundaryGroup m_group;
		private EditOptions m_option;

		public EFDC.Cell Cell
		{
			get { return m_cell; }
			set { m_cell = value; }
		}

		public EFDC.BoundaryGroup Group
		{
			get { return m_group; }
			set { m_group = value; }
		}

		public EditOptions Option
		{
			get { return m_option; }
			set { m_option = value; }
		}

		public BoundaryGroupEditOptions(EFDC.Cell cell, EFDC.BoundaryGroup group, EditOptions option)
		{
			Cell = cell;
			Group = group;
			Option = option;
		}
	}
}
