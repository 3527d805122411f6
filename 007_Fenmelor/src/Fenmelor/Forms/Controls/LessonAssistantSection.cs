/*
 * Lists the sections of the lesson assistant, numbered from zero, covering lessons, targets,
 * reductions, qualifications and suggestions.
 */
namespace Fenmelor.Forms.Controls
{
    public enum LessonAssistantSection
    {
        UNT_OHNE_LEH = 0,
        SOLL_ERFUELLT ,
        SOLL_UNTER  ,
        SOLL_UEBER  ,
        ANRECHNUNGEN,
        LEHRER_SOLLWERTE,
        LEHRBEFAEHIGUNGEN,
        STUNDENTAFELN,
        UNTERRICHT_LEHRER,
        UNTERRICHTE,
        UNTERRICHT_KLASSEN,
        UNTERRICHT_FAECHER,
        UNTERRICHTSMATRIX,
        LEHRERVORSCHLAG,
        UNTERRICHTSVORSCHLAG,
        LEHRERZUORDNUNG,
        FACHENGPAESSE,
        FACHGRUPPEN,
    }
}
