// Stand-in for the native substitution statistics view of the program's native core (CVtrStatistikMainWinFormView
// in its MDI child frame, not in the repository) and for the MFC WinForms hosting it is built on (CWinFormsControl,
// the control site, the delegate map): the view block with the fields 017's Module1 reads, the creation of the
// managed window in it, and the view's handlers, which call Module1's entry points as the native view did on
// opening and on each event the window raises. The statistics window (CCoverSchedulingStatistics) shows it in its frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Fenmelor.Engine;
using Fenmelor.Forms.Controls;
using Fenmelor.Forms.UntisGrid;
using Fenmelor.Lingua;
using Fenmelor.NativeCore;
using Fenmelor.Reports;
using Fenmelor.Util;
using Fenmelor.VtrStatistik;
using Fenmelor.VtrStatistik.Events;
using Fenmelor.MFC.Services;

/// <summary>MFC's CWnd: its window handle at 32, its flags at 36, and (as CWinFormsControl) the site of the managed control at 116.</summary>
[StructLayout(LayoutKind.Explicit, Size = 120)]
public struct CWnd { [FieldOffset(32)] public int m_hWnd; [FieldOffset(36)] public int m_nFlags; [FieldOffset(116)] public int m_pSite; }

/// <summary>CWinFormsControl&lt;VtrStatistikTotalWindow&gt;: a CWnd hosting the managed window.</summary>
[StructLayout(LayoutKind.Explicit, Size = 120)]
public struct cic { [FieldOffset(32)] public int m_hWnd; [FieldOffset(116)] public int m_pSite; }

/// <summary>MFC's runtime class record: the class name and the object size.</summary>
public struct CRuntimeClass { public int m_lpszClassName; public int m_nObjectSize; }

/// <summary>MFC's message map: the base map and the entries.</summary>
public struct AFX_MSGMAP { public int pfnGetBaseMap; public int lpEntries; }

/// <summary>MFC's DDX context: the dialog at 4.</summary>
[StructLayout(LayoutKind.Explicit, Size = 8)]
public struct CDataExchange { [FieldOffset(4)] public int m_pDlgWnd; }

public struct tagRECT { public int left; public int top; public int right; public int bottom; }
public struct CMDIChildWnd { }
public struct CVtrStatistikMainWinFormChildFrm { }
public struct tagCREATESTRUCTW { }
public struct CCreateContext { }
public struct CVtrStatistik { }

/// <summary>msclr's delegate map: the gcroot of the managed proxy at 4.</summary>
[StructLayout(LayoutKind.Explicit, Size = 8)]
public struct DelegateMap { }

/// <summary>msclr's gcroot: a GCHandle in a 4-byte slot.</summary>
public struct DelegateProxyHandle { public int m_handle; }
public struct GcHandleRef { public int m_handle; }

/// <summary>
/// The native statistics view: the absence reasons chosen for the class at 1556 and for the teacher at 1576,
/// whether the weekday distribution counts substitutions (1596) and cancellations (1600), the managed window's
/// control at 1648 (its site at 1764), the delegate map, the teacher and class shown and the time range.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 1808)]
public unsafe struct CVtrStatistikMainWinFormView
{
	[FieldOffset(1556)] public CPtrArray m_arAbsGrundKla;
	[FieldOffset(1576)] public CPtrArray m_arAbsGrundLe;
	[FieldOffset(1596)] public int m_bVtr;
	[FieldOffset(1600)] public int m_bEntfall;
	[FieldOffset(1648)] public cic m_wndControl;
	[FieldOffset(1768)] public DelegateMap m_delegates;
	[FieldOffset(1776)] public int m_pLe;
	[FieldOffset(1780)] public int m_pKla;
	[FieldOffset(1784)] public CBinDatum m_von;
	[FieldOffset(1796)] public CBinDatum m_bis;

	/// <summary>Forwards the managed window's events to the native view. The native side must call detach before it is destroyed.</summary>
	public class delegate_proxy_type
	{
		private unsafe CVtrStatistikMainWinFormView* m_p_native_target;

