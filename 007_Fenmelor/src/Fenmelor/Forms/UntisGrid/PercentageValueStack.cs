using System;
using System.Collections.Generic;
using C1.Win.C1FlexGrid;
using System.Resources;
using System.Linq;
using System.Drawing;

namespace Fenmelor.Forms.UntisGrid
{
    /// <summary>
    /// Styling extras for a grid cell; a new instance has no gradient and an empty colour list.
    /// </summary>
    public class ExtendedStyleData
    {
        /// <summary>
        /// UseGradient: bool
        /// </summary>
        public bool UseGradient { get; set; }
        /// <summary>
        /// The list is created once in the constructor and cannot be replaced from outside, so
        /// callers add to it rather than assign it.
        /// </summary>
        public List<Color> AdditionalColors { get; private set; }

        public ExtendedStyleData()
        {
            AdditionalColors = new List<Color>();
            UseGradient = false;
        }
    }

    /// <summary>
    /// value pair of percent value and absolute value 
    /// </summary>
    public class Percentage : IComparable
    {
        /// <summary>
        /// Static, so changing it alters the output of every Percentage instance.
        /// </summary>
        public static int DefaultPrecision = 2;

        public double Value { get; set; }
        public double AbsValue { get; set; }
        private bool AbsValueSet { get; set; }

        /// <summary>
        /// Sorts in descending order of Value, so the largest share comes first; AbsValue plays no
        /// part. A null or non-Percentage argument makes temp null and throws
        /// NullReferenceException.
        /// </summary>
        public int CompareTo(Object other)
        {
            Percentage temp = other as Percentage;

            if (this.Value > temp.Value)
                return -1;
            if (this.Value < temp.Value)
                return 1;

            return 0;
        }

        public override string ToString()
        {
            // Value is a fraction, so 0.125 with precision 2 prints as "12.50 %" (exact form
            // depends on the current culture).
            string text = Value.ToString("P" + DefaultPrecision);
            if (AbsValueSet)
                text += " (" + AbsValue.ToString("F" + DefaultPrecision) + ")";
            return text;
        }

        public Percentage(double val)
        {
            Value = val;
            AbsValueSet = false;
        }

        public Percentage(double val, double absval)
        {
            Value = val;
            AbsValue = absval;
            AbsValueSet = true;
        }
    }

    /// <summary>
    /// stack of values, summing up to 100 percent
    /// </summary>
    public class DoubleStack
    {
        #region private member
        double m_Sum;
        double[] m_arValuesScaled;
        int m_nValues;
        double[] m_arValues;
        #endregion
        #region public members
        public double[] Values
        {
            get { return m_arValues; }
            // Assigning Values recomputes the sum, the scaled shares and the count; changing an
            // element of the array in place afterwards leaves ScaledValues stale.
            set
            {
                // scale values to 1.0 for the full stack

                m_arValues = value;
                m_Sum = 0;
                m_nValues = 0;
                // first, count values and determine sum

                int nCounter = 0;

                // A null array throws here, because foreach reads this.Values.
                foreach (var v in this.Values)
                {
                    double val = (double)v;
                    m_Sum = m_Sum + val;
                    nCounter++;
                }
                // second, divide these by the sum to show percentage values

                m_arValuesScaled = new double[nCounter];

                for (int i = 0; i < nCounter; i++)
                {
                    m_arValuesScaled[i] = 0;
                    // With a sum of zero or less every share stays 0 instead of dividing by it, so
                    // {0,0} gives {0,0}. Negative entries lower the sum, so a positive sum can
                    // still yield shares outside 0..1.
                    if (m_Sum > 0)
                        m_arValuesScaled[i] = this.Values[i] / m_Sum;
                };

                // finally, save the value count

                m_nValues = nCounter;
            }
        }

        public double[] ScaledValues
        {
            get { return m_arValuesScaled; }
        }

        public int ValueCount
        {
            get { return m_nValues; }
        }

        #region Stringstyles
        /// <summary>
        /// Static, so the names are shared by all stacks; a null or empty entry leaves that line
        /// unnamed.
        /// </summary>
        public static string[] ValueNames = null;
        /// <summary>
        /// bool StringAsPercentage: Zeige in der ToString-Methode Dezimalzahlen (false) oder Prozent an (true)
        /// </summary>
        public static bool StringAsPercentage = true;

        /// <summary>
        /// StringShowAbsoluteValues: bool;   Zeige in der String-Repräsentation auch den absoluten Wert vor dem Anteil (true) oder nicht (false) (default: true)
        /// </summary>
        public static bool StringShowAbsoluteValues = true;

        /// <summary>
        /// TooltipTailText: fügt diesen Text der ToString-Methode als letzte Zeile hinzu   
        /// </summary>
        public string TooltipTailText { get; set; }
        #endregion
        #endregion

        public override string ToString()
        {
            string sText = "";
            int counter = 0;
            foreach (var dval in this.ScaledValues)
            {
                double d = (double)dval;
                string meanstring = "";
                if (ValueNames != null && counter < ValueNames.Length && ValueNames[counter] != "")
                {
                    meanstring = ValueNames[counter] + ": ";
                }

                // per kleinem if wird bestimmt, ob die absoluten Werte angezeigt werden sollen (Wahrscheinlichkeiten) oder nicht
                if (StringShowAbsoluteValues)
                    sText = sText + m_arValues[counter] + " (";

                if (StringAsPercentage)
                    sText = sText + meanstring + d.ToString("P");
                else
                    sText = sText + meanstring + d.ToString();

                // per kleinem if wird bestimmt, ob die absoluten Werte angezeigt werden sollen (Wahrscheinlichkeiten) oder nicht
                if (StringShowAbsoluteValues)
                    sText = sText + ") ";
                else
                    sText = sText + " ";

                counter++;
                // Each value ends with '\n'; CreateToolTipString can use this as its separator to
                // split the lines.
                sText = sText + '\n';
            }

            return sText;
        }


