/*
 * Reads and switches timetable horizons held by an XmlDataSource rather than by a single document.
 * GetAll and GetByName read the data source's Horizons, GetActiveHorizon reads its ActiveHorizon,
 * and SetActiveHorizon writes it.
 */
using Fenmelor.Model.Timetabling;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Fenmelor.Model.Xml
{
    public sealed class TTHorizonDao : ITTHorizonDao
    {
        #region members

        private XmlDataSource _dataSource;
        #endregion

        public TTHorizonDao(XmlDataSource dataSource)
        {
            _dataSource = dataSource;
        }
        #region methods from ITTHorizonDao
        public ITTHorizon Create(ITTHorizon parent)
        {
            throw new NotImplementedException();
        }

        public void Delete(ITTHorizon horizon)
        {
            throw new NotImplementedException();
        }

        public ITTHorizon GetActiveHorizon()
        {
            return _dataSource.ActiveHorizon;
        }

        public IEnumerable<ITTHorizon> GetAll()
        {
            return _dataSource.Horizons;
        }

        public ITTHorizon GetByName(string name)
        {
            return GetAll()
                        .Where(h => h.Name.Equals(name))
                        .FirstOrDefault();
        }

        public void SetActiveHorizon(ITTHorizon horizon)
        {
            // Looks the argument up in Horizons so that the stored value is the data source's own
            // XmlHorizon instance. A horizon not found there sets ActiveHorizon to null, and a
            // match that is not an XmlHorizon throws InvalidCastException.
            var newTTHorizon = (XmlHorizon)GetAll().Where(h=>h.Equals(horizon)).FirstOrDefault();
            _dataSource.ActiveHorizon = newTTHorizon;
        }

        public void Update(ITTHorizon horizon)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
