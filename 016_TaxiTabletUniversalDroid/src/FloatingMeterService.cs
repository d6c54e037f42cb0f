/*
 * Runs as a foreground location service that hosts two overlay windows above other apps: a soft
 * meter view handed in through SetContentViewAsync, and a draggable "back to app" icon that the
 * service builds itself. Initialize subscribes to job, message, navigation and soft-meter events
 * and sets _ReadyEvent. SetContentViewInternalAsync waits on that event, so a content view can be
 * attached only after initialization, and one call at a time. Visibility changes of the main app
 * swap between a maximized meter and the floating icon. Drag handlers move either window by
 * updating its WindowManagerLayoutParams.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Microsoft.VisualStudio.Threading;
using System.Diagnostics.CodeAnalysis;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Droid.Controls;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Droid;

/// <summary>
/// The service runs in the foreground with the location type and is exported. It inherits instance
/// lookup (TryGetInstance) and the running flag from GeolocationService.
/// </summary>
[Service(ForegroundServiceType = ForegroundService.TypeLocation, Exported = true)]
[IntentFilter(new[]{ Android.Content.Intent.CategoryHome })]
public class FloatingMeterService : GeolocationService
{
	#region Consts

	// Tag passed to Logger for every exception logged by this service.
	const string EventName = nameof(FloatingMeterService);

	// Drag tolerance in raw pixels. An icon release within this distance of where the press began
	// counts as a tap, not a move.
	const int _MinMoveSize_Px = 60;

	// A soft meter press whose X, local to the meter view, is at or below this value starts no
	// drag, so the meter's left edge never moves the window.
	const int _VisibleMeterWindowMinimumBoundry_X_Px = 30;

	const int _TabletSoftMeterWidth_Dp = 450;

	#endregion

	#region Class Variables

	// Starts unset. Initialize sets it, and each SetContentViewInternalAsync consumes it on entry
	// and sets it again when done, so content views are attached one at a time and never before
	// initialization.
	readonly AsyncAutoResetEvent _ReadyEvent;

	// Replays the message sound every five minutes while a priority message is unread and the app
	// is hidden. Setting NewMessagePresent to false stops it.
	readonly PCLTimer _UnreadPriorityMessageWaitingTimer;

	[DisallowNull]
	IWindowManager _WindowManager;

	readonly WindowManagerLayoutParams _SoftMeterLayoutParams;

	readonly WindowManagerLayoutParams _IconLayoutParams;

	// The lowercase fields below back lazily computed pixel sizes. A value of 0 or less means "not
	// yet computed".
	int softMeterHeightMinimizedPx;

	int softMeterHeightCollapsedPx;

	int statusBarHeightPx;

	int backToAppOffsetPx;

	// Meter width in pixels as set in Initialize. It is only assigned on tablets, and the compact
	// meter restores this width when it is maximized.
	int originalMeterWidth;

	// Guards Initialize against running twice and tells OnDestroy whether there are event
	// subscriptions to undo.
	bool _IsInitialize;

	bool _IsAppVisible;

	// Set by a soft meter press near its left edge. While true, Move events for that gesture are
	// ignored.
	bool _IgnoreTouchEvent;

	View _SoftMeterView;

	View _SoftMeterMainLayoutView;

	View _SoftMeterBackToAppView;

	TextView _BackToAppTextView;

	TextView _TripOfferTextView;

	ImageView _EnvelopeImage;

	ImageView _IconButton;

	// These are the LayoutParams of the child layouts inside the content view, found in
	// SetContentViewInternalAsync. Visibility handlers resize through them and do nothing while
	// they are null.
	RelativeLayout.LayoutParams _SoftMeter_LayoutInstance;

	RelativeLayout.LayoutParams _BackToApp_LayoutInstance;

	Button _SoftMeterNewMessageButton;

	// -1 means Initialize has not run yet. SnapMeterBackInternal checks for values of 0 or more
	// before moving the window.
	int SoftMeterDefaultX = -1;

	int SoftMeterDefaultY = -1;

	// Window position and raw touch point captured on a soft meter press. Each Move offsets the
	// window from these values.
	int SoftMeterInitialX;

	int SoftMeterInitialY;

	float SoftMeterInitialTouchX;

	float SoftMeterInitialTouchY;

	// The same press snapshot for the floating icon window.
	int IconInitialX;

	int IconInitialY;

	float IconInitialTouchX;

	float IconInitialTouchY;

	int bottomMarginPx;

	#endregion

	#region Properties

	// Distance in pixels between the meter and the back-to-app area. On phones the field is never
	// filled, so this stays 0.
	int BackToAppOffsetPx
	{
		get
		{
			// Example: at density 2.0, 80 dp gives 160 px, which is cached for later calls.
			if (backToAppOffsetPx <= 0 && !GlobalState.IsPhone)
				return backToAppOffsetPx = ConvertDpToPixels(80f);
			return backToAppOffsetPx;
		}
	}

	// Meter height when collapsed, 58 dp. At density 2.0 this is 116 px.
	int SoftMeterHeightCollapsedPx
	{
		get
		{
			if (softMeterHeightCollapsedPx <= 0)
				return softMeterHeightCollapsedPx = ConvertDpToPixels(58f);
			return softMeterHeightCollapsedPx;
		}
	}

	// Meter height when minimized, 170 dp.
	int SoftMeterHeightMinimizedPx
	{
		get
		{
			if (softMeterHeightMinimizedPx <= 0)
				return softMeterHeightMinimizedPx = ConvertDpToPixels(170f);
			return softMeterHeightMinimizedPx;
		}
	}

	// Fixed 25 dp allowance for the status bar. The real bar height is not queried.
	int StatusBarHeightPx
	{
		get
		{
			if (statusBarHeightPx <= 0)
				return statusBarHeightPx = ConvertDpToPixels(25f);
			return statusBarHeightPx;
		}
	}

	// Gap of 10 dp kept at the bottom when the meter is maximized while the app is visible.
	int BottomMarginPx
	{
		get
		{
			if (bottomMarginPx <= 0)
				return bottomMarginPx = ConvertDpToPixels(10f);
			return bottomMarginPx;
		}
	}

	/// <summary>
	/// Total usable resolution height in pixels.  Does not factor in status bar.
	/// </summary>
	public int UsuableHeightPx
		=> Resources.DisplayMetrics.HeightPixels;

	// True when the trip offer label shows non-blank text. False before the back-to-app view
	// exists.
	public bool HasTripOfferText
		=> !string.IsNullOrWhiteSpace(_TripOfferTextView?.Text);

	// Write-only. Shows or hides the envelope on the floating icon and, on tablets, the meter's
	// new-message button. The change runs on the main thread.
	public bool NewMessagePresent
	{
		set
		{
			// The envelope is created with the back-to-app view. Until then, setting this does
			// nothing at all, and the timer is not stopped either.
			if (_EnvelopeImage is null)
				return;

			AppState.ExecuteOnMainThreadAsync(() =>
			{
				_EnvelopeImage.Visibility = value
							 ? ViewStates.Visible
							 : ViewStates.Gone;

				if (_SoftMeterNewMessageButton is not null)
					_SoftMeterNewMessageButton.Visibility = value
														 ? ViewStates.Visible
														 : ViewStates.Gone;

				_SoftMeterBackToAppView?.Invalidate();

				// Clearing the flag also stops the unread priority reminder sound.
				if (!value)
					_UnreadPriorityMessageWaitingTimer.Stop();
			});
		}
	}

	#endregion

	#region Constructors

	// Both constructors build the two window parameter sets at once, so these fields are never
	// null. Screen-dependent values are filled later, in Initialize and CreateBackToAppView.
	public FloatingMeterService()
	{
		_ReadyEvent = new AsyncAutoResetEvent(false);

		_UnreadPriorityMessageWaitingTimer = new PCLTimer(AppState.Devices.PlayMessageSound, TimeSpan.FromMinutes(5));

		_SoftMeterLayoutParams = CreateSoftMeterLayoutParams();
		_IconLayoutParams = CreateIconLayoutParams();

		AppState.AppAnalytics.Report(AppAnalyticsEvent.FloatingMeterService_Constructed);
	}


	// Used by the Android runtime when it wraps an existing Java peer. It sets up the same state
	// as the default constructor.
	public FloatingMeterService(IntPtr javaReference, JniHandleOwnership transfer)
		: base(javaReference, transfer)
	{
		_ReadyEvent = new AsyncAutoResetEvent(false);

		_UnreadPriorityMessageWaitingTimer = new PCLTimer(AppState.Devices.PlayMessageSound, TimeSpan.FromMinutes(5));

		_SoftMeterLayoutParams = CreateSoftMeterLayoutParams();
		_IconLayoutParams = CreateIconLayoutParams();

		AppState.AppAnalytics.Report(AppAnalyticsEvent.FloatingMeterService_Constructed);
	}

	#endregion

	#region Event Handlers/Overrides

	public override void OnCreate()
	{
		base.OnCreate();
	}

	// Runs its body only once per service lifetime, until OnDestroy resets the flag.
	protected override void Initialize()
	{
		if (!_IsInitialize)
		{
			_IsInitialize = true;
			base.Initialize();

			_WindowManager = GetSystemService(WindowService).JavaCast<IWindowManager>();

			// The default position puts the meter's left edge at the screen width, at the top.
			// Both maximize and snap-back return the meter here.
			SoftMeterDefaultX = Resources.DisplayMetrics.WidthPixels;
			SoftMeterDefaultY = 0;

			_SoftMeterLayoutParams.X = SoftMeterDefaultX;
			_SoftMeterLayoutParams.Y = SoftMeterDefaultY;

			if (GlobalState.IsTablet)
			{
				// Tablets use a fixed 450 dp meter. Example: at density 1.5 this is 675 px.
				_SoftMeterLayoutParams.Width = ConvertDpToPixels(_TabletSoftMeterWidth_Dp);
				originalMeterWidth = _SoftMeterLayoutParams.Width;
			}

			AppState.Jobs.JobOfferChanged += JobState_JobOfferChanged;
			AppState.Jobs.JobOfferAcknowledged += JobState_JobOfferAcknowledged;
			AppState.Messages.NewMessageReceived += MessageState_NewMessageReceived;
			AppState.PageNav.AppVisibilityChanged += NavigationSingleton_AppVisibilityChanged;
			AppState.SoftMeter.SoftMeterVisibilityChanged += SoftMeter_SoftMeterVisibilityChanged;

			// Unblocks any SetContentViewInternalAsync waiting for initialization.
			_ReadyEvent.Set();

			MainActivity.BringToForegroundAsync();

			AppState.AppAnalytics.Report(AppAnalyticsEvent.FloatingMeterService_Initialized_Success);

			// Fire and forget: waits a few seconds and then brings the app forward if it is still
			// not in front.
			EnsureAppInForegroundAsync().ConfigureAwait(false);
		}
	}

	// Undoes the Initialize subscriptions and removes the overlay windows, but only when
	// Initialize actually ran.
	public override void OnDestroy()
	{
		if (_IsInitialize)
		{
			_IsInitialize = false;

			AppState.AppAnalytics.Report(AppAnalyticsEvent.FloatingMeterService_OnDestroy);

			AppState.Jobs.JobOfferChanged -= JobState_JobOfferChanged;
			AppState.Jobs.JobOfferAcknowledged -= JobState_JobOfferAcknowledged;
			AppState.Messages.NewMessageReceived -= MessageState_NewMessageReceived;
			AppState.PageNav.AppVisibilityChanged -= NavigationSingleton_AppVisibilityChanged;
			AppState.SoftMeter.SoftMeterVisibilityChanged -= SoftMeter_SoftMeterVisibilityChanged;

			DisposeViews();
		}

		base.OnDestroy();
	}

	// When the user swipes the app's task away, the service stops itself.
	public override void OnTaskRemoved(Intent? rootIntent)
	{
		AppState.AppAnalytics.Report(AppAnalyticsEvent.FloatingMeterService_OnTaskRemoved);

		base.OnTaskRemoved(rootIntent);

		StopSelf();
	}

	// Removes the overlays, disposes the reminder timer and logs the vehicle off with the
	// app-closed reason before stopping.
	public override bool StopService(Intent? name)
	{
		DisposeViews();
		_UnreadPriorityMessageWaitingTimer.Dispose();

		AppState.Vehicle.AutoLogoffAsync(VehicleState.LogoffReason.AutoLogoff_AppClosed);

		AppState.AppAnalytics.Report(AppAnalyticsEvent.FloatingMeterService_StopService);

		return base.StopService(name);
	}
	#endregion

	#region Private Methods

	// Every new message shows the envelope. Only a priority message arriving while the app is
	// hidden starts the repeating sound.
	void MessageState_NewMessageReceived(object sender, bool isPriorityMessage)
	{
		NewMessagePresent = true;

		if (isPriorityMessage && !_IsAppVisible)
			_UnreadPriorityMessageWaitingTimer.Start(true, false);
	}

	// Shows the localized trip offer label on the floating icon. It is ignored until the
	// back-to-app view has been built.
	void JobState_JobOfferChanged(object sender, JobData jobOffer)
	{
		if (jobOffer is null || _TripOfferTextView is null)
			return;

		AppState.ExecuteOnMainThreadAsync(() => TrySetTripOfferText(AppState.Language.Trip_Offer));
	}

	// Only rejections are shown: red "rejected" text for five seconds. After that the label turns
	// green again and shows the offer text if an offer is still pending, or clears.
	void JobState_JobOfferAcknowledged(object sender, bool wasAccepted)
	{
		if (_TripOfferTextView is not null && !wasAccepted)
		{
			AppState.ExecuteOnMainThreadAsync(async () =>
			{
				_TripOfferTextView?.SetTextColor(Color.Red);
				TrySetTripOfferText(AppState.Language.Trip_Rejected);
				await Task.Delay(1000 * 5);
				_TripOfferTextView?.SetTextColor(Color.Green);
				TrySetTripOfferText(AppState.Jobs.IsOnJobOffer() ? AppState.Language.Trip_Offer : string.Empty);
			});
		}
	}

	// Runs on the main thread because it touches views. The visibility flag is stored first, since
	// MaximizeSoftMeter reads it.
	void NavigationSingleton_AppVisibilityChanged(object sender, bool isAppVisible)
		=> AppState.ExecuteOnMainThreadAsync(() =>
		{
			_IsAppVisible = isAppVisible;

			if (isAppVisible)
				ShowMainApp();
			else
				HideMainApp();
		});

	// Resizes the meter and back-to-app layouts for each visibility state. Back-to-app is always
	// the meter height plus BackToAppOffsetPx. Example at density 2.0 on a tablet: collapsed gives
	// 116 and 276 px.
	void SoftMeter_SoftMeterVisibilityChanged(object sender, SoftMeter.SoftMeterVisibility visibility)
	{
		if (_SoftMeter_LayoutInstance is null || _BackToApp_LayoutInstance is null)
			return;

		switch (visibility)
		{
			case SoftMeter.SoftMeterVisibility.Collapsed:
				_SoftMeter_LayoutInstance.Height = SoftMeterHeightCollapsedPx;
				_BackToApp_LayoutInstance.Height = SoftMeterHeightCollapsedPx + BackToAppOffsetPx;

				break;

			case SoftMeter.SoftMeterVisibility.Minimized:
				_SoftMeter_LayoutInstance.Height = SoftMeterHeightMinimizedPx;

				try
				{
					// The compact meter shrinks its window to a fixed 520 px wide and hides the
					// main meter layout. MaximizeSoftMeter undoes both.
					if (AppState.UseCompactMeter && _WindowManager is not null && _SoftMeterView is not null && _SoftMeterMainLayoutView is not null)
					{
						_SoftMeterLayoutParams.Width = 520;
						_WindowManager.UpdateViewLayout(_SoftMeterView, _SoftMeterLayoutParams);

						_SoftMeterMainLayoutView.Visibility = ViewStates.Gone;
					}
				}
				catch (Exception ex)
				{
					Logger.LogException(EventName, ex);
				}

				_BackToApp_LayoutInstance.Height = SoftMeterHeightMinimizedPx + BackToAppOffsetPx;

				break;

			case SoftMeter.SoftMeterVisibility.Maximized:
				MaximizeSoftMeter();

				break;

			default:
				break;
		}
	}

	// Stretches the meter to nearly full screen height and returns the window to its default
	// position. Without a content view it returns early.
	void MaximizeSoftMeter()
	{
		if (_SoftMeter_LayoutInstance is null || _BackToApp_LayoutInstance is null || _SoftMeterView is null)
			return;

		// A small bottom margin is kept while the app is visible, and the status bar allowance
		// while it is hidden.
		var statusBarWidthPx = _IsAppVisible
									? BottomMarginPx
									: StatusBarHeightPx;

		if (AppState.UseCompactMeter && _SoftMeterMainLayoutView is not null)
		{
			_SoftMeterLayoutParams.Width = originalMeterWidth;
			_SoftMeterMainLayoutView.Visibility = ViewStates.Visible;
		}

		// Example: height 1920 px, offset 160 px and status bar 50 px while hidden give 1920 - 160
		// - 50 = 1710 px.
		_SoftMeter_LayoutInstance.Height = UsuableHeightPx - BackToAppOffsetPx - statusBarWidthPx;
		_BackToApp_LayoutInstance.Height = UsuableHeightPx;

		_SoftMeterLayoutParams.X = SoftMeterDefaultX;
		_SoftMeterLayoutParams.Y = SoftMeterDefaultY;

		AppState.ExecuteOnMainThreadAsync(() => { _WindowManager?.UpdateViewLayout(_SoftMeterView, _SoftMeterLayoutParams); }).ConfigureAwait(false);
	}

	// Handles the floating icon. Down records the start, Move drags the window within the screen,
	// and Up either ends a drag or acts as a tap that brings the app forward. Handled stays false,
	// so the event still passes on to other listeners.
	void IconButton_TouchHandler(object sender, View.TouchEventArgs e)
	{
		e.Handled = false;

		try
		{
			if (_TripOfferTextView is not null && _WindowManager is not null && _SoftMeterBackToAppView is not null)
			{
				var moveSizePx = _MinMoveSize_Px; // within a tolerance
				switch (e.Event?.Action)
				{
					case MotionEventActions.Down:
						IconInitialX = _IconLayoutParams.X;
						IconInitialY = _IconLayoutParams.Y;
						IconInitialTouchX = e.Event.RawX;
						IconInitialTouchY = e.Event.RawY;

						break;

					case MotionEventActions.Up:
						if (HasTripOfferText)
							moveSizePx += TryGetTripOfferTextViewWidth();

						// A release that moved more than the tolerance is a drag and keeps its new
						// position. With offer text showing, the release is always treated as a
						// tap. Example: moving from X=500 to X=540 is 40 px, which is within 60,
						// so it is a tap.
						if ((Math.Abs(IconInitialX - _IconLayoutParams.X) > moveSizePx
							|| Math.Abs(IconInitialY - _IconLayoutParams.Y) > moveSizePx)
							&& !HasTripOfferText)
							break;

						MainActivity.BringToForegroundAsync();

						// After a tap the icon returns to where the press began, so a small wobble
						// does not shift it.
						_IconLayoutParams.X = IconInitialX;
						_IconLayoutParams.Y = IconInitialY;

						// Job offer view is visible; Move the back to app view to right of offer text
						if (HasTripOfferText)
						{
							// Shifts the icon right by the offer label's width before the label is
							// cleared, so the icon stays where it appeared on screen.
							_IconLayoutParams.X += TryGetTripOfferTextViewWidth();

							AppState.ExecuteOnMainThreadAsync(() => { TrySetTripOfferText(string.Empty); });
						}

						_WindowManager.UpdateViewLayout(_SoftMeterBackToAppView, _IconLayoutParams);
						break;

					case MotionEventActions.Move:
						_IconLayoutParams.X = IconInitialX + (int)(e.Event.RawX - IconInitialTouchX);
						if (_IconLayoutParams.X < 0)
							_IconLayoutParams.X = 0;
						// Keeps the whole icon inside the screen width, and keeps it 40 px above
						// the bottom edge.
						if (_IconLayoutParams.X > (Resources.DisplayMetrics.WidthPixels - _SoftMeterBackToAppView.Width))
							_IconLayoutParams.X = Resources.DisplayMetrics.WidthPixels - _SoftMeterBackToAppView.Width;

						_IconLayoutParams.Y = IconInitialY + (int)(e.Event.RawY - IconInitialTouchY);
						if (_IconLayoutParams.Y < 0)
							_IconLayoutParams.Y = 0;
						if (_IconLayoutParams.Y > (Resources.DisplayMetrics.HeightPixels - (_SoftMeterBackToAppView.Height + 40)))
							_IconLayoutParams.Y = Resources.DisplayMetrics.HeightPixels - (_SoftMeterBackToAppView.Height + 40);

						_WindowManager.UpdateViewLayout(_SoftMeterBackToAppView, _IconLayoutParams);
						break;
				}
			}
		}
		catch (Exception ex)
		{
			Logger.LogException(EventName, $"Error on icon button touch handler", ex);
		}
	}

	// Drags the meter window only while the app is in the background. Handled is always false.
	void SoftMeter_TouchHandler(object sender, View.TouchEventArgs e)
	{
		var isHandled = false;
		if (!AppState.PageNav.IsAppInForeground && _WindowManager is not null)
		{
			switch (e.Event?.Action)
			{
				case MotionEventActions.Down:
					// GetX is local to the view, so this tests the press against the meter's own
					// left edge, not the screen.
					if (e.Event.GetX() <= _VisibleMeterWindowMinimumBoundry_X_Px)
					{
						_IgnoreTouchEvent = true;
						break;
					}

					_IgnoreTouchEvent = false;
					SoftMeterInitialX = _SoftMeterLayoutParams.X;
					SoftMeterInitialY = _SoftMeterLayoutParams.Y;
					SoftMeterInitialTouchX = e.Event.RawX;
					SoftMeterInitialTouchY = e.Event.RawY;

					break;

				case MotionEventActions.Move:
					if (!_IgnoreTouchEvent && _SoftMeterView is not null)
					{
						// If the app came to the foreground during the drag, the window snaps back
						// to where the drag began.
						if (AppState.PageNav.IsAppInForeground)
						{
							_SoftMeterLayoutParams.X = SoftMeterInitialX;
							_SoftMeterLayoutParams.Y = SoftMeterInitialY;
						}
						else
						{
							// X is clamped at 0. Y only follows the finger for the compact meter,
							// so the full meter moves only sideways.
							_SoftMeterLayoutParams.X = Math.Max(0, SoftMeterInitialX + (int)(e.Event.RawX - SoftMeterInitialTouchX));
							_SoftMeterLayoutParams.Y = AppState.UseCompactMeter
															? SoftMeterInitialY + (int)(e.Event.RawY - SoftMeterInitialTouchY)
															: SoftMeterInitialY;
														}

						_WindowManager.UpdateViewLayout(_SoftMeterView, _SoftMeterLayoutParams);
					}

					break;
			}
		}

		e.Handled = isHandled;
	}

	// Polls every 50 ms for 3 seconds on Android API 32 and later, or 10 seconds before that. It
	// gives up if the service stops or is torn down in the meantime. After the wait, the app is
	// brought forward only if it is still not in front.
	async Task EnsureAppInForegroundAsync()
	{
		var startTime = DateTime.Now;

		var loopTimeoutMs = OperatingSystem.IsAndroidVersionAtLeast(32)
			? 3000
			: 10000;

		while (DateTime.Now.Subtract(startTime).TotalMilliseconds < loopTimeoutMs)
		{
			await Task.Delay(50);

			if (!_IsInitialize || !_IsServiceRunning)
				return;
		}

		if (AppState.PageNav.IsAppInForeground)
			return;

		MainActivity.BringToForegroundAsync();
	}

	#endregion

	#region Public Methods

	void TrySetBackToAppText(string message)
	{
		if (_BackToAppTextView is null)
			return;

		_BackToAppTextView.Text = message;
	}

	void TrySetTripOfferText(string message)
	{
		if (_TripOfferTextView is null)
			return;

		_TripOfferTextView.Text = message;
	}

	// Width in pixels of the offer label, or 0 before the view exists. It is only meaningful after
	// layout has measured the label.
	int TryGetTripOfferTextViewWidth()
		=> _TripOfferTextView?.Width ?? 0;

	// Static entry point. It does nothing without overlay permission or a running instance of this
	// service.
	public static void SnapMeterBack()
	{
		if (!AppState.Permissions.Overlay.IsGranted
			|| !TryGetInstance(out var instance)
			|| instance is not FloatingMeterService service)
			return;

		service.SnapMeterBackInternal();
	}

	// Polls every 100 ms until a service instance exists and overlay permission is granted, with
	// no timeout. The cast throws if the found instance is a different GeolocationService type.
	public static async Task SetContentViewAsync(View contentView)
	{
		GeolocationService instance;
		while (!TryGetInstance(out instance) || !AppState.Permissions.Overlay.IsGranted)
			await Task.Delay(100);

		await ((FloatingMeterService)instance).SetContentViewInternalAsync(contentView);
	}

	#endregion

	#region Private Methods

	// Returns the meter to its default position, and maximizes it on tablets whose soft meter is
	// enabled and running. The offer text is cleared even when the window is not moved.
	void SnapMeterBackInternal()
	{
		if (SoftMeterDefaultX >= 0 && SoftMeterDefaultY >= 0 && _WindowManager is not null && _SoftMeterView is not null && _SoftMeterLayoutParams is not null)
		{
			AppState.ExecuteOnMainThreadAsync(() =>
			{
				try
				{
					if (GlobalState.IsTablet
						&& AppState.ConfigModules.VehicleSettings.MeterSettings.IsSoftMeterEnabled
						&& AppState.SoftMeter.IsRunning)
						AppState.SoftMeter.Visibility = SoftMeter.SoftMeterVisibility.Maximized;

					_SoftMeterLayoutParams.X = SoftMeterDefaultX;
					_SoftMeterLayoutParams.Y = SoftMeterDefaultY;
					_WindowManager.UpdateViewLayout(_SoftMeterView, _SoftMeterLayoutParams);
				}
				catch (Exception e)
				{
					Logger.LogException(EventName, $"Error on snap meter back (internal)", e);
				}
			});
		}

		TrySetTripOfferText(string.Empty);
	}

	// Replaces any existing overlays with the given content view and a new back-to-app view, then
	// maximizes the meter. The finally block sets the ready event again, even after failure, so
	// later callers are never stuck.
	async Task SetContentViewInternalAsync(View contentView)
	{
		await _ReadyEvent.WaitAsync();

		try
		{
			if (_WindowManager is not null && AppState.Permissions.Overlay.IsGranted)
			{
				AppState.ExecuteOnMainThreadAsync(() =>
				{
					DisposeViews();

					_SoftMeterView = contentView;
					// A view can only be added to a window when it has no parent, so it is
					// detached first and the old parent is hidden.
					if (_SoftMeterView.Parent is not null)
					{
						((View)_SoftMeterView.Parent).Visibility = ViewStates.Gone;
						((ViewGroup)_SoftMeterView.Parent).RemoveView(_SoftMeterView);
					}

					// Grab layout RelativeLayouts
					{
						// The RelativeLayout params found here are the ones the visibility
						// handlers resize. Layouts that lack these ids leave the fields from
						// earlier calls in place.
						if (_SoftMeterView.FindViewById(Resource.Id.SoftMeterLayout) is View mainLayoutView
							&& mainLayoutView.LayoutParameters is RelativeLayout.LayoutParams p)
						{
							_SoftMeter_LayoutInstance = p;
							_SoftMeterMainLayoutView = mainLayoutView;
						}

						if (_SoftMeterView.FindViewById(Resource.Id.FloatingMeterView_BackToMainApp) is View backToAppView
							&& backToAppView.LayoutParameters is RelativeLayout.LayoutParams backToAppLayoutParams)
							_BackToApp_LayoutInstance = backToAppLayoutParams;
					}

					if (GlobalState.IsTablet)
					{
						_SoftMeterNewMessageButton = _SoftMeterView.FindViewById(Resource.Id.NewMessageButton) as Button;
						if (_SoftMeterNewMessageButton is not null)
							_SoftMeterNewMessageButton.Visibility = ViewStates.Gone;
					}

					_WindowManager.AddView(_SoftMeterView, _SoftMeterLayoutParams);
					_SoftMeterView.Touch += SoftMeter_TouchHandler;

					try
					{
						// A failure here is only logged. The meter window stays added even without
						// the icon.
						_SoftMeterBackToAppView = CreateBackToAppView();
						_WindowManager.AddView(_SoftMeterBackToAppView, _IconLayoutParams);
					}
					catch (Exception e)
					{
						Logger.LogException(EventName, e);
					}

					MaximizeSoftMeter();
				});
			}
		}
		catch (Exception ex)
		{
			Logger.LogException(EventName, "Error on set content view (internal)", ex);
		}
		finally
		{
			_ReadyEvent.Set();
		}
	}

	// Builds a horizontal row: the offer label, then a column holding the icon and the "back to
	// app" label, then the envelope. The row starts hidden, and HideMainApp shows it.
	View CreateBackToAppView()
	{
		var textView = new AutoFitTextView(Application.Context, 15)
		{
			Text = AppState.Language.Back_To_App,
			TextAlignment = TextAlignment.Center,
			Gravity = GravityFlags.Center | GravityFlags.CenterVertical
		};

		textView.SetTextSize(Android.Util.ComplexUnitType.Dip, 24);
		textView.SetSingleLine(false);
		textView.SetMaxLines(2);
		textView.SetPadding(5, 0, 5, 0);
		textView.SetTextColor(Color.White);
		textView.LayoutParameters = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);

		_BackToAppTextView = textView;

		var tripOfferTextView = new AutoFitTextView(Application.Context, 15)
		{
			Text = string.Empty,
			TextAlignment = TextAlignment.Center,
			Gravity = GravityFlags.Center | GravityFlags.CenterVertical
		};

		tripOfferTextView.SetTextSize(Android.Util.ComplexUnitType.Dip, 34);
		tripOfferTextView.SetSingleLine(false);
		tripOfferTextView.SetMaxLines(2);
		tripOfferTextView.SetPadding(5, 10, 5, 0);
		tripOfferTextView.SetTextColor(Color.Green);

		_TripOfferTextView = tripOfferTextView;


		var iconButton = new ImageView(Application.Context);
		iconButton.SetImageResource(Resource.Drawable.floating_button);
		iconButton.Touch += IconButton_TouchHandler;

		if (GlobalState.IsPhone)
        {
			iconButton.ScaleX = 0.7f;
			iconButton.ScaleY = 0.7f;
		}

		// Starting spot near the right edge, about one fifth of the way down the screen. It uses
		// the icon's current size in pixels.
		_IconLayoutParams.X = Resources.DisplayMetrics.WidthPixels - iconButton.Width;
		_IconLayoutParams.Y = (Resources.DisplayMetrics.HeightPixels / 5) - iconButton.Height;

		_IconButton = iconButton;

		// 5 dp padding and a 40 dp square for the envelope. Example: at density 2.0 these are 10
		// px and 80 px.
		int padding = (int)(TypedValue.ApplyDimension(ComplexUnitType.Dip, 5, Resources.DisplayMetrics));
		int size = (int)(TypedValue.ApplyDimension(ComplexUnitType.Dip, 40, Resources.DisplayMetrics));

		var envelopeImage = new ImageView(Application.Context);
		envelopeImage.SetImageResource(Resource.Drawable.envelope);
		envelopeImage.SetAdjustViewBounds(true);
		envelopeImage.SetPadding(padding, padding, padding, padding);

		var linear = new LinearLayout(Application.Context)
		{
			Orientation = Orientation.Horizontal
		};
		linear.AddView(envelopeImage);

		// The envelope is only registered for NewMessagePresent when it received layout params
		// from being added to its row.
		var prms = envelopeImage.LayoutParameters;
		if (prms is not null)
		{
			prms.Width = size;
			prms.Height = size;
			envelopeImage.LayoutParameters = prms;

			_EnvelopeImage = envelopeImage;
		}

		var verticalParentWrapper = new LinearLayout(Application.Context)
		{
			Orientation = Orientation.Vertical,
			LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.WrapContent,
															 ViewGroup.LayoutParams.WrapContent)
		};

		verticalParentWrapper.AddView(iconButton);
		verticalParentWrapper.AddView(textView);

		var layoutParams = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent,
														 ViewGroup.LayoutParams.WrapContent)
		{
			Gravity = GravityFlags.CenterHorizontal
		};
		layoutParams.SetMargins(5, 5, 5, 5);

		var parentLinearLayoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

		var wrapper = new LinearLayout(Application.Context);

		wrapper.Orientation = Orientation.Horizontal;
		wrapper.LayoutParameters = layoutParams;
		wrapper.Visibility = ViewStates.Gone;
		wrapper.LayoutParameters = parentLinearLayoutParams;
		// Touches anywhere on the row go to the icon handler, so the whole row can be dragged or
		// tapped.
		wrapper.Touch += IconButton_TouchHandler;
		wrapper.AddView(tripOfferTextView);
		wrapper.AddView(verticalParentWrapper);
		wrapper.AddView(linear);

		return wrapper;
	}

	// Unhooks touch handlers and removes both overlay windows, swallowing any error. Removal and
	// disposal are skipped when the window manager is unset.
	void DisposeViews()
	{
		void removeView(View view)
		{
			try
			{
				if (_WindowManager is not null
					&& view is not null)
				{
					_WindowManager.RemoveView(view);
					view.Dispose();
				}
			}
			catch
			{
			}
		}

		try
		{
			if (_IconButton is not null)
				_IconButton.Touch -= IconButton_TouchHandler;

			if (_SoftMeterBackToAppView is not null)
				_SoftMeterBackToAppView.Touch -= IconButton_TouchHandler;

			if (_SoftMeterView is not null)
				_SoftMeterView.Touch -= SoftMeter_TouchHandler;
		}
		catch
		{
		}

		removeView(_SoftMeterBackToAppView);
		_SoftMeterBackToAppView = null;

		removeView(_SoftMeterView);
		_SoftMeterView = null;
	}

	// The app came to the front: hide the floating icon, clear the envelope and maximize the
	// meter. It returns early before content views exist.
	void ShowMainApp()
	{
		try
		{
			if (_SoftMeterBackToAppView is null || _SoftMeterView is null)
				return;

			_SoftMeterBackToAppView.Visibility = ViewStates.Gone;
			NewMessagePresent = false;

			MaximizeSoftMeter();

			if (GlobalState.IsTablet)
				AppState.SoftMeter.Visibility = SoftMeter.SoftMeterVisibility.Maximized;
		}
		catch (Exception e)
		{
			Logger.LogException(EventName, $"Error on show main app", e);
		}
	}

	void HideMainApp()
	{
		try
		{
			if (_SoftMeterBackToAppView is null || _SoftMeterView is null)
				return;

			// Returns early if the icon is already showing, so a repeated hide changes nothing.
			if (_SoftMeterBackToAppView.Visibility == ViewStates.Visible)
				return;

			// The icon is shown on phones, or when the soft meter itself is not visible. A visible
			// tablet meter instead gets minimized below.
			if (_SoftMeterView is null || !AppState.SoftMeter.IsVisible || GlobalState.IsPhone)
			{
				_SoftMeterBackToAppView.Visibility = ViewStates.Visible;
				NewMessagePresent = false;
			}

			TrySetBackToAppText(AppState.Language.Back_To_App);
			TrySetTripOfferText(AppState.Jobs.IsOnJobOffer() ? AppState.Language.Trip_Offer : string.Empty);

			if (GlobalState.IsTablet
				&& AppState.ConfigModules.VehicleSettings.MeterSettings.IsSoftMeterEnabled
				&& AppState.SoftMeter.IsRunning)
				AppState.SoftMeter.Visibility = SoftMeter.SoftMeterVisibility.Minimized;
		}
		catch (Exception e)
		{
			Logger.LogException(EventName, $"Error on hide main app", e);
		}
	}

	#endregion

	// Divides by display density and truncates. It returns 0 if the conversion throws.
	int ConvertPixelsToDp(float pixelValue)
	{
		try
		{
			var dp = pixelValue / Resources?.DisplayMetrics?.Density ?? 1;
			return (int)dp;
		}
		catch
		{
			return 0;
		}
	}

	// Multiplies by display density and rounds to the nearest pixel. Example: 58 dp at density
	// 2.625 is 152.25, which gives 152 px. It returns 0 if the conversion throws.
	int ConvertDpToPixels(float dp)
	{
		try
		{
			var px = dp * Resources?.DisplayMetrics?.Density ?? 1;
			return (int)Math.Round(px);
		}
		catch
		{
			return 0;
		}
	}

	// Overlay window for the meter. Before API 26 it uses the older phone window type.
	// NotFocusable keeps key input with the app below, and NotTouchModal passes touches outside
	// the window through to whatever is under it.
	WindowManagerLayoutParams CreateSoftMeterLayoutParams()
		=> new()
		{
			Type = OperatingSystem.IsAndroidVersionAtLeast(26)
				? WindowManagerTypes.ApplicationOverlay
				: WindowManagerTypes.Phone,
			Flags = WindowManagerFlags.NotFocusable
							  | WindowManagerFlags.NotTouchModal,
			Gravity = GravityFlags.Top | GravityFlags.Left,
			Format = Android.Graphics.Format.Translucent,
			Width = ViewGroup.LayoutParams.MatchParent,
			Height = ViewGroup.LayoutParams.WrapContent
		};

	// Icon window with the same overlay type and flags. It wraps its content and is positioned by
	// CreateBackToAppView and the icon drag handler.
	WindowManagerLayoutParams CreateIconLayoutParams()
		=> new()
		{
			Type = OperatingSystem.IsAndroidVersionAtLeast(26)
				? WindowManagerTypes.ApplicationOverlay
				: WindowManagerTypes.Phone,
			Flags = WindowManagerFlags.NotFocusable
							  | WindowManagerFlags.NotTouchModal,
			Gravity = GravityFlags.Top | GravityFlags.Left,
			Width = ViewGroup.LayoutParams.WrapContent,
			Height = ViewGroup.LayoutParams.WrapContent
		};
}
