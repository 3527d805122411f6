/*
 * Declares one delegate type per native target class, each taking a pointer to that target and
 * returning nothing, and a filter that decides whether a notification is delivered to a target.
 * The filter compares the native object behind the sender with the target pointer, so a change
 * reaches every listener but the one that made it, unless that listener asked to hear its own
 * changes.
 */
using Fenmelor.MFC.Maske;
using Fenmelor.MFC.Ribbon;
using Fenmelor.MFC.Ribbon.Buttons;
using Fenmelor.MFC.Ribbon.DynamicMenuEntries;
using Fenmelor.MFC.Ribbon.IndicatorPlugins;
using Fenmelor.MFC.Ribbon.PanelInfoCaptions;

namespace Fenmelor.Util
{
	/// <summary>
	/// The native callbacks the notification registries call. Each is handed the native object it was
	/// registered for, which reads the notification through its registry's GetCurrent* methods.
	/// </summary>
	internal static unsafe class CallbackDelegates
	{
		/// <summary>
		/// Each delegate type names one native target class in its pointer parameter, so a callback
		/// of one type cannot be invoked with a target of another class without an explicit cast.
		/// </summary>
		public delegate void ActiveCompareDataCallback(CActiveCompareData* pTarget);
		public delegate void ActiveDepartmentCallback(CActiveDepartment* pTarget);
		public delegate void ActiveTermCallback(CActiveTerm* pTarget);
		public delegate void CallbackFunction(CLessonAssistantView* pTarget);
		public delegate void CallbackHandler(CLessonMatrixView* pTarget);
		public delegate void ClassLevelMenuCallback(CClassLevelMenu* pTarget);
		public delegate void CompareModeColorFileACallback(CCompareModeColorFileA* pTarget);
		public delegate void CompareModeColorFileBCallback(CCompareModeColorFileB* pTarget);
		public delegate void CompareTermsListCallback(CCompareTermsList* pTarget);
		public delegate void CustomCallback(CMaskeVm* pTarget);
		public delegate void CustomNotificationCallback(CCoverCalendar* pTarget);
		public delegate void DateChangedCallback(CCalendarButton* pTarget);
		public delegate void DepartmentsCallback(CDepartmentsList* pTarget);
		public delegate void EntityCallback(CMaskeVtr* pTarget);
		public delegate void EntityNotificationCallback(CClassLevelEntry* pTarget);
		public delegate void ExamPlanningCallback(CChildFrameKlausurPlanung* pTarget);
		public delegate void ExamResultsCallback(CKlausurResultsView* pTarget);
		public delegate void FormCallback(CKSWForm* pTarget);
		public delegate void ILeVorschlagDlgCallback(CLeVorschlagDlg* pTarget);
		public delegate void ITabCtrlViewCallback(CTabCtrlView* pTarget);
		public delegate void IndicatorDepartmentCallback(CDepartment* pTarget);
		public delegate void IndicatorTermCallback(CTerm* pTarget);
		public delegate void KlausurCallbackDelegate(CKlausurMatrixView* pTarget);
		public delegate void KoppelnNotificationCallback(CKoppeln* pTarget);
		public delegate void KursWahlCallbackDelegate(CChildFrameKursStudWahl* pTarget);
		public delegate void MaskMenuFormatsCallback(CMaskMenuFormats* pTarget);
		public delegate void MaskeCallback(CMaske* pTarget);
		public delegate void MaskeUntCallback(CMaskeUnt* pTarget);
		public delegate void NativeCallback(CChildFrameSkw* pTarget);
		public delegate void PaGridCallback(CPaGrid* pTarget);
		public delegate void PeriodListCallback(CMaskePeriodList* pTarget);
		public delegate void RibbonBarCallback(CRibbonBar* pTarget);
		public delegate void SulerOneCallback(CKursSuler1* pTarget);
		public delegate void SulerThreeCallback(CKursSuler3* pTarget);
		public delegate void TermsListCallback(CTermsList* pTarget);
		public delegate void TimetableMenuFormatsCallback(CTimetableMenuFormats* pTarget);
		public delegate void UMatrixStatusBarNotificationCallback(CGPExtStatusBarUMatrix* pTarget);
		public delegate void UntVorschlagNotificationCallback(CUntVorschlag* pTarget);
		public delegate void VtrCallbackDelegate(CVtrVorschlagExpandableViewPane* pTarget);
		public delegate void WochenwerteNotificationCallback(CDlgWochenwerte* pTarget);
		public delegate void xx(CKursStudMatrixView* pTarget);
		public delegate void ys(CChildFrameKursStud* pTarget);

		/// <summary>
		/// Whether a notification reaches the target: always when it asked to hear its own changes, else
		/// only when it is not the sender.
		/// </summary>
		internal static bool Reaches(object sender, void* pTarget, int bNotifyMyself)
		{
			// Comparison is by native address, so any wrapper over the same object counts as the
			// sender. A null sender, or one that is not a NativeObjectWrapper2, fails the pattern
			// and always reaches the target. Example: a sender wrapping pTarget with bNotifyMyself
			// 0 gives false; with bNotifyMyself 1 (or any nonzero value) it gives true.
			return bNotifyMyself != 0 || !(sender is NativeObjectWrapper2 wrapper && wrapper.NativeObject == pTarget);
		}
	}
}
