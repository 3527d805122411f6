/*
 * Presents one room requirement of a native scheduling unit, identified by the unit pointer and a
 * position in the unit's requirement array. Nothing is copied: each property reads the native
 * array again, so results follow later native changes, provided the stored index stays valid.
 */
namespace Fenmelor.MFC.DataModel
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using Fenmelor.DataModel;
	using Fenmelor.Util;

	public class RoomRequirementWrapper : Fenmelor.DataModel.IRoomRequirement
	{
		private int m_iURaum;

		private unsafe CUnt* m_pUnt;

		#region Constructors
				/// <summary>
				/// The pointer is stored as given, so the wrapper can only be used while the native
				/// unit exists.
				/// </summary>
				public unsafe RoomRequirementWrapper(CUnt* pUnt, int iURaum)
		{
			m_pUnt = pUnt;
			m_iURaum = iURaum;
		}

		#endregion

		#region IRoomRequirement Members

		public virtual ISchedulingUnit Lesson
		{
			get 
			{
				unsafe
				{
					return DataUtil.GetWrapper(m_pUnt);
				}
			}
		}

		#endregion
		
		#region IRoomRequirement Members

		public virtual IAbstractRoom HomeRoom
		{
			get
			{
				unsafe
				{
					int index = this.m_iURaum;

					// An index outside URaumCount returns null. An index within it but past the
					// array's Count raises the native invalid-argument exception instead.
					if (index >= 0 && index < m_pUnt->URaumCount)
					{
						int i = index;

						if ((ulong)(i) < (ulong)(m_pUnt->URaumz.Count))
						{
							CElement* pElement = Module1.GetURaumElement((CURaum*)(m_pUnt->URaumz.m_pData) + i, 1);

							if (pElement == null)
							{
								return null;
							}

							// Any element kind other than a room is treated as a room group.
							if (pElement->Art == 82) // Room
							{
								return DataUtil.GetWrapper((CRaum*)pElement);
							}
							return DataUtil.GetWrapper((CRaumGruppe*)pElement);
						}

						Module1.AfxThrowInvalidArgException();				
					}

					return null;
				}
			}
		}

		public virtual IAbstractRoom SubjectRoom
		{
			get
			{
				unsafe
				{
					int index = this.m_iURaum;

					if (index >= 0 && index < m_pUnt->URaumCount)
					{
						CURaum* pRoom = (CURaum*)(m_pUnt->URaumz.m_pData) + index;

						int i = index;

						if ((ulong)(i) < (ulong)(m_pUnt->URaumz.Count))
						{

							// Position 2 of the requirement is read here, and position 1 (the one
							// HomeRoom uses) serves for the comparison below.
							CElement* pElement = Module1.GetURaumElement(pRoom, 2);

							// if pRoom has no subject room pRoom.Element(2) return the home room because Sommertage returns 1
							if (pElement == Module1.GetURaumElement(pRoom, 1))
							{
								return null;
							}

							if (pElement == null)
							{
								return null;
							}

							if (pElement->Art == 82) // Room
							{
								return DataUtil.GetWrapper((CRaum*)pElement);
							}

							return DataUtil.GetWrapper((CRaumGruppe*)pElement);
						}

						Module1.AfxThrowInvalidArgException();				
					}

					return null;
				}
			}
		}

		#endregion
	}
}
