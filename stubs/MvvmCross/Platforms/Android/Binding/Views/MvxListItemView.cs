// Stand-in for MvvmCross (not served here): only the members this project calls.
using Android.Content;
using Android.Views;
using Android.Widget;
using MvvmCross.Base;

namespace MvvmCross.Platforms.Android.Binding.Views;

/// <summary>An item view: its template inflated inside it, its Tag itself, so a click finds its DataContext.</summary>
public class MvxListItemView : FrameLayout, IMvxDataConsumer
{
    public MvxListItemView(Context context, int templateId) : base(context)
    {
        LayoutInflater.From(context)?.Inflate(templateId, this, true);
        Tag = this;
    }

    public object? DataContext { get; set; }
}
