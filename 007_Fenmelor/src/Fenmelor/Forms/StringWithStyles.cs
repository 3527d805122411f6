/*
 * Represents text as a list of runs, each a string with its own bold, italic, underline and
 * strikeout flags, and converts between that list and markup using <b>, <i>, <u> and <s> tags.
 * StringWithStylesCollection parses tagged text into runs and treats them as one continuous
 * string. The public GetSubString maps a character position back to a run and offset, and the
 * editing methods split, truncate, remove and insert characters inside runs. Two WrapText variants
 * insert "\r\n" breaks, by a maximum character count or by a pixel width measured with each run's
 * font style; both re-read the joined text because insertions shift later positions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Fenmelor.Forms.Controls;

namespace Fenmelor.Forms
{
    /// <summary>
    /// Wrapper for string with styles
    /// </summary>
	public class StringWithStyles
	{
		string m_Text;

		bool m_bItalic;
		bool m_bUnderline;
		bool m_bBold;
		bool m_bStrikeout;

        public StringWithStyles()
        {
			m_bBold		= false;
			m_bItalic	= false;
			m_bUnderline = false;
			m_bStrikeout = false;
            this.m_Text = "";
        }

		public StringWithStyles(string Text)
		{
			m_bBold		= false;
			m_bItalic	= false;
			m_bUnderline = false;
			m_bStrikeout = false;
			this.m_Text = Text;
		}

		public StringWithStyles(StringWithStyles s)
		{
			this.CopyStyles(s);
			this.m_Text = s.Text;
		}

		public void CopyStyles(StringWithStyles s)
		{
			if(s == null)
				return;
			
			this.m_bBold		= s.Bold;
			this.m_bItalic		= s.Italic;
			this.m_bUnderline	= s.Underline;
			this.m_bStrikeout	= s.Strikeout;
		}

		public int Length
		{
			get
			{
				return m_Text.Length;
			}
		}

		public bool Bold
		{	
			get
			{
				return this.m_bBold;
			}
			set
			{
				this.m_bBold = value;
			}
		}

		public bool Italic			
		{	
			get
			{
				return this.m_bItalic;
			}
			set
			{
				this.m_bItalic = value;
			}
		}

		public bool Underline			
		{	
			get
			{
				return this.m_bUnderline;
			}
			set
			{
				this.m_bUnderline = value;
			}
		}

		public bool Strikeout			
		{	
			get
			{
				return this.m_bStrikeout;
			}
			set
			{
				this.m_bStrikeout = value;
			}
		}

		public string Text
		{
			get
			{
				return this.m_Text;
			}
			set
			{
				this.m_Text = value;
			}
		}

		/// <summary>
		/// One tag pair per set flag, underline innermost and strikeout outermost: bold plus
		/// underline text x gives &lt;b&gt;&lt;u&gt;x&lt;/u&gt;&lt;/b&gt;.
		/// </summary>
		public string TextWithTags
		{
			get
			{
				string str= Text;
				if(this.Underline)
					str = "<u>" + str + "</u>";
				if(this.Italic)
					str = "<i>" + str + "</i>";
				if(this.Bold)
					str = "<b>" + str + "</b>";
				if(this.Strikeout)
					str = "<s>" + str + "</s>";
				return str;
			}
		}
		/// <summary>
		/// Only opening tags are checked, so a string holding just a closing tag counts as plain
		/// text; null counts as plain.
		/// </summary>
		public static bool IsStringWithStyles(string str)
		{
			if(str == null)
				return false;
			if(str.IndexOf("<b>") >= 0)
				return true;
			if(str.IndexOf("<u>") >= 0)
				return true;
			if(str.IndexOf("<i>") >= 0)
				return true;
			if(str.IndexOf("<s>") >= 0)
				return true;
			return false;
		}
    }

    /// <summary>
    /// Represents a collection of StringWithStyles
    /// </summary>
    public class StringWithStylesCollection : ArrayList
    {
        public StringWithStylesCollection()
        {
            this.Clear();
        }

        /// <summary>
        /// Empty input gives an empty collection, untagged input a single unstyled run, and tagged
        /// input one run per differently styled span.
        /// </summary>
        public StringWithStylesCollection(string stringWithTags)
        {
            this.Clear();
            if(stringWithTags.Length == 0)
            {
                this.Clear();
                return;
            }
            if(!StringWithStyles.IsStringWithStyles(stringWithTags))
            {
                this.Add(new StringWithStyles(stringWithTags));
                return;
            }
            StringWithStyles s = new StringWithStyles(stringWithTags);
            this.BuildStringsWithStyles(s);
        }

        public int Length
        {
            get
            {
                int l = 0;
                System.Collections.IEnumerator enumr = this.GetEnumerator();
                while (enumr.MoveNext())
                {
                    StringWithStyles s = enumr.Current as StringWithStyles;
                    l += s.Length;
                }
                return l;
            }
        }

        public string TextWithoutTags
        {
            get
            {
                string str = "";
                System.Collections.IEnumerator enumr = this.GetEnumerator();
                while (enumr.MoveNext())
                {
                    StringWithStyles szz = enumr.Current as StringWithStyles;
                    str += szz.Text;
                }
                return str;
            }
        }

        public string TextWithTags
        {
            get
            {
                string str = "";
                System.Collections.IEnumerator enumr = this.GetEnumerator();
                while (enumr.MoveNext())
                {
                    StringWithStyles szz = enumr.Current as StringWithStyles;
                    str += szz.TextWithTags;
                }
                return str;
            }
        }
        /// <summary>
        /// Finds the run containing absolute position pos, returning its list index and its first
        /// character's position. With runs "ab" and "cd", pos 3 gives "cd", start 2, index 1. For
        /// pos equal to Length the last run comes back with start already advanced past it (4
        /// here); pos beyond Length, or an empty list, gives null.
        /// </summary>
        public StringWithStyles GetSubString(int pos, ref int StartPosOfSubString, ref int index)
        {
            System.Collections.IEnumerator enumr = this.GetEnumerator();
            StringWithStyles s = null;
            StartPosOfSubString = 0;
            index = -1;
            if(pos > this.Length)
                return s;
            while (enumr.MoveNext())
            {
                index++;
                s = enumr.Current as StringWithStyles;
                if(pos < (StartPosOfSubString + s.Length))
                    break;
                StartPosOfSubString = StartPosOfSubString + s.Length;
            }
            return s;
        }
        /// <summary>
        /// Splits the run containing pos so that pos is the left part's last character, inserts the
        /// right part with the same styles just after it, and returns the left part's index.
        /// Example: run "hello" at start 0 and pos 1 give ds 2, so "he" and "llo"; if pos is
        /// already a run's last character nothing is split.
        /// </summary>
        public int Split(int pos)
        {
            int startPos =0, index =0;
            StringWithStyles s = this.GetSubString(pos, ref startPos, ref index);
            if(s == null)
                return -1;
            StringWithStyles s1 = new StringWithStyles(s);
            int ns = s.Text.Length;
            int ds = pos - startPos + 1;
            if(ds == ns)
                return index;

            string str1 = s.Text.Substring(0, ds);
            string str2 = s.Text.Substring(ds);
            s.Text = str1;
            s1.Text = str2;
            this.Insert(index+1, s1);
            return index;
        }
        /// <summary>
        /// Keeps the first Len characters: runs after the one holding position Len are removed and
        /// that run is cut to Len minus its start. With "ab", "cde" and Len 3, "cde" starts at 2
        /// and becomes "c".
        /// </summary>
        public void Left(int Len)
        {
            int start = 0, index = 0;
            StringWithStyles s = this.GetSubString(Len, ref start, ref index);
            if(s == null || Len >= this.Length)
                return;
            while(this.Count > (index+1))
                this.RemoveAt(this.Count-1);
            int nlen = Len - start;
            string str = s.Text.Substring(0, nlen);
            s.Text = str;
        }

        /// <summary>
        /// Removes characters only within the run holding index; Len is clipped to that run's end,
        /// so with runs "ab" and "cd", RemoveChars(1, 3) removes just "b".
        /// </summary>
        public void RemoveChars(int index, int Len)
		{
			if(index > this.Length || Len < 1)
				return;

			int i=0, start=0;
			StringWithStyles s = this.GetSubString(index, ref start, ref i);
			if(s == null)
				return;
			int i1 = index - start;
			if(i1 < 0)
				return;
			Len = Math.Min(Len, s.Length-i1);
			if(Len < 1)
				return;
			s.Text = s.Text.Remove(i1, Len);
		}

		/// <summary>
		/// Inserted text takes the styles of the run it lands in; at a run boundary GetSubString
		/// picks the following run, while index equal to Length appends to the last run.
		/// </summary>
		public void InsertString(int index, string str)
		{
			if(index > this.Length)
				return;

			int i=0, start=0;
			StringWithStyles s = this.GetSubString(index, ref start, ref i);
			if(s == null)
				return;
			int i1 = index - start;
			if(index == this.Length)
				s.Text = s.Text + str;
			else if(i1 >= 0 && i1 < s.Length)
				s.Text = s.Text.Insert(i1, str);
		}
		protected bool IsWhiteSpace(char c)
		{
			return (c == ' ' || c == '\r' || c == '\n' || c == '\t');
		}

		/// <summary>
		/// Scans back from PosLineStart + MaxCharPerLine for whitespace, switching to the previous
		/// run when i drops below the current run's start, and returns the break offset relative to
		/// the line start, or MaxCharPerLine if none is found.
		/// </summary>
		private int FindPosToWrap(int PosLineStart, int MaxCharPerLine)
		{
			int i = PosLineStart + MaxCharPerLine;

			int start = 0, index = 0;
			StringWithStyles s = this.GetSubString(i, ref start, ref index);
			while(s != null && i >= PosLineStart)
			{
				if(this.IsWhiteSpace(s.Text[i-start]))
					break;
				i--;
				if(i < start)
					s = this.GetSubString(i, ref start, ref index);
			}
			if(i < PosLineStart)
				return MaxCharPerLine;
			return (i - PosLineStart);
		}

		/// <summary>
		/// Sums widths of characters from iStart up to but not including iEnd, one piece per run,
		/// each measured with f plus that run's style flags so styled spans count at their real
		/// width; iPos then jumps to the next run's start.
		/// </summary>
		public float MeasureSubText(int iStart,int iEnd,Font f, Graphics g)
		{
			float measuredWidth = 0;
			int iPos = iStart;
			while(iPos <= iEnd)
			{
				int subStringStart=0, subStringIndex=0;
				StringWithStyles ss = GetSubString(iPos, ref subStringStart, ref subStringIndex);

				int iSubPosStart = iPos - subStringStart;
				int iSubPosEnd = iEnd - subStringStart;

				string subStr = "";
				if(iSubPosEnd < ss.Length)
					subStr = ss.Text.Substring(iSubPosStart,iSubPosEnd-iSubPosStart);
				else
					subStr = ss.Text.Substring(iSubPosStart);
				
				FontStyle fStyle = FontStyle.Regular;
				if(ss.Bold) fStyle |= FontStyle.Bold;
				if(ss.Italic) fStyle |= FontStyle.Italic;
				if(ss.Underline) fStyle |= FontStyle.Underline;
				if(ss.Strikeout) fStyle |= FontStyle.Strikeout;

				Font subTextFont = new Font(f,fStyle);
				measuredWidth += Utils.MeasureText(subStr, subTextFont,g);

				iPos = subStringStart + ss.Length;
			}
			return measuredWidth;
		}

		public void WrapText(int width, Font f, Graphics g)
		{
			this.WrapText(0,width,f,g);
		}

		/// <summary>
		/// Recursive pixel wrap: if the rest from iStart is wider than width, FindCharAtWidth picks
		/// the break, forced at least one past iStart. An earlier existing newline just moves the
		/// line start past it; otherwise the break moves back to the last space or tab after
		/// iStart, "\r\n" is inserted, and wrapping continues two characters later.
		/// </summary>
		private void WrapText(int iStart,int width,Font f, Graphics g)
		{
			string str = this.TextWithoutTags;
			if(iStart >= str.Length)
				return;
			if( MeasureSubText(iStart,str.Length,f,g) <= width)
				return;
			
			int iEnd = str.Length;

			//Get the index of the character which starts display on the next line
			int iBreakChar = 0;
			int iCheckChar = iStart + ((iEnd-iStart)/2);
			iBreakChar = FindCharAtWidth(iStart,iCheckChar,iEnd,width,f,g);
			if(iBreakChar <= iStart)
				iBreakChar = iStart + 1;
			if(iBreakChar >= iEnd)
				return;

			//Check if the text contains a new line before the next Break Char
			int nextLineIndex = str.IndexOf('\n', iStart);
			if(nextLineIndex >= 0 && nextLineIndex < iBreakChar)
			{
				iStart = nextLineIndex+1;
				iBreakChar = nextLineIndex + 1;
				if(str.Length < iBreakChar && str[iStart] == '\r')
					iStart ++;
			}
			else
			{
				//Check for a white space or tab
				//Insert a \r\n and continue
				int splitString = Math.Max(str.LastIndexOf(' ', iBreakChar),str.LastIndexOf('\t', iBreakChar));
				if(splitString > iStart)
					iBreakChar = splitString +1;

				InsertString(iBreakChar, "\r\n");
				iStart = iBreakChar + 2;
			}
			WrapText(iStart, width,f,g);
		}

		/// <summary>
		/// Searches by halving for where text from iStart stops fitting: a fitting check point
		/// moves halfway toward iEnd and is returned once within one of it, while a too-wide one
		/// becomes iEnd and the check restarts midway from iStart. Example: iStart 0, iEnd 20; 10
		/// fits, 15 is too wide, so 7 is checked next.
		/// </summary>
		private int FindCharAtWidth(int iStart,int iCheckChar,int iEnd,int width,Font f, Graphics g)
		{
			int retVal = -1;
			if(MeasureSubText(iStart,iCheckChar,f,g) < width)
			{
				// Text occupies less space, so check for more
				if((iEnd-iCheckChar) <= 1)
					return iCheckChar;

				retVal = iCheckChar + ((iEnd-iCheckChar)/2);
				return FindCharAtWidth(iStart,retVal,iEnd,width,f,g);
			}
			else
			{
				// Text missed and occupies more space, so split and try again
				iEnd = iCheckChar;
				iCheckChar = iStart + ((iEnd-iStart)/2);
				retVal = FindCharAtWidth(iStart,iCheckChar,iEnd,width,f,g);
				return retVal;
			}
		}

		/// <summary>
		/// Character-count wrap with index1 as the current line start. A newline within the next
		/// MaxCharPerLine - 1 characters moves index1 past it. Otherwise the scan goes back from
		/// index1 + MaxCharPerLine to whitespace, or uses that position when it reaches index1
		/// first, inserts "\r\n", drops spaces right after it and re-reads the text so length
		/// counts the new characters.
		/// </summary>
		public void WrapText(int MaxCharPerLine)
		{
			if(this.TextWithoutTags.Length <= MaxCharPerLine)
				return;

			string str = this.TextWithoutTags;

			int length = str.Length;
			int index1=0;
			int index2 = -1;
			while(index1 + MaxCharPerLine < length)
			{
				if((index2 = str.IndexOf("\n", index1, MaxCharPerLine-1)) > 0)
				{
					// has CR/LF or has several LFs within MaxCharPerLine: skip and check rest of string
					index1 = index2 + 1;
				}
				else
				{
					//Find the preceding white space
					int iPosToWrap = index1 + MaxCharPerLine;
					int start = 0, index = 0;
					StringWithStyles s = this.GetSubString(iPosToWrap, ref start, ref index);
					while(s != null)
					{
						if(IsWhiteSpace(s.Text[iPosToWrap-start]) || (iPosToWrap <= index1))
						{
							if(iPosToWrap <= index1)
								iPosToWrap = index1 + MaxCharPerLine;
							this.InsertString(iPosToWrap, "\r\n");
							iPosToWrap = iPosToWrap + 2;

							str = this.TextWithoutTags;
							length = str.Length;
							while(s.Text.Length > (iPosToWrap-start) && s.Text[iPosToWrap-start] == ' ')
								this.RemoveChars(iPosToWrap, 1);
							break;
						}
						iPosToWrap--;
						if(iPosToWrap < start)
							s = this.GetSubString(iPosToWrap, ref start, ref index);
					}
					index1 = iPosToWrap+1;
				}
			}
		}
		/// <summary>
		/// BuildStringsWithStyles1 only appends, so this Clear is what keeps earlier runs out of
		/// the result.
		/// </summary>
		public void BuildStringsWithStyles(StringWithStyles stringWithTags)
		{
			this.Clear();
			this.BuildStringsWithStyles1(stringWithTags);
		}
		/// <summary>
		/// Parses one level: text before each tag and trailing text, both carrying the argument's
		/// styles, and the tagged content (recursing when it holds further tags).
		/// </summary>
		private void BuildStringsWithStyles1(StringWithStyles stringWithTags)
		{
			
			int Len = stringWithTags.Length;
			int iStart = 0;
			int iRestStart = 0;
			int iEnd = 0;
			string str = "";
			while (iStart < Len)
			{
				// On success iStart points at the tag's '<' and iEnd just past its closing tag; an
				// empty result means no further complete tag.
				StringWithStyles sszz1 = GetSubString(stringWithTags, ref iStart, ref iEnd);
				if(sszz1.Length == 0)
					break;
				str = stringWithTags.Text.Substring(iRestStart, iStart - iRestStart);
				if(str != "")
				{
					StringWithStyles sPrefix = new StringWithStyles(str);
					sPrefix.CopyStyles(stringWithTags);
					this.Add(sPrefix);
				}
				str = "";

				int subStart=0, subEnd =0;
				// Probes the tagged content for more tags; sszz1 already carries the outer styles
				// plus this tag's, so nesting accumulates: "a<b>x<i>y</i></b>" gives runs a, bold
				// x, and bold italic y.
				StringWithStyles sszz2 = GetSubString(sszz1, ref subStart, ref subEnd);
				if(sszz2.Length == 0)
					this.Add(sszz1);
				else
				{
					this.BuildStringsWithStyles1(sszz1);
				}

				iStart = iEnd;
				iRestStart = iStart;
				
			}
			// Text after the last tag, or all of it when none was found, keeps the styles of the
			// string being parsed.
			str += stringWithTags.Text.Substring(iRestStart);
			if(str.Length > 0)
			{
				StringWithStyles sszz1 = new StringWithStyles(str);
				sszz1.CopyStyles(stringWithTags);
				this.Add(sszz1);
			}
		}

		/// <summary>
		/// Returns the content of the first opening tag at or after iStart, with str's styles plus
		/// that tag's style; the closing tag is the first matching one after it. The scan stops
		/// three characters before the end, and a missing closing tag or no tag returns an empty
		/// run, ending the caller's loop.
		/// </summary>
		StringWithStyles GetSubString(StringWithStyles str, ref int iStart, ref int iEnd)
		{
			StringWithStyles szz = new StringWithStyles();
			szz.CopyStyles(str);

			int len = str.Length;
			while(iStart < (len-3))
			{
				if(str.Text[iStart] == '<')
				{
					string substr = str.Text.Substring(iStart,3);
					if(substr == "<u>" || substr == "<b>" || substr == "<i>" || substr == "<s>")
					{	// Found tag
						substr = substr.Insert(1, "/");
						iEnd = str.Text.IndexOf(substr, iStart+3);
						if(iEnd <= iStart)
							break;
						szz.Text = str.Text.Substring(iStart+3,iEnd-(iStart+3));
						if(substr == "</u>")
							szz.Underline = true;
						if(substr == "</b>")
							szz.Bold = true;
						if(substr == "</i>")
							szz.Italic = true;
						if(substr == "</s>")
							szz.Strikeout = true;

						iEnd = iEnd + 4;
						break;
					}
				}
				iStart ++;
			}
			return szz;
		}
    }
}