		public unsafe delegate_proxy_type(CVtrStatistikMainWinFormView* pNativeTarget)
		{
			this.m_p_native_target = pNativeTarget;
		}

		public unsafe void detach()
		{
			this.m_p_native_target = null;
		}

		private unsafe CVtrStatistikMainWinFormView* Target()
		{
			if (this.m_p_native_target == null)
			{
				throw new ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
			}
			return this.m_p_native_target;
		}

		public unsafe void OnTimeRangeChanged(object arg0, TimeRangeChangedEventArgs arg1) => Module1.OnStatistikTimeRangeChanged(Target(), arg0, arg1);
		public unsafe void OnLehrerChanged(object arg0, LehrerChangedEventArgs arg1) => Module1.OnStatistikLehrerChanged(Target(), arg0, arg1);
		public unsafe void OnKlasseChanged(object arg0, KlasseChangedEventArgs arg1) => Module1.OnStatistikKlasseChanged(Target(), arg0, arg1);
		public unsafe void OnAbsenceReasonFilter(object arg0, AbsenceReasonFilterEventArgs arg1) => Module1.OnStatistikAbsenceReasonFilter(Target(), arg0, arg1);
		public unsafe void OnWochentagsverteilungFilterChanged(object arg0, WochentagsverteilungFilterEventArgs arg1) => Module1.OnStatistikWochentagsverteilungFilter(Target(), arg0, arg1);
	}
}

internal partial class Module1
{
	private static unsafe CRuntimeClass* s_pChildFrmClass;
	private static unsafe AFX_MSGMAP* s_pChildFrmMessageMap;

	internal static unsafe Control wmc(int pSite) => GetSiteControl((Microsoft.VisualC.MFC.CWinFormsControlSite*)pSite);

	internal static unsafe Control wmc(Microsoft.VisualC.MFC.CWinFormsControlSite* pSite) => GetSiteControl(pSite);

	/// <summary>A control site for the control.</summary>
	internal static unsafe int NewControlSite(Control control)
	{
		int* pSite = (int*)NativeHeap.Alloc(4);
		*pSite = NativeHandles.Alloc(control);
		return (int)pSite;
	}

	/// <summary>CWinFormsControl::CreateManagedControl: the control of the type, filling the parent window (or at the rectangle), with its site.</summary>
	internal static unsafe int asgi(cic* a, Type type, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, int nID)
	{
		var control = (Control)Activator.CreateInstance(type);
		if (rect == null)
		{
			control.Dock = DockStyle.Fill;
		}
		else
		{
			control.Bounds = System.Drawing.Rectangle.FromLTRB(rect->left, rect->top, rect->right, rect->bottom);
		}
		wmc(pParentWnd->m_pSite).Controls.Add(control);
		a->m_pSite = NewControlSite(control);
		a->m_hWnd = (int)control.Handle;
		return 1;
	}

	/// <summary>The same, for a control placed on a dialog (DDX).</summary>
	internal static unsafe int asgi(cic* a, uint dwStyle, int nIDC, int pDialog) => asgi(a, typeof(VtrStatistikTotalWindow), dwStyle, null, (CWnd*)pDialog, nIDC);

	/// <summary>The site of the control a window hosts, or null.</summary>
	internal static unsafe void* avdl(CWnd* pWnd) => (void*)pWnd->m_pSite;

	internal static void AfxThrowNotSupportedException() => throw new NotSupportedException();

	/// <summary>The child frame's runtime class.</summary>
	internal static unsafe CRuntimeClass* avky()
	{
		if (s_pChildFrmClass == null)
		{
			s_pChildFrmClass = (CRuntimeClass*)NativeHeap.Alloc((uint)sizeof(CRuntimeClass));
			s_pChildFrmClass->m_lpszClassName = NativeHeap.AllocString("CVtrStatistikMainWinFormChildFrm");
			s_pChildFrmClass->m_nObjectSize = sizeof(CPelratroMDIChildWnd);
		}
		return s_pChildFrmClass;
	}

