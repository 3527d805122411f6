/*
 * Lists the kinds of link targets, numbered from zero, covering hours, reductions, targets, lesson
 * values and the corrections made to them.
 */
namespace Fenmelor.Forms.Controls
{
    public enum LinkEnumeration
    {
        WOCHENSTUNDEN = 0,
        ANRECHNUNGEN,
        OFFENE,
        LEHRBEFAEHIGUNG,
        LEHRERWERTE,
        UNTERRICHTSWERTE,
        FACH,
        KLASSE,
        LEHRER,
        UNTERRICHTSWOCHEN,
        ISTWOCHE,
        SOLLWOCHE,
        SOLLWOCHEMAX,
        JAHRESSTUNDEN,
        BEFRISTUNGSFAKTOR,
        JAHRESMITTEL,
        UNTERRICHTSWERT,
        WERTKORREKTUR,
    }
}
