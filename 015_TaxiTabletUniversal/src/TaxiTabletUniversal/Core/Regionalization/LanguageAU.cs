/*
 * Australian English strings: replaces the UK set's culture and its trip, payment and extras
 * labels with local wording, while any string not overridden here comes from LanguageUK.
 */
using System.Globalization;
using TaxiTabletUniversal.Core.Regionalization;

namespace TaxiTabletUniversal.Core.Regionalization;

public class LanguageAU : LanguageUK
{
    #region Implementation of ILanguage

    /// <summary>
    /// Swaps the inherited culture for en-AU; the initializer creates one instance that the getter
    /// returns every time.
    /// </summary>
    public override CultureInfo Culture { get; } = new CultureInfo("en-AU");

    #endregion

    public override string Tax_Abbreviation => "GST";
    /// <summary>
    /// The newline breaks the label across two lines.
    /// </summary>
    public override string Authorizing => "PROCESSING\nPAYMENT";
    public override string Cancel_Fare => "CANCEL TRIP";
    public override string Cash_Out => "Cash Payment";
    public override string Enable => "START TRIP";
    public override string Go_Time_Off => "PAUSE TRIP";
    public override string Go_Time_On => "CONTINUE TRIP";
    public override string List => "Cover";
    public override string Meter_Off => "END TRIP";
    /// <summary>
    /// Mid-trip payments are called upfront deposits here, matching the cancel and finalize texts
    /// below.
    /// </summary>
    public override string MidTripPayment => "Upfront Deposit";
    public override string Payments_View_Title => "Fare Breakdown";
    public override string Special_Extras => "Special Extras";
    public override string Special_Extras_None => "ADD";
    public override string Special_Extras_Set => "EDIT";
    public override string Tolls_edit_or_show => "Edit Tolls";

    public override string Finish => "FINISH";
    public override string Payment_Sending_Fare => "SENDING FARE TO PAYMENT TERMINAL";
    public override string Payment_Terminal_Ready => "PAYMENT TERMINAL READY";

    public override string Payment_Received => "PAYMENT RECEIVED. THANK YOU!";
    public override string Ending_Trip => "ENDING TRIP";
    public override string Accounts_CoPayment_Trip => "ACCOUNTS PAYMENT READY";

    public override string Continue_Trip => "CONTINUE TRIP";
    public override string Starting_Trip => "STARTING TRIP";
    public override string Cancel_MidTrip_Payment => "Cancel Upfront Deposit";
    public override string Do_you_wish_to_cancel_this_midtrip_payment => "Do you wish to cancel this upfront deposit?";
    /// <summary>
    /// Built from the inherited Finalize text, so it follows whatever Finalize resolves to in the
    /// class chain.
    /// </summary>
    public override string Finalize_MidTrip_Payment => Finalize + " Upfront Deposit";
}
