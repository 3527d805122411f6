namespace Fenmelor.Window.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://windowmanager.example/untis/2012/WindowManager")]
    public enum XmlDimensionEnum {
        
        /// <remarks/>
        horizontal,
        
        /// <remarks/>
        vertical,
        
        /// <remarks/>
        none,
        
        /// <remarks/>
        both,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://windowmanager.example/untis/2012/WindowManager")]
    public enum XmlChildStackingOption {
        
        /// <remarks/>
        vertical,
        
        /// <remarks/>
        horizontal,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://windowmanager.example/untis/2012/WindowManager")]
    public enum XmlTemplateConditionType {
        
        /// <remarks/>
        minRegionWidth,
        
        /// <remarks/>
        minRegionHeight,
    }
}
