/*
 * Tells whether the device has a phone radio and opens the dialer with a number already filled in.
 */
using System;
using Android.App;
using Android.Content;
using Android.Net;
using Android.Telephony;

namespace TaxiTabletUniversal.Plugins.Droid
{
    public class MvxDroidTelephony : ITelephony
    {
        private Context _Context = Application.Context;

        public bool IsTelephonySupported { get; private set; }

        public MvxDroidTelephony()
        {
            var telephonyManager = _Context.GetSystemService(Context.TelephonyService) as TelephonyManager;
            // A missing telephony manager or PhoneType.None means not supported.
            IsTelephonySupported = telephonyManager != null && telephonyManager.PhoneType != PhoneType.None;
        }

        public void DialPhoneNumber(string phoneNumber)
        {
            try
            {
                var uri = Android.Net.Uri.Parse("tel:" + phoneNumber);
                var intent = new Intent();
                intent.SetAction(Intent.ActionDial);
                // NewTask is needed because the application context has no activity task of its
                // own.
                intent.SetFlags(ActivityFlags.NewTask);
                intent.SetData(uri);
                // The dial screen opens without placing the call; errors are swallowed.
                _Context.StartActivity(intent);
            }
            catch (Exception ex)
            { }
        }
    }
}
