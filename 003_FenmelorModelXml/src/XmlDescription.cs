namespace Fenmelor.Model.Xml
{
	/// <summary>
	/// Describes an xml description object.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class XmlDescription : XmlBaseElement
	{
		private string longnameField;

		private string forecolorField;

		private string backcolorField;

		private string flagsField;

		private string foreignkeyField;

		/// <summary>
		/// Gets or sets the longname.
		/// </summary>
		/// <value>
		/// The longname.
		/// </value>
		public string longname
		{
			get
			{
				return this.longnameField;
			}
			set
			{
				this.longnameField = value;
			}
		}

		/// <summary>
		/// Gets or sets the forecolor.
		/// </summary>
		/// <value>
		/// The forecolor.
		/// </value>
		public string forecolor
		{
			get
			{
				return this.forecolorField;
			}
			set
			{
				this.forecolorField = value;
			}
		}

		/// <summary>
		/// Gets or sets the backcolor.
		/// </summary>
		/// <value>
		/// The backcolor.
		/// </value>
		public string backcolor
		{
			get
			{
				return this.backcolorField;
			}
			set
			{
				this.backcolorField = value;
			}
		}

		/// <summary>
		/// Gets or sets the flags.
		/// </summary>
		/// <value>
		/// The flags.
		/// </value>
		public string flags
		{
			get
			{
				return this.flagsField;
			}
			set
			{
				this.flagsField = value;
			}
		}

		/// <summary>
		/// Gets or sets the foreignkey.
		/// </summary>
		/// <value>
		/// The foreignkey.
		/// </value>
		public string foreignkey
		{
			get
			{
				return this.foreignkeyField;
			}
			set
			{
				this.foreignkeyField = value;
			}
		}
	}
}
