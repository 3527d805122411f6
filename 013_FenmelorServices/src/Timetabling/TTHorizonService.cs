/*
 * Gives singleton access to timetable horizons through an injected horizon DAO: listing, counting,
 * lookup by name and by date, and the active-horizon setting. Activation updates the DAO first and
 * then posts an Activated notification with no sender.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fenmelor.Model.Timetabling;
using Fenmelor.Notification;
using NodaTime;

namespace Fenmelor.Services.Timetabling
{
	public sealed class TTHorizonService : ITTHorizonService
	{
		private ITTHorizonDao _horizonDao;
		private static TTHorizonService _instance;

		public ITTHorizonDao HorizonDao
		{
			set { _horizonDao = value; }
		}

		public static TTHorizonService Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new TTHorizonService();
				}
				return _instance;
			}
		}

		public IEnumerable<ITTHorizon> GetAllHorizons()
		{
			return _horizonDao.GetAll();
		}

		public int GetHorizonCount()
		{
			var horizons = GetAllHorizons();
			if (horizons == null)
				return 1;
			return horizons.Count();
		}

		public ITTHorizon GetActiveHorizon()
		{
			return _horizonDao.GetActiveHorizon();
		}

		public void ActivateHorizon(ITTHorizon horizon)
		{
			_horizonDao.SetActiveHorizon(horizon);
			NotificationCenter.Instance.EntityNotifications.Post(horizon, CausingAction.Activated, null);
		}

		public ITTHorizon GetHorizonByName(string name)
		{
			return _horizonDao.GetByName(name);
		}

		/// <summary>
		/// Returns the first horizon, in GetAll order, whose DateRange contains the date, or null
		/// when none does; if ranges overlap, the earlier horizon wins.
		/// </summary>
		public ITTHorizon GetHorizonByDate(LocalDate date)
		{
			return _horizonDao.GetAll().Where(horizon => horizon.DateRange.Contains(date)).FirstOrDefault();
		}
	}
}
