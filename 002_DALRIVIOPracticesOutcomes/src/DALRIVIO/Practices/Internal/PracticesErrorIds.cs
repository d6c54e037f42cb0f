using System.Runtime.CompilerServices;

namespace DALRIVIO.Practices.Internal
{
    /// <summary>
    /// These are the error ids that DALRIVIO.Practices creates internally that
    /// are user errors. They are in the real sense internal errors of the system,
    /// but we treat them as client errors because otherwise we would have
    /// to take dependencies of what you WANT for your own internal errors
    /// to interoperate with ours.
    ///
    /// Also, some of these ARE external-facing errors - they can occur inside
    /// your system if error transport crosses a HTTP boundary.
    /// </summary>
    public static class PracticesErrorIds
    {
        /// <summary>
        /// Every error this library creates carries this system id, so its codes read as 235.N and
        /// stay distinct from those of the host service.
        /// </summary>
        public static int    SystemId      => 235;

        /// <summary>
        /// Raised by TranslateToService when a received outcome cannot be rebuilt; InvalidApiError
        /// wraps each of the other four as its cause.
        /// </summary>
        public static class Outcomes
        {
            public static int InvalidApiError => 1;

            public static int ApiErrorNull => 2;
            public static int DetailNull   => 3;

            public static int ApiOutcomeNull => 4;
            public static int ApiResultNull  => 5;
        }

        /// <summary>
        /// Ids are grouped in hundreds per area (100s, 200s, 300s), so a new id belongs in its
        /// group's range and must not reuse a number already taken.
        /// </summary>
        public static class HttpClient
        {
            /// <summary>
            /// These ids are declared only here; no code shown raises them.
            /// </summary>
            public static int DeserialisationError   => 100;
            public static int UnhandledException     => 101;
            public static int NegativeHttpStatus     => 102;
            public static int RawErrorBody           => 103;
            public static int ConnectionFailedOrTimeout => 104;
        }
        public static class Diagnostics
        {
            public static int HeaderMissing => 200;
            public static int HeaderEmpty => 201;
            public static int WrongAccessKey => 202;
            public static int IndexOutOfRange => 203;
            public static int SecretFailed => 204;
        }
        /// <summary>
        /// Both Diagnostics and ApiKeyAccess have HeaderMissing, HeaderEmpty and WrongAccessKey
        /// under different numbers, so qualify the group name when referring to them.
        /// </summary>
        public static class ApiKeyAccess
        {
            public static int AccessDenied => 300;
            public static int ConfigMissing => 301;
            public static int NotFromApim => 302;
            public static int HeaderMissing => 303;
            public static int HeaderEmpty => 304;
            public static int WrongAccessKey => 305;
        }
    }
}
