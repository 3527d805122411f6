// Stand-in for the program's native C++/MFC core (not in the repository): the native classes the managed
// half reaches through pointers, with the fields it reads. Where the code has two names for one class,
// the second name is an alias here.
global using NativeTeacher = CLe;
global using NativeSubject = CFa;
global using ClassRecord = CKla;
global using NativeDepartment = CAbt;
global using NativeUnit = CUnt;
global using NativeElementStruct = CElement;

public struct CChildFrameKlausurPlanung { }
public struct CChildFrameKursStud { }
public struct CChildFrameKursStudWahl { }
public struct CChildFrameSkw { }
public struct CClassResolver { }
public struct CDlgWochenwerte { }
public struct CExEl { }
public struct CGPExtStatusBarUMatrix { }
public struct CJsRs { }
public struct CJsTm { }
public struct CKGs { }
public struct CKlaLeZuord { }
public struct CKlausur { }
public struct CKlausurResultsView { }
public struct CKoppeln { }
public struct CKursStudMatrixView { }
public struct CKursSuler1 { }
public struct CKursSuler3 { }
public struct CLessonAssistantView { }
public struct CLessonIdentifierGenerator { }
public struct CLessonMatrixView { }
public struct CLizenz { }
public struct CMaskeUnt { }
public struct CMaskeVm { }
public struct CMaskeVtr { }
public struct COP { }
public struct CPaGrid { }
public struct CPelratroDialog { }
public struct CSpElementFilter { }
public struct CSperrMinut { }
public struct CStuWuUnbestimmt { }
public struct CStuWuns { }
public struct CTabCtrlView { }
public struct CTagWuJeTag { }
public struct CTagWuUnbestimmt { }
public struct CUZeit { }
public struct CUntVorschlag { }
public struct CVorziehung { }
public struct CVtrVorschlagExpandableViewPane { }
/// <summary>
/// Empty in this stub. The Windows headers declare HWND__ with one int member, so its size here
/// differs from theirs; it serves only as the target of window-handle pointers.
/// </summary>
public struct HWND__ { }
public struct NativeModel { }
public struct NativeVm { }
public struct StepElement { }
namespace Fenmelor.MFC.Ribbon { public struct CRibbonBar { } }
namespace Fenmelor.MFC.Ribbon.Buttons { public struct CCompareModeColorFileA { } public struct CCompareModeColorFileB { } public struct CClassLevelEntry { } public struct CCoverCalendar { } }
namespace Fenmelor.MFC.Ribbon.DynamicMenuEntries { public struct CTermsList { } public struct CDepartmentsList { } public struct CTimetableMenuFormats { } public struct CMaskMenuFormats { } public struct CCompareTermsList { } public struct CClassLevelMenu { } }
namespace Fenmelor.MFC.Ribbon.IndicatorPlugins { public struct CActiveTerm { } public struct CActiveDepartment { } public struct CActiveCompareData { } }
namespace Fenmelor.MFC.Ribbon.PanelInfoCaptions { public struct CTerm { } public struct CDepartment { } }
namespace Fenmelor.MFC.Maske { public struct CMaskePeriodList { } }
