/*
 * Fragment that hosts a signature pad and links it to SignatureViewModel. OnResume styles the pad
 * and subscribes to the view model's save and clear requests and to the pad's signature-presence
 * changes. OnPause removes all three, so the handlers exist only while the fragment is resumed. A
 * save request renders the pad to a JPEG in memory and hands the bytes, the requested file name
 * and a UTC timestamp back to the view model.
 */
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;
using System.IO;
using System.Linq;
using TaxiTabletUniversal.Core.ViewModels;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Xamarin.Controls;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragment_main_content_frame, false)]
    public class SignatureView : BaseFragmentView<SignatureViewModel>
    {
        public SignatureView() : base(Resource.Layout.FragmentSignature)
        {

        }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void OnResume()
        {
            base.OnResume();

            // Every handler looks the pad up again by ID. If the found view is not a
            // SignaturePadView, nothing is styled or subscribed.
            var signaturePad = this.View.FindViewById(Resource.Id.fragment_signature_view) as SignaturePadView;

            if (signaturePad != null)
            {
                signaturePad.Caption.SetTypeface(Typeface.SansSerif, TypefaceStyle.BoldItalic);
                signaturePad.Caption.SetTextSize(ComplexUnitType.Sp, 18
                    );
                signaturePad.SignaturePrompt.SetTypeface(Typeface.SansSerif, TypefaceStyle.Normal);
                signaturePad.SignaturePrompt.SetTextSize(ComplexUnitType.Sp, 32);

                // Pale yellow background (255, 255, 200) with black strokes of width 3.
                signaturePad.BackgroundColor = Color.Rgb(255, 255, 200);
                signaturePad.StrokeColor = Color.Black;
                signaturePad.StrokeWidth = 3;
                signaturePad.BackgroundImageView.SetImageResource(Resource.Drawable.SignatureBackground);
                // An alpha of 16 on the 0 to 255 scale leaves the background image at about 6
                // percent opacity.
                signaturePad.BackgroundImageView.SetAlpha(16);
                signaturePad.BackgroundImageView.SetAdjustViewBounds(true);
                TextView caption = signaturePad.Caption;
                // Keeps the caption's side padding but sets 1 at the top and 25 at the bottom.
                caption.SetPadding(caption.PaddingLeft, 1, caption.PaddingRight, 25);

                // Subscribed on each resume; OnPause removes these, so a resume after a pause does
                // not add duplicate handlers.
                if (this.ViewModel != null)
                {
                    this.ViewModel.SaveSignature += SignatureView_SaveSignature;
                    this.ViewModel.ClearSignature += SignatureView_ClearSignature;
                }

                signaturePad.ContainsSignatureChanged += Signature_ContainsSignatureChanged;
            }
        }

        /// <summary>
        /// Mirrors the pad's signature state into the view model whenever it changes.
        /// </summary>
        private void Signature_ContainsSignatureChanged(object sender, bool hasSignature)
        {
            if (this.ViewModel != null)
            {
                this.ViewModel.HasSignature = hasSignature;
            }
        }

        /// <summary>
        /// Undoes the subscriptions made in OnResume.
        /// </summary>
        public override void OnPause()
        {
            var signaturePad = this.View.FindViewById(Resource.Id.fragment_signature_view) as SignaturePadView;
            if (signaturePad != null)
            {
                signaturePad.ContainsSignatureChanged -= Signature_ContainsSignatureChanged;
            }

            base.OnPause();
            if (this.ViewModel != null)
            {
                this.ViewModel.SaveSignature -= SignatureView_SaveSignature;
                this.ViewModel.ClearSignature -= SignatureView_ClearSignature;
            }
        }

        private void SignatureView_ClearSignature(object sender, EventArgs e)
        {
            var signaturePad = this.View.FindViewById(Resource.Id.fragment_signature_view) as SignaturePadView;
            if (signaturePad != null)
            {
                signaturePad.Clear();
            }
        }

        /// <summary>
        /// Does nothing for a blank file name, or when the pad cannot be found or rendered.
        /// </summary>
        private void SignatureView_SaveSignature(object sender, string fileName)
        {
            if (!string.IsNullOrWhiteSpace(fileName))
            {
                var signaturePad = this.View.FindViewById(Resource.Id.fragment_signature_view) as SignaturePadView;
                if (signaturePad != null)
                {
                    var bitmap = signaturePad.GetImage(Color.Black, Color.White, true, true);
                    if (bitmap != null)
                    {
                        var imgSize = bitmap.GetSize();
                        // A zero-area image is skipped: a 0 by 400 bitmap gives a product of 0,
                        // and nothing is saved.
                        if (imgSize.Height * imgSize.Width > 0)
                        {
                            using (var stream = new MemoryStream())
                            {
                                // Compresses at JPEG quality 80 of 100 into memory, not a file;
                                // the file name only travels on to the view model.
                                bitmap.Compress(Bitmap.CompressFormat.Jpeg, 80, stream);
                                var now = DateTime.UtcNow;
                                var signatureData = stream.ToArray();                                
                                if (this.ViewModel != null)
                                {
                                    // The returned task is not awaited, so this handler returns
                                    // before the view model finishes.
                                    this.ViewModel.ContinueAfterSaveAsync(signatureData, fileName, now);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
