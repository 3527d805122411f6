namespace Fenmelor.Model.Administration
{
	/// <summary>
	/// How a lesson or teacher assignment is accounted in Luxembourg. Equal data lets teacher
	/// assignments merge.
	/// </summary>
	public sealed class LuxembourgAccountingData
	{
		public LuxembourgAccountingData()
		{
		}

		/// <summary>Copies the other data; null gives the defaults.</summary>
		public LuxembourgAccountingData(LuxembourgAccountingData other)
		{
			UseOfficialSchoolStart = other?.UseOfficialSchoolStart ?? false;
		}

		/// <summary>The lesson starts on the official school start instead of the school year's first day.</summary>
		public bool UseOfficialSchoolStart { get; set; }

		public override bool Equals(object obj) => obj is LuxembourgAccountingData other && UseOfficialSchoolStart == other.UseOfficialSchoolStart;

		public override int GetHashCode() => UseOfficialSchoolStart.GetHashCode();
	}
}
