namespace ValbeRa.WebServices.Alexia {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class CapturarRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string codigo;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int idInstitucion;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int idCentro;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int ejercicio;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string check;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public byte[] bytes;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool forzar;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string aliasUsuario;
        
        public CapturarRequestBody() {
        }
        
        public CapturarRequestBody(string codigo, int idInstitucion, int idCentro, int ejercicio, string check, byte[] bytes, bool forzar, string aliasUsuario) {
            this.codigo = codigo;
            this.idInstitucion = idInstitucion;
            this.idCentro = idCentro;
            this.ejercicio = ejercicio;
            this.check = check;
            this.bytes = bytes;
            this.forzar = forzar;
            this.aliasUsuario = aliasUsuario;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class WSUntisAlexiaSoapClient : System.ServiceModel.ClientBase<WSUntisAlexiaSoap>, WSUntisAlexiaSoap {
        
        public WSUntisAlexiaSoapClient() {
        }
        
        public WSUntisAlexiaSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public WSUntisAlexiaSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WSUntisAlexiaSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WSUntisAlexiaSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GenerarResponse WSUntisAlexiaSoap.Generar(GenerarRequest request) {
            return base.Channel.Generar(request);
        }
        
        public byte[] Generar(string codigo, int idInstitucion, int idCentro, int ejercicio, string check, string sModelosEvaluacion, string aliasUsuario) {
            GenerarRequest inValue = new GenerarRequest();
            inValue.Body = new GenerarRequestBody();
            inValue.Body.codigo = codigo;
            inValue.Body.idInstitucion = idInstitucion;
            inValue.Body.idCentro = idCentro;
            inValue.Body.ejercicio = ejercicio;
            inValue.Body.check = check;
            inValue.Body.sModelosEvaluacion = sModelosEvaluacion;
            inValue.Body.aliasUsuario = aliasUsuario;
            GenerarResponse retVal = ((WSUntisAlexiaSoap)(this)).Generar(inValue);
            return retVal.Body.GenerarResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CapturarResponse WSUntisAlexiaSoap.Capturar(CapturarRequest request) {
            return base.Channel.Capturar(request);
        }
        
        public System.Xml.XmlElement Capturar(string codigo, int idInstitucion, int idCentro, int ejercicio, string check, byte[] bytes, bool forzar, string aliasUsuario) {
            CapturarRequest inValue = new CapturarRequest();
            inValue.Body = new CapturarRequestBody();
            inValue.Body.codigo = codigo;
            inValue.Body.idInstitucion = idInstitucion;
            inValue.Body.idCentro = idCentro;
            inValue.Body.ejercicio = ejercicio;
            inValue.Body.check = check;
            inValue.Body.bytes = bytes;
            inValue.Body.forzar = forzar;
            inValue.Body.aliasUsuario = aliasUsuario;
            CapturarResponse retVal = ((WSUntisAlexiaSoap)(this)).Capturar(inValue);
            return retVal.Body.CapturarResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SistemasEvaluacionResponse WSUntisAlexiaSoap.SistemasEvaluacion(SistemasEvaluacionRequest request) {
            return base.Channel.SistemasEvaluacion(request);
        }
        
        public System.Xml.XmlElement SistemasEvaluacion(string codigo, int idInstitucion, int idCentro, int ejercicio, string check) {
            SistemasEvaluacionRequest inValue = new SistemasEvaluacionRequest();
            inValue.Body = new SistemasEvaluacionRequestBody();
            inValue.Body.codigo = codigo;
            inValue.Body.idInstitucion = idInstitucion;
            inValue.Body.idCentro = idCentro;
            inValue.Body.ejercicio = ejercicio;
            inValue.Body.check = check;
            SistemasEvaluacionResponse retVal = ((WSUntisAlexiaSoap)(this)).SistemasEvaluacion(inValue);
            return retVal.Body.SistemasEvaluacionResult;
        }
    }
}
