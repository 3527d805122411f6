/*
 * Holds the display, print and proposal settings of a matrix view, with a lazily built shared
 * default set, copying, equality checking and a tilde-separated text form. ToString and FromString
 * must agree on the order of 25 fields, and Clone, CopyFrom and Compare each repeat the property
 * list by hand, so a new setting has to be added in every one of these places to survive copying,
 * comparison and storage. Schriftart, the two selected-element lists, DeprecatedId and Modified
 * are not part of the text form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Fenmelor.FrameworkExtensions;
using Fenmelor.DataModel;
using System.Text;

namespace Fenmelor.Forms.Controls
{
  public class UntMatrixEinstellungen
  {
    #region Enum
    /// <summary>
    /// Stored as its integer value at field 8 of the text form, so existing members must keep their
    /// numbers for saved strings to keep their meaning.
    /// </summary>
    public enum GruppierungEnum
    {
      KEINE_GRUPPIERUNG = 0,
      STUNDENTAFELN = 1,
      ABTEILUNGEN = 2
    }

    /// <summary>
    /// Stored as its integer value at field 19 of the text form; FromString casts any parsed
    /// integer back without checking that it names a member.
    /// </summary>
    public enum ZellenEnum
    {
      WST_ANZEIGEN = 0,
      WERTE_ANZEIGEN = 1,
      UNR_ANZEIGEN = 2
    }
    #endregion

    /// <summary>
    /// Backing field of ExpressEinstellungen; while it is null the next read of that property
    /// builds a new default set.
    /// </summary>
    protected static UntMatrixEinstellungen _ExpressEinstellungen;

    #region FenmelorProperties
    /// <summary>
    /// Not copied by Clone or CopyFrom, not compared and not written to the text form; the
    /// constructor sets it to an empty string.
    /// </summary>
    [Obsolete("Replaced by ModuleID. This needs to be verified to be unused; otherwise grundkonfigurationen will break.")]
    public string DeprecatedId { get; set; }

    public string Name { get; set; } // Name, Enumeration of Elements are separated by ><

    /// <summary>
    /// Adds a trailing asterisk while Modified is set, e.g. Name "Express" becomes "Express*"; a
    /// null Name with Modified set gives just "*".
    /// </summary>
    public string DisplayName
    {
      get
      {
        return Modified ? Name + "*" : Name;
      }
    }

    /// <summary>
    /// Messages that the Configuration has been changed and not been saved to prevent exiting from GP without saving
    /// </summary>
    public bool Modified { get; set; }

    /// <summary>
    /// TRUE: Lehrerkürzel werden Fachkürzel überlagern
    /// </summary>
    public bool Fachgruppen { get; set; }

    /// <summary>
    /// In Gekoppelten Unterrichten werden die Teilunterrichte in Grün anstatt der Orginalen Farben angezeigt
    /// </summary>
    public bool KopplungMarkieren { get; set; }
    
    /// <summary>
    /// if "GRUP_GKL_KOP_NICHT_IN_SUMME", Gekoppelte Restriktionen nicht mit in Wochensumme aufnehmen <br/>
    /// if "GRUP_GKL_KOP_IN_SUMME", Gekoppelte Restriktionen mit in Wochensumme aufnehmen
    /// </summary>
    public bool KopplungenInSummeBeruecksichtigen { get; set; }
    
    public GruppierungEnum Gruppierung { get; set; }

    public ZellenEnum Zellen { get; set; }

    /// <summary>
    /// ZeilenArt and SpaltenArt are written as integers at fields 18 and 16 of the text form and
    /// read back by plain casts.
    /// </summary>
    public UntMatrix.EntityType ZeilenArt { get; set; }

    public  UntMatrix.EntityType SpaltenArt { get; set; }
    
    public bool IstSollBilanzAnzeigen { get; set; }

    public bool NurAktuelleWoche { get; set; }

    public bool IgnoriertenUntAusblenden { get; set; }

    /// <summary>
    /// Shared by reference in Clone and CopyFrom and left out of the text form, so an instance
    /// built by FromString has a null font.
    /// </summary>
    public Font Schriftart { get; set; }

    public bool FilterModus { get; set; }

    /// <summary>
    /// if true, Proposal Cells (starting with ? or yellow) are colored grey
    /// </summary>
    public bool VorschlagFarblich { get; set; }

    public int ColumnWidth { get; set; }

    public int GridColumnWidth { get; set; }
  
    /// <summary>
    /// TRUE: Matrix is mehrzeilig <br/>
    /// FALSE: Überlagernde Unterrichte werden in eine aufgeklappte Zelle angezeigt(mit Scrollfunktion)
    /// </summary>
    public bool MatrixMehrzeilig { get; set; }

    /// <summary>
    /// if true, the elements are filled with the default color in untis
    /// </summary>
    public bool UseElementFarben { get; set; }

    /// <summary>
    /// Written with the current culture's default date and time text and read back with
    /// DateTime.TryParse in the current culture, so the round trip relies on the same culture and
    /// drops fractions of a second; unparsable text becomes DateTime.MinValue.
    /// </summary>
    public DateTime Datum { get; set; }

    /// <summary>
    /// Returns the Monday-to-Sunday week containing Datum, keeping Datum's time of day at both
    /// ends. DayOfWeek numbers Sunday 0 and Monday 1, so a Wednesday (3) moves back 3 - 1 = 2 days,
    /// while Sunday moves back 6 days to the preceding Monday.
    /// </summary>
    public DateTimeRange ZeitBereichWoche
    {
      get
      {
        DateTime start = Datum;
        if (start.DayOfWeek != DayOfWeek.Monday)
        {
          int dow = (int)start.DayOfWeek;
          if (dow == 0)
            start = start.AddDays(-6);
          else
            start = start.AddDays(-(dow - 1));
        }

        // The end is the Sunday six days after start at the same time of day, not the end of that
        // day.
        DateTime end = start.AddDays(6);

        return new DateTimeRange(start, end);
      }
    }

    public int DruckHSV { get; set; }

    public int AnzahlSpaltenWiederholen { get; set; }

    public bool RestrictToPageWidth { get; set; }

    public bool FarbeInDruck { get; set; }

    public bool ProposalWhenQuestionMark { get; set; }

    public bool ProposalWhenQualified { get; set; }

    public bool ProposalWhenNotFull { get; set; }
    #endregion

    /// <summary>
    /// Both lists start empty in the constructor; Clone and CopyFrom copy them into new lists that
    /// still hold the same IElement objects, and ToList throws ArgumentNullException if a list was
    /// set to null. Compare ignores both lists.
    /// </summary>
    public ICollection <IElement> SelectedRowElements { get; set; }

    public ICollection <IElement> SelectedColumnElements { get; set; }
    
    /// <summary>
    /// default FENMELOR matrix settings
    /// </summary>
    public static UntMatrixEinstellungen ExpressEinstellungen
    {
      // Builds the default set on first read and caches it, so every later read returns the same
      // instance and changes made through it are seen by all callers; Datum stays fixed to the day
      // of that first read.
      get
      {
        if (_ExpressEinstellungen != null)
          return _ExpressEinstellungen;

        // don't call ExpressEinstellungen from constructor as it causes recursion!

        _ExpressEinstellungen = new UntMatrixEinstellungen();
        // Properties not set here keep the constructor's values, such as ProposalWhenQuestionMark
        // true and GridColumnWidth 0, or their type defaults, such as a null Schriftart.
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
        _ExpressEinstellungen.SpaltenArt = UntMatrix.EntityType.FACH;
        _ExpressEinstellungen.VorschlagFarblich = false;
        _ExpressEinstellungen.ZeilenArt = UntMatrix.EntityType.KLASSE;
        _ExpressEinstellungen.Zellen = ZellenEnum.WST_ANZEIGEN;
        _ExpressEinstellungen.UseElementFarben = true;
        return _ExpressEinstellungen;
      }
      // Replacing the cached instance, or setting null to force a rebuild on the next read, is
      // open only to this class and derived classes.
      protected set
      {
        _ExpressEinstellungen = value;
      }
    }

    /// <summary>
    /// Sets only a few defaults; the rest keep their type defaults, e.g. Datum is
    /// DateTime.MinValue, Name and Schriftart are null and the enum settings hold 0. The element
    /// lists are created here so that Clone and CopyFrom can call ToList on them.
    /// </summary>
    public UntMatrixEinstellungen()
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
    /// Returns a new instance with the same settings; DeprecatedId and Modified are not copied, so
    /// the clone starts unmodified with the constructor's empty DeprecatedId. The element lists are
    /// new lists holding the same elements, while Schriftart is the same Font object.
    /// </summary>
    public UntMatrixEinstellungen Clone()
    {
      return new UntMatrixEinstellungen
      {
        AnzahlSpaltenWiederholen = AnzahlSpaltenWiederholen,
        MatrixMehrzeilig = MatrixMehrzeilig,
        ColumnWidth = ColumnWidth,         
        Datum = Datum,              
        DruckHSV = DruckHSV,           
        Fachgruppen = Fachgruppen,
        FarbeInDruck = FarbeInDruck,
        FilterModus = FilterModus,        
        Gruppierung = Gruppierung,        
        IgnoriertenUntAusblenden = IgnoriertenUntAusblenden, 
        IstSollBilanzAnzeigen = IstSollBilanzAnzeigen,   
        KopplungenInSummeBeruecksichtigen = KopplungenInSummeBeruecksichtigen, 
        KopplungMarkieren = KopplungMarkieren,    
        Name = Name,                      
        NurAktuelleWoche = NurAktuelleWoche,       
        RestrictToPageWidth = RestrictToPageWidth, 
        Schriftart = Schriftart,                
        SpaltenArt = SpaltenArt,             
        VorschlagFarblich = VorschlagFarblich,      
        ZeilenArt = ZeilenArt,                
        Zellen = Zellen,                    
        UseElementFarben = UseElementFarben,
        ProposalWhenQualified = ProposalWhenQualified,
        ProposalWhenQuestionMark = ProposalWhenQuestionMark,
        ProposalWhenNotFull = ProposalWhenNotFull,
        GridColumnWidth = GridColumnWidth,
        SelectedRowElements = SelectedRowElements.ToList<IElement>(),
        SelectedColumnElements = SelectedColumnElements.ToList<IElement>()
      };
    }

    /// <summary>
    /// Overwrites this instance's settings in place, so existing references to this object see the
    /// new values. DeprecatedId and Modified keep their current values, and a null orig throws
    /// NullReferenceException on its first read.
    /// </summary>
    public void CopyFrom(UntMatrixEinstellungen orig)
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
      SelectedRowElements = orig.SelectedRowElements.ToList();
      SelectedColumnElements = orig.SelectedColumnElements.ToList();
    }
    
    /// <summary>
    /// Returns true only when every setting checked below is equal, stopping at the first
    /// difference. DeprecatedId, Modified and both selected-element lists are not checked, so two
    /// instances with different selections still compare equal; a null argument throws
    /// NullReferenceException.
    /// </summary>
    public bool Compare(UntMatrixEinstellungen einstell)
    {
      if (einstell.AnzahlSpaltenWiederholen != this.AnzahlSpaltenWiederholen)
        return false;
      if (einstell.MatrixMehrzeilig != this.MatrixMehrzeilig)   
        return false;
      if (einstell.ColumnWidth != this.ColumnWidth)   
        return false;
      if (einstell.Datum != this.Datum)   
        return false;
      if (einstell.DruckHSV != this.DruckHSV)   
        return false;
      if (einstell.Fachgruppen != this.Fachgruppen)   
        return false;
      if (einstell.FarbeInDruck != this.FarbeInDruck)   
        return false;
      if (einstell.FilterModus != this.FilterModus)   
        return false;
      if (einstell.Gruppierung != this.Gruppierung)   
        return false;
      if (einstell.IgnoriertenUntAusblenden != this.IgnoriertenUntAusblenden)   
        return false;
      if (einstell.IstSollBilanzAnzeigen != this.IstSollBilanzAnzeigen)   
        return false;
      if (einstell.KopplungenInSummeBeruecksichtigen != this.KopplungenInSummeBeruecksichtigen)   
        return false;
      if (einstell.KopplungMarkieren != this.KopplungMarkieren)   
        return false;
      // String inequality compares contents, so two distinct string objects with the same
      // characters count as equal.
      if (einstell.Name != this.Name)   
        return false;
      if (einstell.NurAktuelleWoche != this.NurAktuelleWoche)   
        return false;
      if (einstell.RestrictToPageWidth != this.RestrictToPageWidth)   
        return false;
      if (einstell.Schriftart != this.Schriftart)
        return false;
      if (einstell.SpaltenArt != this.SpaltenArt)   
        return false;
      if (einstell.VorschlagFarblich != this.VorschlagFarblich)   
        return false;
      if (einstell.ZeilenArt != this.ZeilenArt)   
        return false;
      if (einstell.Zellen != this.Zellen)   
        return false;
      if (einstell.UseElementFarben != this.UseElementFarben)   
        return false;
      if (einstell.ProposalWhenQualified != this.ProposalWhenQualified)
        return false;
      if (einstell.ProposalWhenQuestionMark != this.ProposalWhenQuestionMark)
        return false;
      if (einstell.ProposalWhenNotFull != this.ProposalWhenNotFull)
        return false;
      if (einstell.GridColumnWidth != this.GridColumnWidth)
        return false;
      return true;
    }
    
    /// <summary>
    /// Writes the settings as a tilde separated list of values for serialization.
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      // Writes 25 fields joined by 24 tildes in the order FromString reads them; booleans appear
      // as True or False and enums as integers. Name must not contain a tilde, since an extra
      // separator gives FromString more than 25 fields and makes it return null. A freshly
      // constructed instance starts with 0~False~0~ followed by Datum.
      char splitchar = '~';
      StringBuilder sb = new StringBuilder();
      sb.Append(AnzahlSpaltenWiederholen); sb.Append(splitchar);
      sb.Append(MatrixMehrzeilig); sb.Append(splitchar);
      sb.Append(ColumnWidth); sb.Append(splitchar);
      sb.Append(Datum); sb.Append(splitchar);
      sb.Append(DruckHSV); sb.Append(splitchar);
      sb.Append(Fachgruppen); sb.Append(splitchar);
      sb.Append(FarbeInDruck); sb.Append(splitchar);
      sb.Append(FilterModus); sb.Append(splitchar);
      sb.Append((int) Gruppierung); sb.Append(splitchar);
      sb.Append(IgnoriertenUntAusblenden); sb.Append(splitchar);
      sb.Append(IstSollBilanzAnzeigen); sb.Append(splitchar);
      sb.Append(KopplungenInSummeBeruecksichtigen); sb.Append(splitchar);
      sb.Append(KopplungMarkieren); sb.Append(splitchar);
      // A null Name appends nothing, so it is read back as an empty string.
      sb.Append(Name); sb.Append(splitchar);
      sb.Append(NurAktuelleWoche); sb.Append(splitchar);
      sb.Append(RestrictToPageWidth); sb.Append(splitchar);
      sb.Append((int) SpaltenArt); sb.Append(splitchar);
      sb.Append(VorschlagFarblich); sb.Append(splitchar);
      sb.Append((int) ZeilenArt); sb.Append(splitchar);
      sb.Append((int) Zellen); sb.Append(splitchar);
      sb.Append(UseElementFarben); sb.Append(splitchar);
      sb.Append(ProposalWhenQualified); sb.Append(splitchar);
      sb.Append(ProposalWhenQuestionMark); sb.Append(splitchar);
      sb.Append(ProposalWhenNotFull); sb.Append(splitchar);
      // The last field has no trailing tilde, so splitting yields exactly 25 parts.
      sb.Append(GridColumnWidth);
      return sb.ToString();
    }
    
    /// <summary>
    /// Parses a tilde separated list of values and populates an instance.
    /// </summary>
    /// <param name="strEinstellung"></param>
    /// <returns></returns>
    public static UntMatrixEinstellungen FromString(string strEinstellung)
    {
      // Starts from the constructor's state, so Schriftart stays null, the element lists stay
      // empty and Modified stays false; the constructor's values for UseElementFarben, the three
      // Proposal flags and GridColumnWidth are overwritten from the string.
      UntMatrixEinstellungen einstell = new UntMatrixEinstellungen();
      int h32 = 0;
      bool b = false;

      // A null string throws NullReferenceException here.
      string[] sa = strEinstellung.Split('~');
      // Any other count, whether from a truncated string, an extra field or a tilde inside Name,
      // rejects the whole string rather than guessing which field is which.
      if (sa.Length != 25)
        return null;

      // TryParse sets its out value to 0 or false when the text does not parse, so a bad field
      // yields that default, and reusing h32 and b never carries an earlier field's value into a
      // later one.
      Int32.TryParse(sa[0], out h32);
      einstell.AnzahlSpaltenWiederholen = h32;

      // Boolean.TryParse accepts True or False in any letter case, which covers what ToString
      // writes.
      Boolean.TryParse(sa[1], out b);
      einstell.MatrixMehrzeilig = b;
   
      Int32.TryParse(sa[2], out h32);
      einstell.ColumnWidth = h32;

      DateTime d;
      // An unparsable date leaves d at DateTime.MinValue.
      DateTime.TryParse(sa[3],out d);
      einstell.Datum = d;

      Int32.TryParse(sa[4], out h32);
      einstell.DruckHSV = h32;   

      Boolean.TryParse(sa[5], out b);
      einstell.Fachgruppen = b;

      Boolean.TryParse(sa[6], out b);
      einstell.FarbeInDruck = b;      

      Boolean.TryParse(sa[7], out b);
      einstell.FilterModus = b;     

      Int32.TryParse(sa[8], out h32);
      // The cast accepts any integer, so an out-of-range number is stored as an enum value with no
      // named member.
      einstell.Gruppierung = (GruppierungEnum) h32;

      Boolean.TryParse(sa[9], out b);
      einstell.IgnoriertenUntAusblenden = b;

      Boolean.TryParse(sa[10], out b);
      einstell.IstSollBilanzAnzeigen = b;

      Boolean.TryParse(sa[11], out b);
      einstell.KopplungenInSummeBeruecksichtigen = b;

      Boolean.TryParse(sa[12], out b);
      einstell.KopplungMarkieren = b;

      // Taken as it stands, without parsing.
      einstell.Name = sa[13];

      Boolean.TryParse(sa[14], out b);
      einstell.NurAktuelleWoche = b;

      Boolean.TryParse(sa[15], out b);
      einstell.RestrictToPageWidth = b;

      Int32.TryParse(sa[16], out h32);
      einstell.SpaltenArt = (UntMatrix.EntityType) h32;

      Boolean.TryParse(sa[17], out b);
      einstell.VorschlagFarblich = b;

      Int32.TryParse(sa[18], out h32);
      einstell.ZeilenArt = (UntMatrix.EntityType) h32;

      Int32.TryParse(sa[19], out h32);
      einstell.Zellen = (ZellenEnum) h32;

      Boolean.TryParse(sa[20], out b);
      einstell.UseElementFarben = b;

      Boolean.TryParse(sa[21], out b);
      einstell.ProposalWhenQualified = b;

      Boolean.TryParse(sa[22], out b);
      einstell.ProposalWhenQuestionMark = b;

      Boolean.TryParse(sa[23], out b);
      einstell.ProposalWhenNotFull = b;

      // Field 24 is the last one ToString writes.
      Int32.TryParse(sa[24], out h32);
      einstell.GridColumnWidth = h32;

      return einstell;
    }

  }
}
