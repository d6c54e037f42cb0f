/*
 * Declares the shape of handlers that take one Exception and return nothing.
 */
using System;
using System.Collections.Concurrent;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using static System.Net.Mime.MediaTypeNames;

namespace TaxiTabletUniversal.Core.ClientProtocol
{
    public delegate void ExceptionThrownEvent(Exception ex);
}
