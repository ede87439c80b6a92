/*
 * Records where one parameter's values sit inside each time block of an output file; ClassOffset
 * gives the byte start of one class.
 */
using System;

namespace EVRALIX.EFDC
{
	public class OutputItem
	{
		public Parameters ID;
		public int Offset;
		public int Skip;
		public int Size;
		public int Classes;
		public int Layers;
		public float Level;
		public int Components;
		public Group Group;
		public OutputType OutputType;
		public bool Active;

		public void SetSize(Output file, int offset, int size, Type type, int skip, int components, int classes, int layers)
		{
			this.Offset = offset;
			this.Size = size;
			this.Skip = 4 * skip;
			this.Components = components;
			this.Classes = classes;
			this.Layers = layers;
			this.Active = true;
		}
		
		/// <summary>
		/// clsId is 1-based and each class spans Layers floats. For example, Offset 100, Layers 5,
		/// skip 2 (8 bytes) and class 3 give 100 + 40 + 8 = 148.
		/// </summary>
		public long ClassOffset(int clsId)
		{
			return  Offset + ((clsId - 1) * 4 * this.Layers) + this.Skip;
		}
	}
}
