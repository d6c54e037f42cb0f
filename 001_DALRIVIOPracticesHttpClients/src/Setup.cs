/*
 * Process-wide settings: an optional exception logger, and whether a 418 response carries a
 * readable payload (on by default).
 */
using System;
using System.Net;

namespace DALRIVIO.Practices.HttpClients;

public static class Setup
{
	internal const HttpStatusCode ApplicationErrorStatusCode = (HttpStatusCode)418;

	public static Action<Exception>? ExceptionLogger { get; set; }

	public static bool Treat418AsSuccess { get; set; } = true;
}
