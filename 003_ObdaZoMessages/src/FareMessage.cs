/*
 * Fare breakdown whose total adds the base fare to every extra, levy and toll amount; only tariff,
 * base fare and extras come from the constructor.
 */
namespace ObdaZo.Messages;

public record FareMessage
{
    private TariffMessage _tariff = TariffMessage.Empty;
    public TariffMessage Tariff 
    {
        get => _tariff;
        private set => _tariff = value;
    }
    private decimal _flagFallAndFare;
    public decimal FlagFallAndFare {
        get => _flagFallAndFare;
        private set => _flagFallAndFare = value;
    }
    public List<ItemisedMessage> Extras
    {
        get;
        init;
    } = new List<ItemisedMessage>();
	public List<ItemisedMessage> Levies
    {
        get;
        init;
    } = new List<ItemisedMessage>();
	public List<ItemisedMessage> Tolls
    {
        get;
        init;
    } = new List<ItemisedMessage>();

	/// <summary>
	/// Recomputed on each read; e.g. fare 1000 plus extras 200 and 50 and a toll of 300 gives 1550,
	/// and empty lists add zero.
	/// </summary>
	public decimal TotalAmountCents =>
        FlagFallAndFare +
        Extras.Sum(x => x.AmountCents) +
        Levies.Sum(x => x.AmountCents) +
        Tolls.Sum(x => x.AmountCents);
    
    public FareMessage(
        TariffMessage tariff, 
        decimal flagFallAndFare, 
        List<ItemisedMessage> extras)
    {
        Tariff = tariff;
        FlagFallAndFare = flagFallAndFare;
        // A null extras list here makes TotalAmountCents throw when it sums.
        Extras = extras;
    }
}
