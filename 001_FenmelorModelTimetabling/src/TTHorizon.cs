using Fenmelor.FrameworkExtensions;
using Fenmelor.FrameworkExtensions.Time;
using Fenmelor.Model.Administration;

namespace Fenmelor.Model.Timetabling
{
    /// <summary>
    /// A horizon is a contiguous interval of time.
    /// </summary>
    public sealed class TTHorizon :
        ITTHorizon,
        IEntity
    {
        public int Id { get; set; }
        /// <summary>
        /// The horizons's name. It is shown in the user interface, in the header of each displayed column.
        /// This is also the unique key for WebUntis.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// A horizon is a contiguous interval of time.
        /// </summary>
        public DateRange DateRange { get; set; }
        #region IEntity
        public bool Valid { get; set; } = true;
        #endregion
        #region Methods
        /// <summary>
        /// Horizons are equal when their names match, matching the Name being the unique key; Name
        /// must be set before comparing or hashing.
        /// </summary>
        public override bool Equals(object obj)
        {
            ITTHorizon c = obj as ITTHorizon;
            return c != null && Name.Equals(c.Name);
        }

        /// <summary>
        /// Hash from Name so equal horizons share a bucket; changing Name while stored in a set
        /// breaks lookup.
        /// </summary>
        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }

        #endregion
    }
}
