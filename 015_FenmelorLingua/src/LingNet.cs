/*
 * Serves localized text strings by numeric key from an embedded XML resource, falling back through
 * up to four languages in priority order. SetLanguages stores the language codes and calls Init,
 * which reparses the resource and rebuilds one dictionary per language. GetValue searches those
 * dictionaries in order, and the Txt and MultiTxt overloads format what it finds. The codes and
 * the shared instance are static, so a language change affects every caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;


namespace Fenmelor.Lingua
{
    public class LingNet
    {
        private static LingNet m_instance;
        private static String m_strPrimaryLang = null;
        private static String m_strSecondaryLang = null;
        private static String m_strTertiaryLang = null;
        private static String m_strQuaternaryLang = null;

        /// <summary>
        /// One table per language slot; a slot without a language code stays empty after Init, so
        /// lookups simply miss there.
        /// </summary>
        private Dictionary<LingKey, String> m_dictionaryPrimary;
        private Dictionary<LingKey, String> m_dictionarySecondary;
        private Dictionary<LingKey, String> m_dictionaryTertiary;
        private Dictionary<LingKey, String> m_dictionaryQuaternary;

        XElement m_doc;

        /// <summary>
        /// When true, found texts are prefixed with the key's ID and a space; the private
        /// constructor resets it to false, so a value set before Instance is first read is lost.
        /// </summary>
        public static Boolean NrVorText { get;  set; }
        private LingNet()
        {
            NrVorText = false;
        }

        public static LingNet Instance
        {
            get
            {
                // Created on first access with "DE" as the only language.
                if (m_instance == null)
                {
                    m_instance = new LingNet();
                    m_instance.SetLanguages("DE");
                }
                return m_instance;
            }
        }

        public String Txt(int iID, int iSubID)
        {
            LingKey key = new LingKey(iID, iSubID);
            return Txt(key);
        }

        /// <summary>
        /// Returns the text, optionally ID-prefixed; when no language has the key it returns the
        /// bare ID, e.g. a missing key (42,1) gives "42".
        /// </summary>
        public String Txt(LingKey key)
        {
            String strRc = null;
            strRc = GetValue(key);
            if (strRc != null)
            {
                if (NrVorText)
                    strRc = string.Format(@"{0} {1}", key.Id, strRc);
                return strRc;
            }
            return key.Id.ToString();
        }
        /// <summary>
        /// First hit in primary, secondary, tertiary, quaternary order, or null when every table
        /// misses; XML element values are never null, so null here means absent.
        /// </summary>
        private String GetValue(LingKey key)
        {
            String strRc = null;

            if (m_dictionaryPrimary != null)
                m_dictionaryPrimary.TryGetValue(key, out strRc);
            if (strRc == null && m_dictionarySecondary != null)
                m_dictionarySecondary.TryGetValue(key, out strRc);
            if (strRc == null && m_dictionaryTertiary != null)
                m_dictionaryTertiary.TryGetValue(key, out strRc);
            if (strRc == null && m_dictionaryQuaternary != null)
                m_dictionaryQuaternary.TryGetValue(key, out strRc);

            return strRc;
        }

        public String MultiTxt(int iID, int iSubID)
        {
            LingKey key = new LingKey(iID, iSubID);
            return MultiTxt(key);
        }

        /// <summary>
        /// Joins texts for consecutive sub-IDs starting at key.SubId with single spaces, stopping
        /// at the first missing one. The passed key is advanced in place: with sub-IDs 1 to 3
        /// present and a start at 1, the result is "a b c" and key.SubId ends at 4.
        /// </summary>
        public String MultiTxt(LingKey key)
        {
            StringBuilder strbRc = new StringBuilder();
            String strValue = null;
            do
            {
                strValue = GetValue(key);
                if (strValue != null)
                {
                    strbRc.Append(string.Format("{0} ", strValue));
                }
                key.SubId += 1;
            } while (strValue != null);

            if (strbRc.Length == 0)
            {
                return key.Id.ToString();
            }
            else
            {
                // Drops the trailing space left by the last append.
                strbRc.Remove(strbRc.Length - 1, 1);
                if (NrVorText)
                    strbRc.Insert(0, string.Format("{0} ", key.Id));
                return strbRc.ToString();
            }
        }

        /// <summary>
        /// Negative IDs pack ID and sub-ID as ID*100+sub-ID, so -1203 becomes Txt(12, 3);
        /// non-negative IDs use sub-ID 1.
        /// </summary>
        public String Txt(int iID)
        {
            if (iID < 0)
            {
                return Txt(-iID / 100, -iID % 100);
            }
            else
            {
                return Txt(iID, 1);
            }
        }
        /// <summary>
        /// Same decoding as Txt(int), e.g. -507 reads sub-IDs from 7 upward under ID 5.
        /// </summary>
        public String MultiTxt(int iID)
        {
            if (iID < 0)
            {
                return MultiTxt(-iID / 100, -iID % 100);
            }
            else
            {
                return MultiTxt(iID, 1);
            }
        }

        /// <summary>
        /// A null code leaves that slot's table empty; each call reparses the whole resource.
        /// </summary>
        public void SetLanguages(String strPrimaryLang,
                                String strSeconaryLang = null,
                                String strTertiaryLang = null,
                                String strQuaternaryLang = null)
        {

            m_strPrimaryLang    = strPrimaryLang;
            m_strSecondaryLang  = strSeconaryLang;
            m_strTertiaryLang   = strTertiaryLang;
            m_strQuaternaryLang = strQuaternaryLang;

            Init();
        }
        private void Init()
        {
            var calc1 = DateTime.Now;
            // Malformed XML throws here, before any table is replaced.
            m_doc = XElement.Parse(UntisLinguaResources.UnLingua);
            var calcElement = DateTime.Now;

            m_dictionaryPrimary     = new Dictionary<LingKey, String>();
            m_dictionarySecondary   = new Dictionary<LingKey, String>();
            m_dictionaryTertiary    = new Dictionary<LingKey, String>();
            m_dictionaryQuaternary  = new Dictionary<LingKey, String>();

            var calcDictionary = DateTime.Now;
            // Picks every Language element whose value attribute equals the code and gathers all
            // LinguaText entries beneath them. ToDictionary throws on a repeated id/subid pair and
            // int.Parse on a non-numeric one, leaving this and later tables as the empty ones
            // created above.
            if (m_strPrimaryLang != null)
            {
                m_dictionaryPrimary = m_doc.Descendants(XMLTagEnumeration.LANGUAGE)
                .Where(i => (String)i.Attribute("value") == m_strPrimaryLang)
                .Descendants(XMLTagEnumeration.LINGUATEXT)
                .ToDictionary(
                    t => new LingKey(int.Parse(t.Element(XMLTagEnumeration.ID).Value), int.Parse(t.Element(XMLTagEnumeration.SUBID).Value)),
                    t => t.Element(XMLTagEnumeration.TEXT).Value.ToString()
                    );
            }
            // The secondary, tertiary and quaternary tables are built the same way from their own
            // codes.
            if (m_strSecondaryLang != null)
            {
                m_dictionarySecondary = m_doc.Descendants(XMLTagEnumeration.LANGUAGE)
                .Where(i => (String)i.Attribute("value") == m_strSecondaryLang)
                .Descendants(XMLTagEnumeration.LINGUATEXT)
                .ToDictionary(
                    t => new LingKey(int.Parse(t.Element(XMLTagEnumeration.ID).Value), int.Parse(t.Element(XMLTagEnumeration.SUBID).Value)),
                    t => t.Element(XMLTagEnumeration.TEXT).Value.ToString()
                    );

            }
            if (m_strTertiaryLang != null)
            {
                m_dictionaryTertiary = m_doc.Descendants(XMLTagEnumeration.LANGUAGE)
                .Where(i => (String)i.Attribute("value") == m_strTertiaryLang)
                .Descendants(XMLTagEnumeration.LINGUATEXT)
                .ToDictionary(
                    t => new LingKey(int.Parse(t.Element(XMLTagEnumeration.ID).Value), int.Parse(t.Element(XMLTagEnumeration.SUBID).Value)),
                    t => t.Element(XMLTagEnumeration.TEXT).Value.ToString()
                    );

            }
            if (m_strQuaternaryLang != null)
            {
                m_dictionaryQuaternary = m_doc.Descendants(XMLTagEnumeration.LANGUAGE)
                .Where(i => (String)i.Attribute("value") == m_strQuaternaryLang)
                .Descendants(XMLTagEnumeration.LINGUATEXT)
                .ToDictionary(
                    t => new LingKey(int.Parse(t.Element(XMLTagEnumeration.ID).Value), int.Parse(t.Element(XMLTagEnumeration.SUBID).Value)),
                    t => t.Element(XMLTagEnumeration.TEXT).Value.ToString()
                    );
            }
            var calc2 = DateTime.Now;
        }
    }
}
