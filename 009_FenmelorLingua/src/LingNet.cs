/*
 * Looks up display text by a numeric ID and sub-ID, falling back through up to four languages in
 * priority order. SetLanguages stores the language codes and calls Init, which parses an embedded
 * XML resource and builds one dictionary per language slot. Txt and MultiTxt both resolve keys
 * through GetValue and fall back to the ID as a string when nothing is found. All callers share
 * the dictionaries through the lazily created Instance, and SetLanguages must run before any
 * lookup, because the dictionaries are only created in Init.
 */
namespace Fenmelor.Lingua
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// Composite key of ID and sub-ID; two keys are equal only when both parts match.
    /// </summary>
    internal class LingKey : IEquatable<LingKey>
    {
        private int m_iID;
        private int m_iSubID;
        public LingKey(int iID, int iSubID)
        {
            this.m_iID = iID;
            this.m_iSubID = iSubID;
        }
        public bool Equals(LingKey key)
        {
            if ((key.m_iID == this.m_iID) && (key.m_iSubID == this.m_iSubID))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public override bool Equals(object obj)
        {
            return Equals((LingKey)obj);
        }
        /// <summary>
        /// XOR of both parts keeps equal keys on equal hashes; (3,5) and (5,3) both hash to 6 but
        /// Equals still tells them apart.
        /// </summary>
        public override int GetHashCode()
        {
            return m_iID ^ m_iSubID;
        }
    }
    public class LingNet
    {
        private static LingNet m_instance;
        //-- 
        //-- Supported Language List
        //--
        private static string m_strPrimaryLang;
        private static string m_strSecondaryLang;
        private static string m_strTertiaryLang;
        private static string m_strQuaternaryLang;

        /// <summary>
        /// One dictionary per language slot, filled by Init; a slot whose language code is null
        /// stays an empty dictionary.
        /// </summary>
        private Dictionary<LingKey, string> m_dictionaryPrimary;
        private Dictionary<LingKey, string> m_dictionarySecondary;
        private Dictionary<LingKey, string> m_dictionaryTertiary;
        private Dictionary<LingKey, string> m_dictionaryQuaternary;

        private XElement m_doc;
        //--
        //-- Property to determine if text shall be prefixed with the Lingua Text ID --
        //--
        public static bool NrVorText
        {
            get;
            set;
        }
        private LingNet()
        {
            NrVorText = false;
        }
        
        public static LingNet Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new LingNet();
                }
                return m_instance;
            }
        }
        /// <summary>
        /// Returns the text for the key, or the ID alone when no language has it, so a missing
        /// Txt(7, 2) returns "7".
        /// </summary>
        public string Txt(int iID, int iSubID)
        {
            string strValue = null;
            string strValueNr = null;
            LingKey key = new LingKey(iID, iSubID);
            strValue = GetValue(key);

            if (strValue != null)
            {
                if (NrVorText == true)
                {
                    strValueNr = iID.ToString() + " " + strValue;
                    strValue = strValueNr;
                }
                return strValue;
            }
            else
            {
                return (iID.ToString());
            }
        }
        ///<Summary>
        ///   Attempts to find the specified Key in the dictionaries
        ///</Summary>
        private string GetValue(LingKey key)
        {
            string value = null;

            // TryGetValue leaves value null on a miss, which moves the search to the next slot;
            // the first slot holding the key wins.
            Instance.m_dictionaryPrimary.TryGetValue(key, out value);
            if (value == null)
            {
                Instance.m_dictionarySecondary.TryGetValue(key, out value);
            }
            if (value == null)
            {
                Instance.m_dictionaryTertiary.TryGetValue(key, out value);
            }
            if (value == null)
            {
                Instance.m_dictionaryQuaternary.TryGetValue(key, out value);
            }
            return value;
        }
        /// <summary>
        /// Concatenates the texts of consecutive sub-IDs from iSubID up to the first missing one.
        /// With sub-IDs 1, 2 and 3 present and 4 missing the result is text1+text2+text3, while a
        /// gap at 2 stops after 1. Each part may come from a different language.
        /// </summary>
        public string MultiTxt(int iID, int iSubID)
        {
            string strValue = null;
            string strValueNr;
            string strText;
            do
            {
                LingKey key = new LingKey(iID, iSubID);
                strText = GetValue(key);
                if (strText != null)
                {
                    // Appending to a null string yields just strText, so the first part needs no
                    // special case.
                    strValue += strText;
                }
                iSubID++;
            } while (strText != null);

            if (strValue != null)
            {
                if (NrVorText == true)
                {
                    strValueNr = iID.ToString() + " " + strValue;
                    strValue = strValueNr;
                }
                return strValue;
            }
            else
            {
                return (iID.ToString());
            }
        }
        /// <summary>
        /// The sub-ID defaults to 1, as it does in MultiTxt(int).
        /// </summary>
        public string Txt(int iID)
        {
            return (Txt(iID, 1));
        }
        public string MultiTxt(int iID)
        {
            return (MultiTxt(iID, 1));
        }
        /// <summary>
        /// Each call replaces every slot; language codes left out become null, so their
        /// dictionaries end up empty.
        /// </summary>
        public void SetLanguages(string strPrimaryLang, string strSeconaryLang = null, string strTertiaryLang = null, string strQuaternaryLang = null)
        {
            m_strPrimaryLang = strPrimaryLang; ;
            m_strSecondaryLang = strSeconaryLang;
            m_strTertiaryLang = strTertiaryLang;
            m_strQuaternaryLang = strQuaternaryLang;

            Init();
        }
        private void Init()
        {
            DateTime dtStart = DateTime.Now;
            // The whole XML resource is parsed again on every call to SetLanguages.
            m_doc = XElement.Parse(UntisLinguaResources.UnLingua);
            

            DateTime dtMid = DateTime.Now;
            // Fresh empty dictionaries ensure that slots skipped below still answer lookups with a
            // miss.
            m_dictionaryPrimary = new Dictionary<LingKey, string>();
            m_dictionarySecondary = new Dictionary<LingKey, string>();
            m_dictionaryTertiary = new Dictionary<LingKey, string>();
            m_dictionaryQuaternary = new Dictionary<LingKey, string>();
            DateTime dtMid2 = DateTime.Now;
            if (m_strPrimaryLang != null)
            {
                // Takes every LINGUATEXT under the LANGUAGE elements whose value attribute equals
                // the code, keyed by ID and SUBID, with TEXT as the value. If no LANGUAGE matches,
                // the dictionary is empty. A non-numeric ID throws FormatException, and a
                // duplicate ID/SUBID pair throws ArgumentException from ToDictionary.
                m_dictionaryPrimary = m_doc.Descendants(XMLTagEnumeration.LANGUAGE).Where(i => (string)i.Attribute("value") == m_strPrimaryLang).Descendants(XMLTagEnumeration.LINGUATEXT).ToDictionary(t => new LingKey(int.Parse((string)t.Element(XMLTagEnumeration.ID).Value),
                                                              int.Parse((string)t.Element(XMLTagEnumeration.SUBID).Value)),
                                                  t => (string)t.Element(XMLTagEnumeration.TEXT).Value.ToString());
            }
            if (m_strSecondaryLang != null)
            {
                // Same selection as the primary slot, applied to the secondary code.
                m_dictionarySecondary = m_doc.Descendants(XMLTagEnumeration.LANGUAGE).Where(i => (string)i.Attribute("value") == m_strSecondaryLang).Descendants(XMLTagEnumeration.LINGUATEXT).ToDictionary(t => new LingKey(int.Parse((string)t.Element(XMLTagEnumeration.ID).Value),
                                                              int.Parse((string)t.Element(XMLTagEnumeration.SUBID).Value)),
                                                  t => (string)t.Element(XMLTagEnumeration.TEXT).Value.ToString());
            }
            if (m_strTertiaryLang != null)
            {
                m_dictionaryTertiary = m_doc.Descendants(XMLTagEnumeration.LANGUAGE).Where(i => (string)i.Attribute("value") == m_strTertiaryLang).Descendants(XMLTagEnumeration.LINGUATEXT).ToDictionary(t => new LingKey(int.Parse((string)t.Element(XMLTagEnumeration.ID).Value),
                                                              int.Parse((string)t.Element(XMLTagEnumeration.SUBID).Value)),
                                                  t => (string)t.Element(XMLTagEnumeration.TEXT).Value.ToString());
            }
            if (m_strQuaternaryLang != null)
            {
                 m_dictionaryQuaternary = m_doc.Descendants(XMLTagEnumeration.LANGUAGE).Where(i => (string)i.Attribute("value") == m_strQuaternaryLang).Descendants(XMLTagEnumeration.LINGUATEXT).ToDictionary(t => new LingKey(int.Parse((string)t.Element(XMLTagEnumeration.ID).Value),
                                                              int.Parse((string)t.Element(XMLTagEnumeration.SUBID).Value)),
                                                  t => (string)t.Element(XMLTagEnumeration.TEXT).Value.ToString());
            }
            DateTime dtEnd = DateTime.Now;
        }
    }
}
