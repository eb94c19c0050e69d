using System;
using System.IO;

namespace Licensing
{
	/// <summary>
	/// The evaluation record of a licence: first and last run, number of runs, days used and the
	/// attempt count. It is kept through the owner's ValueRead/ValueWrite storage (the registry
	/// unless a handler takes over) together with a hash, so that an edited record is seen as
	/// tampered.
	/// </summary>
	internal class AttemptTracker
	{
		private bool loaded;
		private bool tampered;
		private bool counted;
		private DateTime firstRun;
		private DateTime lastRun;
		private int runCount;
		private int count;
		private int level;

		internal AttemptTracker(LicenseManager2 owner)
		{
			Owner = owner;
		}

		internal LicenseManager2 Owner { get; set; }

		internal int Count
		{
			get { EnsureLoaded(); return count; }
			set { EnsureLoaded(); count = value; Write(); }
		}

		internal int RunCount
		{
			get { EnsureLoaded(); return runCount; }
		}

		/// <summary>Days from the first run to today, the first day counting as 1.</summary>
		internal int DaysUsed
		{
			get { EnsureLoaded(); return (int)(DateTime.Now.Date - firstRun.Date).TotalDays + 1; }
		}

		/// <summary>Number of distinct days on which the program ran.</summary>
		internal int Level
		{
			get { EnsureLoaded(); return level; }
		}

		internal bool IsTampered
		{
			get { EnsureLoaded(); return tampered; }
		}

		/// <summary>A tampered record, or a clock set back before the last run, locks the evaluation.</summary>
		internal bool IsLocked
		{
			get { EnsureLoaded(); return tampered || DateTime.Now < lastRun; }
		}

		/// <summary>Records this run (once per tracker) and writes the record.</summary>
		internal void Save()
		{
			EnsureLoaded();
			if (!counted)
			{
				DateTime now = DateTime.Now;
				if (lastRun.Date != now.Date)
				{
					level++;
				}
				runCount++;
				lastRun = now;
				counted = true;
			}
			Write();
		}

		/// <summary>Sets the attempt count back to zero.</summary>
		internal void Reset()
		{
			EnsureLoaded();
			count = 0;
			Write();
		}

		/// <summary>Forgets the whole record, so that a new evaluation period starts.</summary>
		internal void ResetState2()
		{
			Start();
			Write();
		}

		private void Start()
		{
			firstRun = DateTime.Now;
			lastRun = DateTime.MinValue;
			runCount = 0;
			count = 0;
			level = 0;
			tampered = false;
			counted = false;
			loaded = true;
		}

		private void EnsureLoaded()
		{
			if (loaded)
			{
				return;
			}
			Start();
			byte[] data = Owner.OnValueRead();
			if (Helpers.IsNullOrEmpty(data))
			{
				return;
			}
			try
			{
				byte[] hash;
				byte[] body;
				Helpers.SplitBytesAt(data, out hash, out body, 16);
				byte[] expected = BinaryConverter.ComputeHash(new byte[][] { body, Owner.KeySalt ?? new byte[0] }, 0x8003u);
				if (!Helpers.RangesEqual(hash, 0, expected, 0, 16))
				{
					tampered = true;
					return;
				}
				using (BinaryReader reader = new BinaryReader(new MemoryStream(body)))
				{
					firstRun = DateTime.FromFileTime(reader.ReadInt64());
					lastRun = DateTime.FromFileTime(reader.ReadInt64());
					runCount = reader.ReadInt32();
					count = reader.ReadInt32();
					level = reader.ReadInt32();
				}
			}
			catch
			{
				tampered = true;
			}
		}

		private void Write()
		{
			MemoryStream stream = new MemoryStream();
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				writer.Write(firstRun.ToFileTime());
				writer.Write(lastRun == DateTime.MinValue ? 0L : lastRun.ToFileTime());
				writer.Write(runCount);
				writer.Write(count);
				writer.Write(level);
			}
			byte[] body = stream.ToArray();
			byte[] hash = BinaryConverter.ComputeHash(new byte[][] { body, Owner.KeySalt ?? new byte[0] }, 0x8003u);
			Owner.RaiseValueWrite(Helpers.ConcatArrays(hash, body));
		}
	}

	/// <summary>
	/// Journal of the licence's validations, kept through the owner's ExternalRead/ExternalWrite
	/// storage: when the last validation and the last report to the service took place.
	/// </summary>
	internal class RequestJournal
	{
		private bool loaded;
		private DateTime lastValidation;
		private DateTime lastReport;

		internal RequestJournal(LicenseManager2 owner)
		{
			Owner = owner;
		}

		internal LicenseManager2 Owner { get; set; }

		internal DateTime LastReport
		{
			get { EnsureLoaded(); return lastReport; }
			set { EnsureLoaded(); lastReport = value; }
		}

		/// <summary>Records the validation that just ran and writes the journal.</summary>
		internal void Save()
		{
			EnsureLoaded();
			lastValidation = DateTime.Now;
			MemoryStream stream = new MemoryStream();
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				writer.Write(lastValidation.ToFileTime());
				writer.Write(lastReport == DateTime.MinValue ? 0L : lastReport.ToFileTime());
			}
			Owner.RaiseExternalWrite(stream.ToArray());
		}

		/// <summary>Asks the licence service whether the licence is still registered.</summary>
		internal bool IsRevoked()
		{
			return !Owner.CheckRegistration();
		}

		private void EnsureLoaded()
		{
			if (loaded)
			{
				return;
			}
			loaded = true;
			byte[] data = Owner.OnExternalRead();
			if (data == null || data.Length < 16)
			{
				return;
			}
			lastValidation = DateTime.FromFileTime(BitConverter.ToInt64(data, 0));
			long report = BitConverter.ToInt64(data, 8);
			lastReport = report == 0 ? DateTime.MinValue : DateTime.FromFileTime(report);
		}
	}

	/// <summary>
	/// A validation request against the licence service: sends the client data and takes over a
	/// licence that the service returns. Errors are kept in the owner's Errors, never thrown.
	/// </summary>
	public class ValidationRequest
	{
		private readonly LicenseManager2 owner;

		public ValidationRequest(LicenseManager2 owner)
		{
			this.owner = owner;
		}

		public string ServerUrl { get; set; }

		public string ServerData { get; set; }

		public ActivationMode Mode { get; set; }

		public bool Execute()
		{
			try
			{
				if (!Helpers.IsNullOrEmpty(ServerUrl))
				{
					owner.LicenseServiceUrl = ServerUrl;
				}
				return owner.UpdateLicense(ServerData);
			}
			catch (Exception ex)
			{
				owner.Errors[ActivationStatus.RequestFailed] = ex;
			}
			return false;
		}
	}
}
