// Stand-in for MvvmCross (not served here): only the members this project calls.
namespace MvvmCross.Base;

/// <summary>A view that shows one data item, e.g. a list item view.</summary>
public interface IMvxDataConsumer
{
    object? DataContext { get; set; }
}
