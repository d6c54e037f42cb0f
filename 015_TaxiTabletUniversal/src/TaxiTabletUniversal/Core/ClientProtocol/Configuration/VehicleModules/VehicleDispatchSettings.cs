/*
 * Decodes the dispatch module, which is a flags block followed by one byte giving the on-board job
 * limit. From those flags it works out which rejected or recalled jobs are removed from auto cover
 * and from manual cover.
 */
using System;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration.VehicleModules
{
	public class VehicleDispatchSettings : BaseVehicleSetting
	{
		[Flags]
		public enum Flag
		{
			None = 0,
			ReDispatchAndShowRejectedJobs = 1,
			DoNotReDispatchOrShowRejectedJob = 4,
			ReDispatchAndShowRecalledJobs = 8,
			DoNotReDispatchOrShowRecalledJob = 32,
			OnboardJobCountLimiter = 64,
			StreetHailQualifiesinOnboardJobCount = 128,
		}

		private MoreFlags _settingFlags;

		public Flag Flags { get; private set; }

		public int OnboardJobCountLimit { get; set; } = 1;

		/// <summary>
		/// The auto-cover removals have the opposite polarity to the manual-cover ones: each is
		/// true when its bit is clear. With Flags at 0, both auto-cover removals are true and both
		/// manual-cover removals are false.
		/// </summary>
		public bool RemoveRejectJobsFromAutoCover => (Flags & Flag.ReDispatchAndShowRejectedJobs) == 0;

		public bool RemoveRejectJobsFromManualCover => (Flags & Flag.DoNotReDispatchOrShowRejectedJob) == Flag.DoNotReDispatchOrShowRejectedJob;

		public bool RemoveRecalledJobsFromAutoCover => (Flags & Flag.ReDispatchAndShowRecalledJobs) == 0;

		public bool RemoveRecalledJobsFromManualCover => (Flags & Flag.DoNotReDispatchOrShowRecalledJob) == Flag.DoNotReDispatchOrShowRecalledJob;

		public bool OnboardJobCountLimiter => (Flags & Flag.OnboardJobCountLimiter) == Flag.OnboardJobCountLimiter;

		public bool StreetHailQualifiesinOnboardJobCount => (Flags & Flag.StreetHailQualifiesinOnboardJobCount) == Flag.StreetHailQualifiesinOnboardJobCount;

		public VehicleDispatchSettings(ulong flags)
		{
			_settingFlags = new MoreFlags(flags);
			Flags = (Flag)_settingFlags.ToUInt32();
		}

		public VehicleDispatchSettings() { }

		protected override void ModuleParse(
			byte[] bytes,
			ref int byteIndex,
			int moduleSize)
		{
			// Extract the next byte that contains flags
			_settingFlags = new MoreFlags();
			_settingFlags.Parse(bytes, ref byteIndex);
			Flags = (Flag)_settingFlags.ToUInt32();
			// A zero byte is raised to 1, so the limit is never below 1; a byte of 5 gives 5.
			OnboardJobCountLimit = Math.Max(1, Convert.ToInt32(bytes[byteIndex++]));
		}
	}
}
