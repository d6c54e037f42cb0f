namespace AceTripServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.municipality.example/xsd/emf/2008/10")]
    public partial class COCSystemSecurityFaultType : COCFaultType
    {
    }
}
