using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls {
    public class ElementSelectionDropDownFormData {

        public enum SortDirection { Ascending, Descending};
        public enum SortType { MasterData, Alphabetical };

        public IElement[] Elements { get; set; }
        public IElement[] SortedElements { get; protected set; }
        public string Name { get; set; }
        public Dictionary<string, bool> Visibility { get; set; }


        public ElementSelectionDropDownFormData(string name, IElement[] elements) {
            Name = name;
            // Copies into two new arrays, so sorting SortedElements leaves Elements in master-data
            // order.
            Elements = new IElement[elements.Count()];
            SortedElements = new IElement[elements.Count()];
            for (int i = 0; i < elements.Count(); i++) {
                Elements[i] = elements[i];
                SortedElements[i] = elements[i];
            }
            // if all elements should be visible for be default, create a new dictionary with all elements with the value being true
            // this should be the default case
            Visibility = new Dictionary<string, bool>();
            foreach (IElement e in Elements) {
                // Dictionary.Add throws on duplicate element names, so names must be unique.
                Visibility.Add(e.Name, true);
            }
        }

        /// <summary>
        /// For situation, where the structure of the field is retained from an earlier element
        /// and for situation, when I create a Template where I wish to restore the values that are used right now
        /// </summary>
        /// <param name="name">name of this dropdown-element</param>
        /// <param name="elements">Array of IElement stored in this dropdown-element</param>
        /// <param name="visibility">visibility of the elements</param>
        public ElementSelectionDropDownFormData(string name, IElement[] elements, Dictionary<string, bool> visibility) {
            Name = name;
            Elements = new IElement[elements.Count()];
            SortedElements = new IElement[elements.Count()];
            for (int i = 0; i < elements.Count(); i++) {
                Elements[i] = elements[i];
                SortedElements[i] = elements[i];
            }
            // if any elements are not visible right now, use the given visibility hash table to create the dictionary
            Visibility = new Dictionary<string, bool>(visibility);
        }

        public void SortElements(SortType sortType, SortDirection sortDirection) {
            if (sortType == SortType.Alphabetical) {
                if (sortDirection == SortDirection.Ascending) {
                    // OrderBy is stable and compares names with the current culture's string
                    // comparer.
                    SortedElements = Elements.OrderBy(element => element.Name).ToArray();
                }
                else {
                    SortedElements = Elements.OrderByDescending(element => element.Name).ToArray();
                }
            }
            else {
                if (sortDirection == SortDirection.Ascending) {
                    // A fresh copy, so SortedElements never shares the master array.
                    SortedElements = Elements.Clone() as IElement[];
                }
                else {
                    // Enumerable.Reverse builds a new sequence, e.g. A, B, C becomes C, B, A while
                    // Elements stays A, B, C.
                    SortedElements = Elements.Reverse().ToArray();
                }
            }
        }
    }
}
