/*
 * Fragment inflating FragmentPassengerTip bound to PassengerTipViewModel. It has no presentation
 * attribute, so nothing here fixes where it is hosted.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ViewModels;
using Xamarin.Controls;

namespace TaxiTabletUniversal.Droid.Views
{
    public class PassengerTipView : BaseFragmentView<PassengerTipViewModel>
    {
        public PassengerTipView() : base(Resource.Layout.FragmentPassengerTip)
        {

        }
        /// <summary>
        /// Only calls the base OnCreate, which wires keyboard hiding.
        /// </summary>
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
