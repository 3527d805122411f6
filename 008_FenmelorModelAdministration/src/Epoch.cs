/*
 * Holds a date range as two NodaTime local dates; Valid returns true whatever the dates hold.
 */
using Fenmelor.FrameworkExtensions;
using NodaTime;

namespace Fenmelor.Model.Administration
{
    public class Epoch : IEntity
    {
        public LocalDate StartDate { get; set; }

        public LocalDate EndDate { get; set; }

        public bool Valid { get { return true; } }
    }
}
