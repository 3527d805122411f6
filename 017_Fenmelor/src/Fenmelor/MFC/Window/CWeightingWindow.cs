/*
 * Window with multi-user action 233. GetPropertyPageId translates a page name into a numeric
 * property page id.
 */
namespace Fenmelor.MFC.Window
{
	public class CWeightingWindow : CFensterWindow
	{
		public CWeightingWindow()
		{
			bool flag = false;
			try
			{
				this.m_multiUserAction = 233L;
				flag = true;
			}
			finally
			{
				if (!flag)
				{
					this.Dispose(true);
				}
			}
		}
		
		/// <summary>
		/// Matches exactly and case-sensitively against ten names; for example, "Rooms" gives 4051
		/// and "TeachersTwo" gives 4055. String == accepts null, so a null argument falls through
		/// to the default instead of throwing.
		/// </summary>
		protected uint GetPropertyPageId(string parameterValue)
		{
			uint result;
			if (parameterValue == "YearPlanning")
			{
				result = 4502u;
			}
			else
			{
				if (parameterValue == "Analysis")
				{
					result = 4233u;
				}
				else
				{
					if (parameterValue == "Subjects")
					{
						result = 4050u;
					}
					else
					{
						if (parameterValue == "MainSubjects")
						{
							result = 4054u;
						}
						else
						{
							if (parameterValue == "Classes")
							{
								result = 4049u;
							}
							else
							{
								if (parameterValue == "TeachersOne")
								{
									result = 4048u;
								}
								else
								{
									if (parameterValue == "TeachersTwo")
									{
										result = 4055u;
									}
									else
									{
										if (parameterValue == "Rooms")
										{
											result = 4051u;
										}
										else
										{
											if (parameterValue == "PeriodDistribution")
											{
												result = 4052u;
											}
											else
											{
												if (parameterValue == "TimeRequests")
												{
													result = 4053u;
												}
												else
												{
													// uint.MaxValue is returned for every unmatched
													// name, so callers can tell a miss from the ten
													// listed ids.
													result = uint.MaxValue;
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return result;
		}
	}
}
