namespace Fenmelor.Window.Xml{
	using System.Xml.Serialization;
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fenmelor.at/untis/2012/WindowManager")]
	[System.Xml.Serialization.XmlIncludeAttribute(typeof(XmlFallbackTemplate))]
	public class XmlTemplateConditionList {
		
		private XmlTemplateCondition[] conditionField;
		
		[System.Xml.Serialization.XmlElementAttribute("Condition")]
		public XmlTemplateCondition[] Condition {
			get {
				return this.conditionField;
			}
			set {
				this.conditionField = value;
			}
		}
	}
}
