namespace ValteRel.Android.voip
{
    /// <summary>
    /// One call line of the CallManager: the engine's session ID while a call uses it, or
    /// INVALID_SESSION_ID while the line is idle.
    /// </summary>
    public class Session
    {
        public const long INVALID_SESSION_ID = -1;

        public long sessionID { get; set; } = INVALID_SESSION_ID;
        public CALL_STATE_FLAG state { get; set; }
        public bool hasVideo { get; set; }
        public string caller { get; set; }
        public string displayName { get; set; }

        public void Reset()
        {
            sessionID = INVALID_SESSION_ID;
            state = default;
            hasVideo = false;
            caller = null;
            displayName = null;
        }
    }
}
