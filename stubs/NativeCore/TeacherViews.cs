// Stand-in for the native teacher views of the program's native core (not in the repository): the reductions view
// (CAnrechnungHostView) hosting 007's ReductionForm, and the teacher's values property page hosting
// PropertyPageLehrerWerte over the native data fields (CFeld) of the teacher's values; the reductions window
// (CReductionsWindow) and the teacher values window (CTeacherValuesWindow) show them in their frames. Both show the
// teacher selected in the teachers' master-data window (else the first teacher) with the values 017's accounting reads:
// lesson value, reductions, weekly target, their total and its difference to the target. A value entered on the page
// is written to the teacher's record, and the teacher's change is posted.
using System;
using System.Globalization;
using System.Linq;
using System.Reactive.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ATL;
using Fenmelor.DataModel;
using Fenmelor.Forms.Controls;
using Fenmelor.Lingua;
using Fenmelor.MFC.DataModel;
using Fenmelor.MFC.Services;
using Fenmelor.NativeCore;
using Fenmelor.Notification;
using Fenmelor.PseudoDataModel;
using Fenmelor.Services.Timetabling;
using Fenmelor.Util;

/// <summary>A data field of an element's record: its value as text at 8, its number at 56, the number of its name's text at
/// 60, and the element whose value it holds at 64.</summary>
[StructLayout(LayoutKind.Explicit, Size = 68)]
public struct CFeld { [FieldOffset(8)] public CStringW m_strText; [FieldOffset(56)] public int m_nFeld; [FieldOffset(60)] public int m_nTextNr; [FieldOffset(64)] public int m_pElement; }

/// <summary>The numbers of the teacher's values a data field holds.</summary>
internal enum LehrerWert { IstWoche = 1, Faktor, SollWoche, MaximalWoche, Differenz, ProzentVomSoll, Jahresmittel, Wochenstunden, Anrechnungen, Unterrichtswert, Geeignete, GeeigneteFaktorisiert }

internal partial class Module1
{
	/// <summary>The numbers of the names' texts of the teacher's values, by their number.</summary>
	private static readonly int[] s_lehrerWertTexte = { 0, 75000, 75001, 11306, 204016, 22012, 11332, 11320, 73081, 201940, 11334, 75005, 75006 };

	/// <summary>
	/// The teacher's value entered on the values page, in the teacher's record (1000ths): the weekly target at 5508 (which
	/// 017's TTTeacherWrapper reads), its maximum at 5512 and the values' factor at 5516.
	/// </summary>
	internal static unsafe int* GetLehrerWertFeld(NativeTeacher* pLe, LehrerWert wert) => (int*)((byte*)pLe + (wert == LehrerWert.SollWoche ? 5508 : wert == LehrerWert.MaximalWoche ? 5512 : 5516));

	/// <summary>
	/// The teacher the teacher views show: the one selected in the open teachers' master-data window (the row its grid's
	/// cursor is on, which a click moves), else the first teacher.
	/// </summary>
	internal static unsafe NativeTeacher* GetShownTeacher()
	{
		CMask0* pMask = axep(pMasken, (sbyte)'L', 0x5364, 0);
		if (pMask != null && pMask->m_pMaske != 0)
		{
			CUntisSimpleGridC1Flex* pGrid = ((CMaske*)pMask->m_pMaske)->pGrid;
			int row = GetCurrentRow(pGrid);
			if (row > 0 && GetRowNativeObject(pGrid, row) != null)
			{
				return (NativeTeacher*)GetRowNativeObject(pGrid, row);
			}
		}
		CElementDaten* pDaten = GetElementDaten('L', CEnvironmentService.MainDatenArt);
		return pDaten->nAnzElemente > 0 ? (NativeTeacher*)pDaten->m_arElemente[0] : null;
	}

