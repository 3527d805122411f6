/*
 * Event arguments holding a string array in a static field that every instance shares.
 */
using System;

namespace ValbeRa
{
	public class PieSegmentClickedEventArgs : EventArgs
	{
		protected static string[] m_str;

		public string[] str
		{
			get { return m_str; }
			set { m_str = value; }
		}
	}
}
