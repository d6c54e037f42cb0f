namespace AceClientServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetClientRequest", WrapperNamespace="http://schemas.municipality.example/wsdl/ACEClient/201908", IsWrapped=true)]
    public partial class GetClientRequest
    {
    }
}
