using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Fenmelor.FrameworkExtensions;
using Fenmelor.DataModel;

namespace Fenmelor.Forms.Controls
{

    public class LessonMatrixSettings
    {

        protected static LessonMatrixSettings _ExpressEinstellungen;

        public enum GruppierungEnum
        {
            KEINE_GRUPPIERUNG = 0,
            STUNDENTAFELN = 1,
            ABTEILUNGEN = 2
        };

        public enum ZellenEnum
        {
            WST_ANZEIGEN,
            WERTE_ANZEIGEN,
            UNR_ANZEIGEN
        };

        /// <summary>
        /// Name der Einstellung
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The trailing '*' marks unsaved changes in the displayed name.
        /// </summary>
        public string DisplayName
        {
            get
            {
                if (Modified) return Name + "*";
                return Name;
            }
        }

        public string DeprecatedId { get; set; }
        /// <summary>
        /// DSD Einstellungen wurden geändert und noch nicht übernommen (true) oder übernommen (false)?
        /// </summary>
        public bool Modified { get; set; }

        /// <summary>
        /// true, wenn sich die Elemente von der Statistik LLMatrixUnterricht.LessonlistArr
        /// auf den Grundstamm LLMatrixUnterricht.LessonlistArrStammUSD bezieht.
        /// </summary>
        public bool Fachgruppen { get; set; }

        /// <summary>
        /// falls kopplung vorhanden, diese rot markieren.
        /// </summary>
        public bool KopplungMarkieren { get; set; }

        /// <summary>
        /// Gruppierung der Elemente.
        /// 
        /// Diese Option ist nur aktiv, wenn es sich bei den Zeilenelementen und Spaltenelementen nicht um die
        /// gleichen Elemente handelt und wenn entweder die Zeilen- oder Spaltenelemente Klassen sind.
        /// </summary>
        public GruppierungEnum Gruppierung { get; set; }

        /// <summary>
        /// legt fest, welche UE-Werten in den Matrix-Zellen angezeigt wird
        /// </summary>
        public ZellenEnum Zellen { get; set; }

        /// <summary>
        /// Art der Elemente in allen Zeilen.
        /// 
        /// Die tatsächlichen Instanzen der Zeilenelemente bestimmt sich über die ZeilenSelektion.
        /// </summary>
        public LessonMatrixDataTypeEnum ZeilenArt { get; set; }

        /// <summary>
        /// Art der Elemente in allen Spalten.
        /// 
        /// Die tatsächlichen Instanzen der Zeilenelemente bestimmt sich über die SpaltenSelektion.
        /// </summary>
        public LessonMatrixDataTypeEnum SpaltenArt { get; set; }

        /// <summary>
        /// der Status der Kopplungen wird in der angezeigten Summe mit addiert,
        /// d.h. die Klasse erscheint zweimal im Grid (jede Kopplung)
        /// </summary>
        public bool KopplungenInSummeBeruecksichtigen { get; set; }

        /// <summary>
        /// Soll-Ist-Bilanzwert wird als %-Wert im Array angezeigt
        /// </summary>
        public bool IstSollBilanzAnzeigen { get; set; }

        /// <summary>
        /// Unterr.-Grid mit der Vorbelegung  für die DropDown-Umschaltung (current_week)
        /// Es wird nur ein Tag (==context.GetInsertDate) für Unterricht mit Wochenstempel aktueller Termine
        /// verwendet. Enthält der Wochenstempel mehrere Wochen, wird zur Anzeige der kleinste Datumsbereich
        /// (enthält context.GetInsterDate) verwendet.
        /// </summary>
        public bool NurAktuelleWoche { get; set; }

        /// <summary>
        /// Grid mit der Vorbelegung (ignorsUnt_at)
        /// </summary>
        public bool IgnoriertenUntAusblenden { get; set; }

