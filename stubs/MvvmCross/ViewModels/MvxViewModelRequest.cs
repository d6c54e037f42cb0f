// Stand-in for MvvmCross (not served here): only the members this project calls.
namespace MvvmCross.ViewModels;

/// <summary>A request to show the view for a view model type.</summary>
public class MvxViewModelRequest
{
    public MvxViewModelRequest(Type viewModelType)
    {
        ViewModelType = viewModelType;
    }

    public Type ViewModelType { get; }
}
