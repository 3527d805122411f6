namespace Fenmelor.Window.Xml{
	using System.Xml.Serialization;
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fenmelor.at/untis/2012/WindowManager")]
	public class XmlTemplateCondition {
		
		private XmlTemplateConditionType typeField;
		
		private string valueField;
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public XmlTemplateConditionType type {
			get {
				return this.typeField;
			}
			set {
				this.typeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string value {
			get {
				return this.valueField;
			}
			set {
				this.valueField = value;
			}
		}
	}
}
