namespace Fenmelor.Model.Xml
{
	using System.Collections.Generic;

	/// <summary>
	/// Describes a list of XML class objects.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class XmlClassList
	{
		private List<XmlClass> classField;

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlClassList"/> class.
		/// </summary>
		public XmlClassList()
		{
			classField = new List<XmlClass>();
		}

		/// <summary>
		/// Gets or sets the classes.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("class")]
		public List<XmlClass> @class
		{
			get
			{
				return this.classField;
			}
			set
			{
				this.classField = value;
			}
		}
	}
}
