/*
 * Page model that sends navigation to the home page as soon as its view appears.
 */
using System.Xml.Serialization;

namespace TaxiTabletUniversal.Core.ViewModels;

public class LoadingViewModel : BasePageViewModel
{
	public LoadingViewModel() : base() { }

	public override void ViewAppeared()
	{
		base.ViewAppeared();
		AppState.PageNav.GoHomeAsync();
	}
}
