// Stand-in for the native core's loading of a school document (part of the program's native C++ half, not in
// the repository): it empties the native store and fills it from the records of an XML exchange document as
// 003 reads it (XmlDataSource): school year, time grid, departments, rooms, subjects (and their groups),
// teachers (with their qualifications and levels), classes, students, student groups, descriptions,
// reduction reasons and reductions, then per horizon document its horizon and its lessons (one lesson with one
// line each, with their elements, periods a week, value, lesson group and periods with their rooms); and it hands
// the records to the data model's object context.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ATL;
using Fenmelor.MFC.DataModel;
using Fenmelor.Model.Xml;
using Fenmelor.NativeCore;
using Fenmelor.Util;
using Fenmelor.MFC.Services;

namespace Fenmelor.NativeCore
{
	public static unsafe class SchoolDocumentLoader
	{
		/// <summary>Hands the data source's records to the native store (the main data, DatenArt 0).</summary>
		public static void Load(XmlDataSource source)
		{
			Module1.ClearDocument();
			var elements = new Dictionary<string, System.IntPtr>();
			XmlUntisDocument document = source.AdminDataDocument;
			XmlGeneralSettings general = document.general;
			CDatum* pDatum = Module1.pDatum;
			pDatum->m_dat1 = pDatum->m_datSchulbeginnLux = general.schoolyearbegindate;
			pDatum->m_dat3 = general.schoolyearenddate;
			pDatum->m_von = pDatum->m_schuljahr.m_von = BinDatum(general.schoolyearbegindate);
			pDatum->m_bis = pDatum->m_schuljahr.m_bis = BinDatum(general.schoolyearenddate);
			LoadTimeGrid(document);

			foreach (XmlDepartment department in document.departments)
				elements[department.id] = Add('M', sizeof(NativeDepartment), department.Name, department.longname, department.forecolor, department.backcolor);
			foreach (XmlRoom room in document.rooms)
				elements[room.id] = Add('R', sizeof(CRaum), room.id.StripIdPrefix(), room.longname, room.forecolor, room.backcolor, Number(elements, room.room_department));
			foreach (XmlSubject subject in document.subjects)
			{
				elements[subject.id] = Add('F', sizeof(NativeSubject), subject.Name, subject.longname, subject.forecolor, subject.backcolor);
				((NativeSubject*)elements[subject.id])->m_iStdRaumNr = Number(elements, subject.subject_room);
				NetUtils.ConvertManagedToCString(&((NativeSubject*)elements[subject.id])->m_atlFachgruppe, subject.subjectgroup);
				if (!string.IsNullOrEmpty(subject.subjectgroup))
				{
					if (!elements.ContainsKey("f:" + subject.subjectgroup))
						elements["f:" + subject.subjectgroup] = Add('f', sizeof(CFachGruppe), subject.subjectgroup, subject.subjectgroup, null, null);
					CFachGruppe* pGroup = (CFachGruppe*)elements["f:" + subject.subjectgroup];
					Module1.auzy(&pGroup->m_arElemente, pGroup->m_arElemente.m_nSize, (void*)elements[subject.id]);
				}
			}
			int qualifications = 0;
			foreach (XmlTeacher teacher in document.teachers)
			{
				elements[teacher.id] = Add('L', sizeof(NativeTeacher), teacher.Name, teacher.longname ?? teacher.surname, teacher.forecolor, teacher.backcolor, Number(elements, teacher.teacher_department));
				*(int*)((byte*)elements[teacher.id] + 112) = Number(elements, teacher.teacher_room);
				foreach (XmlTeacherQualification qualification in teacher.teacher_qualifications ?? new List<XmlTeacherQualification>())
					AddQualification((NativeTeacher*)elements[teacher.id], qualification, Find(elements, qualification.subject) != System.IntPtr.Zero ? Find(elements, qualification.subject) : Find(elements, "f:" + qualification.subject), ref qualifications);
			}
			foreach (XmlClass aClass in document.classes)
			{
				elements[aClass.id] = Add('K', sizeof(ClassRecord), aClass.Name, aClass.longname, aClass.forecolor, aClass.backcolor, Number(elements, aClass.class_department));
				((ClassRecord*)elements[aClass.id])->m_iStdRaumNr = Number(elements, aClass.class_room);
				NetUtils.ConvertManagedToCString(&((ClassRecord*)elements[aClass.id])->m_atlStufe, aClass.classlevel);
			}
			foreach (XmlStudent student in document.students)
			{
				elements[student.id] = Add('T', sizeof(CStudent), student.id.StripIdPrefix(), student.longname ?? (student.surname + " " + student.forename).Trim(), student.forecolor, student.backcolor);
				((CStudent*)elements[student.id])->m_iKlasse = Number(elements, student.student_class);
			}
			foreach (XmlStudentGroup group in document.studentgroups)
			{
				CSulergruppe* pGroup = (CSulergruppe*)(elements[group.id] = Add('#', sizeof(CSulergruppe), group.Name, group.longname, group.forecolor, group.backcolor));
				foreach (var member in group.classes)
					Module1.auzy(&pGroup->m_arElemente, pGroup->m_arElemente.m_nSize, (void*)elements[member.id]);
				pGroup->m_pFach = (int)Find(elements, group.subject?.id);
			}
			foreach (XmlDescription description in document.descriptions)
				elements[description.id] = Add('=', sizeof(CBeschreibung), description.id.StripIdPrefix(), description.longname, description.forecolor, description.backcolor);
			foreach (XmlReductionReason reason in document.reduction_reasons)
				elements[reason.id] = Add('E', sizeof(CReduktionsGrund), reason.id.StripIdPrefix(), reason.longname, reason.forecolor, reason.backcolor);
			foreach (XmlReduction reduction in document.reductions)
			{
				CReduktion* pReduction = (CReduktion*)Add('e', sizeof(CReduktion), reduction.id.StripIdPrefix(), reduction.text, null, null);
				pReduction->m_pLehrer = (int)Find(elements, reduction.reduction_teacher);
				pReduction->m_pGrund = (int)Find(elements, reduction.reduction_reason);
				pReduction->m_lWert = (int)System.Math.Round(reduction.value * 100000);
			}

			int number = 0;
			foreach (XmlUntisDocument horizonDocument in source.HorizonDocuments)
			{
				CPeriode* pPeriode = (CPeriode*)Module1.@new((uint)sizeof(CPeriode));
				NetUtils.ConvertManagedToCString(&pPeriode->m_strName, horizonDocument.general.termname);
				pPeriode->m_datVon = horizonDocument.general.termbegindate;
				pPeriode->m_datBis = horizonDocument.general.termenddate;
				pPeriode->m_nNummer = (byte)++number;
				Module1.auzy(&Module1.pPerioden->m_arPerioden, Module1.pPerioden->m_arPerioden.m_nSize, pPeriode);
				if (ReferenceEquals(horizonDocument.Horizon, source.ActiveHorizon))
					Module1.SetCurrentPeriode(pPeriode);
				foreach (XmlLesson lesson in horizonDocument.lessons)
					LoadLesson(lesson, pPeriode, elements);
			}
			Module1.pDaten->m_bModified = 0;
		}