        /// <summary>
        /// mit welcher Schriftart soll die Tabelle des Unterrichtsgrids angezeigt werden (SchriftName und SchriftGroesse)
        /// </summary>
        public System.Drawing.Font Schriftart { get; set; }

        /// <summary>
        /// gibt an, ob die Auswahl der Gruppen filternd wirkt (true) oder sortierend (false)
        /// </summary>
        public bool FilterModus { get; set; }

        /// <summary>
        /// Vorschlag mit Farben darstellen (true) oder mit leerem Feld darstellen?
        /// </summary>
        public bool VorschlagFarblich { get; set; }

        /// <summary>
        /// Breite einer Spalte in Pixel. 0=Automatisch
        /// </summary>
        public int ColumnWidth { get; set; }

        public int GridColumnWidth { get; set; }

        /// <summary>
        /// Sollen in der Matrix die ganzen Spaltennamen (true) oder nur immer der erste Buchstabe (false) angezeigt werden?
        /// (Im Vergleich zum Gridschlüssel unbedeutend)
        /// </summary>
        public bool MatrixMehrzeilig { get; set; }

        /// <summary>
        /// Sollen die Elementfarben verwendet werden oder der Aktuell-Wert?
        /// </summary>
        public bool UseElementFarben { get; set; }

        /// <summary>
        /// Datum anhand dessen die Berechnungen durchgeführt werden sollen
        /// </summary>
        public DateTime Datum { get; set; }

        /// <summary>
        /// Datumsbereich der Woche, in der das Datum enthalten ist
        /// </summary>
        public DateTimeRange ZeitBereichWoche
        {
            // Moves Datum back to the Monday of its week and spans seven days; for a Sunday the
            // range starts six days earlier. Example: Wednesday 10th gives Monday 8th to Sunday
            // 14th.
            get
            {
                DateTime dateTime = Datum;
                if (dateTime.DayOfWeek != DayOfWeek.Monday)
                {
                    switch (dateTime.DayOfWeek)
                    {
                        case DayOfWeek.Sunday:
                            dateTime = dateTime.AddDays(-6);
                            break;
                        case DayOfWeek.Monday:
                            break;
                        case DayOfWeek.Tuesday:
                            dateTime = dateTime.AddDays(-1);
                            break;
                        case DayOfWeek.Wednesday:
                            dateTime = dateTime.AddDays(-2);
                            break;
                        case DayOfWeek.Thursday:
                            dateTime = dateTime.AddDays(-3);
                            break;
                        case DayOfWeek.Friday:
                            dateTime = dateTime.AddDays(-4);
                            break;
                        case DayOfWeek.Saturday:
                            dateTime = dateTime.AddDays(-5);
                            break;
                    }
                }

                DateTime startDate = dateTime;
                DateTime endDate = dateTime.AddDays(6);
                DateTimeRange range = new DateTimeRange(startDate, endDate);
                return range;
            }
        }

        /// <summary>
        /// HSV-Wert zum Drucken (DRUCK_HSV)
        /// </summary>
        public int DruckHSV { get; set; }

        /// <summary>
        /// Anzahl der Spalten (AnzahlSpaltenWiederholen)
        /// </summary>
        public int AnzahlSpaltenWiederholen { get; set; }

        /// <summary>
        /// Druck auf eine Seite beschränken (RestrictToPageWidth)
        /// </summary>
        public bool RestrictToPageWidth { get; set; }

        /// <summary>
        /// Farbe im Druck (FarbeInDruck)
        /// </summary>
        public bool FarbeInDruck { get; set; }

        /// <summary>
        /// Einstellung, welche Elemente im Grid angezeigt werden sollen (angezeigteWochenstempelInMatrix)
        /// </summary>
        public bool ProposalWhenQuestionMark { get; set; }

        public bool ProposalWhenQualified { get; set; }

        public bool ProposalWhenNotFull { get; set; }

