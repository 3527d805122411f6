using System;
using System.Collections.Generic;
using System.Linq;

namespace Fenmelor.Services.Environment
{
    /// <summary>
    /// One window of an arrangement. Name is also the settings sub-section that holds its type,
    /// bounds and parameters.
    /// </summary>
    sealed public class WindowInfo
    {
        /// <summary>
        /// Der der in untis.ini hinterlegte Name des Fensters.
        /// </summary>
        public string Name { get; set; } = "";

        /// <summary>
        /// Der Typ des Fensters.
        /// </summary>
        public string Type { get; set; } = "";

        /// <summary>
        /// Die Oberkante des Fensters.
        /// </summary>
        public int Top { get; set; }


        /// <summary>
        /// Die Linke Kante des Fensters
        /// </summary>
        public int Left { get; set; }


        /// <summary>
        /// Die Breite des Fensters
        /// </summary>
        public int Width { get; set; }


        /// <summary>
        /// Die Höhe des Fensters
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// DIe Parameter des Fensters.
        /// </summary>
        public Dictionary<string, string> Parameters { get; set; } = new Dictionary<string, string>();


        public override bool Equals(object obj)
        {

            var other = obj as WindowInfo;
            if (other != null && other.Name.Equals(Name))
            {
                if (other.Top.Equals(Top))
                {
                    if (other.Left.Equals(Left))
                    {
                        if (other.Width.Equals(Width))
                        {
                            if (other.Height.Equals(Height))
                            {
                                // Both dictionaries are ordered by key first, so the same pairs
                                // inserted in another order still compare equal.
                                if (other.Parameters.OrderBy(x => x.Key).SequenceEqual(Parameters.OrderBy(x => x.Key)))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode() ^ Top.GetHashCode() ^ Left.GetHashCode() ^ Width.GetHashCode() ^ Height.GetHashCode() ^ Parameters.Aggregate(0, (h, p) => h ^ (p.Key.GetHashCode() * 31 + (p.Value?.GetHashCode() ?? 0)));

        }
    }
}
