using System;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using Fenmelor.Forms.UntisGrid;
using Fenmelor.Util;

namespace Fenmelor.Engine
{
    public partial class VtrStatistikCalcEngine
    {
        #region Vertretungen

        /// <summary>
        /// The substitutions of an element (absent or substituting teacher, class; null: all) on the
        /// days from TimeVon to TimeBis (both included): with bEntfall the cancellations, otherwise
        /// the substitutions; kinds that are neither, never. If arAbsGrund is not empty, only those
        /// with one of these absence reasons; nTag (1 = Monday) and nStunde, when not 0, narrow them
        /// to that weekday and that period. One row per substitution, by date and period: date,
        /// period, absent teacher, kind, substitute, classes, subject, room, 1 for a cancellation,
        /// absence reason, absence number.
        /// </summary>
        public unsafe static object[,] GetAllVertretungen(StepElement* pStpEl, DateTime TimeVon, DateTime TimeBis, bool bEntfall, CPtrArray* arAbsGrund, int nTag, int nStunde)
        {
            var gefunden = new List<IntPtr>();
            foreach (IntPtr p in VertretungenOf(pStpEl, TimeVon, TimeBis))
            {
                CVertretung* pVtr = (CVertretung*)p;
                if ((bEntfall ? IsKindOfEntfall(pVtr->m_nArt) : IsKindOfVertretung(pVtr->m_nArt))
                    && (arAbsGrund == null || arAbsGrund->m_nSize == 0 || IsAbsGrundIn(AbsGrundOf(pVtr), arAbsGrund))
                    && (nTag == 0 || WochenTag(pVtr) + 1 == nTag) && (nStunde == 0 || pVtr->m_nStunde == nStunde))
                {
                    gefunden.Add((IntPtr)pVtr);
                }
            }
            gefunden.Sort((a, b) => (Datum((CVertretung*)a).CompareTo(Datum((CVertretung*)b)) * 2 + ((CVertretung*)a)->m_nStunde.CompareTo(((CVertretung*)b)->m_nStunde)));

            var result = new object[gefunden.Count, 11];
            for (int i = 0; i < gefunden.Count; i++)
            {
                CVertretung* pVtr = (CVertretung*)gefunden[i];
                CAbsenzGrund* pGrund = AbsGrundOf(pVtr);
                var klassen = new List<string>();
                for (int k = 0; k < pVtr->m_arKlassen.m_nSize; k++)
                {
                    klassen.Add(Name(pVtr->m_arKlassen[k]));
                }
                result[i, 0] = Datum(pVtr);
                result[i, 1] = pVtr->m_nStunde;
                result[i, 2] = Name(pVtr->pErsetzptLe);
                result[i, 3] = pVtr->m_nArt.ToString();
                result[i, 4] = Name(pVtr->pErsetzendLe);
                result[i, 5] = string.Join(", ", klassen);
                result[i, 6] = Name(pVtr->pVtrNeuesFach != null ? pVtr->pVtrNeuesFach : pVtr->pVtrAltesFach);
                result[i, 7] = Name(pVtr->pRaum);
                result[i, 8] = IsKindOfEntfall(pVtr->m_nArt) ? 1 : 0;
                result[i, 9] = Name(pGrund);
                result[i, 10] = pVtr->pAbsenz == null ? 0 : pVtr->pAbsenz->m_nId;
            }
            return result;
        }

        #endregion

        #region Wochentagsverteilung