	/// <summary>The child frame's message map (its handlers are the base frame's).</summary>
	internal static unsafe AFX_MSGMAP* asep()
	{
		if (s_pChildFrmMessageMap == null)
		{
			s_pChildFrmMessageMap = (AFX_MSGMAP*)NativeHeap.Alloc((uint)sizeof(AFX_MSGMAP));
		}
		return s_pChildFrmMessageMap;
	}

	/// <summary>The base frame's OnClose: closes the frame.</summary>
	internal static unsafe void avkt(CUntisMDIChildWnd* pFrame) => DestroyFrame(pFrame);

	/// <summary>The base frame's flags.</summary>
	internal static unsafe int axeg(CMDIChildWnd* pFrame) => ((CWnd*)pFrame)->m_nFlags;

	/// <summary>The base frame's OnCreate: the stand-in frame is a managed form, created already (0: success).</summary>
	internal static unsafe int axej(CFrameWnd* pFrame, tagCREATESTRUCTW* lpcs, CCreateContext* pContext) => 0;

	/// <summary>The names of the absence reasons chosen, comma-separated.</summary>
	internal static unsafe string asdg(CVtrStatistikMainWinFormView* a, CPtrArray* arAbsGrund)
	{
		var names = new List<string>();
		for (int i = 0; i < arAbsGrund->m_nSize; i++)
		{
			names.Add(NetUtils.ConvertCStringToManaged(&(*GetElementAt(arAbsGrund, i))->m_atlKurz));
		}
		return string.Join(", ", names);
	}

	/// <summary>Printing a statistics report: the stand-in has no report printing, so there is nothing to print.</summary>
	internal static unsafe void asgt(CVtrStatistikMainWinFormView* a, object sender, ReportRequiredEventArgs e) { }

	internal static unsafe void asgv(CVtrStatistikMainWinFormView* a, ReportSettingsPanel.KindOfGrouping grouping, CVtrStatistik* pVtrStatistik) { }

	/// <summary>The statistics window's frame shows the statistics view, with the managed window in it (made with the frame's first showing).</summary>
	internal static unsafe void ShowStatisticsView(CPelratroMDIChildWnd* pFrame)
	{
		if (pFrame->m_pView == 0)
		{
			var pView = (CVtrStatistikMainWinFormView*)NativeHeap.Alloc((uint)sizeof(CVtrStatistikMainWinFormView));
			var pFrameWnd = (CWnd*)NativeHeap.Alloc((uint)sizeof(CWnd));
			pFrameWnd->m_pSite = NewControlSite(s_frames[(int)pFrame]);
			CreateStatisticsWindow(&pView->m_wndControl, 0x50000000, null, pFrameWnd, 0xE900);
			pFrame->m_pView = (int)pView;
			OnStatistikViewCreated(pView);
		}
	}

