using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Serilog;
using Fenmelor.Util;
using Fenmelor.Lingua;
using Fenmelor.Model.Administration;
using Fenmelor.Model.Timetabling;
using Fenmelor.MFC.Services;
using Fenmelor.FrameworkExtensions;

namespace Fenmelor.MFC.DataModel
{
	public partial class TTLessonWrapperDao : ITTLessonDao
	{
		private unsafe NativeUnitData* m_pUntDatUser;
		private int m_datenArt;
		private object m_lockObject;

		public TTLessonWrapperDao(int DatenArt)
			: this(DatenArt, new object())
		{
		}

		/// <summary>
		/// DAOs given one lock object serialise their changes against each other.
		/// </summary>
		public unsafe TTLessonWrapperDao(int DatenArt, object lockObject)
		{
			m_pUntDatUser = Module1.pUntDat;
			m_datenArt = DatenArt;
			m_lockObject = lockObject;
		}

		/// <summary>
		/// The lines of the current horizon's lessons.
		/// </summary>
		public virtual unsafe IEnumerable<ITTLesson> GetAll()
		{
			return GetLines(NativeModule.pPerioden->pPrd != null ? NativeModule.pPerioden->pPrd->m_nNummer : -1);
		}

		public virtual IEnumerable<ITTLesson> GetAllByHorizon(ITTHorizon horizon)
		{
			return GetLines(horizon.Id);
		}

		public virtual unsafe IEnumerable<ITTLesson> GetByLessonAndHorizon(Lesson lesson, ITTHorizon horizon)
		{
			return GetLines(horizon.Id).Where(l => ((TTLessonWrapper)l).NativeObject->m_nLessonId == lesson.Id).ToList();
		}

		public virtual unsafe IEnumerable<ITTLesson> GetByLesson(Lesson lesson)
		{
			return GetLines(-1).Where(l => ((TTLessonWrapper)l).NativeObject->m_nLessonId == lesson.Id).ToList();
		}

		public virtual IEnumerable<ITTLesson> GetByTeacher(ITTTeacher teacher)
		{
			return GetAll().Where(l => l.Teacher != null && l.Teacher.Equals(teacher)).ToList();
		}

		public virtual ITTLesson GetById(int id)
		{
			return GetAll().FirstOrDefault(l => l.Id == id);
		}

		public virtual ITTLesson GetByIdAndHorizon(int id, ITTHorizon horizon)
		{
			return GetLines(horizon.Id).FirstOrDefault(l => l.Id == id);
		}

		/// <summary>
		/// Adds a line for the lesson's teacher, subject, classes and student group (found by name) to the native
		/// lesson of its scheduling unit; the line's id is one past the highest id.
		/// </summary>
		public virtual unsafe ITTLesson Create(ITTLesson ttLesson)
		{
			Monitor.Enter(m_lockObject);
			try
			{
				int id = GetLines(-1).Select(l => l.Id).DefaultIfEmpty(0).Max() + 1;
				TTLessonWrapper wrapper = new TTLessonWrapper(Module1.NewKoppZeile(Module1.avcc(m_pUntDatUser, ttLesson.SchedulingUnit.Id, CEnvironmentService.MainDatenArt)), m_datenArt);
				CKoppZeile* pKoppZeile = wrapper.NativeObject;
				pKoppZeile->m_nId = id;
				if (ttLesson.Teacher != null)
					pKoppZeile->m_pLehrer = (int)FindElement('L', ttLesson.Teacher.Name);
				if (ttLesson.Subject != null)
					pKoppZeile->m_pFach = (int)FindElement('F', ttLesson.Subject.Name);
				if (ttLesson.StudentGroup != null)
					Module1.auzy(&pKoppZeile->m_arSulergruppen, 0, FindElement('#', ttLesson.StudentGroup.Name));
				foreach (ITTClass aClass in ttLesson.Classes ?? Enumerable.Empty<ITTClass>())
					Module1.auzy(&pKoppZeile->m_arKlassen, pKoppZeile->m_arKlassen.m_nSize, FindElement('K', aClass.Name));
				pKoppZeile->m_lWert = (int)(ttLesson.SchedulingUnit.WeeklyPeriods * 100000);
				CopyValues(ttLesson, wrapper);
				return wrapper;
			}
			finally
			{
				Monitor.Exit(m_lockObject);
			}
		}