        /// <summary>
        /// text versehen mit Bedeutungsnamen
        /// </summary>
        public string ToString(string[] ar_sTexte)
        {
            string sText = "";

            int counter = 0;
            foreach (var dval in this.ScaledValues)
            {
                double d = (double)dval;
                string sBedeutung = "";
                if (ValueNames != null && counter < ValueNames.Length && ValueNames[counter] != "")
                {
                    sBedeutung = ValueNames[counter] + ": ";
                }

                // per kleinem if wird bestimmt, ob die absoluten Werte angezeigt werden sollen (Wahrscheinlichkeiten) oder nicht
                if (StringShowAbsoluteValues)
                    sText = sText + m_arValues[counter] + " (";

                if (StringAsPercentage)
                    sText = sText + sBedeutung + d.ToString("P");
                else
                    sText = sText + sBedeutung + d.ToString();

                if (StringShowAbsoluteValues)
                    sText = sText + ") ";
                else
                    sText = sText + " ";


                // Extra texts beyond the value count are ignored and missing ones are simply
                // omitted.
                if (counter < ar_sTexte.Count())
                    sText = sText + ar_sTexte[counter] + " ";

                counter++;


                sText = sText + '\n';
            }

            // The constructor sets the tail to an empty string, so nothing is appended unless a
            // caller sets it.
            if (TooltipTailText != "")
                sText = sText + TooltipTailText + '\n';
            return sText;
        }


        public string ToColoredString(string[] arColorStrings)
        {

            // Colours must match the value count exactly; otherwise the plain ToString text is
            // returned without markup.
            if (m_nValues == arColorStrings.Length)
            {
                try
                {
                    string sText;
                    sText = "";

                    int counter = 0;
                    foreach (var dval in this.ScaledValues)
                    {
                        double d = (double)dval;
                        string sBedeutung = "";

                        sText = sText + "<span style='color:" + arColorStrings[counter] + "'>";

                        if (ValueNames != null && counter < ValueNames.Length && ValueNames[counter] != "")
                        {
                            sBedeutung = ValueNames[counter] + ": ";
                        }

                        // per kleinem if wird bestimmt, ob die absoluten Werte angezeigt werden sollen (Wahrscheinlichkeiten) oder nicht
                        if (StringShowAbsoluteValues)
                            sText = sText + m_arValues[counter] + " (";

                        if (StringAsPercentage)
                            sText = sText + sBedeutung + d.ToString("P");
                        else
                            sText = sText + sBedeutung + d.ToString();

                        if (StringShowAbsoluteValues)
                            sText = sText + ")";
                        else
                            sText = sText + " ";


                        counter++;

                        sText = sText + "</span>";

                    }

                    return sText;
                }
                catch (Exception)
                {
                    // Any failure while building the coloured text falls back to the plain text.
                    return this.ToString();
                }

            }
            else
            {
                return this.ToString();	// mangels besserer Idee: statt the Color die ganz normale ToString-String
            }
        }


        /// <summary>
        /// en extended string version 
        /// uses a color stream to color the individual stack values (and the separators)
        /// </summary>
        /// <param name="sText">string as coded by ToString</param>
        /// <param name="arColors">array of colors</param>
        /// <param name="cTrennzeichen">seperation char for the individual stack values</param>
        /// <returns>valid xml (html) string with color information and seperation indicators </returns>
        public string CreateToolTipString(string sText, string[] arColors, char cTrennzeichen)
        {
            string sTooltipString = "";
            try
            {
                char[] arChars = sText.ToCharArray();
                int nColorCount = 0;
                // start coloring the first part
                sTooltipString = sTooltipString + "<span style='color:" + arColors[nColorCount] + "'>";

                // copy the input string, replacing all cTrennzeichen with <br> and updating the color code
                for (int nChar = 0; nChar < arChars.Count(); nChar++)
                {
                    // Each separator closes the current span and adds a line break, then opens a
                    // span with the next colour.
                    if (arChars[nChar] == cTrennzeichen)
                    {
                        nColorCount++;

                        // first close the line with the previous color
                        sTooltipString = sTooltipString + "</span>";
                        sTooltipString = sTooltipString + "<br>";

                        // don't need to add another color if there is none left
                        if (nColorCount >= arColors.Count())
                            break;

                        // then add a new span with the new color
                        sTooltipString = sTooltipString + "<span style='color:" + arColors[nColorCount] + "'>";
                    }
                    else
                    {
                        // Characters are copied unescaped, so any markup in sText passes straight
                        // into the HTML.
                        sTooltipString = sTooltipString + arChars[nChar];
                    }
                }
            }
            catch (Exception)
            {
                // Note that this returns the plain ToString text, not the sText that was passed
                // in.
                sTooltipString = this.ToString();
            }
            return sTooltipString;
        }

        public DoubleStack(double[] arValues)
        {
            // This sets the scaled shares and count through the Values setter before the tail text
            // is initialised.
            Values = arValues;
            TooltipTailText = "";
        }
    }
}
