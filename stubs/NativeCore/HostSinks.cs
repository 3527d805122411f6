// Stand-in for the native halves of the program's hosted windows and dialogs (part of the native core, not
// in the repository): the handlers the managed event proxies forward to, and the copy and destruction of
// the native value types. The native windows are not there, so the handlers have nothing to update, and a
// value is copied as its bytes.
using System;
using Fenmelor.Sync;

internal partial class Module1
{
	// Search combo boxes of the course, lesson, exam and class dialogs: finished editing, arrow key.
	internal static unsafe void apde(void* pDialog) { } internal static unsafe void apdf(void* pDialog) { } internal static unsafe void apdg(void* pDialog) { } internal static unsafe void apdh(void* pDialog) { }
	internal static unsafe void apee(void* pDialog) { } internal static unsafe void apef(void* pDialog) { }
	internal static unsafe void amah(void* pDialog) { } internal static unsafe void amai(void* pDialog) { } internal static unsafe void amaj(void* pDialog) { } internal static unsafe void amak(void* pDialog) { }
	internal static unsafe void apia(void* pDialog) { } internal static unsafe void apib(void* pDialog) { } internal static unsafe void apic(void* pDialog) { } internal static unsafe void apid(void* pDialog) { }
	internal static unsafe void atqg(void* pView) { } internal static unsafe void atqh(void* pView) { } internal static unsafe void atqi(void* pView) { } internal static unsafe void atqj(void* pView) { }
	internal static unsafe void aucc(void* pForm) { } internal static unsafe void aucd(void* pForm) { }
	internal static unsafe void CLeVorschlagDlg_OnFinishEditAbteilung(void* pDialog) { } internal static unsafe void CLeVorschlagDlg_OnKeyDownArrowKeyAbteilung(void* pDialog) { }
	internal static unsafe void CLeVorschlagDlg_OnFinishEditUnt(void* pDialog) { } internal static unsafe void CLeVorschlagDlg_OnKeyDownArrowKeyUnt(void* pDialog) { }

	// Reduction form links, print layout format buttons, sync grids, lesson mask notifications.
	internal static unsafe void wnj(void* pView, object sender, EventArgs e) { } internal static unsafe void wnk(void* pView, object sender, EventArgs e) { }
	internal static unsafe void OnClickUntFormat(void* pSink, object sender, EventArgs e) { } internal static unsafe void OnClickSpFormat(void* pSink, object sender, EventArgs e) { }
	internal static unsafe void OnNewPair(void* pController, object sender, PairEventArgs e) { } internal static unsafe void OnNewBaseEntity(void* pController, object sender, EntityEventArgs e) { } internal static unsafe void OnNewImportEntity(void* pController, object sender, EntityEventArgs e) { }
	internal static unsafe void OnLessonChanged(void* pProcessor, object sender, EventArgs e) { } internal static unsafe void OnCouplingChanged(void* pProcessor, object sender, EventArgs e) { }

	// Copy and destruction of native values.
	internal static unsafe void axmi(CAbfrage* destination, CAbfrage* source) => *destination = *source;
	internal static unsafe void axmj(CAbfrage* value) { }
	internal static unsafe void aqhi(CDruckWert* destination, CDruckWert* source) => *destination = *source;
	internal static unsafe void xck(CLehrerGruppeLehrerDaten* destination, CLehrerGruppeLehrerDaten* source) => *destination = *source;
	internal static unsafe void CPaJeTag_op_Assignment(CPaJeTag* destination, CPaJeTag* source) => *destination = *source;
	internal static unsafe void _dtor_SPaJeTag(CPaJeTag* value) { }
}

/// <summary>The zoom slider of the timetable view: its native handler of the slider's mouse up.</summary>
internal partial struct CSpSliderZoom
{
	public void Slider1MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) { }
}
