// The managed bases of the data-model (Fenmelor.DataModel) wrappers: one base over any native record, with the
// names the wrappers derive from, and one wrapper cache per wrapper type with the names the wrappers reach it by.
global using ObjectWrapperBase = Fenmelor.Util.WrapperBase<CObject>;
global using CorridorWrapperBase = Fenmelor.Util.WrapperBase<CGang>;
global using DepartmentWrapperBase = Fenmelor.Util.WrapperBase<CAbt>;
global using DescriptionWrapperBase = Fenmelor.Util.WrapperBase<CBeschreibung>;
global using ExternElementWrapperBase = Fenmelor.Util.WrapperBase<CExEl>;
global using LessonWrapperBase = Fenmelor.Util.TermEntityWrapperBase<CUnt>;
global using CouplingWrapperBase = Fenmelor.Util.TermEntityWrapperBase<CKoppZeile>;
global using LessonSequenceWrapperBase = Fenmelor.Util.WrapperBase<CUntFolg>;
global using LessonTTWrapperBase = Fenmelor.Util.WrapperBase<CKoppZeile>;
global using LessonTimeSchemeWrapperBase = Fenmelor.Util.WrapperBase<NativeGroup>;
global using LessonsTableWrapperBase = Fenmelor.Util.WrapperBase<CStTafel>;
global using PeriodWrapperBase = Fenmelor.Util.WrapperBase<CSpStu>;
global using RoomGroupWrapperBase = Fenmelor.Util.WrapperBase<CRaumGruppe>;
global using SchedulingUnitWrapperBase = Fenmelor.Util.WrapperBase<CUnt>;
global using SubstitutionWrapperBase = Fenmelor.Util.WrapperBase<CVertretung>;
global using TTElementFilterWrapperBase = Fenmelor.Util.WrapperBase<CSpElementFilter>;
global using TeacherGroupWrapperBase = Fenmelor.Util.WrapperBase<CLehrerGruppe>;
// The native wrapper bases under the names the native change notices (NotificationUtil) unwrap them by.
global using NativeClassWrapper = Fenmelor.Util.NativeClassBase;
global using NativeTeacherWrapper = Fenmelor.Util.TeacherNativeBase;
global using NativeSubjectWrapper = Fenmelor.Util.NativeSubjectHandle;
global using NativeRoomWrapper = Fenmelor.Util.NativeRoomBase;
global using NativeLessonWrapper = Fenmelor.Util.WrapperBase<CUnt>;
global using NativeSubstitutionWrapper = Fenmelor.Util.WrapperBase<CVertretung>;
global using NativeSpStuWrapper = Fenmelor.Util.WrapperBase<CSpStu>;
global using NativeClassTeacherAssignmentWrapper = Fenmelor.Util.WrapperBase<CKlaLeZuord>;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using Fenmelor.DataModel;
using Fenmelor.MFC.DataModel;
using Fenmelor.MFC.Services;

namespace Fenmelor.Util
{
	/// <summary>
	/// What the data-model wrappers share over their native record: the object context they belong to,
	/// their versions per horizon, and, read from the element head, what an element shows (name, colours,
	/// sort key). An element is the same in every horizon and belongs to the horizon the document shows.
	/// </summary>
	public abstract class DataModelEntity : IElement, ITTEntity, Fenmelor.Model.Administration.IEntity
	{
		protected IObjectContext m_pContext;

		/// <summary>
		/// The versions of the entity by horizon, shared by all of them.
		/// </summary>
		protected Dictionary<ITTHorizon, ITTEntity> m_pVersions = new Dictionary<ITTHorizon, ITTEntity>();

		public virtual IObjectContext Context
		{
			get { return m_pContext; }
			set { m_pContext = value; }
		}

		public virtual ITTEntity GetVersion(ITTHorizon horizon)
		{
			if (!m_pVersions.TryGetValue(horizon, out ITTEntity version))
			{
				m_pVersions[horizon] = version = CreateVersion(horizon);
			}
			return version;
		}

		public virtual ITTEntity CreateVersion(ITTHorizon horizon) => this;

		public virtual ITTEntity DoesNotExist => TTEntityDoesNotExist.Instance;

		public virtual unsafe ITTHorizon Horizon => DataUtil.GetWrapper(Module1.pPerioden->pPrd);

		public virtual bool Deleted => false;

		public virtual IElement AllElements => AllElementsSingleton.Instance;

		/// <summary>
		/// The element's departments: the one its record names, if any.
		/// </summary>
		public virtual unsafe IEnumerable<IDepartment> Departments
		{
			get
			{
				IDepartment department = DataUtil.GetWrapper((CAbt*)Module1.FindElement('M', Element->m_iAbteilung, CEnvironmentService.MainDatenArt));
				return department != null ? new[] { department } : new IDepartment[0];
			}
		}

		/// <summary>
		/// Free unless a lesson of the element takes a period of the slot (any day when the slot names none).
		/// </summary>
		public virtual unsafe bool IsAvailable(ScheduleSlot slot) => !Module1.IsElementBusy(Element, slot.Day, slot.PeriodNumberFrom, slot.PeriodNumberTo, 0);

