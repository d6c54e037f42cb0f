// Stand-in for MvvmCross (not served here): only the members this project calls.
namespace MvvmCross.ViewModels;

public interface IMvxViewModelLoader
{
    /// <summary>The request's instance, or a view model built for its type with Start, Prepare and Initialize run.</summary>
    IMvxViewModel LoadViewModel(MvxViewModelRequest request);

    /// <summary>As LoadViewModel, passing the parameter to Prepare(parameter) after Prepare().</summary>
    IMvxViewModel LoadViewModel<TParameter>(MvxViewModelRequest request, TParameter param);
}