        /// <summary>
        /// alle Zeilenelemente (LessonlistType.LLTYPE_TEACHER / LessonlistType. LLTYPE_CLASS/LLTYPE_SUBJECT)
        /// wird allein durch einen Wert in LessonMatrixRow identifiziert
        /// <remarks>
        /// FilterModus = true: zusätzlich werden alle herausgefiltert, die noch zusätzlich selektiert sind!
        /// </remarks>
        /// </summary>
        public ICollection<IElement> SelectedRowElements { get; set; }

        /// <summary>
        /// alle Spaltenelemente (LessonlistType.LLTYPE_TEACHER / LessonlistType. LLTYPE_CLASS/LLTYPE_SUBJECT)
        /// wird allein durch einen Wert in LessonMatrixColumn identifiziert
        /// <remarks>
        /// FilterModus = true: zusätzlich werden alle herausgefiltert, die noch zusätzlich selektiert sind!
        /// </remarks>
        /// </summary>
        public ICollection<IElement> SelectedColumnElements { get; set; }

        /// <summary>
        /// Built once on first access and then shared, so changes made through this instance are
        /// seen by every caller. Datum is fixed at the day of first access.
        /// </summary>
        public static LessonMatrixSettings ExpressEinstellungen
        {
            get
            {
                if (_ExpressEinstellungen != null) return _ExpressEinstellungen;
                _ExpressEinstellungen = new LessonMatrixSettings();
                _ExpressEinstellungen.AnzahlSpaltenWiederholen = 0;
                _ExpressEinstellungen.MatrixMehrzeilig = true;
                _ExpressEinstellungen.ColumnWidth = 0;
                _ExpressEinstellungen.Datum = DateTime.Today;
                _ExpressEinstellungen.DruckHSV = 0;
                _ExpressEinstellungen.Fachgruppen = false;
                _ExpressEinstellungen.FarbeInDruck = true;
                _ExpressEinstellungen.FilterModus = false;
                _ExpressEinstellungen.Gruppierung = GruppierungEnum.KEINE_GRUPPIERUNG;
                _ExpressEinstellungen.IgnoriertenUntAusblenden = false;
                _ExpressEinstellungen.IstSollBilanzAnzeigen = false;
                _ExpressEinstellungen.KopplungenInSummeBeruecksichtigen = true;
                _ExpressEinstellungen.KopplungMarkieren = true;
                _ExpressEinstellungen.Name = "Express";
                _ExpressEinstellungen.NurAktuelleWoche = false;
                _ExpressEinstellungen.RestrictToPageWidth = false;
                _ExpressEinstellungen.SpaltenArt = LessonMatrixDataTypeEnum.Subjects;
                _ExpressEinstellungen.VorschlagFarblich = false;
                _ExpressEinstellungen.ZeilenArt = LessonMatrixDataTypeEnum.Classes;
                _ExpressEinstellungen.Zellen = LessonMatrixSettings.ZellenEnum.WST_ANZEIGEN;
                _ExpressEinstellungen.UseElementFarben = true;
                return _ExpressEinstellungen;
            }
            protected set
            {
                _ExpressEinstellungen = value;
            }
        }

        /// <summary>
        /// Starts the selection lists empty so Clone, CopyFrom and callers can enumerate them
        /// without a null check.
        /// </summary>
        public LessonMatrixSettings()
        {
            UseElementFarben = true;
            ProposalWhenQuestionMark = true;
            ProposalWhenQualified = false;
            ProposalWhenNotFull = false;
            Modified = false;
            GridColumnWidth = 0;
            DeprecatedId = "";
            SelectedRowElements = new List<IElement>();
            SelectedColumnElements = new List<IElement>();
        }

