// Stand-in for MvvmCross (not served here): only the members this project calls.
namespace MvvmCross.ViewModels;

public abstract class MvxViewModel : MvxNotifyPropertyChanged, IMvxViewModel
{
    public virtual void Start()
    {
    }

    public virtual void Prepare()
    {
    }

    public virtual Task Initialize()
    {
        return Task.CompletedTask;
    }

    public virtual void ViewCreated()
    {
    }

    public virtual void ViewAppearing()
    {
    }

    public virtual void ViewAppeared()
    {
    }

    public virtual void ViewDisappearing()
    {
    }

    public virtual void ViewDisappeared()
    {
    }

    public virtual void ViewDestroy(bool viewFinishing = true)
    {
    }
}
