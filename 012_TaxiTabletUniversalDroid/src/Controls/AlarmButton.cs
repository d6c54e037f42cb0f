/*
 * Button that reports press and release of the vehicle alarm to AppState.Vehicle from raw touch
 * events. The handler is attached only while the view is in a window. A detached button therefore
 * stops reporting, and reattaching does not add a second subscription.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;

namespace TaxiTabletUniversal.Droid.Controls
{
    /// <summary>
    /// Registers the class under this Java name so layouts and the Android runtime can refer to it.
    /// </summary>
    [Android.Runtime.Register("TaxiTabletUniversal.Droid.Controls.AlarmButton")]
    public class AlarmButton : Button
    {
        public AlarmButton(Context context) : base(context)
        {

        }

        public AlarmButton(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {

        }

        /// <summary>
        /// Called by the Xamarin runtime when it wraps an existing Java instance of this view.
        /// </summary>
        public AlarmButton(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public AlarmButton(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {

        }

        public AlarmButton(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes)
            : base(context, attrs, defStyleAttr, defStyleRes)
        {

        }
        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            Touch += AlarmButton_Touch;
        }

        protected override void OnDetachedFromWindow()
        {
            // Unsubscribing before the base detach pairs with the subscription in
            // OnAttachedToWindow, so each attach adds exactly one handler.
            Touch -= AlarmButton_Touch;
            base.OnDetachedFromWindow();
        }

        /// <summary>
        /// The alarm is raised while the finger is down and cleared when it lifts or the gesture is cancelled; any other
        /// action, such as Move, changes nothing.
        /// </summary>
        private void AlarmButton_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                Core.AppState.Vehicle.AlarmButtonPress();
            }
            else if (e.Event.Action == MotionEventActions.Up || e.Event.Action == MotionEventActions.Cancel)
            {
                Core.AppState.Vehicle.AlarmButtonRelease();
            }
        }
    }
}
