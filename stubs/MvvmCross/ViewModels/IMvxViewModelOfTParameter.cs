// Stand-in for MvvmCross (not served here): only the members this project calls.
namespace MvvmCross.ViewModels;

/// <summary>A view model that receives a navigation parameter, after Prepare() and before Initialize.</summary>
public interface IMvxViewModel<TParameter> : IMvxViewModel
{
    void Prepare(TParameter parameter);
}
