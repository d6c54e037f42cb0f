// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Content;
using Android.Util;

namespace Android.Widget
{
	/// <summary>A seek bar: its progress, kept between Min and Max; a change of progress is reported to ProgressChanged.</summary>
	public partial class SeekBar : Android.Views.View
	{
		int progress;

		public SeekBar (Context? context, IAttributeSet? attrs) : base (context, attrs)
		{
		}

		public virtual int Min { get; set; }

		public virtual int Max { get; set; } = 100;

		public virtual int Progress {
			get => progress;
			set {
				value = Math.Min (Math.Max (value, Min), Max);
				if (value != progress) {
					progress = value;
					ProgressChanged?.Invoke (this, new ProgressChangedEventArgs (value));
				}
			}
		}

		public event EventHandler<ProgressChangedEventArgs>? ProgressChanged;

		public class ProgressChangedEventArgs : EventArgs
		{
			public ProgressChangedEventArgs (int progress)
			{
				Progress = progress;
			}

			public int Progress { get; }
		}
	}
}
