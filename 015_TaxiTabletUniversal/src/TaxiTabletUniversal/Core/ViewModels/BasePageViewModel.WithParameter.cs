/*
 * Makes derived pages implement MvvmCross's Prepare(TParameter) to receive a typed navigation
 * argument on top of BasePageViewModel.
 */
using MvvmCross.ViewModels;

namespace TaxiTabletUniversal.Core.ViewModels;

public abstract class BasePageViewModel<TParameter> : BasePageViewModel, IMvxViewModel<TParameter>
{
#pragma warning disable CS1591 // We want our own XML docs
    public abstract void Prepare(TParameter parameter);
#pragma warning restore CS1591
}
