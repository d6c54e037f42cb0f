/*
 * Builds the display text for a soft meter from the current job and AppState.SoftMeter: the total
 * fare, an itemised fees list with its sum, and the included extras. UpdateFareText recomputes all
 * three and caches the fee and extras totals in _FeesCents and _IncludedExtras, which
 * FeesAmountText, ExtrasAmountText and SpecialExtrasButtonText then format. Two dialog flags raise
 * property changes so the views can show or hide the fees and extras dialogs. Errors while
 * gathering fees are sent to analytics instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Drawing;
using System.Linq;
using System.Windows.Input;
using MvvmCross.Commands;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Models;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities;
using TaxiTabletUniversal.Core.Logging;
using ItemisedItem = TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.ItemisedItem;

namespace TaxiTabletUniversal.Core.ViewModels.DALRIVIO;

public class IvtSoftMeterViewModel : SoftMeterViewModel
{
    private string _TotalFareText = "";
    private bool _IsIncludedFeesDialogVisible;
    private bool _IsIncludedExtrasDialogVisible;

    /// <summary>
    /// Cents. Discounts and promotions are negative, so this total is reduced by them. Set only by
    /// UpdateFareText.
    /// </summary>
    private int _FeesCents;
    /// <summary>
    /// Cents of confirmed manual extras, free-form extras and standard extras. Set only by
    /// UpdateFareText.
    /// </summary>
    private decimal _IncludedExtras;

    public override string SpecialExtrasLabelText
    {
        get { return IsStandardExtrasAvailable ? AppState.Language.Extras : AppState.Language.Special_Extras; }
    }

    public override Color MeterOffButtonColor
    {
        get
        {
            if (!IsMeterOffButtonEnabled)
                return Color_DefaultButtonDisabled;

            return Color_AlertCritical;
        }
    }

    public override string StandardExtrasText
    {
        get { return Money.CentsToCurrencyString(AppState.SoftMeter.StandardExtras, AppState.CurrentCulture, false); }
    }

    public override string SpecialExtrasButtonText
    {
        get { return _IncludedExtras <= 0 ? AppState.Language.Special_Extras_None : AppState.Language.Special_Extras_Set; }
    }

    /// <summary>
    /// Is false when there is no current job. The fare is hidden only if the setting is on and the
    /// job is IVT CNP or a base fixed price that hides its fare.
    /// </summary>
    public override bool IsHideSoftmeterFareDisplay =>
        AppState.SoftMeter.HideSoftmeterFareDisplay &&
        AppState.Jobs.TryGetCurrentJob(out var job) &&
        (job.IsIvtCnp || job.IsBaseFixedPriceHideFare);

    public override bool ShowSoftmeter => !IsHideSoftmeterFareDisplay;

    public override bool ShowBackToAppButtons => AppState.UseCompactMeter == false && IsAppInBackground;

    public string TotalFareText
    {
        get => _TotalFareText;
        set
        {
            _TotalFareText = value;
            RaisePropertyChanged(() => TotalFareText);
        }
    }

    public ImmutableArray<ItemisedItem> IncludeFeesList { get; private set; } = ImmutableArray.ToImmutableArray(Array.Empty<ItemisedItem>());

    public bool UseCompactMeter => AppState.UseCompactMeter && IsAppInBackground;

    public string IncludeFeesText => AppState.Language.Include_Abbreviation + " " + AppState.Language.Fees;

    public string FeesButtonText => AppState.Language.View.ToUpper();

    public string FeesAmountText
    {
        get { return Money.CentsToCurrencyString(_FeesCents, AppState.CurrentCulture, true); }
    }

    public bool IsIncludedFeesDialogVisible
    {
        get => _IsIncludedFeesDialogVisible;
        set
        {
            _IsIncludedFeesDialogVisible = value;
            RaisePropertyChanged(() => IsIncludedFeesDialogVisible);
        }
    }

    public string IncludeExtrasText => AppState.Language.Include_Abbreviation + " " + AppState.Language.Extras;

    /// <summary>
    /// Keeps visible extras that the driver may pick by hand. Auto extras that can't be picked go
    /// to the fees list instead, so no extra is counted in both totals.
    /// </summary>
    public ImmutableArray<MeterSpecialExtra> IncludeExtrasList => AppState.SoftMeter.SpecialExtrasList
        .Where(x => x.IsVisible && x.IsManualSelectionAllowed())
        .ToImmutableArray();

    public bool AreExtrasAvailable
    {
        get
        {
            if (AppState.Jobs.TryGetCurrentJob(out var job))
            {
                // Fixed-price and driver-set-fare rides never offer extras. Any other ride offers
                // them if there is a selectable extra, free-form extras are enabled, or the
                // standard extra rate is positive.
                bool RideIsEligible = !job.IsFixedPrice &&
                                      !job.IsDriverSetFare;
                return RideIsEligible && 
                       (IncludeExtrasList.Length > 0 || 
                        AppState.ConfigModules.VehicleSettings.MeterSettings.EnableSoftMeterFreeFormExtras || 
                        AppState.SoftMeter.StandardExtraRate > 0);
            }

            return false;
        }
    }

    public string ExtrasAmountText
    {
        get { return Money.CentsToCurrencyString(_IncludedExtras, AppState.CurrentCulture, true); }
    }

    public bool IsIncludedExtrasDialogVisible
    {
        get => _IsIncludedExtrasDialogVisible;
        set
        {
            _IsIncludedExtrasDialogVisible = value;
            RaisePropertyChanged(() => IsIncludedExtrasDialogVisible);
        }
    }

    /// <summary>
    /// Builds a new command each time the property is read.
    /// </summary>
    public ICommand ToggleIncludedFeesDialogCommand => new MvxCommand(() =>
    {
        IsIncludedFeesDialogVisible = !IsIncludedFeesDialogVisible;
        // When the dialog opens, each special extra's pending selection is reset to its confirmed
        // state, so choices left unconfirmed earlier are dropped.
        if (IsIncludedFeesDialogVisible)
        {
            foreach (var extra in SpecialExtras)
                extra.IsSelected = extra.IsConfirmed;
        }
    });

    protected override void UpdateFareText()
    {
        base.UpdateFareText();

        TotalFareText = Money.CentsToCurrencyString(AppState.SoftMeter.MeterTotals.TotalCents, AppState.CurrentCulture, true);

        // Gather info for Fees dialog. There's some overlap with Standard extras and other fees.
        var itemisedItems = new List<ItemisedItem>();
        try
        {
            if (AppState.Jobs.TryGetCurrentJob(out var job))
            {
                // Fixed-price jobs leave out flag fall, tax, discount and promotion. Only positive
                // amounts are listed. For example, flag fall 350, tax 100 and discount 50 give
                // items 350, 100 and -50.
                if (!job.IsFixedPrice)
                {
                    if (job.FlagFallCents > 0)
                        itemisedItems.Add(new ItemisedItem { Name = "FlagFall", Amount = job.FlagFallCents });
                    if (job.TaxCents > 0)
                        itemisedItems.Add(new ItemisedItem { Name = "Tax", Amount = job.TaxCents });
                    if (job.DiscountCents > 0)
                        itemisedItems.Add(new ItemisedItem { Name = "Discount", Amount = -job.DiscountCents });
                    if (job.PromotionCents > 0)
                        itemisedItems.Add(new ItemisedItem { Name = "Promotion - " + job.PromotionCode, Amount = -job.PromotionCents });
                }

                // Only visible auto extras that can't be picked by hand. These are shown as fees,
                // not as extras.
                var autoExtras = AppState.SoftMeter.SpecialExtrasList.Where(x => x.IsVisible && x.IsAutoExtra && !x.IsManualSelectionAllowed());
                if (autoExtras.Any())
                    itemisedItems.AddRange(autoExtras.Select(a => new ItemisedItem { Name = a.Label, Amount = a.Price }).ToList());

                // Toll cents are cast to int for the item amount.
                if (job.ItemisedTolls.Any())
                    itemisedItems.AddRange(job.ItemisedTolls.Select(t => new ItemisedItem { Name = t.Name, Amount = (int)t.PriceCents }).ToList());
            }
        }
        catch (Exception e)
        {
            // If an exception is thrown, the items added before it stay in the list and are still
            // published below.
            ReportAnalytics(e);
        }

        IncludeFeesList = ImmutableArray.ToImmutableArray(itemisedItems);
        // Discount and promotion are added as negative amounts, so this sum subtracts them
        // from the fees.
        _FeesCents = itemisedItems.Sum(f => f.Amount);

        // For example, confirmed extras of 200 and 150, 100 manual cents and 50 standard cents
        // give 500.
        _IncludedExtras = IncludeExtrasList.Where(x => x.IsConfirmed).Sum(e => e.Price) + AppState.SoftMeter.ManualExtraCents + AppState.SoftMeter.StandardExtras;
    }

    /// <summary>
    /// CallerMemberName fills caller with the calling method's name, such as "UpdateFareText". If
    /// analytics itself fails, the error is logged and not rethrown.
    /// </summary>
    private void ReportAnalytics(Exception e, [System.Runtime.CompilerServices.CallerMemberName] string caller = null)
    {
        try
        {
            AppState.AppAnalytics.Report(
                AppAnalyticsEvent.SoftMeter,
                AppAnalyticsType.Error,
                caller + ": " + e.Message);
        }
        catch (Exception analyticsEx)
        {
            Logger.LogException("IvtSoftMeter", analyticsEx);
        }
    }
}
