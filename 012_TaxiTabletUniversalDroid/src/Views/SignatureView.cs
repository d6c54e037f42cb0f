/*
 * Hosts a signature pad for SignatureViewModel and links the two through events only while the
 * fragment is resumed. OnResume styles the pad and subscribes to the view model's SaveSignature
 * and ClearSignature events and the pad's ContainsSignatureChanged event, and OnPause removes
 * those handlers so they do not pile up across resume cycles. The pad reports whether it holds
 * strokes, the view model asks for a clear, and a save request renders the pad to a JPEG file,
 * reads it back as bytes and hands both to ContinueAfterSave, whose result decides whether the
 * file is deleted.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;

using MvvmCross.Platforms.Android.Presenters.Attributes;

using System;
using System.IO;

using TaxiTabletUniversal.Core.ViewModels;

using Xamarin.Controls;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentationAttribute(typeof(MainViewModel), Resource.Id.MainContentFrame, addToBackStack: false)]
    public class SignatureView : BaseFragmentView<SignatureViewModel>
    {
        public SignatureView() : base(Resource.Layout.SignatureView)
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

            // Styling and every subscription below run only when the layout holds the pad; without
            // it, save and clear requests from the view model reach no handler.
            if (View.FindViewById(Resource.Id.SignaturePadView) is SignaturePadView signature)
            {
                signature.Caption.SetTypeface(Typeface.SansSerif, TypefaceStyle.BoldItalic);
                signature.Caption.SetTextSize(Android.Util.ComplexUnitType.Sp, 18.0f);
                signature.SignaturePrompt.SetTypeface(Typeface.SansSerif, TypefaceStyle.Normal);
                signature.SignaturePrompt.SetTextSize(Android.Util.ComplexUnitType.Sp, 32.0f);
                signature.BackgroundColor = Color.Rgb(255, 255, 200);
                signature.StrokeColor = Color.Black;
                signature.StrokeWidth = 3.0f;
                signature.BackgroundImageView.SetImageResource(Resource.Drawable.taxi_tablet);
                // ImageView alpha here runs 0 to 255, so 16 leaves the logo at about 6% opacity
                // (16/255) as a faint backdrop.
                signature.BackgroundImageView.SetAlpha(16);
                signature.BackgroundImageView.SetAdjustViewBounds(true);
                var captionBox = signature.Caption;
                // Keeps the caption's left and right padding and sets top to 1 and bottom to 25
                // pixels.
                captionBox.SetPadding(captionBox.PaddingLeft, 1, captionBox.PaddingRight, 25);

                // Attached on every resume, so OnPause must detach them; otherwise a second resume
                // adds a second copy and one save request writes and submits the image twice.
                ViewModel.SaveSignature += SignatureView_SaveSignature;
                ViewModel.ClearSignature += SignatureView_ClearSignature;
                signature.ContainsSignatureChanged += Signature_ContainsSignatureChanged;
            }
        }

        /// <summary>
        /// Copies the pad's has-strokes state into the view model whenever the pad reports a
        /// change.
        /// </summary>
        private void Signature_ContainsSignatureChanged(object sender, bool hasSignature)
        {
            ViewModel.HasSignature = hasSignature;
        }

        public override void OnPause()
        {
            // The pad handler is detached only if the pad is found, while the view model handlers
            // are always detached; removing a handler that was never added does nothing.
            if (View.FindViewById(Resource.Id.SignaturePadView) is SignaturePadView signature)
            {
                signature.ContainsSignatureChanged -= Signature_ContainsSignatureChanged;
            }
            base.OnPause();
            ViewModel.SaveSignature -= SignatureView_SaveSignature;
            ViewModel.ClearSignature -= SignatureView_ClearSignature;
        }

        private void SignatureView_ClearSignature(object sender, EventArgs e)
        {
            if (View.FindViewById(Resource.Id.SignaturePadView) is SignaturePadView signature)
            {
                signature.Clear();
            }
        }

        /// <summary>
        /// async void because it is an event handler, so whoever raises SaveSignature does not wait
        /// for the write and submission to finish.
        /// </summary>
        private async void SignatureView_SaveSignature(object sender, string fileName)
        {
            // A null, empty or blank file name means nothing is written.
            if (!string.IsNullOrWhiteSpace(fileName))
            {
                if (View.FindViewById(Resource.Id.SignaturePadView) is SignaturePadView signature)
                {
                    // Renders strokes black on white with the watermark and signature bar added.
                    var img = signature.GetImage(Color.Black, Color.White, addWatermark: true, addSignatureBar: true);
                    // An image with a zero side, e.g. 0 x 200, has area 0 and is skipped.
                    if (img != null && img.GetSize().Height * img.GetSize().Width > 0)
                    {
                        // Write to Phone
                        string path = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
                        // If fileName is itself a rooted path, Path.Combine returns it unchanged
                        // and the storage directory is ignored.
                        var filePath = System.IO.Path.Combine(path, fileName);
                        // FileMode.Create overwrites any file already at this path.
                        var stream = new FileStream(filePath, FileMode.Create);
                        img.Compress(Bitmap.CompressFormat.Jpeg, 80, stream);
                        stream.Close();
                        
                        // Read Saved Image
                        var dt = System.IO.File.GetCreationTimeUtc(filePath);
                        // Starts empty and is replaced by the file's contents below.
                        byte[] imageData = { };

                        using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None))
                        {
                            using (MemoryStream ms = new MemoryStream())
                            {
                                byte[] buffer = new byte[1024];
                                int count = 0;
                                // Copies in 1024-byte chunks until Read returns 0 at end of file.
                                while ((count = fs.Read(buffer, 0, buffer.Length)) > 0)
                                {
                                    ms.Write(buffer, 0, count);
                                }

                                imageData = ms.ToArray();
                            }
                        }
             

                        // The file is deleted only when ContinueAfterSave returns true; on false
                        // it stays on storage at filePath.
                        if (await ViewModel.ContinueAfterSave(imageData, filePath, System.IO.Path.GetFileName(filePath), dt))
                        {
                            System.IO.File.Delete(filePath);
                        }
                    }
                }
            }
        }
    }
}
