using MvvmCross.Commands;
using TaxiTabletUniversal.Droid;
using TaxiTabletUniversal.Droid.Controls;
using Xunit;

namespace TaxiTabletUniversal.Tests.Droid;

public class ClickableListTests
{
    [Fact]
    public void TappingAnItemRunsTheItemClickCommandWithThatItem()
    {
        var list = new MvxClickableLinearLayout(Android.App.Application.Context, null!);
        object? clicked = null;
        list.ItemClick = new MvxCommand<object>(item => clicked = item);
        var adapter = (MvxClickableLinearLayoutAdapter)list.Adapter;
        adapter.ItemsSource = new[] { "first job", "second job" };
        adapter.ItemTemplateId = Resource.Layout.FragmentHome;

        adapter.GetView(1, null, list).PerformClick();

        Assert.Equal("second job", clicked);
    }
}
