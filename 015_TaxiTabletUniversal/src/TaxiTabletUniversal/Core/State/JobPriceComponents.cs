/*
 * Holds a job's price split into fare, tolls, levies, tips and tax, all in integer cents,
 * serialized as a data contract.
 */
using System.Runtime.Serialization;

namespace TaxiTabletUniversal.Core.State;

[DataContract]
public class JobPriceComponents
{
    [DataMember]
    public int MeteredFareCents { get; set; }

    [DataMember]
    public int TollsCents { get; set; }

    [DataMember]
    public int LeviesCents { get; set; }

    [DataMember]
    public int TipsCents { get; set; }

    [DataMember]
    public int TaxCents { get; set; }
}
