namespace Fenmelor.Model.Xml
{
	using System.Collections.Generic;

	/// <summary>
	/// Describes a list of reduction reason objects.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class XmlReductionReasonList
	{
		private List<XmlReductionReason> reduction_reasonField;

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlReductionReasonList"/> class.
		/// </summary>
		public XmlReductionReasonList()
		{
			reduction_reasonField = new List<XmlReductionReason>();
		}

		/// <summary>
		/// Gets or sets the reduction reasons.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("reduction_reason")]
		public List<XmlReductionReason> reduction_reason
		{
			get
			{
				return this.reduction_reasonField;
			}
			set
			{
				this.reduction_reasonField = value;
			}
		}
	}
}
