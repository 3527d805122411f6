namespace Fenmelor.Model.Xml
{
	/// <summary>
	/// Describes an Xml student object.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class XmlStudent : XmlBaseElement
	{
		private string longnameField;

		private string forenameField;

		private string surnameField;

		private string genderField;

		private int birthdateField;

		private bool birthdateFieldSpecified;

		private string idnumberField;

		private string emailField;

		private XmlBaseElementReference student_classField;

		private XmlBaseElementReference student_descriptionField;

		private string forecolorField;

		private string backcolorField;

		private string foreignkeyField;

		private string textField;

		private string flagsField;

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlStudent"/> class.
		/// </summary>
		public XmlStudent()
		{
			this.student_descriptionField = new XmlBaseElementReference();
			this.student_classField = new XmlBaseElementReference();
		}

		/// <summary>
		/// Gets or sets the longname.
		/// </summary>
		/// <value>
		/// The longname.
		/// </value>
		public string longname
		{
			get
			{
				return this.longnameField;
			}
			set
			{
				this.longnameField = value;
			}
		}

		/// <summary>
		/// Gets or sets the forename.
		/// </summary>
		/// <value>
		/// The forename.
		/// </value>
		public string forename
		{
			get
			{
				return this.forenameField;
			}
			set
			{
				this.forenameField = value;
			}
		}

		/// <summary>
		/// Gets or sets the surname.
		/// </summary>
		/// <value>
		/// The surname.
		/// </value>
		public string surname
		{
			get
			{
				return this.surnameField;
			}
			set
			{
				this.surnameField = value;
			}
		}

		/// <summary>
		/// Gets or sets the gender.
		/// </summary>
		/// <value>
		/// The gender.
		/// </value>
		public string gender
		{
			get
			{
				return this.genderField;
			}
			set
			{
				this.genderField = value;
			}
		}

		/// <summary>
		/// Gets or sets the birthdate.
		/// </summary>
		/// <value>
		/// The birthdate.
		/// </value>
		public int birthdate
		{
			get
			{
				return this.birthdateField;
			}
			set
			{
				this.birthdateField = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [birthdate specified].
		/// </summary>
		/// <value>
		/// <c>true</c> if [birthdate specified]; otherwise, <c>false</c>.
		/// </value>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool birthdateSpecified
		{
			get
			{
				return this.birthdateFieldSpecified;
			}
			set
			{
				this.birthdateFieldSpecified = value;
			}
		}

		/// <summary>
		/// Gets or sets the idnumber.
		/// </summary>
		/// <value>
		/// The idnumber.
		/// </value>
		public string idnumber
		{
			get
			{
				return this.idnumberField;
			}
			set
			{
				this.idnumberField = value;
			}
		}

		/// <summary>
		/// Gets or sets the email.
		/// </summary>
		/// <value>
		/// The email.
		/// </value>
		public string email
		{
			get
			{
				return this.emailField;
			}
			set
			{
				this.emailField = value;
			}
		}

		/// <summary>
		/// Gets or sets the student_class.
		/// </summary>
		/// <value>
		/// The student_class.
		/// </value>
		public XmlBaseElementReference student_class
		{
			get
			{
				return this.student_classField;
			}
			set
			{
				this.student_classField = value;
			}
		}

		/// <summary>
		/// Gets or sets the student_description.
		/// </summary>
		/// <value>
		/// The student_description.
		/// </value>
		public XmlBaseElementReference student_description
		{
			get
			{
				return this.student_descriptionField;
			}
			set
			{
				this.student_descriptionField = value;
			}
		}

		/// <summary>
		/// Gets or sets the forecolor.
		/// </summary>
		/// <value>
		/// The forecolor.
		/// </value>
		public string forecolor
		{
			get
			{
				return this.forecolorField;
			}
			set
			{
				this.forecolorField = value;
			}
		}

		/// <summary>
		/// Gets or sets the backcolor.
		/// </summary>
		/// <value>
		/// The backcolor.
		/// </value>
		public string backcolor
		{
			get
			{
				return this.backcolorField;
			}
			set
			{
				this.backcolorField = value;
			}
		}

		/// <summary>
		/// Gets or sets the foreignkey.
		/// </summary>
		/// <value>
		/// The foreignkey.
		/// </value>
		public string foreignkey
		{
			get
			{
				return this.foreignkeyField;
			}
			set
			{
				this.foreignkeyField = value;
			}
		}

		/// <summary>
		/// Gets or sets the text.
		/// </summary>
		/// <value>
		/// The text.
		/// </value>
		public string text
		{
			get
			{
				return this.textField;
			}
			set
			{
				this.textField = value;
			}
		}

		/// <summary>
		/// Gets or sets the flags.
		/// </summary>
		/// <value>
		/// The flags.
		/// </value>
		public string flags
		{
			get
			{
				return this.flagsField;
			}
			set
			{
				this.flagsField = value;
			}
		}
	}
}