        /// <summary>
        /// The distribution of an element's substitutions (bVtr) and cancellations (bEntfall) in the
        /// range over the periods (rows) and weekdays (columns) of the time grid: per cell its share of
        /// all those counted, and their number.
        /// </summary>
        public unsafe static Percentage[,] CalculateWochenVtrVerteilung(StepElement* pStpEl, DateTime TimeVon, DateTime TimeBis, CPtrArray* arAbsGrund, bool bVtr, bool bEntfall)
        {
            int nStunden = Module1.pZeiten->m_nStunden;
            int nTage = Module1.pZeiten->m_nTage;
            var anzahl = new int[nStunden, nTage];
            int gesamt = 0;
            foreach (bool entfall in new[] { false, true })
            {
                if (entfall ? !bEntfall : !bVtr)
                {
                    continue;
                }
                object[,] arVtr = GetAllVertretungen(pStpEl, TimeVon, TimeBis, entfall, arAbsGrund, 0, 0);
                for (int i = 0; i < arVtr.GetLength(0); i++)
                {
                    int tag = ((int)((DateTime)arVtr[i, 0]).DayOfWeek + 6) % 7;
                    int stunde = (int)arVtr[i, 1] - 1;
                    if (tag < nTage && stunde >= 0 && stunde < nStunden)
                    {
                        anzahl[stunde, tag]++;
                        gesamt++;
                    }
                }
            }
            var result = new Percentage[nStunden, nTage];
            for (int stunde = 0; stunde < nStunden; stunde++)
            {
                for (int tag = 0; tag < nTage; tag++)
                {
                    result[stunde, tag] = new Percentage(gesamt == 0 ? 0 : (double)anzahl[stunde, tag] / gesamt, anzahl[stunde, tag]);
                }
            }
            return result;
        }

        #endregion

        #region Histogramme

        /// <summary>
        /// The number of substitutions and cancellations of an element (null: all) in the range per
        /// absence reason: point i for the absence reason AbsGruNamen[i] (short name) or
        /// AbsGruLangNamen[i] (long name), in the order of the absence reasons; both lists are filled
        /// anew.
        /// </summary>
        public unsafe static Series CalculateAbsenzGrundHistogram(PresentData* pData, StepElement* pStpEl, DateTime TimeVon, DateTime TimeBis, List<string> AbsGruNamen, List<string> AbsGruLangNamen)
        {
            CElementDaten* pGruende = Module1.pAbsenzGrundDat;
            var anzahl = new int[pGruende->nAnzElemente];
            for (int i = 0; i < pData->m_arVertretungen.m_nSize; i++)
            {
                CVertretung* pVtr = (CVertretung*)pData->m_arVertretungen[i];
                if (IsOfElement(pVtr, pStpEl, TimeVon, TimeBis) && (IsKindOfVertretung(pVtr->m_nArt) || IsKindOfEntfall(pVtr->m_nArt)) && AbsGrundOf(pVtr) != null)
                {
                    int index = Module1.IndexOf(&pGruende->m_arElemente, AbsGrundOf(pVtr));
                    if (index >= 0)
                    {
                        anzahl[index]++;
                    }
                }
            }
            AbsGruNamen.Clear();
            AbsGruLangNamen.Clear();
            var series = new Series();
            for (int i = 0; i < anzahl.Length; i++)
            {
                CAbsenzGrund* pGrund = (CAbsenzGrund*)pGruende->m_arElemente[i];
                AbsGruNamen.Add(NetUtils.ConvertCStringToManaged(&pGrund->m_atlKurz));
                AbsGruLangNamen.Add(NetUtils.ConvertCStringToManaged(&pGrund->m_atlLang));
                series.Points.Add(new DataPoint(i, anzahl[i]));
            }
            return series;
        }

        #endregion

        #region Overview

        /// <summary>
        /// How a counted substitution went, as the index of its time chart series and subject stack
        /// value: 0 held in its planned subject (no new subject, or the same one), 1 held in another
        /// subject (outside the plan), 2 cancelled (not held); -1 for a kind counted as neither.
        /// </summary>
        private unsafe static int Outcome(CVertretung* pVtr)
        {
            if (IsKindOfEntfall(pVtr->m_nArt))
            {
                return 2;
            }
            if (!IsKindOfVertretung(pVtr->m_nArt))
            {
                return -1;
            }
            return pVtr->pVtrNeuesFach == null || pVtr->pVtrNeuesFach == pVtr->pVtrAltesFach ? 0 : 1;
        }

