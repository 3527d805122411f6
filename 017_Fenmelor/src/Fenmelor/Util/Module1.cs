/*
 * Wraps a native CObject pointer so managed code can hold, compare and optionally delete it, and
 * ties its validity to the data-source token that was current when it was built. Two wrappers are
 * equal when they point at the same native address. UntisGridComparer turns C1FlexGrid rows into
 * native grid rows through their UserData and hands them to a subclass's row comparison.
 * ColumnComparer compares by its column list and reverses the result for a descending sort.
 */
using System;
using System.Collections;
using Fenmelor.FrameworkExtensions;
using Fenmelor.DataModel;
using Fenmelor.Model.Administration;
using Fenmelor.MFC.Services;

namespace Fenmelor.Util {

	public partial class ObjectWrapper : INativeWrapper, IDisposable {

		/// <summary>
		/// Deleted by DeleteObject only when m_bAutoDelete is nonzero at dispose time.
		/// </summary>
		private unsafe CObject* m_pObject;
		private int m_bAutoDelete;
		private int m_datenArt;
		/// <summary>
		/// Set at construction from the token for m_datenArt; stays Guid.Empty if no token was
		/// found.
		/// </summary>
		private Guid m_dataSourceGuid;

		public unsafe void DeleteObject() {
			if (m_pObject != null) {
				Module1.DeleteObject(m_pObject);
				// Clearing the pointer makes a second call do nothing.
				m_pObject = null;
			}
		}

		public virtual unsafe nint GetNativeAddress() {
			nint a = new System.IntPtr((void*)m_pObject);
			return a;
		}

		public virtual unsafe bool IsValid() {
			if (m_pObject == null) {
				return false;
			} 

			// The kind 999 skips the token check, so only the null test applies.
			if (m_datenArt == 999) {
				return true;
			}

			var obj = Fenmelor.MFC.Services.CEnvironmentService.GetDataSourceToken(m_datenArt);
			// A token replaced under a new Guid makes an older wrapper invalid even though its
			// pointer is still set.
			return obj != null && obj.Active && obj.Guid.Equals(m_dataSourceGuid);
		}

		public unsafe override bool Equals(object obj) {
			var val = obj as INativeWrapper;
			// Any INativeWrapper counts, so wrappers of different classes around one pointer are
			// equal; GetHashCode hashes the same address to stay consistent.
			if (val != null) {
				IntPtr a2 = (IntPtr)((void*)m_pObject);
				IntPtr nativeAddress = val.GetNativeAddress();
				return a2 == nativeAddress;
			}
			return false;
		}

		public override int GetHashCode()
		{
			IntPtr a = GetNativeAddress();
			return a.GetHashCode();
		}

		public unsafe CObject* NativeObject
		{
			get
			{
				return m_pObject;
			}
			set
			{
				// Replaces the pointer without deleting the old one.
				m_pObject = value;
			}
		}

		public int AutoDelete
		{
			get
			{
				return m_bAutoDelete;
			}
			set
			{
				m_bAutoDelete = value;
			}
		}

		protected int DatenArt
		{
			get
			{
				return m_datenArt;
			}
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			bool flag = disposing;
			// Both branches act alike: the object is deleted only when AutoDelete is nonzero.
			if (!flag)
			{
				if (m_bAutoDelete != 0)
				{
					DeleteObject();
				}
			}
			else if (m_bAutoDelete != 0)
			{
				DeleteObject();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		public unsafe ObjectWrapper(CObject* pObject, int bAutoDelete, int DatenArt)
		{
			m_pObject = pObject;
			m_bAutoDelete = bAutoDelete;
			m_datenArt = DatenArt;
			IDataSourceToken dataSourceToken;
			// With 999 no token is looked up, matching IsValid.
			if (m_datenArt != 999)
			{
				dataSourceToken = Fenmelor.MFC.Services.CEnvironmentService.GetDataSourceToken(m_datenArt);
				if (dataSourceToken != null)
				{
					Guid guid = dataSourceToken.Guid;
					m_dataSourceGuid = guid;
				}
			}
		}

		/// <summary>
		/// Binds the wrapper to CEnvironmentService.MainDatenArt.
		/// </summary>
		public unsafe ObjectWrapper(CObject* pObject, int bAutoDelete) : this(pObject, bAutoDelete, CEnvironmentService.MainDatenArt)
		{
		}
	}
}

namespace Fenmelor.MFC.UntisGrid {

	public abstract class UntisGridComparer : IComparer, IDisposable
	{
		protected abstract unsafe int Compare(CUntisGridRow* pRowX, CUntisGridRow* pRowY);

		public virtual unsafe int Compare(void* x, void* y)
		{
			return Compare((CUntisGridRow*)x, (CUntisGridRow*)y);
		}

		public virtual unsafe int Compare(object x, object y)
		{
			// Both arguments must be C1FlexGrid rows, or the cast throws.
			C1.Win.C1FlexGrid.Row row = (C1.Win.C1FlexGrid.Row)x;
			C1.Win.C1FlexGrid.Row row2 = (C1.Win.C1FlexGrid.Row)y;
			// If either row has no UserData the pair compares as equal (0).
			bool flag = row.UserData != null && row2.UserData != null;
			int result;
			if (flag)
			{
				CUntisGridRow* pRowX = Module1.RowFromUserData(row.UserData);
				CUntisGridRow* pRowY = Module1.RowFromUserData(row2.UserData);
				result = Compare(pRowX, pRowY);
			}
			else
			{
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Assumes the row's UserData holds a native row, as Compare does.
		/// </summary>
		protected unsafe CUntisGridRow* GetGridRow(C1.Win.C1FlexGrid.Row row)
		{
			return Module1.RowFromUserData(row.UserData);
		}

		public UntisGridComparer()
		{
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

namespace Fenmelor.MFC.UntisGrid {

	public partial class ColumnComparer : UntisGridComparer
	{
		protected unsafe GridColumnList* m_arColumns;

		protected UntisGridColumnSortSettings m_sortSetting;

		public unsafe GridColumnList* Columns
		{
			get
			{
				return m_arColumns;
			}
			set
			{
				m_arColumns = value;
			}
		}

		public UntisGridColumnSortSettings Sort
		{
			get
			{
				return m_sortSetting;
			}
			set
			{
				m_sortSetting = value;
			}
		}

		/// <summary>
		/// The listed columns decide, in their order; a descending sort turns the result round.
		/// </summary>
		protected override unsafe int Compare(CUntisGridRow* pRowX, CUntisGridRow* pRowY)
		{
			int result = Module1.CompareGridRows(m_arColumns, pRowX, pRowY);
			// If CompareGridRows returns 1 for X after Y, a descending sort returns -1, putting X
			// first.
			return m_sortSetting == UntisGridColumnSortSettings.SortSettingsDescending ? -result : result;
		}

		/// <summary>
		/// The column list belongs to the grid; the comparer only lets go of it.
		/// </summary>
		private unsafe void ReleaseOnDispose()
		{
			m_arColumns = null;
		}

		private unsafe void ReleaseOnFinalize()
		{
			m_arColumns = null;
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			// In both paths the finally ensures the base Dispose still runs if releasing throws.
			if (disposing)
			{
				try
				{
					ReleaseOnDispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					ReleaseOnFinalize();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	}
}