		/// <summary>
		/// Writes the lesson's changeable values to its native line (a timetable lesson of the document writes them
		/// itself) and marks the lesson changed.
		/// </summary>
		public virtual unsafe void Update(ITTLesson ttLesson)
		{
			TTLessonWrapper wrapper = ttLesson as TTLessonWrapper ?? (TTLessonWrapper)GetByIdAndHorizon(ttLesson.Id, ttLesson.Horizon);
			if (wrapper != ttLesson)
				CopyValues(ttLesson, wrapper);
			Module1.avnk(wrapper.NativeObject->Einheit, 0);
		}

		public virtual unsafe void Delete(ITTLesson ttLesson)
		{
			Monitor.Enter(m_lockObject);
			try
			{
				TTLessonWrapper wrapper = ttLesson as TTLessonWrapper ?? (TTLessonWrapper)GetByIdAndHorizon(ttLesson.Id, ttLesson.Horizon);
				Module1.DeleteKoppZeile(wrapper.NativeObject);
			}
			finally
			{
				Monitor.Exit(m_lockObject);
			}
		}

		private static unsafe void CopyValues(ITTLesson from, TTLessonWrapper to)
		{
			to.NativeObject->m_nLessonId = from.Lesson != null ? from.Lesson.Id : -1;
			to.Text1 = from.Text1;
			to.Text2 = from.Text2;
			to.PupilsMale = from.PupilsMale;
			to.PupilsFemale = from.PupilsFemale;
			to.PupilsIntersex = from.PupilsIntersex;
			to.GegenstandsArt = from.GegenstandsArt;
			to.LuxembourgAccounting = from.LuxembourgAccounting;
		}

		/// <summary>
		/// The element of the kind with the short name, or null.
		/// </summary>
		private unsafe void* FindElement(char typ, string name)
		{
			return (void*)NativeElementList.GetByName(Module1.GetElementDaten(typ, m_datenArt), name, p => true, p => p);
		}

		/// <summary>
		/// The lines that are not blank of the lessons of the horizon (-1: of every horizon).
		/// </summary>
		private unsafe List<ITTLesson> GetLines(int horizon)
		{
			var result = new List<ITTLesson>();
			for (int i = 0; i < m_pUntDatUser->m_arUnt.m_nSize; i++)
			{
				CUnt* pUnt = (CUnt*)m_pUntDatUser->m_arUnt[i];
				for (int k = 0; (horizon < 0 || pUnt->m_nPeriode == horizon) && k < pUnt->KoppZeilen.m_nSize; k++)
				{
					if (!IsBlancCouplingLine((CKoppZeile*)pUnt->KoppZeilen[k]))
						result.Add(new TTLessonWrapper((CKoppZeile*)pUnt->KoppZeilen[k], m_datenArt));
				}
			}
			return result;
		}

		/// <summary>
		/// A coupling line counts as blank only when both ints at 128 and 132 are zero, the
		/// container at 80 yields null, and the int at 12 is zero. Any one nonzero field makes it
		/// non-blank.
		/// </summary>
		private unsafe bool IsBlancCouplingLine(CKoppZeile* pKoppZeile)
		{
			if (*(int*)((byte*)pKoppZeile + 128) == 0 && *(int*)((byte*)pKoppZeile + 132) == 0 && Module1.avmf((CSulergruppeContainer*)((byte*)pKoppZeile + 80)) == null && *(int*)((byte*)pKoppZeile + 12) == 0)
			{
				return true;
			}
			return false;
		}
	}
}
