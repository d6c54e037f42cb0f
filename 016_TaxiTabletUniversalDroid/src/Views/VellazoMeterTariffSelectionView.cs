/*
 * Fragment inflating FragmentVellazoMeterTariffSelection with bindings to
 * VellazoMeterTariffSelectionViewModel, placed in MainViewModel's fragment_main_content_frame
 * without a back-stack entry. It overrides no lifecycle methods, so BaseFragmentView supplies
 * inflation and keyboard hiding.
 */
using Android.Content;
using Android.Graphics;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ViewModels;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using TaxiTabletUniversal.Shared;
using static Android.Views.View;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragment_main_content_frame, false)]
    public class VellazoMeterTariffSelectionView : BaseFragmentView<VellazoMeterTariffSelectionViewModel>
    {
        public VellazoMeterTariffSelectionView() : base(Resource.Layout.FragmentVellazoMeterTariffSelection)
        {

        }
    }
}
