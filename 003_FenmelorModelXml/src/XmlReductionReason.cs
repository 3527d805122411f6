namespace Fenmelor.Model.Xml
{
	/// <summary>
	/// Describes an xml reduction reason object.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class XmlReductionReason : XmlBaseElement
	{
		private string longnameField;

		private string forecolorField;

		private string backcolorField;

		private string textField;

		private string reduction_descriptionField;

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
		/// Gets or sets the text.
		/// </summary>
		/// <value>
		/// The text.
		/// </value>
		public string text
		{
			get
			{
				return this.textField;
			}
			set
			{
				this.textField = value;
			}
		}

		/// <summary>
		/// Gets or sets the reduction_description.
		/// </summary>
		/// <value>
		/// The reduction_description.
		/// </value>
		public string reduction_description
		{
			get
			{
				return this.reduction_descriptionField;
			}
			set
			{
				this.reduction_descriptionField = value;
			}
		}
	}
}