		/// <summary>Hands the document's records to the object context of the data model, as the native core does when it
		/// opens a document: its elements by kind and the lessons of every horizon.</summary>
		public static WrapperObjectContext FillObjectContext(WrapperObjectContext context)
		{
			Each('M', p => context.AddDepartmentUnique((CAbt*)p));
			Each('K', p => context.AddClassUnique((CKla*)p));
			Each('L', p => context.AddTeacherUnique((CLe*)p));
			Each('R', p => context.AddRoomUnique((CRaum*)p));
			Each('T', p => context.AddStudentUnique((CStudent*)p));
			Each('H', p => context.AddCorridorUnique((CGang*)p));
			Each('F', p => context.AddSubjectUnique((CFa*)p));
			Each('#', p => context.AddStudentGroupUnique((CSulergruppe*)p));
			Each('r', p => context.AddRoomGroupUnique((CRaumGruppe*)p));
			Each('l', p => context.AddTeacherGroupUnique((CLehrerGruppe*)p));
			Each('S', p => context.AddLessonsTableUnique((CStTafel*)p));
			Each('G', p => context.AddLessonTimeSchemeUnique((NativeGroup*)p));
			Each('=', p => context.AddDescriptionUnique((CBeschreibung*)p));
			Each('W', p => context.AddAbsenceReasonUnique((CAbsenzGrund*)p));
			Each('E', p => context.AddReductionReasonUnique((CReduktionsGrund*)p));
			Each('X', p => context.AddExternElementUnique((CExEl*)p));
			for (int i = 0; i < Module1.pUntDat->m_arUnt.m_nSize; i++)
				context.AddLessonUnique((CUnt*)Module1.pUntDat->m_arUnt[i]);
			return context;
		}

