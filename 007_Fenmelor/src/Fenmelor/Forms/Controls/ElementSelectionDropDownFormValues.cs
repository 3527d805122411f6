/*
 * Holds a flag plus a two-level map, from an outer string key to per-name visibility flags, and
 * copies both levels in Clone. The flag is fixed at construction, while the map can be replaced or
 * edited freely.
 */
using System.Collections.Generic;
using System.Linq;
using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls {
    /// <summary>
    /// This class is used to store and transfer visibility on/off data from the ElementSelectionDropDown to the MatrixForm. 
    /// </summary>
    public class ElementSelectionDropDownFormValues {

        public bool DontUseData { get; private set; }
        public Dictionary<string, Dictionary<string, bool>> Visibilities { get; set; }

        public ElementSelectionDropDownFormValues(bool dontUseData) {
            Visibilities = new Dictionary<string, Dictionary<string, bool>>();
            DontUseData = dontUseData;
        }

        /// <summary>
        /// Leaves Visibilities null; only Clone calls it, and Clone assigns Visibilities right
        /// away.
        /// </summary>
        private ElementSelectionDropDownFormValues() {
        }

        public ElementSelectionDropDownFormValues Clone() {
            ElementSelectionDropDownFormValues newValue = new ElementSelectionDropDownFormValues();
            newValue.DontUseData = DontUseData;
            newValue.Visibilities = new Dictionary<string, Dictionary<string, bool>>();
            foreach (KeyValuePair<string, Dictionary<string, bool>> kvp in Visibilities) {
                // Each inner dictionary gets its own copy, so changing a flag in the clone does
                // not change this instance.
                newValue.Visibilities.Add(kvp.Key, new Dictionary<string, bool>(kvp.Value));
            }
            return newValue;
        }
    }
}