	/// <summary>
	/// The teacher's value: the lesson value and reductions of the accounting, the weekly target, their total (the actual
	/// value) and its difference to the target, the actual value in percent of the target, the maximum and factor entered,
	/// and the sums over the lesson lines of the current horizon (SumLehrerZeilen). A value is the same in every week here,
	/// so the year's mean is the lesson value.
	/// </summary>
	private static unsafe decimal GetLehrerWert(NativeTeacher* pLe, LehrerWert wert)
	{
		var teacher = new TTTeacherWrapper(pLe, CEnvironmentService.MainDatenArt);
		decimal lessons = TTAccountingService.Instance.GetTotalLessonValueForTeacher(teacher, null).Amount;
		decimal total = lessons + TTAccountingService.Instance.GetTotalReductionValueForTeacher(teacher, null).Amount, target = teacher.WeeklyTarget.Amount;
		switch (wert)
		{
			case LehrerWert.IstWoche: return total;
			case LehrerWert.SollWoche: return target;
			case LehrerWert.Faktor:
			case LehrerWert.MaximalWoche: return *GetLehrerWertFeld(pLe, wert) / 1000m;
			case LehrerWert.Differenz: return total - target;
			case LehrerWert.ProzentVomSoll: return target == 0 ? 0 : Math.Round(total * 100 / target);
			case LehrerWert.Anrechnungen: return total - lessons;
			case LehrerWert.Unterrichtswert:
			case LehrerWert.Jahresmittel: return lessons;
			default: return SumLehrerZeilen(pLe, wert);
		}
	}

	/// <summary>
	/// Over the lines of the lessons of the current horizon: the weekly periods of the teacher's lessons (those given per
	/// week), or the number and the value of the open lines (with a question-mark teacher) in a subject the teacher is
	/// qualified for.
	/// </summary>
	private static unsafe decimal SumLehrerZeilen(NativeTeacher* pLe, LehrerWert wert)
	{
		decimal sum = 0;
		for (int i = 0; i < pUntDat->m_arUnt.m_nSize; i++)
		{
			CUnt* pUnt = (CUnt*)pUntDat->m_arUnt[i];
			if (pPerioden->pPrd == null || pUnt->m_nPeriode != pPerioden->pPrd->m_nNummer)
			{
				continue;
			}
			if (wert == LehrerWert.Wochenstunden)
			{
				sum += avcb(pUnt, pLe) != null && pUnt->m_byDistribution != 1 ? pUnt->m_nWoStd : 0;
				continue;
			}
			for (int k = 0; k < pUnt->KoppZeilen.m_nSize; k++)
			{
				CKoppZeile* pLine = (CKoppZeile*)pUnt->KoppZeilen[k];
				if (pLine->m_pLehrer != 0 && avny((NativeTeacher*)pLine->m_pLehrer) != 0 && DataUtil.GetWrapper(pLe).IsQualified(DataUtil.GetWrapper((NativeSubject*)pLine->m_pFach)))
				{
					sum += wert == LehrerWert.Geeignete ? 1 : pLine->m_lWert / 100000m;
				}
			}
		}
		return sum;
	}

	/// <summary>The teacher's value as text, with the user's decimal digits (a percentage or number in whole numbers).</summary>
	private static unsafe string FormatLehrerWert(NativeTeacher* pLe, LehrerWert wert)
	{
		int digits = wert == LehrerWert.ProzentVomSoll || wert == LehrerWert.Geeignete ? 0 : ObjectContext.NativeWrappers.UserSettings.ReadOption<int>("ValueCalculation", "DecimalDigits");
		return GetLehrerWert(pLe, wert).ToString("F" + digits, CultureInfo.CurrentCulture);
	}

	/// <summary>The changes of teachers and of lessons (their lesson value) posted, which the teacher views follow.</summary>
	private static IObservable<EntityNotification> TeacherAndLessonChanges => NotificationCenter.Instance.EntityNotifications
		.Where(notification => notification.Entity is ITeacher || notification.Entity is ISchedulingUnit || notification.Entity is ILesson);