		private static void Each(char typ, System.Action<System.IntPtr> add)
		{
			CElementDaten* pDaten = Module1.GetElementDaten(typ, CEnvironmentService.MainDatenArt);
			for (int i = 0; i < pDaten->nAnzElemente; i++)
				add((System.IntPtr)pDaten->m_arElemente[i]);
		}

		/// <summary>One lesson of a horizon: the lesson (its periods a week or a year, dates, colours, text, department and
		/// periods) and its line (teacher, subject, classes, student groups, value, texts).</summary>
		private static void LoadLesson(XmlLesson lesson, CPeriode* pPeriode, Dictionary<string, System.IntPtr> elements)
		{
			CUnt* pUnt = Module1.avns(lesson.Id, pPeriode->m_nNummer);
			pUnt->m_byDistribution = (byte)(lesson.yearly_periodsSpecified && !lesson.periodsSpecified ? 1 : 0);
			pUnt->m_iPerAnz = (short)(pUnt->m_byDistribution == 1 ? lesson.yearly_periods : lesson.periods);
			if (lesson.effectivebegindate != 0)
			{
				pUnt->ZeitRaum.m_zeBegDat = lesson.effectivebegindate;
				pUnt->m_bDateFlags &= unchecked((byte)~2);
			}
			if (lesson.effectiveenddate != 0)
			{
				pUnt->ZeitRaum.m_zeEndDat = lesson.effectiveenddate;
				pUnt->m_bDateFlags &= unchecked((byte)~1);
			}
			if (lesson.forecolor.ToColor() is Color fore)
			{
				pUnt->m_clrForeColor = NetUtils.ConvertColor(fore);
				pUnt->m_bMiscFlags |= 0x80;
			}
			if (lesson.backcolor.ToColor() is Color back)
			{
				pUnt->m_clrBackColor = NetUtils.ConvertColor(back);
				pUnt->m_bMiscFlags |= 0x80;
			}
			NetUtils.ConvertManagedToCString(&pUnt->m_strText, lesson.text);

			CKoppZeile* pKoppZeile = Module1.NewKoppZeile(pUnt);
			pKoppZeile->m_nId = lesson.Id;
			pKoppZeile->m_pLehrer = (int)Find(elements, lesson.lesson_teacher?.id);
			pKoppZeile->m_pFach = (int)Find(elements, lesson.lesson_subject?.id);
			foreach (string id in Ids(lesson.lesson_classes))
				Module1.auzy(&pKoppZeile->m_arKlassen, pKoppZeile->m_arKlassen.m_nSize, (void*)elements[id]);
			foreach (string id in Ids(lesson.lesson_studentgroups))
				Module1.auzy(&pKoppZeile->m_arSulergruppen, pKoppZeile->m_arSulergruppen.m_nSize, (void*)elements[id]);
			if (pKoppZeile->m_arKlassen.m_nSize > 0)
				pUnt->m_iAbteilung = ((CElement*)pKoppZeile->m_arKlassen[0])->m_iAbteilung;
			pKoppZeile->m_lWert = lesson.teacher_valueSpecified ? lesson.teacher_value : pUnt->m_byDistribution == 1 ? 0 : pUnt->m_iPerAnz * 100000;
			pKoppZeile->m_pGruppe = (int)DateSchemeGroup(lesson, pUnt, elements);
			NetUtils.ConvertManagedToCString(&pKoppZeile->m_strText1, lesson.text1);
			NetUtils.ConvertManagedToCString(&pKoppZeile->m_strText2, lesson.text2);
			NetUtils.ConvertManagedToCString(&pKoppZeile->m_strStatistikKz, lesson.statcodes);

			var times = lesson.times;
			bool rooms = times.Any(time => Number(elements, time.assigned_room) != 0);
			if (rooms)
				Module1.auzy(&pKoppZeile->m_arURaeume, 0, Module1.@new((uint)sizeof(CURaum)));
			pUnt->UntSInd.pFirstElement = (int)Module1.@new((uint)(sizeof(CSpStu) * System.Math.Max(1, times.Count)));
			pUnt->UntSInd.AnzElemente = pUnt->UntSInd.m_nMaxSize = times.Count;
			for (int i = 0; i < times.Count; i++)
			{
				CSpStu* pStunde = (CSpStu*)pUnt->UntSInd.pFirstElement + i;
				pStunde->m_nStunde = (short)SlotOfWeek(times[i].assigned_day, times[i].assigned_period);
				pStunde->m_nTag = (byte)times[i].assigned_day;
				pStunde->m_nVon = (short)(times[i].assigned_starttime / 100 * 60 + times[i].assigned_starttime % 100);
				pStunde->m_nDauer = (short)(times[i].assigned_endtime / 100 * 60 + times[i].assigned_endtime % 100 - pStunde->m_nVon);
				if (rooms)
					Module1.auzy(&pStunde->m_arRaeume, 0, (void*)Find(elements, Ids(times[i].assigned_room).FirstOrDefault()));
			}
		}

