namespace Fenmelor.Model.Xml
{
	/// <summary>
	/// Describes an xml room object.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class XmlRoom : XmlBaseElement
	{
		private string longnameField;

		private string forecolorField;

		private string backcolorField;

		private XmlBaseElementReference room_descriptionField;

		private XmlBaseElementReference room_departmentField;

		private string textField;

		private string foreignkeyField;

		private string external_nameField;

		private int capacityField;

		private bool capacityFieldSpecified;

		private string flagsField;

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlRoom"/> class.
		/// </summary>
		public XmlRoom()
		{
			room_departmentField = new XmlBaseElementReference();
			room_descriptionField = new XmlBaseElementReference();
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
		/// Gets or sets the room_description.
		/// </summary>
		/// <value>
		/// The room_description.
		/// </value>
		public XmlBaseElementReference room_description
		{
			get
			{
				return this.room_descriptionField;
			}
			set
			{
				this.room_descriptionField = value;
			}
		}

		/// <summary>
		/// Gets or sets the room_department.
		/// </summary>
		/// <value>
		/// The room_department.
		/// </value>
		public XmlBaseElementReference room_department
		{
			get
			{
				return this.room_departmentField;
			}
			set
			{
				this.room_departmentField = value;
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
		/// Gets or sets the external_name.
		/// </summary>
		/// <value>
		/// The external_name.
		/// </value>
		public string external_name
		{
			get
			{
				return this.external_nameField;
			}
			set
			{
				this.external_nameField = value;
			}
		}

		/// <summary>
		/// Gets or sets the capacity.
		/// </summary>
		/// <value>
		/// The capacity.
		/// </value>
		public int capacity
		{
			get
			{
				return this.capacityField;
			}
			set
			{
				this.capacityField = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [capacity specified].
		/// </summary>
		/// <value>
		/// <c>true</c> if [capacity specified]; otherwise, <c>false</c>.
		/// </value>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool capacitySpecified
		{
			get
			{
				return this.capacityFieldSpecified;
			}
			set
			{
				this.capacityFieldSpecified = value;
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
