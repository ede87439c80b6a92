/*
 * Converts coordinate pairs between two projections, where a zone of 0 on one side means values
 * pass to or from the other projection unprojected. FromPrimary and ToPrimary choose one of four
 * paths from the two zone fields: an identity copy, a single Project, a single Unproject, or an
 * Unproject then Project through longitude and latitude. JSON stores only the projections, and the
 * zones are read back from them.
 */
using Newtonsoft.Json.Linq;

namespace EVRALIX
{
	public class CoordTrans
	{
		protected int m_primary_zone;
		protected int m_secondary_zone;
		protected Projection m_primary;
		protected Projection m_secondary;
		public int PrimaryZone
		{
			get { return m_primary_zone; }
			// A zone of 0 is stored but not pushed into the projection, so the projection keeps
			// its old zone while conversions take a pass-through branch.
			set 
			{
				m_primary_zone = value;
				if( m_primary_zone != 0 )
				{
					m_primary.Zone = m_primary_zone;
				}
			}
		}
		public int SecondaryZone
		{
			get { return m_secondary_zone; }
			set
			{
				m_secondary_zone = value;
				if( m_secondary_zone != 0 )
				{
					m_secondary.Zone = m_secondary_zone;
				}
			}
		}
		public Projection Primary
		{
			get { return m_primary; }
			set
			{
				// Null is ignored; otherwise the zone is re-read from the new projection so that
				// branch selection matches it.
				if( value != null )
				{
					m_primary = value;
					m_primary_zone = m_primary.Zone;
				}
			}
		}
		public Projection Secondary
		{
			get { return m_secondary; }
			set
			{
				if( value != null )
				{
					m_secondary = value;
					m_secondary_zone = m_secondary.Zone;
				}
			}
		}
		public CoordTrans()
		{
			m_primary = new Projection();
			m_secondary = new Projection();
		}
		/// <summary>
		/// Only zone numbers are copied, not other projection settings; the projections must exist
		/// first because the zone setters write into them.
		/// </summary>
		public CoordTrans( CoordTrans other )
		{
			m_primary = new Projection();
			m_secondary = new Projection();
			PrimaryZone = other.PrimaryZone;
			SecondaryZone = other.SecondaryZone;
		}
		public void FromPrimary( double x1, double y1, out double x2, out double y2 )
		{
			// Only zone numbers are compared, so a new CoordTrans, with both zones at 0, returns
			// its input unchanged.
			if( m_primary_zone == m_secondary_zone )
			{
				x2 = x1;
				y2 = y1;
			}else if( m_primary_zone == 0 )
			{
				m_secondary.Project( x1, y1, out x2, out y2 );
			}else if( m_secondary_zone == 0 )
			{
				m_primary.Unproject( x1, y1, out x2, out y2 );
			}else
			{
				double latitude, longitude;
				m_primary.Unproject( x1, y1, out longitude, out latitude );
				m_secondary.Project( longitude, latitude, out x2, out y2 );
			}
		}
		public void ToPrimary( out double x1, out double y1, double x2, double y2 )
		{
			if( m_primary_zone == m_secondary_zone )
			{
				x1 = x2;
				y1 = y2;
			}else if( m_primary_zone == 0 )
			{
				m_secondary.Unproject( x2, y2, out x1, out y1 );
			}else if( m_secondary_zone == 0 )
			{
				m_primary.Project( x2, y2, out x1, out y1 );
			}else
			{
				double latitude, longitude;
				m_secondary.Unproject( x2, y2, out longitude, out latitude );
				m_primary.Project( longitude, latitude, out x1, out y1 );
			}
		}
		public static CoordTrans FromJSON( JObject json )
		{
			CoordTrans result = new CoordTrans();
			if( json.ContainsKey( "m_primary" ) )
			{
				result.Primary = Projection.FromJSON( json["m_primary"].ToString() );
			}
			if( json.ContainsKey( "m_secondary" ) )
			{
				result.Secondary = Projection.FromJSON( json["m_secondary"].ToString() );
			}
			return result;
		}
		public JObject ToJSON()
		{
			return new JObject
			{
				{ "m_primary", m_primary.ToJSON() },
				{ "m_secondary", m_secondary.ToJSON() }
			};
		}
	}
}
