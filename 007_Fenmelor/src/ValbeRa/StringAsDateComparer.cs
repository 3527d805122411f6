using System.Collections;
using System;
using C1.Win.C1FlexGrid;

namespace ValbeRa
{
    /// <summary>
    /// Gestattet Sortierung eines Grid nach Spalten, die den String-Typ als Datum enthalten
    /// </summary>
    public class StringAsDateComparer : IComparer
    {
        /// <summary>
        /// Datumsformat des Stringdatums für den Parser, z. B. "dd.MM.yyyy"oder null für Autoformat
        /// </summary>
        public string Format { get; set; }

        public StringAsDateComparer()
        {
            Format = null;
        }

        public StringAsDateComparer(string sFormat)
        {
            Format = sFormat;
        }

        /// <summary>
        /// Used for row sorting. Any parse or cast failure makes the pair count as equal, so rows
        /// with unreadable dates keep no defined order.
        /// </summary>
        int IComparer.Compare(Object x, Object y)
        {
            try
            {
                DateTime DateX, DateY;
                if (Format == null) // Auto-Format
                {
                    // Only the first ten characters are parsed, so trailing text such as a time or
                    // note is ignored; a value shorter than ten characters throws and compares as
                    // equal.
                    string tx = ((Row)x)[0].ToString().Substring(0, 10);
                    string ty = ((Row)y)[0].ToString().Substring(0, 10);
                    // Parsing follows the current culture, so the same text can sort differently
                    // on another machine.
                    DateX = DateTime.Parse(tx);
                    DateY = DateTime.Parse(ty);
                }
                else
                {
                    // Column zero must hold a string here; any other type throws and compares as
                    // equal.
                    string tx = (string)((Row)x)[0];
                    string ty = (string)((Row)y)[0];
                    // A null provider means the current culture's format info.
                    DateX = DateTime.ParseExact(tx, Format, null);
                    DateY = DateTime.ParseExact(ty, Format, null);
                }
                return DateTime.Compare(DateX, DateY);
            }
            catch(Exception)
            {
                return 0;
            }
        }
    
    }
}
