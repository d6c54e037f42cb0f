namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    #region RosterTypeEnum
    /// <summary>
    /// Chooses which cars are counted when roster filtering is applied.
    /// </summary>
    public enum RosterTypeEnum : int
    {
        AllCars = 0,		//< include all cars in count regardless of whether or not they are on roster
        RosterCars = 1,	    //< only include cars on roster
        ExceptRoster = 2,	//< only include cars NOT on roster
        NotRoster = 3		//< only include cars with the hidden flag and not on roster
    }
    #endregion
}