	/// <summary>The view's OnInitialUpdate: texts, elements, time grid and range of the window, its events, then the first teacher and class.</summary>
	internal static unsafe void OnStatistikViewCreated(CVtrStatistikMainWinFormView* a)
	{
		VtrStatistikTotalWindow window = GetStatisticsTotalWindow(a);
		a->m_bVtr = a->m_bEntfall = 1;
		a->m_von = pDatum->m_schuljahr.m_von;
		a->m_bis = pDatum->m_schuljahr.m_bis;
		ApplyLocalizedTexts(a);
		window.DateFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
		window.setBarriers(Datum(a->m_von), Datum(a->m_bis));
		window.setTimeRange(Datum(a->m_von), Datum(a->m_bis));
		string[] teachers = ElementNames('L'), classes = ElementNames('K');
		window.setTeacher(teachers);
		window.setClasses(classes, classes.Select(name => "").ToArray());
		string[] days = CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedDayNames;
		window.setZeitraster(Enumerable.Range(0, pZeiten->m_nStunden).Select(i => (((int*)pZeiten->m_pBeginn)[i] / 100) + ":" + (((int*)pZeiten->m_pBeginn)[i] % 100).ToString("00")).ToArray(),
			Enumerable.Range(1, pZeiten->m_nTage).Select(i => days[i % 7]).ToArray(), Enumerable.Range(1, pZeiten->m_nStunden).ToArray());
		FillStatistikMain(a);
		// Each view sizes its columns for this window's grids; the overview is shown.
		window.setViewTeacher();
		window.setViewClasses();
		window.setViewMain();
		window.setInitDone();

		DelegateProxyHandle* handle = (DelegateProxyHandle*)((byte*)&a->m_delegates + 4);
		AllocDelegateProxyHandle(handle);
		CVtrStatistikMainWinFormView.delegate_proxy_type proxy = GetOrCreateDelegateProxy(&a->m_delegates, a);
		window.TimeRangeChanged += proxy.OnTimeRangeChanged;
		window.LehrerChanged += proxy.OnLehrerChanged;
		window.KlasseChanged += proxy.OnKlasseChanged;
		window.AbsenceReasonFilter += proxy.OnAbsenceReasonFilter;
		window.WochentagsverteilungFilterChanged += proxy.OnWochentagsverteilungFilterChanged;
		window.Disposed += (sender, e) =>
		{
			proxy.detach();
			FreeDelegateProxyHandle(handle);
		};

		ResizeFachvertretungenColumns(a, Datum(a->m_von), Datum(a->m_bis));
		if (teachers.Length > 0)
		{
			window.vtrStatistikLehrerView1.selectItem(0);
		}
		if (classes.Length > 0)
		{
			window.vtrStatistikKlassenView1.comboBox1.SelectedIndex = 0;
		}
		window.setViewMain();
	}

	internal static unsafe void OnStatistikTimeRangeChanged(CVtrStatistikMainWinFormView* a, object sender, TimeRangeChangedEventArgs e)
	{
		a->m_von = BinDatum(e.startDate);
		a->m_bis = BinDatum(e.endDate);
		FillStatistikMain(a);
		FillStatistikLehrer(a);
		asec(a);
	}

	internal static unsafe void OnStatistikLehrerChanged(CVtrStatistikMainWinFormView* a, object sender, LehrerChangedEventArgs e)
	{
		a->m_pLe = (int)FindElement('L', e.Lehrer);
		FillStatistikLehrer(a);
		GetStatisticsTotalWindow(a).setViewTeacher();
	}

	internal static unsafe void OnStatistikKlasseChanged(CVtrStatistikMainWinFormView* a, object sender, KlasseChangedEventArgs e)
	{
		a->m_pKla = (int)FindElement('K', e.Klasse);
		asec(a);
		GetStatisticsTotalWindow(a).setViewClasses();
	}

	/// <summary>Chooses the absence reasons clicked in a pie for the teacher, the class or both, and recalculates.</summary>
	internal static unsafe void OnStatistikAbsenceReasonFilter(CVtrStatistikMainWinFormView* a, object sender, AbsenceReasonFilterEventArgs e)
	{
		if (e.Type != AbsenceReasonFilterEventArgs.AbsenceReasonElementType.Klasse)
		{
			SetAbsGruende(&a->m_arAbsGrundLe, e.AbsenceReason);
		}
		if (e.Type != AbsenceReasonFilterEventArgs.AbsenceReasonElementType.Lehrer)
		{
			SetAbsGruende(&a->m_arAbsGrundKla, e.AbsenceReason);
		}
		FillStatistikLehrer(a);
		asec(a);
	}

