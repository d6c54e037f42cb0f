namespace AceClientServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://schemas.municipality.example/wsdl/ACEClient/201908", ConfigurationName="AceClientServiceReference.ACEClient")]
    public interface ACEClient
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://schemas.municipality.example/wsdl/ACEClient/201908/ACEClient/GetClientRequest", ReplyAction="http://schemas.municipality.example/wsdl/ACEClient/201908/ACEClient/GetClientResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(COCBusinessDataFaultType), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="COCBusinessDataFault", Namespace="http://schemas.municipality.example/xsd/emf/2008/10")]
        [System.ServiceModel.FaultContractAttribute(typeof(COCSystemSecurityFaultType), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="COCSystemSecurityFault", Namespace="http://schemas.municipality.example/xsd/emf/2008/10")]
        [System.ServiceModel.FaultContractAttribute(typeof(COCSystemConnectivityFaultType), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="COCSystemConnectivityFault", Namespace="http://schemas.municipality.example/xsd/emf/2008/10")]
        [System.ServiceModel.FaultContractAttribute(typeof(COCUnknownFaultType), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="COCUnknownFault", Namespace="http://schemas.municipality.example/xsd/emf/2008/10")]
        [System.ServiceModel.FaultContractAttribute(typeof(COCBusinessStateFaultType), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="COCBusinessStateFault", Namespace="http://schemas.municipality.example/xsd/emf/2008/10")]
        [System.ServiceModel.FaultContractAttribute(typeof(COCSystemDataFaultType), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="COCSystemDataFault", Namespace="http://schemas.municipality.example/xsd/emf/2008/10")]
        [System.ServiceModel.FaultContractAttribute(typeof(COCSystemConfigurationFaultType), Action="http://www.w3.org/2005/08/addressing/soap/fault", Name="COCSystemConfigurationFault", Namespace="http://schemas.municipality.example/xsd/emf/2008/10")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(COCFaultType))]
        System.Threading.Tasks.Task<AceClientServiceReference.GetClientResponse> GetClientAsync(AceClientServiceReference.GetClientRequest request);
    }
}
