// Stand-in for MvvmCross (not served here): only the members this project calls.
using System.Collections;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace MvvmCross.Platforms.Android.Binding.Views;

/// <summary>Gives one MvxListItemView per item of ItemsSource, its DataContext the item.</summary>
public class MvxAdapter : BaseAdapter
{
    public MvxAdapter(Context context)
    {
        Context = context;
    }

    protected Context Context { get; }

    public IEnumerable? ItemsSource { get; set; }

    public int ItemTemplateId { get; set; }

    public override int Count => ItemsSource?.Cast<object>().Count() ?? 0;

    public override Java.Lang.Object? GetItem(int position) => null;

    public override long GetItemId(int position) => position;

    public override View GetView(int position, View? convertView, ViewGroup? parent)
    {
        return GetView(position, convertView, parent, ItemTemplateId);
    }

    protected virtual View GetView(int position, View? convertView, ViewGroup? parent, int templateId)
    {
        var itemView = convertView as MvxListItemView ?? new MvxListItemView(Context, templateId);
        itemView.DataContext = ItemsSource?.Cast<object>().ElementAtOrDefault(position);
        return itemView;
    }
}