	/// <summary>The weekday distribution's menu: the item toggled counts or no longer counts its kind.</summary>
	internal static unsafe void OnStatistikWochentagsverteilungFilter(CVtrStatistikMainWinFormView* a, object sender, WochentagsverteilungFilterEventArgs e)
	{
		a->m_bEntfall ^= e.bEntfallChecked ? 1 : 0;
		a->m_bVtr ^= e.bVtrChecked ? 1 : 0;
		if (a->m_pLe != 0)
		{
			UpdateWeekdayDistribution(a, (NativeTeacher*)a->m_pLe, Datum(a->m_von), Datum(a->m_bis));
		}
		if (a->m_pKla != 0)
		{
			FillWeekdayDistribution(a, (ClassRecord*)a->m_pKla, Datum(a->m_von), Datum(a->m_bis));
		}
		FillMainWeekdayDistribution(a);
	}

	/// <summary>
	/// The overview over the substitutions in the time range: the pie of all (which also names the absence reasons of
	/// every pie), the pie, time, subject and substitution tables per teacher and per class, the counts per teacher,
	/// the subject stack per class and the weekday distribution of all.
	/// </summary>
	private static unsafe void FillStatistikMain(CVtrStatistikMainWinFormView* a)
	{
		VtrStatistikTotalWindow window = GetStatisticsTotalWindow(a);
		VtrStatistikMainView main = window.vtrStatistikMainView1;
		DateTime von = Datum(a->m_von), bis = Datum(a->m_bis);
		List<string> names = new List<string>(), longNames = new List<string>();
		var pie = VtrStatistikCalcEngine.CalculateAbsenzGrundHistogram(null, von, bis, names, longNames);
		Hashtable[] teachers = ElementTables('L', von, bis), classes = ElementTables('K', von, bis);
		window.setPieHashTable(pie, teachers[0], classes[0]);
		window.setPieStrings(names.ToArray(), longNames.ToArray());
		window.setTimeHashTable(VtrStatistikCalcEngine.CalculateTimeSeries(null, von, bis), teachers[1], classes[1]);
		window.setFachstundenHashTable(teachers[2], classes[2]);
		window.setVertretungenHashTable(classes[3], classes[4], teachers[3], teachers[4]);
		for (int row = 1; row < main.stundenGrid.c1FlexGridClassic1.Rows; row++)
		{
			var pLe = (StepElement*)FindElement('L', main.stundenGrid[row, StundenGridInfo.NameColumn].ToString());
			main.stundenGrid[row, StundenGridInfo.AbsColumn] = VtrStatistikCalcEngine.GetAbsenzCount(pLe, von, bis, out int tage);
			main.stundenGrid[row, StundenGridInfo.EntTageColumn] = tage;
			main.stundenGrid[row, StundenGridInfo.EntfallColumn] = VtrStatistikCalcEngine.GetEntfallCount(pLe, von, bis, null);
			main.stundenGrid[row, StundenGridInfo.VtrColumn] = VtrStatistikCalcEngine.GetVertretungCount(pLe, von, bis, null);
		}
		for (int row = 1; row < main.fachstundenGrid.c1FlexGridClassic1.Rows; row++)
		{
			var pKla = (StepElement*)FindElement('K', main.fachstundenGrid[row, FachStundenGridInfo.NameColumn].ToString());
			ElementStatistik statistik = VtrStatistikCalcEngine.CalculateElementStatistik(pKla, von, bis);
			main.fachstundenGrid[row, FachStundenGridInfo.VerteilungColumn] = new DoubleStack(new double[] { statistik.Unterricht, statistik.Vertretungen, statistik.Entfall });
		}
		FillMainWeekdayDistribution(a);
	}

	/// <summary>The overview's weekday distribution of all substitutions and cancellations, as the weekday menu chooses.</summary>
	private static unsafe void FillMainWeekdayDistribution(CVtrStatistikMainWinFormView* a)
	{
		GetStatisticsTotalWindow(a).vtrStatistikMainView1.setWochenVerteilung(VtrStatistikCalcEngine.CalculateWochenVtrVerteilung(null, Datum(a->m_von), Datum(a->m_bis), null, a->m_bVtr != 0, a->m_bEntfall != 0));
	}

