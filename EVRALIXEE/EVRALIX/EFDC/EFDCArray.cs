/*
 * Holds one named model array read from an output file: an identifier, a description, a type flag
 * and a jagged float table, which the readers index as [cell][layer or class]. ToString returns
 * the identifier, so lists of these arrays display their names.
 */
using HiddenStrings;
using System;
namespace EVRALIX.EFDC
{
    public class EFDCArray
    {
        protected string m_id;

        protected string m_desc;

        protected int m_type;

        protected float[][] m_value;

        public float[][] Value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
            }
        }

        public string ID
        {
            get
            {
                return m_id;
            }
        }

        public int Type
        {
            get
            {
                return m_type;
            }
        }

        public EFDCArray(string id, string desc, int type, float[][] val)
        {
            m_id = id;
            m_desc = desc;
            m_type = type;
            m_value = val;
        }

        public override string ToString()
        {
            return m_id;
        }
    }
}
