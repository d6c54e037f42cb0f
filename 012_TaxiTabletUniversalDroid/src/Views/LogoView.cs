/*
 * Shows the logo layout and sets whether the version number is visible from a boolean XML
 * attribute on the fragment tag. OnInflate reads the attribute into a field and OnCreate copies it
 * to the view model. Android calls OnInflate before OnCreate for a fragment declared in layout
 * XML.
 */
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(
    typeof(MainViewModel),
    Resource.Id.content_popup_frame,
    addToBackStack: false
    )]
    public class LogoView : BaseFragmentView<LogoViewModel>
    {
        /// <summary>
        /// Stays false when the fragment is created in code, since OnInflate then never runs.
        /// </summary>
        private bool _ShowVersionNumber;
        public LogoView() : base(Resource.Layout.logo_fragment_view)
        {
        }

        public override void OnInflate(Android.App.Activity activity, IAttributeSet attrs, Bundle savedInstanceState)
        {
            base.OnInflate(activity, attrs, savedInstanceState);
            using (var typedArray = activity.ObtainStyledAttributes(attrs, Resource.Styleable.LogoFragment))
            {
                _ShowVersionNumber = typedArray.GetBoolean(Resource.Styleable.LogoFragment_visible, false);
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // If there is no view model yet, the flag is not applied.
            if (ViewModel != null)
            {
                this.ViewModel.IsVersionNumberVisible = _ShowVersionNumber;
            }
        }
        public override void OnResume()
        {
            base.OnResume();
        }
    }
}
