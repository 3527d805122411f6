namespace Fenmelor.Model.Xml
{
	using System.Collections.Generic;

	/// <summary>
	/// Describes a list of XML description objects.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class XmlDescriptionList
	{
		private List<XmlDescription> descriptionField;

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlDescriptionList"/> class.
		/// </summary>
		public XmlDescriptionList()
		{
			descriptionField = new List<XmlDescription>();
		}

		/// <summary>
		/// Gets or sets the descriptions.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("description")]
		public List<XmlDescription> description
		{
			get
			{
				return this.descriptionField;
			}
			set
			{
				this.descriptionField = value;
			}
		}
	}
}
