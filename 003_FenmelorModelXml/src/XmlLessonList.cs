namespace Fenmelor.Model.Xml
{
	using System.Collections.Generic;

	/// <summary>
	/// Describes a list of XML lesson objects.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class XmlLessonList
	{
		private List<XmlLesson> lessonField;

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlLessonList"/> class.
		/// </summary>
		public XmlLessonList()
		{
			lessonField = new List<XmlLesson>();
		}

		/// <summary>
		/// Gets or sets the lessons.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("lesson")]
		public List<XmlLesson> lesson
		{
			get
			{
				return this.lessonField;
			}
			set
			{
				this.lessonField = value;
			}
		}
	}
}
