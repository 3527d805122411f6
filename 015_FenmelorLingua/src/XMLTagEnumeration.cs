/*
 * Holds the XML element names that Init matches when reading the language resource; XML names are
 * case-sensitive, so these must match exactly.
 */
using System;

namespace Fenmelor.Lingua
{
    public class XMLTagEnumeration
    {
        static public readonly String LINGUA = "Lingua";
        static public readonly String LINGUATEXT = "LinguaText";
        static public readonly String ID = "id";
        static public readonly String SUBID = "subid";
        static public readonly String TEXT = "Text";
        static public readonly String LANGUAGE = "Language";
    }


}
