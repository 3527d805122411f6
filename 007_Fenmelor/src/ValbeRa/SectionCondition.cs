/*
 * Holds checkbox conditions, each pairing a label with a section key into the loaded Untis data
 * and a checked state. They sit in a list that numbers entries by insertion order.
 * SectionConditionList.add stamps each condition with the running surrogate counter before
 * appending it, so indices run 0, 1, 2. clear empties the list and resets the counter, so
 * numbering starts again at 0.
 */
using System.Collections;

namespace ValbeRa
{
    public class SectionCondition
    {
        // n-te Position f.d. Checkbox
        protected int m_index;
        // Text für die Checkbox
        protected string m_label;
        // Key in den geladenen Untisdaten für die Checkbox
        protected string m_section;
        // Wert im steuernden Objekt
        protected bool m_checkMark;
        public int index
        {
            get { return m_index; }
            set { m_index = value; } // Position
        }
        public string label
        {
            get { return m_label; }
            set { m_label = value; } // Anzeige
        }
        public string section
        {
            get { return m_section; } // Section Key in Json
            set { m_section = value; }
        }
        public bool checkMark
        {
            get { return m_checkMark; }
            set { m_checkMark = value; }
        }
        /// <summary>
        /// Index stays 0 until SectionConditionList.add gives the condition its list position.
        /// </summary>
        public SectionCondition(string section, string label, bool checkMark)
        {
            index = 0;
            this.section = section;
            this.label = label;
            this.checkMark = checkMark;
        }
    }
    public class SectionConditionList
    {
        protected ArrayList m_list;
        /// <summary>
        /// Next index to hand out, equal to the number of adds since construction or the last
        /// clear; after three adds it is 3.
        /// </summary>
        protected int m_surrogate;
        public ArrayList list
        {
            get { return m_list; }
            set { m_list = value; }
        }
        public int surrogate
        {
            get { return m_surrogate; }
            set { m_surrogate = value; }
        }
        public SectionConditionList()
        {
            list = new ArrayList();
            surrogate = 0;
        }
        public void add(SectionCondition condition)
        {
            // This writes into the caller's own object, since the list stores a reference. If the
            // same condition is added twice, both slots show the later index.
            condition.index = surrogate;
            list.Add(condition);
            surrogate++;
        }
        public void clear()
        {
            list.Clear();
            surrogate = 0;
        }
    }
}
