/*
 * Keeps a fixed pool of MAX_LINES Session objects, created once in the constructor and then reused
 * rather than replaced, and answers lookups over it. The lookups scan the array in index order and
 * return the first matching session or null. hangupAllCalls passes each in-use ID to the given
 * library's hangUp, and Reset delegates to each Session's own Reset.
 */
using System;

using Android.Content;
using Android.OS;
using Android.Media;
using ValteRel.Droid;
using Android.Util;
using Android.Bluetooth;
using Android.Hardware;
using System.Runtime.CompilerServices;
using Java.Interop;

namespace ValteRel.Android.voip
{
	public class CallManager : Java.Lang.Object
    {
        public const int MAX_LINES = 10;

        private Session[] sessions;

        public bool regist { get; set; }

        public CallManager()
		{

            sessions = new Session[MAX_LINES];

            for (int i = 0; i < sessions.Length; ++i)
            {
                sessions[i] = new Session();
            }
        }
        /// <summary>
        /// Only sessions whose ID is above Session.INVALID_SESSION_ID are hung up. Their Session
        /// objects are not reset here.
        /// </summary>
        public void hangupAllCalls(ref ValteRelLib sipLib)
        {
            foreach (Session sess in sessions)
            {
                if (sess.sessionID > Session.INVALID_SESSION_ID)
                {
                    sipLib.hangUp(sess.sessionID);
                }
            }
        }
        /// <summary>
        /// True as soon as one session's ID is above the invalid marker; false when all MAX_LINES
        /// slots are at or below it.
        /// </summary>
        public bool hasActiveSession()
        {
            foreach (Session sess in sessions)
            {
                if (sess.sessionID > Session.INVALID_SESSION_ID)
                {
                    return true;
                }
            }

            return false;
        }
        public Session findSessionBySessionId(long sessionId)
        {
            foreach (Session sess in sessions)
            {
                if (sess.sessionID == sessionId)
                {
                    return sess;
                }
            }

            return null;

        }
        /// <summary>
        /// Compares against the literal -1L and returns the first such slot, or null when every
        /// slot holds some other ID.
        /// </summary>
        public Session findIdleSession()
        {
            foreach (Session sess in sessions)
            {
                if (sess.sessionID == -1L)
                {
                    return sess;
                }
            }

            return null;
        }
        /// <summary>
        /// Valid indexes are 0 to MAX_LINES − 1. With MAX_LINES at 10, index 9 returns the last
        /// session and 10 or −1 returns null.
        /// </summary>
        public Session findSessionByIndex(int index)
        {
            if (index >= 0 && index < sessions.Length)
            {
                return sessions[index];
            }

            return null;
        }

        public void Reset()
        {
            foreach (Session sess in sessions)
            {
                sess.Reset();
            }
        }
        /// <summary>
        /// Returns the first session whose ID differs from the invalid marker, whereas
        /// hasActiveSession requires an ID above it.
        /// </summary>
        public Session findProcessingCall()
        {
            foreach (Session sess in sessions)
            {
                if (sess.sessionID != Session.INVALID_SESSION_ID)
                {
                    return sess;
                }
            }
            return null;
        }
    }
}
