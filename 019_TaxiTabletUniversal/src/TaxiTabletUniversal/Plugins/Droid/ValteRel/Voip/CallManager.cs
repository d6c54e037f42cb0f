/*
 * Holds a fixed pool of MAX_LINES Session objects, created once in the constructor, and looks them
 * up by session ID, by index or by idle state. The pool never grows or shrinks, and Reset calls
 * Reset on each session. hangupAllCalls passes the ID of every session whose ID is above
 * Session.INVALID_SESSION_ID to the library's hangUp.
 */
using System.Collections.Immutable;
using System.Linq;

namespace TaxiTabletUniversal.Plugins.Droid.ValteRel.Voip
{
    public class CallManager : Java.Lang.Object
    {
        private readonly ImmutableArray<Session> sessions;
        public const int MAX_LINES = 10;
        public bool regist { get; set; }

        public CallManager()
        {
            // Ten sessions, at indexes 0 to 9, each made with the default constructor.
            sessions = Enumerable.Range(0, MAX_LINES).Select(_ => new Session()).ToImmutableArray();
        }

        public void hangupAllCalls(ref global::ValteRel.Droid.ValteRelLib sipLib)
        {
            foreach (Session session in sessions)
            {
                if (session.sessionID > Session.INVALID_SESSION_ID)
                {
                    sipLib.hangUp(session.sessionID);
                }
            }
        }

        public bool hasActiveSession()
        {
            return sessions.Any(x => x.sessionID > Session.INVALID_SESSION_ID);
        }

        public Session findSessionBySessionId(long sessionId)
        {
            return sessions.FirstOrDefault(x => x.sessionID == sessionId);
        }

        public Session findIdleSession()
        {
            // Idle means an ID of exactly -1; returns null when every line is in use.
            return sessions.FirstOrDefault(x => x.sessionID == -1L);
        }

        public Session findSessionByIndex(int index)
        {
            // Out-of-range indexes, such as 10 or -1, give null instead of throwing.
            if (index < 0 || index >= sessions.Length)
            {
                return null;
            }
            return sessions[index];
        }

        public void Reset()
        {
            foreach (Session session in sessions)
            {
                session.Reset();
            }
        }

        public Session findProcessingCall()
        {
            // Unlike hasActiveSession, this matches any ID other than INVALID_SESSION_ID, and it
            // returns the first match in pool order.
            return sessions.FirstOrDefault(x => x.sessionID != Session.INVALID_SESSION_ID);
        }
    }
}
