/*
 * Orders two C1FlexGrid rows by the date in their first cell. Format chooses how that cell is
 * read.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Fenmelor.VtrStatistik
{
	public class StringAsDateComparer : IComparer
	{
		public string Format { get; set; }

		public StringAsDateComparer() {
			Format = null;
		}

		public StringAsDateComparer(string sFormat) {
			Format = sFormat;
		}

		#region IComparer Members

		/// <summary>
		/// Without Format, the cell's text is cut to its first 10 characters, dropping any time
		/// part, and then parsed. With Format, the cell must be a string that matches Format
		/// exactly.
		/// </summary>
		int IComparer.Compare(Object x, Object y) {
			try {
				DateTime cmp1;
				DateTime cmp2;

				if (this.Format == null) {
					// String ohne Format ==> ToString()
					string s1 = ((C1.Win.C1FlexGrid.Row)x)[0].ToString().Substring(0, 10);
					string s2 = ((C1.Win.C1FlexGrid.Row)y)[0].ToString().Substring(0, 10);

					cmp1 = DateTime.Parse(s1);
					cmp2 = DateTime.Parse(s2);
				}
				else {
					string s1 = (string)((C1.Win.C1FlexGrid.Row)x)[0];
					string s2 = (string)((C1.Win.C1FlexGrid.Row)y)[0];
					cmp1 = DateTime.ParseExact(s1, this.Format, null);
					cmp2 = DateTime.ParseExact(s2, this.Format, null);
				}

				return DateTime.Compare(cmp1, cmp2);
			}
			catch (Exception) {
				// Any cast, Substring or parse failure makes the two rows count as equal.
				return 0;
			}
		}

		#endregion
	}
}
