// Stand-in for MvvmCross (not served here): only the members this project calls.
namespace MvvmCross.ViewModels;

/// <summary>
/// The view model lifecycle: navigation calls Start, Prepare, then Initialize; the view calls the
/// View* methods as it is created, shown, hidden and destroyed.
/// </summary>
public interface IMvxViewModel
{
    void Start();
    void Prepare();
    Task Initialize();
    void ViewCreated();
    void ViewAppearing();
    void ViewAppeared();
    void ViewDisappearing();
    void ViewDisappeared();
    void ViewDestroy(bool viewFinishing = true);
}
