using System;
using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Xml.Serialization;

namespace ValbeRa.WebServices.Alexia {
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(ConfigurationName="WSUntisAlexiaSoap")]
    public interface WSUntisAlexiaSoap {
        [OperationContractAttribute(Action="http://tempuri.org/Generar", ReplyAction="*")]
        GenerarResponse Generar(GenerarRequest request);
        
        [OperationContractAttribute(Action="http://tempuri.org/Capturar", ReplyAction="*")]
        CapturarResponse Capturar(CapturarRequest request);
        
        [OperationContractAttribute(Action="http://tempuri.org/SistemasEvaluacion", ReplyAction="*")]
        SistemasEvaluacionResponse SistemasEvaluacion(SistemasEvaluacionRequest request);
    }
}
