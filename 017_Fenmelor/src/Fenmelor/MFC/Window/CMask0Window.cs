/*
 * Base for windows backed by a native mask chosen by a kind, an Art value and a variation. The
 * constructors store these three, defaulting Art and variation to 0, and CreateFenster passes them
 * to Module1.GetMask0. The accessors either cast the native window or read a pointer out of it.
 * IsStandardMask compares the window with the mask Module1.axep returns for the window's own
 * fields, and GetListType maps list names to numbers for subclasses.
 */
using System.Collections.Generic;

namespace Fenmelor.MFC.Window
{
	public class CMask0Window : CFensterWindow
	{
		protected ushort m_MaskArt;
		protected sbyte m_Art;
		protected int m_Variation;

		public CMask0Window(ushort MaskArt)
		{
			this.m_MaskArt = MaskArt;
			this.m_Art = 0;
			this.m_Variation = 0;
		}
		
		public CMask0Window(ushort MaskArt, sbyte Art)
		{
			this.m_MaskArt = MaskArt;
			this.m_Art = Art;
			this.m_Variation = 0;
		}
		
		/// <summary>
		/// An int argument picks this overload even when its value would fit in an sbyte;
		/// CTimeRequests passes an sbyte variable and so reaches the (MaskArt, Art) form.
		/// </summary>
		public CMask0Window(ushort MaskArt, int variation)
		{
			this.m_MaskArt = MaskArt;
			this.m_Art = 0;
			this.m_Variation = variation;
		}
		
		public CMask0Window(ushort MaskArt, sbyte Art, int variation)
		{
			this.m_MaskArt = MaskArt;
			this.m_Art = Art;
			this.m_Variation = variation;
		}
		
		/// <summary>
		/// The native mask of the kind, Art and variation.
		/// </summary>
		protected override unsafe global::CFenster* CreateFenster()
		{
			return (global::CFenster*) Module1.GetMask0(Module1.pMasken, this.m_Art, this.m_MaskArt, this.m_Variation);
		}

		public unsafe global::CMask0* GetMask0()
		{
			return (global::CMask0*) this.GetFenster();
		}
		
		public unsafe global::CMaske* GetMaske()
		{
			// Reads the pointer stored at offset 2692 of the native window and casts it.
			return (global::CMaske*)(*(int*)((uint)this.GetFenster() + 2692u));
		}
		
		public unsafe int IsStandardMask()
		{
			global::CMask0* mask = (global::CMask0*) this.GetFenster();
			int result;
			// The lookup arguments come from the mask itself: the sbyte at offset 14, the ushort
			// at offset 24, and the top bit of the byte at offset 611, so 0x80 gives 1 and 0x7F
			// gives 0. The result depends on pointer identity, not on equal contents.
			if ((uint)mask == (uint)Module1.axep(Module1.pMasken, *(sbyte*)((uint)mask + 14u), *(ushort*)((uint)mask + 24u), *(byte*)((uint)mask + 611u) >> 7))
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}
		
		/// <summary>
		/// Empty override, so mask windows run no before-show step unless a subclass overrides it
		/// again.
		/// </summary>
		protected override void OnBeforeShow(IDictionary<string, string> parameters)
		{
		}
		
		/// <summary>
		/// Maps a list name to its number by exact, case-sensitive comparison; for example,
		/// "DayRequests" gives 3. Unknown names give -1, and a null argument throws
		/// NullReferenceException because Equals is called on it.
		/// </summary>
		protected int GetListType(string listTypeString)
		{
			int result;
			if (listTypeString.Equals("TeacherQualifications"))
			{
				result = 18;
			}
			else
			{
				if (listTypeString.Equals("TeamTeaching"))
				{
					result = 5;
				}
				else
				{
					if (listTypeString.Equals("SurplusActivities"))
					{
						result = 21;
					}
					else
					{
						if (listTypeString.Equals("MonthlyStatement"))
						{
							result = 16;
						}
						else
						{
							if (listTypeString.Equals("TimeRequests"))
							{
								result = 2;
							}
							else
							{
								if (listTypeString.Equals("DayRequests"))
								{
									result = 3;
								}
								else
								{
									if (listTypeString.Equals("UndefinedDayRequests"))
									{
										result = 6;
									}
									else
									{
										if (listTypeString.Equals("ValueCorrection"))
										{
											result = 15;
										}
										else
										{
											if (listTypeString.Equals("ClassTeachers"))
											{
												result = 22;
											}
											else
											{
												if (listTypeString.Equals("TimeRequestsClassTeachers"))
												{
													result = 4;
												}
												else
												{
													if (listTypeString.Equals("UpisSubjectCompensation"))
													{
														result = 24;
													}
													else
													{
														result = -1;
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return result;
		}
	}
}
