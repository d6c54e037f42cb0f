namespace AceTripServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddTripRequest", WrapperNamespace="http://schemas.municipality.example/wsdl/ACETrip/201908", IsWrapped=true)]
    public partial class AddTripRequest
    {
    }
}
