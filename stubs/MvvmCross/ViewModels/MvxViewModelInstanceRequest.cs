// Stand-in for MvvmCross (not served here): only the members this project calls.
namespace MvvmCross.ViewModels;

/// <summary>A request to show a view model already built and prepared by the navigation.</summary>
public class MvxViewModelInstanceRequest : MvxViewModelRequest
{
    public MvxViewModelInstanceRequest(IMvxViewModel viewModelInstance) : base(viewModelInstance.GetType())
    {
        ViewModelInstance = viewModelInstance;
    }

    public IMvxViewModel ViewModelInstance { get; }
}
