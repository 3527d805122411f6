namespace Fenmelor.Model.Xml
{
	using System.Xml.Serialization;

	/// <summary>
	/// Describes a base xml element.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[XmlInclude(typeof(XmlLessonsTable))]
	[XmlInclude(typeof(XmlReductionReason))]
	[XmlInclude(typeof(XmlLessonDateScheme))]
	[XmlInclude(typeof(XmlStudentGroup))]
	[XmlInclude(typeof(XmlStudent))]
	[XmlInclude(typeof(XmlClass))]
	[XmlInclude(typeof(XmlTeacher))]
	[XmlInclude(typeof(XmlSubject))]
	[XmlInclude(typeof(XmlRoom))]
	[XmlInclude(typeof(XmlDepartment))]
	[XmlInclude(typeof(XmlDescription))]
	public class XmlBaseElement
	{
		private string idField;

		/// <summary>
		/// Gets or sets the id.
		/// </summary>
		/// <value>
		/// The id.
		/// </value>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string id
		{
			get
			{
				return this.idField;
			}
			set
			{
				this.idField = value;
			}
		}
	}
}