        /// <summary>
        /// The two selection lists are copied into new lists, so changing the clone's selection
        /// does not change this one; the elements and Schriftart are shared.
        /// </summary>
        public LessonMatrixSettings Clone()
        {
            LessonMatrixSettings Clone = new LessonMatrixSettings();
            Clone.AnzahlSpaltenWiederholen = AnzahlSpaltenWiederholen;
            Clone.MatrixMehrzeilig = MatrixMehrzeilig;
            Clone.ColumnWidth = ColumnWidth;
            Clone.Datum = Datum;
            Clone.DruckHSV = DruckHSV;
            Clone.Fachgruppen = Fachgruppen;
            Clone.FarbeInDruck = FarbeInDruck;
            Clone.FilterModus = FilterModus;
            Clone.Gruppierung = Gruppierung;
            Clone.IgnoriertenUntAusblenden = IgnoriertenUntAusblenden;
            Clone.IstSollBilanzAnzeigen = IstSollBilanzAnzeigen;
            Clone.KopplungenInSummeBeruecksichtigen = KopplungenInSummeBeruecksichtigen;
            Clone.KopplungMarkieren = KopplungMarkieren;
            Clone.Name = Name;
            Clone.NurAktuelleWoche = NurAktuelleWoche;
            Clone.RestrictToPageWidth = RestrictToPageWidth;
            Clone.Schriftart = Schriftart;
            Clone.SpaltenArt = SpaltenArt;
            Clone.VorschlagFarblich = VorschlagFarblich;
            Clone.ZeilenArt = ZeilenArt;
            Clone.Zellen = Zellen;
            Clone.UseElementFarben = UseElementFarben;
            Clone.ProposalWhenQualified = ProposalWhenQualified;
            Clone.ProposalWhenQuestionMark = ProposalWhenQuestionMark;
            Clone.ProposalWhenNotFull = ProposalWhenNotFull;
            Clone.GridColumnWidth = GridColumnWidth;
            Clone.SelectedRowElements = SelectedRowElements.ToList<IElement>();
            Clone.SelectedColumnElements = SelectedColumnElements.ToList<IElement>();
            return Clone;
        }

        /// <summary>
        /// Same fields as Clone, copied in place; orig's selection lists must not be null.
        /// </summary>
        public void CopyFrom(LessonMatrixSettings orig)
        {
            AnzahlSpaltenWiederholen = orig.AnzahlSpaltenWiederholen;
            MatrixMehrzeilig = orig.MatrixMehrzeilig;
            ColumnWidth = orig.ColumnWidth;
            Datum = orig.Datum;
            DruckHSV = orig.DruckHSV;
            Fachgruppen = orig.Fachgruppen;
            FarbeInDruck = orig.FarbeInDruck;
            FilterModus = orig.FilterModus;
            Gruppierung = orig.Gruppierung;
            IgnoriertenUntAusblenden = orig.IgnoriertenUntAusblenden;
            IstSollBilanzAnzeigen = orig.IstSollBilanzAnzeigen;
            KopplungenInSummeBeruecksichtigen = orig.KopplungenInSummeBeruecksichtigen;
            KopplungMarkieren = orig.KopplungMarkieren;
            Name = orig.Name;
            NurAktuelleWoche = orig.NurAktuelleWoche;
            RestrictToPageWidth = orig.RestrictToPageWidth;
            Schriftart = orig.Schriftart;
            SpaltenArt = orig.SpaltenArt;
            VorschlagFarblich = orig.VorschlagFarblich;
            ZeilenArt = orig.ZeilenArt;
            Zellen = orig.Zellen;
            UseElementFarben = orig.UseElementFarben;
            ProposalWhenQualified = orig.ProposalWhenQualified; 
            ProposalWhenQuestionMark = orig.ProposalWhenQuestionMark;
            ProposalWhenNotFull = orig.ProposalWhenNotFull;
            GridColumnWidth = orig.GridColumnWidth;
            SelectedRowElements = orig.SelectedRowElements.ToList<IElement>();
            SelectedColumnElements = orig.SelectedColumnElements.ToList<IElement>();
        }