        /// <summary>
        /// The counts of an element (null: all) in the range: substitutions held in their planned
        /// subject (Unterricht), held in another subject (Vertretungen) and cancellations (Entfall).
        /// </summary>
        public unsafe static ElementStatistik CalculateElementStatistik(StepElement* pStpEl, DateTime TimeVon, DateTime TimeBis)
        {
            var statistik = new ElementStatistik(pStpEl, TimeVon, TimeBis);
            foreach (IntPtr p in VertretungenOf(pStpEl, TimeVon, TimeBis))
            {
                switch (Outcome((CVertretung*)p))
                {
                    case 0: statistik.Unterricht++; break;
                    case 1: statistik.Vertretungen++; break;
                    case 2: statistik.Entfall++; break;
                }
            }
            return statistik;
        }

        /// <summary>
        /// The time chart's four series for an element (null: all), one point a day of the range (x:
        /// the day as an OLE date): substitutions held in their planned subject, held in another
        /// subject, cancellations, and all of these.
        /// </summary>
        public unsafe static Series[] CalculateTimeSeries(StepElement* pStpEl, DateTime TimeVon, DateTime TimeBis)
        {
            int nTage = Math.Max(0, (TimeBis.Date - TimeVon.Date).Days + 1);
            var anzahl = new int[4, nTage];
            foreach (IntPtr p in VertretungenOf(pStpEl, TimeVon, TimeBis))
            {
                int outcome = Outcome((CVertretung*)p);
                if (outcome >= 0)
                {
                    int tag = (Datum((CVertretung*)p) - TimeVon.Date).Days;
                    anzahl[outcome, tag]++;
                    anzahl[3, tag]++;
                }
            }
            var result = new Series[4];
            for (int s = 0; s < 4; s++)
            {
                result[s] = new Series();
                for (int tag = 0; tag < nTage; tag++)
                {
                    result[s].Points.Add(new DataPoint(TimeVon.Date.AddDays(tag).ToOADate(), anzahl[s, tag]));
                }
            }
            return result;
        }

        /// <summary>
        /// The counted substitutions of an element (null: all) in the range per subject and class,
        /// ordered by subject, class and teacher: the subject the lesson was held in (the new one, else
        /// the planned one), one entry per class of a substitution (none: no class; for a class only
        /// that class). For a teacher (bLehrer) the entries leave the teacher out; otherwise they are
        /// per planned (absent) teacher too. Unterricht, Vertretungen and Entfall count as in CalculateElementStatistik,
        /// Geplant all three.
        /// </summary>
        public unsafe static List<LessonStatistik> CalculateLessonStatistik(StepElement* pStpEl, DateTime TimeVon, DateTime TimeBis, bool bLehrer)
        {
            var statistik = new Dictionary<Tuple<IntPtr, IntPtr, IntPtr>, LessonStatistik>();
            foreach (IntPtr p in VertretungenOf(pStpEl, TimeVon, TimeBis))
            {
                CVertretung* pVtr = (CVertretung*)p;
                int outcome = Outcome(pVtr);
                if (outcome < 0)
                {
                    continue;
                }
                var pFa = pVtr->pVtrNeuesFach != null ? pVtr->pVtrNeuesFach : pVtr->pVtrAltesFach;
                var pLe = bLehrer ? null : pVtr->pErsetzptLe;
                for (int k = 0; k == 0 || k < pVtr->m_arKlassen.m_nSize; k++)
                {
                    var pKla = (ClassRecord*)(k < pVtr->m_arKlassen.m_nSize ? pVtr->m_arKlassen[k] : null);
                    if (!bLehrer && pStpEl != null && pKla != (ClassRecord*)pStpEl)
                    {
                        continue;
                    }
                    var key = Tuple.Create((IntPtr)pFa, (IntPtr)pKla, (IntPtr)pLe);
                    if (!statistik.TryGetValue(key, out LessonStatistik lesson))
                    {
                        statistik[key] = lesson = new LessonStatistik(new LessonFaKla(pFa, pKla, pLe), bLehrer ? (NativeTeacher*)pStpEl : pLe, TimeVon, TimeBis);
                    }
                    lesson.Geplant++;
                    switch (outcome)
                    {
                        case 0: lesson.Unterricht++; break;
                        case 1: lesson.Vertretungen++; break;
                        default: lesson.Entfall++; break;
                    }
                }
            }
            var result = new List<LessonStatistik>(statistik.Values);
            result.Sort();
            return result;
        }

