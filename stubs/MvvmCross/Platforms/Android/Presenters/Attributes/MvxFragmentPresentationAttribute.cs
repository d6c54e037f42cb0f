// Stand-in for MvvmCross (not served here): only the members this project calls.
namespace MvvmCross.Platforms.Android.Presenters.Attributes;

/// <summary>
/// Shows the fragment in the content frame fragmentContentId of the activity whose view model is
/// activityHostViewModelType.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public class MvxFragmentPresentationAttribute : Attribute
{
    public MvxFragmentPresentationAttribute(Type activityHostViewModelType, int fragmentContentId, bool addToBackStack = false)
    {
        ActivityHostViewModelType = activityHostViewModelType;
        FragmentContentId = fragmentContentId;
        AddToBackStack = addToBackStack;
    }

    public Type ActivityHostViewModelType { get; }

    public int FragmentContentId { get; }

    public bool AddToBackStack { get; }
}