        /// <summary>
        /// Field-by-field equality; the selected row and column elements and DeprecatedId are not
        /// compared, and Schriftart is compared by reference.
        /// </summary>
        public bool Compare(LessonMatrixSettings einstell)
        {
            if (einstell.AnzahlSpaltenWiederholen != AnzahlSpaltenWiederholen) return false;
            if (einstell.MatrixMehrzeilig != MatrixMehrzeilig) return false;
            if (einstell.ColumnWidth != ColumnWidth) return false;
            if (einstell.Datum != Datum) return false;
            if (einstell.DruckHSV != DruckHSV) return false;
            if (einstell.Fachgruppen != Fachgruppen) return false;
            if (einstell.FarbeInDruck != FarbeInDruck) return false;
            if (einstell.FilterModus != FilterModus) return false;
            if (einstell.Gruppierung != Gruppierung) return false;
            if (einstell.IgnoriertenUntAusblenden != IgnoriertenUntAusblenden) return false;
            if (einstell.IstSollBilanzAnzeigen != IstSollBilanzAnzeigen) return false;
            if (einstell.KopplungenInSummeBeruecksichtigen != KopplungenInSummeBeruecksichtigen) return false;
            if (einstell.KopplungMarkieren != KopplungMarkieren) return false;
            if (einstell.Name != Name) return false;
            if (einstell.NurAktuelleWoche != NurAktuelleWoche) return false;
            if (einstell.RestrictToPageWidth != RestrictToPageWidth) return false;
            if (einstell.Schriftart != Schriftart) return false;
            if (einstell.SpaltenArt != SpaltenArt) return false;
            if (einstell.VorschlagFarblich != VorschlagFarblich) return false;
            if (einstell.ZeilenArt != ZeilenArt) return false;
            if (einstell.Zellen != Zellen) return false;
            if (einstell.UseElementFarben != UseElementFarben) return false;
            if (einstell.ProposalWhenQualified != ProposalWhenQualified) return false;
            if (einstell.ProposalWhenQuestionMark != ProposalWhenQuestionMark) return false;
            if (einstell.ProposalWhenNotFull != ProposalWhenNotFull) return false;
            if (einstell.GridColumnWidth != GridColumnWidth) return false;
            return true;
        }

        /// <summary>
        /// convert LessonMatrixSettings to string representation
        /// </summary>
        public override string ToString()
        {
            const char c = '~';
            StringBuilder sb = new StringBuilder();
            sb.Append(AnzahlSpaltenWiederholen);
            sb.Append(c);
            sb.Append(MatrixMehrzeilig);
            sb.Append(c);
            sb.Append(ColumnWidth);
            sb.Append(c);
            sb.Append(Datum);
            sb.Append(c);
            sb.Append(DruckHSV);
            sb.Append(c);
            sb.Append(Fachgruppen);
            sb.Append(c);
            sb.Append(FarbeInDruck);
            sb.Append(c);
            sb.Append(FilterModus);
            sb.Append(c);
            sb.Append((int)Gruppierung);
            sb.Append(c);
            sb.Append(IgnoriertenUntAusblenden);
            sb.Append(c);
            sb.Append(IstSollBilanzAnzeigen);
            sb.Append(c);
            sb.Append(KopplungenInSummeBeruecksichtigen);
            sb.Append(c);
            sb.Append(KopplungMarkieren);
            sb.Append(c);
            sb.Append(Name);
            sb.Append(c);
            sb.Append(NurAktuelleWoche);
            sb.Append(c);
            sb.Append(RestrictToPageWidth);
            sb.Append(c);
            sb.Append((int)SpaltenArt);
            sb.Append(c);
            sb.Append(VorschlagFarblich);
            sb.Append(c);
            sb.Append((int)ZeilenArt);
            sb.Append(c);
            sb.Append((int)Zellen);
            sb.Append(c);
            sb.Append(UseElementFarben);
            sb.Append(c);
            sb.Append(ProposalWhenQualified);
            sb.Append(c);
            sb.Append(ProposalWhenQuestionMark);
            sb.Append(c);
            sb.Append(ProposalWhenNotFull);
            sb.Append(c);
            sb.Append(GridColumnWidth);
            return sb.ToString();
        }

