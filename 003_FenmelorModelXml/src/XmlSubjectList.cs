namespace Fenmelor.Model.Xml
{
	using System.Collections.Generic;

	/// <summary>
	/// Describes a list of XML subject objects.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class XmlSubjectList
	{
		private List<XmlSubject> subjectField;

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlSubjectList"/> class.
		/// </summary>
		public XmlSubjectList()
		{
			subjectField = new List<XmlSubject>();
		}

		/// <summary>
		/// Gets or sets the subjects.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("subject")]
		public List<XmlSubject> subject
		{
			get
			{
				return this.subjectField;
			}
			set
			{
				this.subjectField = value;
			}
		}
	}
}