		/// <summary>The lesson group (date scheme) of a lesson's line, as the native core keeps one for each line: the lesson's
		/// dates (the school year's where it names none) and its weeks (the letters A to P of its <c>week</c>). Lines alike
		/// share one group, named by its dates and weeks.</summary>
		private static System.IntPtr DateSchemeGroup(XmlLesson lesson, CUnt* pUnt, Dictionary<string, System.IntPtr> elements)
		{
			CZeitBereich* pRange = (CZeitBereich*)Module1.GetTimeRange(pUnt);
			string weeks = new string((lesson.week ?? "").ToUpperInvariant().Where(week => week >= 'A' && week <= 'P').Distinct().OrderBy(week => week).ToArray());
			string name = $"{Date(pRange->m_von)}-{Date(pRange->m_bis)} {weeks}".TrimEnd();
			if (!elements.TryGetValue("G:" + name, out System.IntPtr group))
			{
				NativeGroup* pGroup = (NativeGroup*)(elements["G:" + name] = group = Add('G', sizeof(NativeGroup), name, "", null, null));
				pGroup->m_zeitraum = new CDatumsBereich { m_von = pRange->m_von, m_bis = pRange->m_bis };
				pGroup->m_bEigenerZeitraum = 1;
				foreach (char week in weeks)
					pGroup->m_nWochen |= (ushort)(0x8000 >> (week - 'A'));
			}
			return group;
		}

		/// <summary>A qualification of the teacher for the subject or subject group (none for one the document lacks), with the
		/// levels the document gives; numbered in the document's order.</summary>
		private static void AddQualification(NativeTeacher* pTeacher, XmlTeacherQualification qualification, System.IntPtr subject, ref int number)
		{
			if (subject == System.IntPtr.Zero)
				return;
			LBef* pBef = (LBef*)Module1.@new((uint)sizeof(LBef));
			pBef->m_nId = ++number;
			NetUtils.ConvertManagedToCString(&pBef->m_strFach, NetUtils.ConvertCStringToManaged(&((CElement*)subject)->m_atlKurz));
			NetUtils.ConvertManagedToCString(&pBef->m_strVonStufe, qualification.from_levelSpecified ? qualification.from_level.ToString() : "");
			NetUtils.ConvertManagedToCString(&pBef->m_strBisStufe, qualification.to_levelSpecified ? qualification.to_level.ToString() : "");
			Module1.auzy(&pTeacher->m_arLBef, pTeacher->m_arLBef.m_nSize, pBef);
		}

		/// <summary>The document's time grid (number 1), its slots by day and period; the school days of the week.</summary>
		private static void LoadTimeGrid(XmlUntisDocument document)
		{
			var slots = (document.timeperiods).OrderBy(s => s.day).ThenBy(s => s.period).ToList();
			CZeit* pZeit = Module1.parZeit;
			NetUtils.ConvertManagedToCString(&pZeit->m_strName, "1");
			pZeit->m_iNummer = 1;
			pZeit->m_nErsteStunde = 1;
			pZeit->m_nErsterTag = 1;
			pZeit->m_arStunden.pFirstElement = (int)Module1.@new((uint)(sizeof(JeStw) * (slots.Count + 1)));
			pZeit->m_arStunden.AnzElemente = pZeit->m_arStunden.m_nMaxSize = slots.Count + 1;
			for (int i = 0; i < slots.Count; i++)
			{
				JeStw* pSlot = (JeStw*)pZeit->m_arStunden.pFirstElement + i + 1;
				pSlot->m_nTag = slots[i].day;
				pSlot->m_nStunde = slots[i].period;
				pSlot->m_nWochenStunde = i + 1;
				pSlot->m_nVon = slots[i].starttime;
				pSlot->m_nBis = slots[i].endtime;
				pSlot->m_nZeitraster = 1;
				pSlot->m_nVonMinuten = slots[i].starttime / 100 * 60 + slots[i].starttime % 100;
				pSlot->m_nBisMinuten = slots[i].endtime / 100 * 60 + slots[i].endtime % 100;
				pSlot->m_nTageszeit = (int)(slots[i].starttime < 1200 ? Fenmelor.FrameworkExtensions.Time.TimeOfDay.Morning : Fenmelor.FrameworkExtensions.Time.TimeOfDay.Afternoon);
			}
			Module1.pDatum->m_nSchultage = slots.Count > 0 ? slots.Max(s => s.day) : 5;
		}

