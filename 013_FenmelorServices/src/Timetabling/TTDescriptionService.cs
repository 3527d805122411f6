/*
 * Gives singleton, read-only access to descriptions through an injected description DAO: lookup by
 * name, the full list, and a filter by DescriptionTarget. It posts no notifications.
 */
using System.Collections.Generic;
using Fenmelor.Model.Timetabling;
using Fenmelor.Notification;

namespace Fenmelor.Services.Timetabling
{
	public sealed class TTDescriptionService : ITTDescriptionService
	{
		private static TTDescriptionService _instance;
		private ITTDescriptionDao _descriptionDao;

		/// <summary>
		/// Assign this before use, because every query calls through _descriptionDao.
		/// </summary>
		public ITTDescriptionDao DescriptionDao
		{
			set { _descriptionDao = value; }
		}

		public static TTDescriptionService Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new TTDescriptionService();
				}
				return _instance;
			}
		}

		public ITTDescription GetDescription(string name)
		{
			return _descriptionDao.GetByName(name);
		}

		public IReadOnlyList<ITTDescription> GetAllDescriptions()
		{
			return _descriptionDao.GetAll();
		}

		/// <summary>
		/// Filtering by target happens in the DAO, not here.
		/// </summary>
		public IEnumerable<ITTDescription> GetDescriptionsByTarget(DescriptionTarget target)
		{
			return _descriptionDao.GetByTarget(target);
		}
	}
}
