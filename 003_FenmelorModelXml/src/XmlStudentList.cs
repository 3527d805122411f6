namespace Fenmelor.Model.Xml
{
	using System.Collections.Generic;

	/// <summary>
	/// Describes a list of Xml student objects.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class XmlStudentList
	{
		private List<XmlStudent> studentField;

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlStudentList"/> class.
		/// </summary>
		public XmlStudentList()
		{
			studentField = new List<XmlStudent>();
		}

		/// <summary>
		/// Gets or sets the students.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("student")]
		public List<XmlStudent> student
		{
			get
			{
				return this.studentField;
			}
			set
			{
				this.studentField = value;
			}
		}
	}
}
