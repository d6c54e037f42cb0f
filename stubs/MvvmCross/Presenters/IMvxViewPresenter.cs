// Stand-in for MvvmCross (not served here): only the members this project calls.
using MvvmCross.ViewModels;

namespace MvvmCross.Presenters;

/// <summary>
/// The platform's part of navigation: shows the view for a prepared view model (which then drives
/// the view model's View* lifecycle).
/// </summary>
public interface IMvxViewPresenter
{
    Task<bool> Show(MvxViewModelRequest request);
}
