namespace Fenmelor.Model.Xml
{
	using System.Collections.Generic;

	/// <summary>
	/// Describes a list of Xml reduction objects.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class XmlReductionList
	{
		private List<XmlReduction> reductionField;

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlReductionList"/> class.
		/// </summary>
		public XmlReductionList()
		{
			reductionField = new List<XmlReduction>();
		}

		/// <summary>
		/// Gets or sets the reductions.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("reduction")]
		public List<XmlReduction> reduction
		{
			get
			{
				return this.reductionField;
			}
			set
			{
				this.reductionField = value;
			}
		}
	}
}
