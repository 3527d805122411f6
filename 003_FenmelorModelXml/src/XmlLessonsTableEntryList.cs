namespace Fenmelor.Model.Xml
{
	using System.Collections.Generic;

	/// <summary>
	/// Describes a list of XML lesson table entry objects.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class XmlLessonsTableEntryList
	{
		private List<XmlLessonsTableEntry> lesson_table_subjectField;

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlLessonsTableEntryList"/> class.
		/// </summary>
		public XmlLessonsTableEntryList()
		{
			lesson_table_subjectField = new List<XmlLessonsTableEntry>();
		}

		/// <summary>
		/// Gets or sets the lesson table entries.
		/// </summary>
		[System.Xml.Serialization.XmlElementAttribute("lesson_table_subject")]
		public List<XmlLessonsTableEntry> lesson_table_subject
		{
			get
			{
				return this.lesson_table_subjectField;
			}
			set
			{
				this.lesson_table_subjectField = value;
			}
		}
	}
}