	/// <summary>The reductions window's frame shows the reductions view (made with the frame's first showing) of the teacher
	/// shown; it follows the changes of teachers and of lessons (their lesson value) posted.</summary>
	internal static unsafe void ShowReductionsView(CPelratroMDIChildWnd* pFrame)
	{
		if (pFrame->m_pView == 0)
		{
			var form = new ReductionForm();
			IDisposable changes = TeacherAndLessonChanges.Subscribe(notification => FillReductionForm(form));
			form.Disposed += (sender, e) => changes.Dispose();
			HostInFrame(pFrame, form);
		}
		var view = (ReductionForm)NativeHandles.Target(pFrame->m_pView);
		view.Tag = (int)GetShownTeacher();
		FillReductionForm(view);
	}

	/// <summary>The reductions view's texts: the teacher's reductions, lesson value, target, their total and its difference.</summary>
	private static unsafe void FillReductionForm(ReductionForm form)
	{
		var pLe = (NativeTeacher*)(int)form.Tag;
		if (pLe != null)
		{
			form.TotalReductionText = LingNet.Instance.Txt(201940, 2) + ": " + FormatLehrerWert(pLe, LehrerWert.Anrechnungen);
			form.LessonValueText = FormatLehrerWert(pLe, LehrerWert.Unterrichtswert);
			form.TargetValueText = FormatLehrerWert(pLe, LehrerWert.SollWoche);
			form.TotalValueText = FormatLehrerWert(pLe, LehrerWert.IstWoche);
			form.TotalDifferenceText = FormatLehrerWert(pLe, LehrerWert.Differenz);
		}
	}

	/// <summary>
	/// The teacher values window's frame shows the teacher's values page (made with the frame's first showing, each value's
	/// controls bound to its data field; the year's periods of calendar planning hidden); at each showing the fields take the
	/// values of the teacher shown, and they are read again at the changes of teachers and lessons posted.
	/// </summary>
	internal static unsafe void ShowTeacherValuesPage(CPelratroMDIChildWnd* pFrame)
	{
		if (pFrame->m_pView == 0)
		{
			var page = new PropertyPageLehrerWerte();
			PelratroDataFieldWrapper[] fields = Enum.GetValues(typeof(LehrerWert)).Cast<LehrerWert>().Select(NewLehrerFeld).ToArray();
			IDataField Field(LehrerWert wert) => fields[(int)wert - 1];
			page.gpStatic_IstWoche_Value.m_Data = page.gpStatic_IstWoche_Text.m_Data = Field(LehrerWert.IstWoche);
			page.gpEdit_Faktor_Value.m_Data = page.gpStatic_Faktor_Text.m_Data = Field(LehrerWert.Faktor);
			page.gpEdit_SollWoche_Value.m_Data = page.gpStatic_SollWoche_Text.m_Data = Field(LehrerWert.SollWoche);
			page.gpEdit_MaximalWoche_Value.m_Data = page.gpStatic_SollWocheMaximal_Text.m_Data = Field(LehrerWert.MaximalWoche);
			page.gpStatic_Differenz_Value.m_Data = page.gpStatic_Differenz_Text.m_Data = Field(LehrerWert.Differenz);
			page.gpStatic_ProzentVomSoll_Value.m_Data = page.gpStatic_ProzentVomSoll_Text.m_Data = Field(LehrerWert.ProzentVomSoll);
			page.gpStatic_Jahresmittel_Value.m_Data = page.gpLink_Jahresmittel_Text.m_Data = Field(LehrerWert.Jahresmittel);
			page.gpStatic_Wochenstunden_Value.m_Data = page.gpLink_Wochenstunden_Text.m_Data = Field(LehrerWert.Wochenstunden);
			page.gpStatic_Anrechnungen_Value.m_Data = page.gpLink_Anrechnungen_Text.m_Data = Field(LehrerWert.Anrechnungen);
			page.gpStatic_Unterrichtswert_Value.m_Data = page.gpLink_Unterrichtswert_Text.m_Data = Field(LehrerWert.Unterrichtswert);
			page.gpStatic_Geeignete_Value.m_Data = page.gpLink_Geeignete_Text.m_Data = Field(LehrerWert.Geeignete);
			page.gpStatic_Geeignete_Faktorisiert_Value.m_Data = page.gpStatic_Geeignete_Faktorisiert_Text.m_Data = Field(LehrerWert.GeeigneteFaktorisiert);
			// The document's lessons are planned by the week: no calendar planning, so no year's periods.
			page.KalenderplanungAktiv = false;
			page.WertEingetragen += (sender, e) => OnLehrerWertEingetragen(e);
			IDisposable changes = TeacherAndLessonChanges.Subscribe(notification =>
			{
				ReadLehrerFelder(fields);
				page.UpdateValues();
			});
			page.Disposed += (sender, e) =>
			{
				changes.Dispose();
				foreach (PelratroDataFieldWrapper field in fields)
				{
					NativeHeap.Free((void*)field.NativeObject->m_strText.m_pszData);
					NativeHeap.Free(field.NativeObject);
				}
			};
			page.Tag = fields;
			HostInFrame(pFrame, page);
		}
		var shown = (PropertyPageLehrerWerte)NativeHandles.Target(pFrame->m_pView);
		NativeTeacher* pLe = GetShownTeacher();
		foreach (PelratroDataFieldWrapper field in (PelratroDataFieldWrapper[])shown.Tag)
		{
			field.NativeObject->m_pElement = (int)pLe;
		}
		ReadLehrerFelder((PelratroDataFieldWrapper[])shown.Tag);
		shown.UpdateValues();
	}

