/*
 * Describes one file to load onto a device, with its source, checksum, destination and load flags.
 * The constructor defaults PostLoad to NextAction, OnActionFailure to Abort and
 * WaitForVersionUpdate to false; the other members keep their type defaults.
 */
using System;

namespace Sybeno.RBA.SDK.TAG
{
	public class DeviceUploadFileAction
	{
		public DeviceUploadFileAction()
		{
			PostLoad = PostLoadAction.NextAction;
			OnActionFailure = ActionFailureProcess.Abort;
			WaitForVersionUpdate = false;
		}

		public string Filename { get; set; }
		public string Version { get; set; }
		public string URI { get; set; }
		public string CRC { get; set; }
		public string DestinationLocation { get; set; }
		public bool IsPackage { get; set; }
		public bool Verify { get; set; }
		public bool IsFastDownload { get; set; }
		public bool WaitForVersionUpdate { get; set; }
		public PostLoadAction PostLoad { get; set; }
		public ActionFailureProcess OnActionFailure { get; set; }
	}
}
