// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Content;

namespace Android.App
{
	/// <summary>
	/// A dialog with a title, a message and up to two buttons. Shown dialogs are kept, in order, for
	/// the host to show and to click.
	/// </summary>
	public partial class AlertDialog : Java.Lang.Object, IDialogInterface
	{
		public const int ButtonPositive = -1;
		public const int ButtonNegative = -2;

		public static List<AlertDialog> Shown { get; } = new ();

		public string? Title { get; private set; }

		public string? Message { get; private set; }

		readonly Dictionary<int, (string Text, IDialogInterfaceOnClickListener? Listener)> buttons = new ();

		public IReadOnlyDictionary<int, (string Text, IDialogInterfaceOnClickListener? Listener)> Buttons => buttons;

		public bool IsShowing { get; private set; }

		public void Click (int which)
		{
			if (buttons.TryGetValue (which, out var button))
				button.Listener?.OnClick (this, which);
			Dismiss ();
		}

		public virtual void Cancel () => Dismiss ();

		public virtual void Dismiss () => IsShowing = false;

		public partial class Builder : Java.Lang.Object
		{
			readonly AlertDialog dialog = new ();

			public Builder (Context? context)
			{
			}

			public virtual Builder SetTitle (string? title)
			{
				dialog.Title = title;
				return this;
			}

			public virtual Builder SetMessage (string? message)
			{
				dialog.Message = message;
				return this;
			}

			public virtual Builder SetPositiveButton (string? text, IDialogInterfaceOnClickListener? listener)
			{
				dialog.buttons [ButtonPositive] = (text ?? "", listener);
				return this;
			}

			public virtual Builder SetNegativeButton (string? text, IDialogInterfaceOnClickListener? listener)
			{
				dialog.buttons [ButtonNegative] = (text ?? "", listener);
				return this;
			}

			public virtual AlertDialog Create () => dialog;

			public virtual AlertDialog Show ()
			{
				dialog.IsShowing = true;
				lock (Shown)
					Shown.Add (dialog);
				return dialog;
			}
		}
	}
}