        /// <summary>
        /// The absences of an element (their absent teacher) that overlap the range, and in nTage their
        /// school days in it: the days of the week the time grid holds, each counted once.
        /// </summary>
        public unsafe static int GetAbsenzCount(StepElement* pStpEl, DateTime TimeVon, DateTime TimeBis, out int nTage)
        {
            PresentData* pData = (PresentData*)((long)Module1.pPresent + 352);
            var tage = new HashSet<DateTime>();
            int anzahl = 0;
            for (int i = 0; i < pData->m_arAbsenzen.m_nSize; i++)
            {
                CAbsenz* pAbsenz = (CAbsenz*)pData->m_arAbsenzen[i];
                DateTime von = Datum(pAbsenz->m_von), bis = Datum(pAbsenz->m_bis);
                if (pAbsenz->m_pElement != (int)pStpEl || von > TimeBis.Date || bis < TimeVon.Date)
                {
                    continue;
                }
                anzahl++;
                for (DateTime tag = von < TimeVon.Date ? TimeVon.Date : von; tag <= bis && tag <= TimeBis.Date; tag = tag.AddDays(1))
                {
                    if (((int)tag.DayOfWeek + 6) % 7 < Module1.pZeiten->m_nTage)
                    {
                        tage.Add(tag);
                    }
                }
            }
            nTage = tage.Count;
            return anzahl;
        }

        #endregion

        #region Hilfsfunktionen

        /// <summary>The substitutions of an element (null: all) on the days from TimeVon to TimeBis, of any kind.</summary>
        private unsafe static List<IntPtr> VertretungenOf(StepElement* pStpEl, DateTime TimeVon, DateTime TimeBis)
        {
            PresentData* pData = (PresentData*)((long)Module1.pPresent + 352);
            var result = new List<IntPtr>();
            for (int i = 0; i < pData->m_arVertretungen.m_nSize; i++)
            {
                if (IsOfElement((CVertretung*)pData->m_arVertretungen[i], pStpEl, TimeVon, TimeBis))
                {
                    result.Add((IntPtr)pData->m_arVertretungen[i]);
                }
            }
            return result;
        }

        private unsafe static bool IsOfElement(CVertretung* pVtr, StepElement* pStpEl, DateTime TimeVon, DateTime TimeBis)
        {
            DateTime datum = Datum(pVtr);
            if (datum < TimeVon.Date || datum > TimeBis.Date)
            {
                return false;
            }
            if (pStpEl == null || pVtr->pErsetzptLe == pStpEl || pVtr->pErsetzendLe == pStpEl)
            {
                return true;
            }
            return Module1.IndexOf(&pVtr->m_arKlassen, pStpEl) >= 0;
        }

        private unsafe static bool IsAbsGrundIn(CAbsenzGrund* pGrund, CPtrArray* arAbsGrund)
        {
            for (int i = 0; i < arAbsGrund->m_nSize; i++)
            {
                if (*Module1.GetElementAt(arAbsGrund, i) == pGrund)
                {
                    return true;
                }
            }
            return false;
        }

        private unsafe static CAbsenzGrund* AbsGrundOf(CVertretung* pVtr)
        {
            return pVtr->pAbsenz == null ? null : pVtr->pAbsenz->pAbsenzGrund;
        }

        private unsafe static DateTime Datum(CVertretung* pVtr)
        {
            return Datum(pVtr->m_datum);
        }

        private static DateTime Datum(CBinDatum datum)
        {
            return new DateTime(datum.m_nJahr, datum.m_nMonat, datum.m_nTag);
        }

        private unsafe static int WochenTag(CVertretung* pVtr)
        {
            return ((int)Datum(pVtr).DayOfWeek + 6) % 7;
        }

        private unsafe static string Name(void* pElement)
        {
            return pElement == null ? "" : NetUtils.ConvertCStringToManaged(&((CElement*)pElement)->m_atlKurz);
        }

        #endregion
    }
}