		/// <summary>The slot of the week of a day and period in the time grid (0 when it has none).</summary>
		private static int SlotOfWeek(int day, int period) => Module1.FindSlot(Module1.parZeit, day, period) == null ? 0 : Module1.FindSlot(Module1.parZeit, day, period)->m_nWochenStunde;

		/// <summary>A new element of the kind at the end of its data, numbered one past the last one.</summary>
		private static System.IntPtr Add(char typ, int size, string name, string longName, string foreColor, string backColor, int department = 0)
		{
			CElementDaten* pDaten = Module1.GetElementDaten(typ, CEnvironmentService.MainDatenArt);
			CElement* pElement = (CElement*)Module1.@new((uint)size);
			pElement->m_iIndexSchl = pDaten->nAnzElemente + 1;
			pElement->m_iAbteilung = department;
			NetUtils.ConvertManagedToCString(&pElement->m_atlKurz, name);
			NetUtils.ConvertManagedToCString(&pElement->m_atlLang, longName ?? "");
			pElement->m_iForeCol = (int)(foreColor.ToColor() is Color fore ? NetUtils.ConvertColor(fore) : Module1.pBildsirm->m_clrDefaultFore);
			pElement->m_iBackCol = (int)(backColor.ToColor() is Color back ? NetUtils.ConvertColor(back) : Module1.pBildsirm->m_clrDefaultBack);
			if (!string.IsNullOrEmpty(foreColor) || !string.IsNullOrEmpty(backColor))
				pElement->m_iKz |= 1;
			Module1.AppendElement(pDaten, pElement);
			return (System.IntPtr)pElement;
		}

		/// <summary>The ids of a reference (several are separated by spaces).</summary>
		private static IEnumerable<string> Ids(XmlBaseElementReference reference) => reference?.id?.Split(' ') ?? new string[0];

		private static System.IntPtr Find(Dictionary<string, System.IntPtr> elements, string id) => id != null && elements.TryGetValue(id, out System.IntPtr element) ? element : System.IntPtr.Zero;

		/// <summary>The number of the (first) element a reference names; 0 for none.</summary>
		private static int Number(Dictionary<string, System.IntPtr> elements, XmlBaseElementReference reference)
		{
			System.IntPtr element = Find(elements, Ids(reference).FirstOrDefault());
			return element == System.IntPtr.Zero ? 0 : ((CElement*)element)->m_iIndexSchl;
		}

		private static int Date(CBinDatum date) => date.m_nJahr * 10000 + date.m_nMonat * 100 + date.m_nTag;

		private static CBinDatum BinDatum(int date) => new CBinDatum { m_nJahr = date / 10000, m_nMonat = date / 100 % 100, m_nTag = date % 100 };
	}
}

internal partial class Module1
{
	/// <summary>Empties the document: the elements of the main data, lessons, horizons, time grids, substitutions and
	/// absences, and dates.</summary>
	internal static unsafe void ClearDocument()
	{
		// The lessons go first: their deletion is posted while their elements still exist.
		while (pUntDat->m_arUnt.m_nSize > 0)
		{
			xak((CUnt*)pUntDat->m_arUnt[0]);
		}
		lock (s_elementDaten)
		{
			foreach (var entry in s_elementDaten)
			{
				CElementDaten* pDaten = (CElementDaten*)entry.Value;
				for (int i = 0; entry.Key.Item2 == 0 && i < pDaten->nAnzElemente; i++)
				{
					NativeHeap.Free(pDaten->m_arElemente[i]);
				}
				if (entry.Key.Item2 == 0)
				{
					pDaten->m_arElemente.m_nSize = 0;
				}
			}
		}
		while (pPerioden->m_arPerioden.m_nSize > 0)
		{
			DeletePeriode((CPeriode*)pPerioden->m_arPerioden[0]);
		}
		for (int i = 0; i < MaxZeitraster; i++)
		{
			NativeHeap.Free((void*)parZeit[i].m_arStunden.pFirstElement);
			parZeit[i] = default(CZeit);
		}
		pPresent->m_data = default(PresentData);
		*pDatum = default(CDatum);
		*pDb_Element = default(CDb_Element);
		pDaten->pAbtGlb = null;
		pBildsirm->m_clrDefaultFore = 0x000000;
		pBildsirm->m_clrDefaultBack = 0xFFFFFF;
	}
}
