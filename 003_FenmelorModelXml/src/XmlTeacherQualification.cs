namespace Fenmelor.Model.Xml
{
	/// <summary>
	/// Describes an xml teacher qualification object.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class XmlTeacherQualification
	{
		private string subjectField;

		private int from_levelField;

		private bool from_levelFieldSpecified;

		private int to_levelField;

		private bool to_levelFieldSpecified;

		/// <summary>
		/// Gets or sets the subject.
		/// </summary>
		/// <value>
		/// The subject.
		/// </value>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string subject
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

		/// <summary>
		/// Gets or sets the from level.
		/// </summary>
		/// <value>
		/// The from level.
		/// </value>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int from_level
		{
			get
			{
				return this.from_levelField;
			}
			set
			{
				this.from_levelField = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [from level specified].
		/// </summary>
		/// <value>
		/// <c>true</c> if [from level specified]; otherwise, <c>false</c>.
		/// </value>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool from_levelSpecified
		{
			get
			{
				return this.from_levelFieldSpecified;
			}
			set
			{
				this.from_levelFieldSpecified = value;
			}
		}

		/// <summary>
		/// Gets or sets to level.
		/// </summary>
		/// <value>
		/// To level.
		/// </value>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public int to_level
		{
			get
			{
				return this.to_levelField;
			}
			set
			{
				this.to_levelField = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [to level specified].
		/// </summary>
		/// <value>
		/// <c>true</c> if [to level specified]; otherwise, <c>false</c>.
		/// </value>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool to_levelSpecified
		{
			get
			{
				return this.to_levelFieldSpecified;
			}
			set
			{
				this.to_levelFieldSpecified = value;
			}
		}
	}
}
