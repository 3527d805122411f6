// Stand-in for the native lesson matrix view of the program's native core (not in the repository): the view the
// lesson matrix window (CLessonMatrixWindow) shows in its frame, hosting 007's UntMatrix over the data model's
// object context, classes down and teachers across. As the native view did, it makes what the matrix asks for on the
// native lessons (a new lesson, lines added, removed or changed) and refreshes the matrix, also when the matrix posts
// a lesson it changed itself (its periods).
using System;
using System.Linq;
using System.Reactive.Linq;
using Fenmelor.DataModel;
using Fenmelor.Forms.Controls;
using Fenmelor.MFC.DataModel;
using Fenmelor.NativeCore;
using Fenmelor.Notification;
using Fenmelor.Util;

internal partial class Module1
{
	/// <summary>The lesson matrix window's frame shows the matrix (made with the frame's first showing).</summary>
	internal static unsafe void ShowLessonMatrixView(CPelratroMDIChildWnd* pFrame)
	{
		if (pFrame->m_pView == 0)
		{
			var matrix = new UntMatrix();
			HostInFrame(pFrame, matrix);
			matrix.UnterrichtCreated += (sender, e) => OnMatrixLessonCreated(matrix, e);
			matrix.KopplungCreated += (sender, e) => OnMatrixCouplingCreated(matrix, e);
			matrix.KopplungenDeleted += (sender, e) => OnMatrixCouplingsDeleted(matrix, e);
			matrix.KopplungChanged += (sender, e) => OnMatrixCouplingChanged(matrix, e);
			IDisposable lessonsAltered = NotificationCenter.Instance.EntityNotifications.WithType(typeof(ILesson)).WithAction(CausingAction.Altered)
				.Where(notification => notification.Sender == matrix).Subscribe(notification => matrix.UpdateView());
			matrix.Disposed += (sender, e) => lessonsAltered.Dispose();
			matrix.Einstellungen.ZeilenArt = UntMatrix.EntityType.KLASSE;
			matrix.RefreshMatrix();
			matrix.FillElementsIntoComboBox();
		}
	}

	/// <summary>A new lesson of the current horizon with its periods (a week, or a year), one line per teacher named with
	/// the classes and subject named; the object context holds it, and it is posted as new.</summary>
	private static unsafe void OnMatrixLessonCreated(UntMatrix matrix, UnterrichtCreatedEventArgs e)
	{
		int lessonNumber = 0;
		for (int i = 0; i < pUntDat->m_arUnt.m_nSize; i++)
		{
			lessonNumber = Math.Max(lessonNumber, ((CUnt*)pUntDat->m_arUnt[i])->m_nUntNr);
		}
		CUnt* pUnt = avns(lessonNumber + 1, pPerioden->pPrd->m_nNummer);
		pUnt->m_byDistribution = (byte)(e.Type == LessonType.YearlyPeriods ? 1 : 0);
		pUnt->m_iPerAnz = (short)e.Stunden;
		foreach (ITeacher teacher in (e.Teachers ?? new ITeacher[0]).DefaultIfEmpty())
		{
			CKoppZeile* pLine = NewMatrixLine(pUnt);
			pLine->m_pLehrer = (int)GetNativeAddress(teacher);
			pLine->m_pFach = (int)GetNativeAddress(e.Subject);
			foreach (IClass aClass in (e.Classes ?? new IClass[0]).Where(c => c != null))
			{
				auzy(&pLine->m_arKlassen, pLine->m_arKlassen.m_nSize, GetNativeAddress(aClass));
			}
			pLine->m_lWert = pUnt->m_byDistribution == 1 ? 0 : e.Stunden * 100000;
		}
		((WrapperObjectContext)ObjectContext.NativeWrappers).AddLessonUnique(pUnt);
		RefreshMatrixLesson(pUnt);
		Fenmelor.MFC.Notification.NotificationUtil.NotifyLessonChanged(null, pUnt, CausingAction.New);
		matrix.UpdateView();
	}

