/*
 * Shows LogoViewModel with the LogoView layout in the Content frame. The XML that declares the
 * fragment decides whether the version number is visible. OnInflate reads that flag from the
 * LogoFragment styleable attributes. OnCreate, which the fragment lifecycle runs after OnInflate,
 * copies the flag into the view model.
 */
using Android.App;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using AndroidX.Fragment.App;
using MvvmCross.Platforms.Android.Presenters.Attributes;

using TaxiTabletUniversal.Core;

using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.Content,
        addToBackStack: false)]
    public class LogoView : BaseFragmentView<LogoViewModel>
    {
        /// <summary>
        /// Stays false unless OnInflate reads true, so a fragment created in code rather than from
        /// XML hides the version number.
        /// </summary>
        bool _ShowVersionNumber;

        public LogoView() : base(Resource.Layout.LogoView)
        {
        }

        public override void OnInflate(Activity activity, IAttributeSet attrs, Bundle savedInstanceState)
        {
            base.OnInflate(activity, attrs, savedInstanceState);

            using (TypedArray typedArray = activity.ObtainStyledAttributes(attrs, Resource.Styleable.LogoFragment))
            {
                // An absent ShowVersionNumber attribute yields the false default.
                _ShowVersionNumber = typedArray.GetBoolean(Resource.Styleable.LogoFragment_ShowVersionNumber, false);
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // When no view model is bound yet, the flag is not applied, and the view model keeps
            // its own value.
            if (ViewModel != null)
                ViewModel.IsVersionNumberVisible = _ShowVersionNumber;
        }

        public override void OnResume()
        {
            base.OnResume();
        }
    }
}