		/// <summary>
		/// Deletes the native element from the document.
		/// </summary>
		public virtual unsafe void DestroyNative() => Module1.DeleteElement(Element, 0);

		/// <summary>
		/// A data-model wrapper is an administration entity too, as the element wrappers are, so the notification
		/// centre carries it (a lesson the lesson matrix changed); it is valid while its record is.
		/// </summary>
		bool Fenmelor.Model.Administration.IEntity.Valid => ((INativeWrapper)this).IsValid();

		protected unsafe CElement* Element => (CElement*)((INativeWrapper)this).GetNativeAddress();

		int IEntity.Id => ElementId;

		protected virtual unsafe int ElementId => Element->m_iIndexSchl;

		string IElement.Name => ElementName;

		protected virtual unsafe string ElementName => NetUtils.ConvertCStringToManaged(&Element->m_atlKurz);

		unsafe string IElement.LongName => NetUtils.ConvertCStringToManaged(&Element->m_atlLang);

		/// <summary>
		/// An element without colours of its own shows the display's default colours.
		/// </summary>
		unsafe Color IElement.BackColor => NetUtils.ConvertColor((Element->m_iKz & 1) != 0 ? (uint)Element->m_iBackCol : Module1.pBildsirm->m_clrDefaultBack);

		unsafe Color IElement.ForeColor => NetUtils.ConvertColor((Element->m_iKz & 1) != 0 ? (uint)Element->m_iForeCol : Module1.pBildsirm->m_clrDefaultFore);

		unsafe int IElement.SortKey => Module1.wrz(&Module1.GetElementDaten((char)Element->m_chTyp, CEnvironmentService.MainDatenArt)->m_fxSortierung, Element);

		unsafe bool IElement.Printable => (Element->m_iKz & 8) == 0;
	}

	/// <summary>
	/// A data-model wrapper of a native record of the type: the record, whether the wrapper deletes it when
	/// disposed, and identity by the record's address.
	/// </summary>
	public unsafe class WrapperBase<TNative> : DataModelEntity, INativeWrapper, IDisposable where TNative : unmanaged
	{
		protected TNative* m_pObject;
		protected int m_bAutoDelete;

		public WrapperBase()
		{
		}

		public WrapperBase(TNative* pObject, int bAutoDelete = 0)
		{
			m_pObject = pObject;
			m_bAutoDelete = bAutoDelete;
		}

		public TNative* NativeObject
		{
			get { return m_pObject; }
			set { m_pObject = value; }
		}

		public virtual int Id => ElementId;

		public virtual string Name => ElementName;

		public virtual IntPtr GetNativeAddress() => (IntPtr)m_pObject;

		public virtual bool IsValid() => m_pObject != null;

		public override bool Equals(object obj) => obj is INativeWrapper other && other.GetNativeAddress() == GetNativeAddress();

		public override int GetHashCode() => GetNativeAddress().GetHashCode();

		public void Dispose()
		{
			if (m_bAutoDelete != 0 && m_pObject != null)
			{
				DestroyNative();
				m_pObject = null;
			}
		}
	}

	/// <summary>
	/// A wrapper of a record of the older lesson model (parent lessons and couplings), which has versions per
	/// term. The document keeps no terms: the one version is the wrapper itself, in no term.
	/// </summary>
	public unsafe class TermEntityWrapperBase<TNative> : WrapperBase<TNative>, ITermEntity where TNative : unmanaged
	{
		public TermEntityWrapperBase(TNative* pObject) : base(pObject)
		{
		}

		public virtual ITerm Term => null;

		public virtual IEnumerable<ITerm> TermsWithSpecificVersions => new ITerm[0];

		public virtual ITermEntity GetTermVersion(ITerm term) => this;

		ITermEntity ITermEntity.DoesNotExist => null;

		public virtual void SetAllVersions(string propertyName, object value) => GetType().GetProperty(propertyName).SetValue(this, value);
	}

	/// <summary>
	/// One wrapper per native record of the type: repeated requests give the same wrapper. A wrapper is built
	/// with its record (and the main data, DatenArt 0, for the wrappers that take one); the document keeps
	/// owning the record, whatever the caller asks.
	/// </summary>
	public unsafe class WrapperManager<TWrapper, TNative> where TWrapper : class where TNative : unmanaged
	{
		private static WrapperManager<TWrapper, TNative> s_instance;
		private readonly Dictionary<IntPtr, TWrapper> m_wrappers = new Dictionary<IntPtr, TWrapper>();

		protected WrapperManager()
		{
		}

		public static WrapperManager<TWrapper, TNative> GetInstance() => s_instance ?? (s_instance = new WrapperManager<TWrapper, TNative>());

		public TWrapper GetWrapper(TNative* pObject, int bAutoDelete = 1)
		{
			if (!m_wrappers.TryGetValue((IntPtr)pObject, out TWrapper wrapper))
			{
				m_wrappers[(IntPtr)pObject] = wrapper = Create(pObject);
			}
			return wrapper;
		}

		public void Clear() => m_wrappers.Clear();

