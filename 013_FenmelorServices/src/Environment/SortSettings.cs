/*
 * Sort state of one table: an identifier plus ordered criteria, each a number and a direction,
 * which SettingsService reads and writes; both types compare by value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace Fenmelor.Services.Environment
{
    public sealed class SortSettings
    {
        public string Identifier { get; set; }


        public List<SortCriterion> SortCriteria { get; set; } = new List<SortCriterion>();


        public override bool Equals(object obj)
        {

            var other = obj as SortSettings;
            if (other == null)
            {
                return false;
            }

            // Identifiers compare ordinally, then criteria pairwise in list order through
            // SortCriterion.Equals, so the same criteria in another order are unequal.
            if (other.Identifier != Identifier) return false;
            if (!other.SortCriteria.SequenceEqual(SortCriteria)) return false;
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class SortCriterion
    {
        public int Criteria { get; set; }
        public ListSortDirection Direction { get; set; }

        public override bool Equals(object obj)
        {

            var other = obj as SortCriterion;
            // For null, other?.Direction is null and so unequal to Direction, so false comes back
            // before any member is read.
            if (other?.Direction != Direction)
            {
                return false;
            }
            if (other?.Criteria != Criteria)
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            // Criteria 2 with Ascending (0): 17*29+2 = 495, then 495*29+0 = 14355; unchecked lets
            // large values wrap instead of throwing.
            int hash = 17;
            unchecked
            {
                hash = (hash * 29) + Criteria.GetHashCode();
                hash = (hash * 29) + Direction.GetHashCode();
            }
            return hash;
        }
    }
}
