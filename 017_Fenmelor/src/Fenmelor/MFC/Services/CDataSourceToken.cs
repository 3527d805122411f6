/*
 * Identifies a data source by type and URI, and gives each token a new random Guid when it is
 * built. Equality and hashing use only that Guid, so two tokens built separately for the same type
 * and URI compare unequal. Active asks CEnvironmentService on every read rather than storing a
 * state.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Fenmelor.Lingua;
using Fenmelor.Model.Administration;
using Fenmelor.MFC.Services;

namespace Fenmelor.MFC.Services
{
	internal class CDataSourceToken : IDataSourceToken
	{
		private DataSourceType m_type;

		private Guid m_guid;

		private Uri m_uri;

		public virtual Guid Guid
		{
			get { return m_guid; }
		}

		public virtual bool Active
		{
			get { return CEnvironmentService.IsDataSourceActive(this); }
		}

		public virtual DataSourceType Type
		{
			get { return m_type; }
		}

		public virtual Uri URI
		{
			get { return m_uri; }
		}

		public CDataSourceToken(DataSourceType type, Uri uri)
		{
			m_type = type;
			m_uri = uri;
			// A new Guid per instance makes each token distinct from every token built before it.
			Guid guid = Guid.NewGuid();
			m_guid = guid;
		}

		public override bool Equals(object obj)
		{
			IDataSourceToken dataSourceToken = obj as IDataSourceToken;
			if (dataSourceToken != null)
			{
				Guid guid = dataSourceToken.Guid;
				Guid guid2 = Guid;
				return (byte)(guid2.Equals(guid) ? 1 : 0) != 0;
			}
			return false;
		}

		public override int GetHashCode()
		{
			return m_guid.GetHashCode();
		}

		public override string ToString()
		{
			// An instance built with a null URI throws NullReferenceException here.
			return m_uri.ToString();
		}
	}
}
