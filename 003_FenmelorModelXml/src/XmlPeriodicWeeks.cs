namespace Fenmelor.Model.Xml
{
	/// <summary>
	/// Describes an xml periodic weeks object.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1586.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "https://untis.at/untis/UntisXmlDocument", IsNullable = true)]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	public class XmlPeriodicWeeks
	{
		private string weekAField;

		private string weekBField;

		private string weekCField;

		private string weekDField;

		private string weekEField;

		private string weekFField;

		private string weekGField;

		private string weekHField;

		private string weekIField;

		private string weekJField;

		private string weekKField;

		private string weekLField;

		private string weekMField;

		private string weekNField;

		private string weekOField;

		private string weekPField;

		/// <summary>
		/// Initializes a new instance of the <see cref="XmlPeriodicWeeks"/> class.
		/// </summary>
		public XmlPeriodicWeeks()
		{
			this.weekAField = "";
			this.weekBField = "";
			this.weekCField = "";
			this.weekDField = "";
			this.weekEField = "";
			this.weekFField = "";
			this.weekGField = "";
			this.weekHField = "";
			this.weekIField = "";
			this.weekJField = "";
			this.weekKField = "";
			this.weekLField = "";
			this.weekMField = "";
			this.weekNField = "";
			this.weekOField = "";
			this.weekPField = "";
		}

		/// <summary>
		/// Gets or sets the week a field.
		/// </summary>
		/// <value>
		/// The week a field.
		/// </value>
		public string WeekA
		{
			get
			{
				return this.weekAField;
			}
			set
			{
				this.weekAField = value;
			}
		}

		/// <summary>
		/// Gets or sets the week b field.
		/// </summary>
		/// <value>
		/// The week b field.
		/// </value>
		public string WeekB
		{
			get
			{
				return this.weekBField;
			}
			set
			{
				this.weekBField = value;
			}
		}

		/// <summary>
		/// Gets or sets the week c field.
		/// </summary>
		/// <value>
		/// The week c field.
		/// </value>
		public string WeekC
		{
			get
			{
				return this.weekCField;
			}
			set
			{
				this.weekCField = value;
			}
		}

		/// <summary>
		/// Gets or sets the week d field.
		/// </summary>
		/// <value>
		/// The week d field.
		/// </value>
		public string WeekD
		{
			get
			{
				return this.weekDField;
			}
			set
			{
				this.weekDField = value;
			}
		}

		/// <summary>
		/// Gets or sets the week e field.
		/// </summary>
		/// <value>
		/// The week e field.
		/// </value>
		public string WeekE
		{
			get
			{
				return this.weekEField;
			}
			set
			{
				this.weekEField = value;
			}
		}

		/// <summary>
		/// Gets or sets the week f field.
		/// </summary>
		/// <value>
		/// The week f field.
		/// </value>
		public string WeekF
		{
			get
			{
				return this.weekFField;
			}
			set
			{
				this.weekFField = value;
			}
		}

		/// <summary>
		/// Gets or sets the week g field.
		/// </summary>
		/// <value>
		/// The week g field.
		/// </value>
		public string WeekG
		{
			get
			{
				return this.weekGField;
			}
			set
			{
				this.weekGField = value;
			}
		}

		/// <summary>
		/// Gets or sets the week h field.
		/// </summary>
		/// <value>
		/// The week h field.
		/// </value>
		public string WeekH
		{
			get
			{
				return this.weekHField;
			}
			set
			{
				this.weekHField = value;
			}
		}

		/// <summary>
		/// Gets or sets the week i field.
		/// </summary>
		/// <value>
		/// The week i field.
		/// </value>
		public string WeekI
		{
			get
			{
				return this.weekIField;
			}
			set
			{
				this.weekIField = value;
			}
		}

		/// <summary>
		/// Gets or sets the week j field.
		/// </summary>
		/// <value>
		/// The week j field.
		/// </value>
		public string WeekJ
		{
			get
			{
				return this.weekJField;
			}
			set
			{
				this.weekJField = value;
			}
		}

		/// <summary>
		/// Gets or sets the week k field.
		/// </summary>
		/// <value>
		/// The week k field.
		/// </value>
		public string WeekK
		{
			get
			{
				return this.weekKField;
			}
			set
			{
				this.weekKField = value;
			}
		}

		/// <summary>
		/// Gets or sets the week l field.
		/// </summary>
		/// <value>
		/// The week l field.
		/// </value>
		public string WeekL
		{
			get
			{
				return this.weekLField;
			}
			set
			{
				this.weekLField = value;
			}
		}

		/// <summary>
		/// Gets or sets the week m field.
		/// </summary>
		/// <value>
		/// The week m field.
		/// </value>
		public string WeekM
		{
			get
			{
				return this.weekMField;
			}
			set
			{
				this.weekMField = value;
			}
		}

		/// <summary>
		/// Gets or sets the week n field.
		/// </summary>
		/// <value>
		/// The week n field.
		/// </value>
		public string WeekN
		{
			get
			{
				return this.weekNField;
			}
			set
			{
				this.weekNField = value;
			}
		}

		/// <summary>
		/// Gets or sets the week o field.
		/// </summary>
		/// <value>
		/// The week o field.
		/// </value>
		public string WeekO
		{
			get
			{
				return this.weekOField;
			}
			set
			{
				this.weekOField = value;
			}
		}

		/// <summary>
		/// Gets or sets the week p field.
		/// </summary>
		/// <value>
		/// The week p field.
		/// </value>
		public string WeekP
		{
			get
			{
				return this.weekPField;
			}
			set
			{
				this.weekPField = value;
			}
		}
	}
}