	/// <summary>A new line of the lesson with the element the coupling grid's entry row names.</summary>
	private static unsafe void OnMatrixCouplingCreated(UntMatrix matrix, KopplungCreatedEventArgs e)
	{
		if (e.Lesson != null)
		{
			CUnt* pUnt = (CUnt*)GetNativeAddress(e.Lesson);
			SetMatrixLineElement(NewMatrixLine(pUnt), e.Info, e.NewValue);
			RefreshMatrixLesson(pUnt);
			matrix.UpdateView();
		}
	}

	private static unsafe void OnMatrixCouplingsDeleted(UntMatrix matrix, KopplungenDeletedEventArgs e)
	{
		foreach (ICoupling coupling in e.DeletedCouplings)
		{
			CKoppZeile* pLine = (CKoppZeile*)GetNativeAddress(coupling);
			CUnt* pUnt = pLine->Einheit;
			DeleteKoppZeile(pLine);
			RefreshMatrixLesson(pUnt);
		}
		matrix.UpdateView();
	}

	private static unsafe void OnMatrixCouplingChanged(UntMatrix matrix, KopplungChangedEventArgs e)
	{
		CKoppZeile* pLine = (CKoppZeile*)GetNativeAddress(e.Coupling);
		SetMatrixLineElement(pLine, e.Info, e.NewValue);
		RefreshMatrixLesson(pLine->Einheit);
		matrix.UpdateView();
	}

	/// <summary>A new line at the end of the lesson, its id one past the highest id of the lines.</summary>
	private static unsafe CKoppZeile* NewMatrixLine(CUnt* pUnt)
	{
		int id = 0;
		for (int i = 0; i < pUntDat->m_arUnt.m_nSize; i++)
		{
			CPtrArray* pLines = &((CUnt*)pUntDat->m_arUnt[i])->KoppZeilen;
			for (int k = 0; k < pLines->m_nSize; k++)
			{
				id = Math.Max(id, ((CKoppZeile*)(*pLines)[k])->m_nId);
			}
		}
		CKoppZeile* pLine = NewKoppZeile(pUnt);
		pLine->m_nId = id + 1;
		return pLine;
	}

	/// <summary>The line's teacher, subject or classes (names separated by commas) become the ones named; the lesson
	/// changed.</summary>
	private static unsafe void SetMatrixLineElement(CKoppZeile* pLine, KopplungenGridInfo.Info info, string names)
	{
		switch (info)
		{
			case KopplungenGridInfo.Info.LEHRER:
				pLine->m_pLehrer = (int)FindElement('L', names.Trim());
				break;
			case KopplungenGridInfo.Info.FACH:
				pLine->m_pFach = (int)FindElement('F', names.Trim());
				break;
			case KopplungenGridInfo.Info.KLASSE:
				pLine->m_arKlassen.m_nSize = 0;
				foreach (string name in names.Split(','))
				{
					CElement* pClass = FindElement('K', name.Trim());
					if (pClass != null)
					{
						auzy(&pLine->m_arKlassen, pLine->m_arKlassen.m_nSize, pClass);
					}
				}
				break;
		}
		avnk(pLine->Einheit, 0);
	}

	/// <summary>The wrappers of the lesson and of its lines read the native lesson anew.</summary>
	private static unsafe void RefreshMatrixLesson(CUnt* pUnt)
	{
		for (int i = 0; i < pUnt->KoppZeilen.m_nSize; i++)
		{
			((LessonTTWrapper)DataUtil.GetWrapper((CKoppZeile*)pUnt->KoppZeilen[i])).Refresh();
			CouplingWrapperFactory.GetInstance().GetWrapper((CKoppZeile*)pUnt->KoppZeilen[i]).Refresh();
		}
		LessonWrapperFactory.GetInstance().GetWrapper(pUnt).Refresh();
	}

	private static unsafe void* GetNativeAddress(object wrapper) => wrapper == null ? null : (void*)((INativeWrapper)wrapper).GetNativeAddress();
}
