using System.Threading;

namespace TaxiTabletUniversal.Shared
{
    /// <summary>
    /// Periodic timer. Each tick calls the action with the ticks remaining (MaxTicks minus the
    /// ticks run so far); when MaxTicks is above 0 and is reached, the timer stops and the
    /// continuation runs. MaxTicks 0 ticks until stopped. Ticks run on the thread pool and never
    /// overlap: the next one is armed after the action returns.
    /// </summary>
    public class PCLTimer : IDisposable
    {
        private readonly object _Lock = new object();
        private readonly Action<int>? _Action;
        private readonly Action? _Continuation;
        private Timer? _Timer;
        private TimeSpan _Period;
        private int _Ticks;
        private int _Generation;
        private bool _RunOnce;
        private bool _IsPaused;
        private bool _IsDisposed;

        public PCLTimer(Action action, double period_ms)
            : this(action, TimeSpan.FromMilliseconds(period_ms))
        {
        }

        public PCLTimer(Action action, TimeSpan period)
            : this(_ => action(), null, period)
        {
        }

        public PCLTimer(Action<int>? action, Action? continuation, int period_ms, int numActionsToRun = 0)
            : this(action, continuation, TimeSpan.FromMilliseconds(period_ms), numActionsToRun)
        {
        }

        public PCLTimer(Action? action, Action? continuation, double period_ms, int numActionsToRun = 0)
            : this(action == null ? null : new Action<int>(_ => action()), continuation, TimeSpan.FromMilliseconds(period_ms), numActionsToRun)
        {
        }

        public PCLTimer(Action<int>? action, Action? continuation, TimeSpan period, int numActionsToRun = 0)
        {
            _Action = action;
            _Continuation = continuation;
            _Period = period;
            MaxTicks = numActionsToRun;
        }

        /// <summary>
        /// Ticks after which the timer stops and runs the continuation; 0 means no limit.
        /// </summary>
        public int MaxTicks { get; set; }

        /// <summary>
        /// A running timer given a different period is re-armed with it: its next tick is one new period from now.
        /// </summary>
        public TimeSpan Period
        {
            get { lock (_Lock) { return _Period; } }
            set { lock (_Lock) { if (_Period != value) { _Period = value; _Timer?.Change(DueTime(), Timeout.InfiniteTimeSpan); } } }
        }

        public double Period_ms
        {
            get => Period.TotalMilliseconds;
            set => Period = TimeSpan.FromMilliseconds(value);
        }

        public double Period_s => Period.TotalSeconds;

        /// <summary>
        /// Ticking now; false when stopped, paused or finished.
        /// </summary>
        public bool IsRunning { get { lock (_Lock) { return _Timer != null; } } }

        /// <summary>
        /// Started and not stopped since: running or paused.
        /// </summary>
        public bool IsStarted { get { lock (_Lock) { return _Timer != null || _IsPaused; } } }

        /// <summary>
        /// Does nothing while running. After Pause it resumes with the ticks already run;
        /// otherwise it counts from zero. startImmediately runs the first tick now instead of
        /// after one period; runOnce stops after one tick.
        /// </summary>
        public void Start(bool startImmediately = false, bool runOnce = false)
        {
            lock (_Lock)
            {
                if (_IsDisposed || _Timer != null)
                {
                    return;
                }

                if (!_IsPaused)
                {
                    _Ticks = 0;
                }

                _IsPaused = false;
                _RunOnce = runOnce;
                _Timer = new Timer(OnTick, ++_Generation, startImmediately ? TimeSpan.Zero : DueTime(), Timeout.InfiniteTimeSpan);
            }
        }

        /// <summary>
        /// Stops and forgets the ticks run, so the next Start counts from zero.
        /// </summary>
        public void Stop()
        {
            lock (_Lock)
            {
                StopTimer();
                _IsPaused = false;
                _Ticks = 0;
            }
        }

        /// <summary>
        /// Stops but keeps the ticks run, so the next Start carries on the count.
        /// </summary>
        public void Pause()
        {
            lock (_Lock)
            {
                if (_Timer != null)
                {
                    StopTimer();
                    _IsPaused = true;
                }
            }
        }

        /// <summary>
        /// Starts again from zero ticks, a full period from now unless runInitial runs the first
        /// tick now. resumeElapsedTicks keeps the ticks already run; start false only resets.
        /// </summary>
        public void Restart(bool runInitial = false, bool resumeElapsedTicks = false, bool start = true)
        {
            lock (_Lock)
            {
                var ticks = _Ticks;
                Stop();
                if (resumeElapsedTicks)
                {
                    _Ticks = ticks;
                    _IsPaused = true;
                }
                if (start)
                {
                    Start(runInitial, _RunOnce);
                }
            }
        }

        public void Dispose()
        {
            lock (_Lock)
            {
                Stop();
                _IsDisposed = true;
            }
        }

        private void OnTick(object? state)
        {
            int ticksRemaining;
            bool isLastTick;
            bool isMaxTicksReached;
            lock (_Lock)
            {
                // A tick armed before Stop or Restart is dropped.
                if ((int)state! != _Generation)
                {
                    return;
                }

                _Ticks++;
                ticksRemaining = MaxTicks - _Ticks;
                isMaxTicksReached = MaxTicks > 0 && ticksRemaining <= 0;
                isLastTick = isMaxTicksReached || _RunOnce;
                if (isLastTick)
                {
                    StopTimer();
                }
            }

            _Action?.Invoke(ticksRemaining);

            if (isMaxTicksReached)
            {
                _Continuation?.Invoke();
            }
            else if (!isLastTick)
            {
                lock (_Lock)
                {
                    if ((int)state == _Generation)
                    {
                        _Timer?.Change(DueTime(), Timeout.InfiniteTimeSpan);
                    }
                }
            }
        }

        private TimeSpan DueTime()
        {
            // A period worked out from a time already past (negative) ticks at once.
            return _Period > TimeSpan.Zero ? _Period : TimeSpan.Zero;
        }

        private void StopTimer()
        {
            _Timer?.Dispose();
            _Timer = null;
            _Generation++;
        }
    }
}
