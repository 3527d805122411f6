namespace Fenmelor.Util
{
	/// <summary>
	/// One native option of a configuration section.
	/// </summary>
	public unsafe class ConfigOption
	{
		public ConfigOption(COption* pOption)
		{
			NativeObject = pOption;
		}

		public COption* NativeObject { get; }

		public string Name => NetUtils.ConvertCStringToManaged(&NativeObject->m_strName);
	}
}
