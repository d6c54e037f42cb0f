/*
 * Describes a terminal update: configuration changes before and after a set of file loads, plus
 * version information and a file transmission block size. The constructor sets the block size to
 * 4064 and both config parameter ids to -1; the three lists stay null until assigned.
 */
using System.Collections.Generic;

namespace Sybeno.RBA.SDK.TAG
{
	public class TAGManifest
	{
		public TAGManifest()
		{
			FileTransmissionBlockSize = 4064;
			ManifestConfigParameterGroupId = -1;
			ManifestConfigParameterIndexId = -1;
		}
		public int ManifestParameterId { get; set; }
		public int ManifestConfigParameterGroupId { get; set; }
		public int ManifestConfigParameterIndexId { get; set; }

		public string RBAVersion { get; set; }
		public int NumberFilesVersionedOutsideRBA { get; set; }
		public List<PaymentTerminalConfigAction> PreLoadConfiguration { get; set; }
		public List<DeviceUploadFileAction> FileLoadActions { get; set; }
		public List<PaymentTerminalConfigAction> PostLoadConfiguration { get; set; }
		public int FileTransmissionBlockSize { get; set; }
		public DeviceUploadFileAction FilePaymentTerminalVersion { get; set; }
	}
}
