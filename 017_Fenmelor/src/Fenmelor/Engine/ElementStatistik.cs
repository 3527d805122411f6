/*
 * A value type that pairs a StepElement pointer and a date range with three integer counts, which
 * callers read and adjust through plain get/set properties.
 */
using System;

namespace Fenmelor.Engine
{
	public struct ElementStatistik
	{
		public int Vertretungen
		{
			get { return m_nVertretung; } 
			set { m_nVertretung = value; }
		}

		public int Unterricht
		{
			get { return m_nUnterricht; } 
			set { m_nUnterricht = value; }
		}

		public int Entfall
		{
			get { return m_nEntfall; } 
			set { m_nEntfall = value; }
		}

		/// <summary>
		/// Counts start at zero so callers can add to them straight away, and every field gets a
		/// value before the constructor ends.
		/// </summary>
		public unsafe ElementStatistik(StepElement* pStpEl, DateTime DatVon, DateTime DatBis)
		{
			m_pStpEl = pStpEl;
			m_DatVon = DatVon;
			m_DatBis = DatBis;

			m_nVertretung = 0;
			m_nUnterricht = 0;
			m_nEntfall = 0;
		}


		private unsafe StepElement* m_pStpEl;

		private DateTime m_DatVon;
		
		private DateTime m_DatBis;
		
		private int m_nVertretung;
		
		private int m_nUnterricht;

		private int m_nEntfall;

	}
}