	private static unsafe PelratroDataFieldWrapper NewLehrerFeld(LehrerWert wert)
	{
		CFeld* pFeld = (CFeld*)NativeHeap.Alloc((uint)sizeof(CFeld));
		pFeld->m_nFeld = (int)wert;
		pFeld->m_nTextNr = s_lehrerWertTexte[(int)wert];
		return new PelratroDataFieldWrapper(pFeld);
	}

	/// <summary>The fields take the values of their teacher as text.</summary>
	private static unsafe void ReadLehrerFelder(PelratroDataFieldWrapper[] fields)
	{
		foreach (PelratroDataFieldWrapper field in fields)
		{
			CFeld* pFeld = field.NativeObject;
			NetUtils.ConvertManagedToCString(&pFeld->m_strText, pFeld->m_pElement == 0 ? "" : FormatLehrerWert((NativeTeacher*)pFeld->m_pElement, (LehrerWert)pFeld->m_nFeld));
		}
	}

	/// <summary>
	/// The page's handler of a value entered: the field takes the text, and the teacher's record the value of a target, a
	/// maximum or a factor (1000ths; a text that is no number leaves the record as it was). The teacher's change is posted,
	/// at which the page reads its fields again.
	/// </summary>
	private static unsafe void OnLehrerWertEingetragen(WertEingetragenEventArgs e)
	{
		e.dataField.Text = e.val;
		CFeld* pFeld = ((PelratroDataFieldWrapper)e.dataField).NativeObject;
		var pLe = (NativeTeacher*)pFeld->m_pElement;
		if (pLe == null)
		{
			return;
		}
		if (decimal.TryParse(NetUtils.ConvertCStringToManaged(&pFeld->m_strText).Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal value))
		{
			*GetLehrerWertFeld(pLe, (LehrerWert)pFeld->m_nFeld) = (int)Math.Round(value * 1000);
		}
		Fenmelor.MFC.Notification.NotificationUtil.NotifyTeacherChanged(null, pLe, CausingAction.Altered);
	}
}