		private static TWrapper Create(TNative* pObject)
		{
			foreach (ConstructorInfo constructor in typeof(TWrapper).GetConstructors())
			{
				ParameterInfo[] parameters = constructor.GetParameters();
				if (parameters.Length > 0 && parameters[0].ParameterType.IsPointer && (parameters.Length == 1 || parameters.Length == 2 && parameters[1].ParameterType == typeof(int)))
				{
					// The pointer argument is passed as IntPtr.
					object pointer = (IntPtr)pObject;
					return (TWrapper)constructor.Invoke(parameters.Length == 1 ? new[] { pointer } : new[] { pointer, 0 });
				}
			}
			var wrapper = (WrapperBase<TNative>)Activator.CreateInstance(typeof(TWrapper));
			wrapper.NativeObject = pObject;
			return (TWrapper)(object)wrapper;
		}
	}

	/// <summary>The wrappers of elements without a typed wrapper of their own.</summary>
	public class GeneralWrapperStore : WrapperManager<ElementWrapper, CElement> { }
	/// <summary>The wrappers of the lesson lines, supplementing their scheduling units.</summary>
	public class SupplementaryWrapperStore : WrapperManager<LessonTTWrapper, CKoppZeile> { }
	public class AbsenceReasonWrapperStore : WrapperManager<AbsenceReasonWrapper, CAbsenzGrund> { }
	public class ClassWrapperStore : WrapperManager<ClassWrapper, CKla> { }
	public class ClassWrapperFactory : WrapperManager<ClassWrapper, CKla> { }
	public class CorridorWrapperStore : WrapperManager<CorridorWrapper, CGang> { }
	public class CorridorWrapperFactory : WrapperManager<CorridorWrapper, CGang> { }
	public class DepartmentWrapperStore : WrapperManager<DepartmentWrapper, CAbt> { }
	public class DepartmentWrapperFactory : WrapperManager<DepartmentWrapper, CAbt> { }
	public class DescriptionWrapperStore : WrapperManager<DescriptionWrapper, CBeschreibung> { }
	public class DescriptionWrapperFactory : WrapperManager<DescriptionWrapper, CBeschreibung> { }
	public class ExternElementWrapperStore : WrapperManager<ExternElementWrapper, CExEl> { }
	public class ExternElementWrapperFactory : WrapperManager<ExternElementWrapper, CExEl> { }
	public class LessonSequenceWrapperFactory : WrapperManager<LessonSequenceWrapper, CUntFolg> { }
	public class LessonTimeSchemeWrapperStore : WrapperManager<LessonTimeSchemeWrapper, NativeGroup> { }
	public class LessonTimeSchemeWrapperFactory : WrapperManager<LessonTimeSchemeWrapper, NativeGroup> { }
	public class LessonsTableWrapperStore : WrapperManager<LessonsTableWrapper, CStTafel> { }
	public class LessonsTableWrapperFactory : WrapperManager<LessonsTableWrapper, CStTafel> { }
	public class LessonWrapperFactory : WrapperManager<BaseLessonWrapper, CUnt> { }
	public class CouplingWrapperFactory : WrapperManager<CouplingWrapper, CKoppZeile> { }
	public class ReductionReasonWrapperStore : WrapperManager<ReductionReasonWrapper, CReduktionsGrund> { }
	public class RoomGroupWrapperStore : WrapperManager<RoomGroupWrapper, CRaumGruppe> { }
	public class RoomGroupWrapperFactory : WrapperManager<RoomGroupWrapper, CRaumGruppe> { }
	public class RoomWrapperStore : WrapperManager<RoomWrapper, CRaum> { }
	public class RoomWrapperFactory : WrapperManager<RoomWrapper, CRaum> { }
	public class SchedulingUnitWrapperStore : WrapperManager<SchedulingUnitWrapper, CUnt> { }
	public class SchedulingUnitWrapperFactory : WrapperManager<SchedulingUnitWrapper, CUnt> { }
	public class WrapperFactory : WrapperManager<SchedulingUnitWrapper, CUnt> { }
	public class StudentWrapperStore : WrapperManager<StudentWrapper, CStudent> { }
	public class SubjectWrapperStore : WrapperManager<SubjectWrapper, CFa> { }
	public class SubstitutionWrapperFactory : WrapperManager<SubstitutionWrapper, CVertretung> { }
	public class TTElementFilterWrapperStore : WrapperManager<TTElementFilterWrapper, CSpElementFilter> { }
	public class TTElementFilterWrapperFactory : WrapperManager<TTElementFilterWrapper, CSpElementFilter> { }
	public class TTHorizonWrapperStore : WrapperManager<TTHorizonWrapper, CPeriode> { }
	public class TeacherGroupWrapperStore : WrapperManager<TeacherGroupWrapper, CLehrerGruppe> { }
	public class TeacherGroupWrapperFactory : WrapperManager<TeacherGroupWrapper, CLehrerGruppe> { }
	public class TeacherWrapperStore : WrapperManager<TeacherWrapper, CLe> { }
	public class TeacherWrapperFactory : WrapperManager<TeacherWrapper, CLe> { }
}