        public static LessonMatrixSettings FromString(string strEinstellung)
        {
            LessonMatrixSettings Result = new LessonMatrixSettings();
            int Wert = 0;
            bool bVal = false;
            DateTime dt;
            // The line holds exactly 25 '~'-separated fields in the order ToString writes them;
            // any other count returns null rather than a partly filled object. A '~' inside Name
            // adds a field, so such a line is rejected.
            string[] strWerte = strEinstellung.Split('~');
            if (strWerte.Length != 25) return null;

            // Each TryParse leaves its target at default when the text does not parse, so a bad
            // field becomes 0, false or DateTime.MinValue instead of throwing.
            Int32.TryParse(strWerte[0], out Wert);
            Result.AnzahlSpaltenWiederholen = Wert;
            Boolean.TryParse(strWerte[1], out bVal);
            Result.MatrixMehrzeilig = bVal;
            Int32.TryParse(strWerte[2], out Wert);
            Result.ColumnWidth = Wert;
            // Datum is written and parsed with the current culture, so a line saved under one
            // culture may read back as a different date or as DateTime.MinValue under another.
            DateTime.TryParse(strWerte[3], out dt);
            Result.Datum = dt;
            Int32.TryParse(strWerte[4], out Wert);
            Result.DruckHSV = Wert;
            Boolean.TryParse(strWerte[5], out bVal);
            Result.Fachgruppen = bVal;
            Boolean.TryParse(strWerte[6], out bVal);
            Result.FarbeInDruck = bVal;
            Boolean.TryParse(strWerte[7], out bVal);
            Result.FilterModus = bVal;
            Int32.TryParse(strWerte[8], out Wert);
            // Enum fields are cast from int without a range check; a number outside the enum is
            // kept as an undefined value.
            Result.Gruppierung = (GruppierungEnum)Wert;
            Boolean.TryParse(strWerte[9], out bVal);
            Result.IgnoriertenUntAusblenden = bVal;
            Boolean.TryParse(strWerte[10], out bVal);
            Result.IstSollBilanzAnzeigen = bVal;
            Boolean.TryParse(strWerte[11], out bVal);
            Result.KopplungenInSummeBeruecksichtigen = bVal;
            Boolean.TryParse(strWerte[12], out bVal);
            Result.KopplungMarkieren = bVal;
            // Name is taken verbatim; fields not in the line (Schriftart, DeprecatedId,
            // selections) keep their constructor defaults.
            Result.Name = strWerte[13];
            Boolean.TryParse(strWerte[14], out bVal);
            Result.NurAktuelleWoche = bVal;
            Boolean.TryParse(strWerte[15], out bVal);
            Result.RestrictToPageWidth = bVal;
            Int32.TryParse(strWerte[16], out Wert);
            Result.SpaltenArt = (LessonMatrixDataTypeEnum)Wert;
            Boolean.TryParse(strWerte[17], out bVal);
            Result.VorschlagFarblich = bVal;
            Int32.TryParse(strWerte[18], out Wert);
            Result.ZeilenArt = (LessonMatrixDataTypeEnum)Wert;
            Int32.TryParse(strWerte[19], out Wert);
            Result.Zellen = (ZellenEnum)Wert;
            Boolean.TryParse(strWerte[20], out bVal);
            Result.UseElementFarben = bVal;
            Boolean.TryParse(strWerte[21], out bVal);
            Result.ProposalWhenQualified = bVal;
            Boolean.TryParse(strWerte[22], out bVal);
            Result.ProposalWhenQuestionMark = bVal;
            Boolean.TryParse(strWerte[23], out bVal);
            Result.ProposalWhenNotFull = bVal;
            Int32.TryParse(strWerte[24], out Wert);
            Result.GridColumnWidth = Wert;
            return Result;
        }
    }
}