	/// <summary>
	/// The tables of each element of the kind, by its short name: pie, time series, subject rows, substitutions held
	/// and cancellations.
	/// </summary>
	private static unsafe Hashtable[] ElementTables(char typ, DateTime von, DateTime bis)
	{
		Hashtable[] tables = Enumerable.Range(0, 5).Select(i => new Hashtable()).ToArray();
		foreach (string name in ElementNames(typ))
		{
			var pStpEl = (StepElement*)FindElement(typ, name);
			tables[0][name] = VtrStatistikCalcEngine.CalculateAbsenzGrundHistogram(pStpEl, von, bis, new List<string>(), new List<string>());
			tables[1][name] = VtrStatistikCalcEngine.CalculateTimeSeries(pStpEl, von, bis);
			tables[2][name] = SubjectRows(VtrStatistikCalcEngine.CalculateLessonStatistik(pStpEl, von, bis, typ == 'L'), typ == 'L');
			tables[3][name] = VtrStatistikCalcEngine.GetAllVertretungen(pStpEl, von, bis, false, null, 0, 0);
			tables[4][name] = VtrStatistikCalcEngine.GetAllVertretungen(pStpEl, von, bis, true, null, 0, 0);
		}
		return tables;
	}

	/// <summary>The subject grid's rows: class and subject for a teacher, subject and (planned) teacher for a class.</summary>
	private static unsafe string[,] SubjectRows(List<LessonStatistik> lessons, bool teacher)
	{
		var rows = new string[lessons.Count, 2];
		for (int i = 0; i < lessons.Count; i++)
		{
			var faKla = (LessonFaKla)lessons[i].SubjectClass;
			rows[i, 0] = teacher ? ElementName(faKla.SchoolClass) : ElementName(faKla.Subject);
			rows[i, 1] = teacher ? ElementName(faKla.Subject) : ElementName(faKla.Teacher);
		}
		return rows;
	}

	/// <summary>The subject grid's stacks (held in the subject, in another subject, cancelled), row by row as SubjectRows.</summary>
	private static void SetSubjectStacks(C1FlexGridControl grid, List<LessonStatistik> lessons)
	{
		for (int i = 0; i < lessons.Count; i++)
		{
			grid[i + 1, FachVertretungenGridInfo.VerteilungColumn] = new DoubleStack(new double[] { lessons[i].Unterricht, lessons[i].Vertretungen, lessons[i].Entfall });
		}
	}

	/// <summary>The teacher's cancellations and substitutions (lists and counts on the tabs), pie and weekday distribution.</summary>
	private static unsafe void FillStatistikLehrer(CVtrStatistikMainWinFormView* a)
	{
		if (a->m_pLe == 0)
		{
			return;
		}
		VtrStatistikLehrerView view = GetStatisticsTotalWindow(a).vtrStatistikLehrerView1;
		var pStpEl = (StepElement*)a->m_pLe;
		DateTime von = Datum(a->m_von), bis = Datum(a->m_bis);
		view.fillVtrAllAbsences(VtrStatistikCalcEngine.GetAllVertretungen(pStpEl, von, bis, true, &a->m_arAbsGrundLe, 0, 0));
		view.fillVtrList(VtrStatistikCalcEngine.GetAllVertretungen(pStpEl, von, bis, false, &a->m_arAbsGrundLe, 0, 0));
		string[] tabs = TabTexts(pStpEl, von, bis, &a->m_arAbsGrundLe);
		view.setTabControlTab1Text(tabs[0]);
		view.setTabControlTab2Text(tabs[1]);
		view.pieHashTable = new Hashtable { { view.comboBox1.Text, VtrStatistikCalcEngine.CalculateAbsenzGrundHistogram(pStpEl, von, bis, new List<string>(), new List<string>()) } };
		view.updateCharts();
		SetSubjectStacks(view.fachvertretungenGrid, VtrStatistikCalcEngine.CalculateLessonStatistik(pStpEl, von, bis, true));
		UpdateWeekdayDistribution(a, (NativeTeacher*)pStpEl, von, bis);
		UpdateButtonTexts(a);
	}

