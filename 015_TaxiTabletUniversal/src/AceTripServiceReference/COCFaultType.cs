namespace AceTripServiceReference {
    /// <summary>
    /// Common base of the service's SOAP faults (the COC*FaultType detail types).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.1")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(COCBusinessDataFaultType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(COCSystemSecurityFaultType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(COCSystemConnectivityFaultType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(COCUnknownFaultType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(COCBusinessStateFaultType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(COCSystemDataFaultType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(COCSystemConfigurationFaultType))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.municipality.example/xsd/emf/2008/10")]
    public partial class COCFaultType
    {
    }
}
