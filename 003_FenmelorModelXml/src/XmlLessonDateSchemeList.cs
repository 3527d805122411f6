namespace Fenmelor.Model.Xml
{
	using System.Collections.Generic;

	/// <summary>
	/// Describes a list of lesson date scheme objects.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class XmlLessonDateSchemeList
	{
		private List<XmlLessonDateScheme> lesson_date_schemeField;

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlLessonDateSchemeList"/> class.
		/// </summary>
		public XmlLessonDateSchemeList()
		{
			lesson_date_schemeField = new List<XmlLessonDateScheme>();
		}

		/// <summary>
		/// Gets or sets the lesson date schemes.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("lesson_date_scheme")]
		public List<XmlLessonDateScheme> lesson_date_scheme
		{
			get
			{
				return this.lesson_date_schemeField;
			}
			set
			{
				this.lesson_date_schemeField = value;
			}
		}
	}
}