	/// <summary>The class view's refresh: the class's cancellations and substitutions (lists and counts on the tabs), pie and weekday distribution.</summary>
	internal static unsafe void asec(CVtrStatistikMainWinFormView* a)
	{
		if (a->m_pKla == 0)
		{
			return;
		}
		VtrStatistikKlassenView view = GetStatisticsTotalWindow(a).vtrStatistikKlassenView1;
		var pStpEl = (StepElement*)a->m_pKla;
		DateTime von = Datum(a->m_von), bis = Datum(a->m_bis);
		string name = view.comboBox1.Text;
		view.verursachteVertretungenHashTable = new Hashtable { { name, VtrStatistikCalcEngine.GetAllVertretungen(pStpEl, von, bis, true, &a->m_arAbsGrundKla, 0, 0) } };
		view.gehalteneVertretungenHashTable = new Hashtable { { name, VtrStatistikCalcEngine.GetAllVertretungen(pStpEl, von, bis, false, &a->m_arAbsGrundKla, 0, 0) } };
		string[] tabs = TabTexts(pStpEl, von, bis, &a->m_arAbsGrundKla);
		view.setTabControlTab1Text(tabs[0]);
		view.setTabControlTab2Text(tabs[1]);
		view.pieHashTable = new Hashtable { { name, VtrStatistikCalcEngine.CalculateAbsenzGrundHistogram(pStpEl, von, bis, new List<string>(), new List<string>()) } };
		view.setInitDone();
		SetSubjectStacks(view.fachvertretungenGrid, VtrStatistikCalcEngine.CalculateLessonStatistik(pStpEl, von, bis, false));
		FillWeekdayDistribution(a, (ClassRecord*)pStpEl, von, bis);
		UpdateButtonTextsWithCount(a);
	}

	/// <summary>The list tabs' texts with the element's numbers of cancellations and substitutions.</summary>
	private static unsafe string[] TabTexts(StepElement* pStpEl, DateTime von, DateTime bis, CPtrArray* arAbsGrund)
	{
		return new[] { LingNet.Instance.Txt(19939, 1) + " (" + VtrStatistikCalcEngine.GetEntfallCount(pStpEl, von, bis, arAbsGrund) + ")", LingNet.Instance.Txt(19939, 2) + " (" + VtrStatistikCalcEngine.GetVertretungCount(pStpEl, von, bis, arAbsGrund) + ")" };
	}

	private static unsafe void SetAbsGruende(CPtrArray* arAbsGrund, string[] names)
	{
		arAbsGrund->m_nSize = 0;
		foreach (string name in names ?? new string[0])
		{
			AddElement(arAbsGrund, (CAbsenzGrund*)FindElement('W', name));
		}
	}

	private static unsafe string[] ElementNames(char typ)
	{
		CElementDaten* pDaten = GetElementDaten(typ, CEnvironmentService.MainDatenArt);
		return Enumerable.Range(0, pDaten->nAnzElemente).Select(i => ElementName(pDaten->m_arElemente[i])).ToArray();
	}

	private static unsafe string ElementName(void* pElement) => pElement == null ? "" : NetUtils.ConvertCStringToManaged(&((CElement*)pElement)->m_atlKurz);

	private static unsafe CElement* FindElement(char typ, string name)
	{
		return (CElement*)Fenmelor.MFC.DataModel.NativeElementList.GetByName(GetElementDaten(typ, CEnvironmentService.MainDatenArt), name, p => true, p => p);
	}

	private static DateTime Datum(CBinDatum datum) => datum.m_nJahr == 0 ? DateTime.Today : new DateTime(datum.m_nJahr, datum.m_nMonat, datum.m_nTag);

	private static CBinDatum BinDatum(DateTime date) => new CBinDatum { m_nJahr = date.Year, m_nMonat = date.Month, m_nTag = date.Day };
}

