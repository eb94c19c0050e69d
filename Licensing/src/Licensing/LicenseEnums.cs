using System;

namespace Licensing
{
	/// <summary>
	/// The 32 bits of a licence's flags. The pieces of LicenseManager2 name the same bit under the
	/// names of their own concern (rights, serialized fields, checks), so several names share a
	/// value; every mask that lists "every flag except one" covers all 32 bits.
	/// </summary>
	[Flags]
	public enum AccessFlags : uint
	{
		Enabled = 1u << 0, Company = Enabled, Option1 = Enabled,
		CanRead = 1u << 1,
		CanWrite = 1u << 2,
		HasContent = 1u << 3, Encrypted = HasContent, Option2 = HasContent,
		CanCreate = 1u << 4, Created = CanCreate, Option3 = CanCreate, CheckUsageMode = CanCreate,
		CanUpdate = 1u << 5, Modified = CanUpdate, Expires = CanUpdate,
		CanExport = 1u << 6, ExtraData = CanExport, Option5 = CanExport, CheckMachine = CanExport,
		CanImport = 1u << 7, SerialCode = CanImport, Option6 = CanImport,
		CanPrint = 1u << 8, PassLimit = CanPrint, Option7 = CanPrint, LimitDays = CanPrint,
		CanShare = 1u << 9, ClockLimit = CanShare, Option8 = CanShare, LimitRuns = CanShare,
		CanCopy = 1u << 10, RewriteLimit = CanCopy, Option9 = CanCopy, LimitInstances = CanCopy,
		CanMove = 1u << 11, LevelLimit = CanMove, Option10 = CanMove, LimitLevel = CanMove, Active = CanMove,
		CanDelete = 1u << 12,
		CanRename = 1u << 13, Debug = CanRename, Option11 = CanRename, RequireActivation = CanRename,
		CanLock = 1u << 14, TimerLimit = CanLock, Option12 = CanLock, TimedActivation = CanLock,
		CanUnlock = 1u << 15, AttemptLimit = CanUnlock, Option13 = CanUnlock, LimitAttempts = CanUnlock,
		CanApprove = 1u << 16, ModuleLimit = CanApprove, Option14 = CanApprove, CountAttempts = CanApprove,
		CanExecute = 1u << 17,
		CanAudit = 1u << 18,
		CanReview = 1u << 19, AssemblyRef = CanReview, Option4 = CanReview, CheckCaller = CanReview,
		CanPublish = 1u << 20, Reserved = CanPublish, Persistent = CanPublish, CheckLocation = CanPublish,
		Archived = 1u << 21,
		Hidden = 1u << 22, MachineId = Hidden, Option15 = Hidden, HasSecret = Hidden, CheckHost = Hidden,
		ReadOnly = 1u << 23, Source = ReadOnly, Option16 = ReadOnly, Locked = ReadOnly,
		AllowWrite = 1u << 24,
		ClockValid = 1u << 25, ClockCheck = ClockValid, IsClockValid = ClockValid,
		Trial = 1u << 26, Signature = Trial, Option17 = Trial, Tampered = Trial,
		HasText = 1u << 27, PublicData = HasText, Option18 = HasText,
		Expired = 1u << 28, Verified = Expired, Option19 = Expired, CheckSignature = Expired,
		Revoked = 1u << 29, RemainingTime = Revoked, Option20 = Revoked, RequiresPurchase = Revoked,
		Offline = 1u << 30, ErrorMark = Offline, Option21 = Offline,
		Signed = 1u << 31, MemoryError = Signed, Option22 = Signed,
	}

	/// <summary>
	/// Outcome of a validation: Unlicensed (0) means no check failed; every failed check adds its
	/// own bit.
	/// </summary>
	[Flags]
	public enum ActivationStatus
	{
		Unlicensed = 0,
		GeneralError = 1 << 0,
		ParseError = 1 << 1,
		Expired = 1 << 2,
		WrongMachine = 1 << 3,
		Evaluation = 1 << 4,
		DaysExceeded = 1 << 5,
		RunsExceeded = 1 << 6,
		LevelExceeded = 1 << 7,
		InstanceLimitReached = 1 << 8,
		LimitReached = 1 << 9,
		Activated = 1 << 10,
		UntrustedCaller = 1 << 11,
		InvalidLocation = 1 << 12,
		InvalidSignature = 1 << 13,
		Revoked = 1 << 14,
		HostNotAllowed = 1 << 15,
		ClockTurnedBack = 1 << 16,
		InvalidClock = 1 << 17,
		DebuggerDetected = 1 << 18,
		WrongUsageMode = 1 << 19,
		Locked = 1 << 20,
		AttemptsError = 1 << 21,
		RuntimeError = 1 << 22,
		NotActivated = 1 << 23,
		Activating = 1 << 24,
		Releasing = 1 << 25,
		NoClient = 1 << 26,
		RequestFailed = 1 << 27,
		VerificationFailed = 1 << 28,
		FullAccess = 1 << 29,
	}

	/// <summary>Settings of a licence, serialized as one byte.</summary>
	[Flags]
	public enum SettingFlags : byte
	{
		None = 0,
		TrialPeriod = 1 << 0,
		DetectDebugger = 1 << 1,
		Pinned = 1 << 2,
		History = 1 << 3,
		Checksum = 1 << 4,
		Label = 1 << 5,
	}

	/// <summary>Whether the licence text loaded and verified.</summary>
	public enum LicenseStatus
	{
		None,
		Valid,
	}

	/// <summary>Where the licence text is stored; Standard is the registry.</summary>
	public enum ProductType
	{
		File,
		Registry,
		Resource,
		Standard = Registry,
	}

	public enum ActivationResult
	{
		Success,
		Failed,
		InvalidKey,
	}

	public enum ActivationMode
	{
		Attempts,
	}

	/// <summary>How data sent to the licence service is encoded.</summary>
	public enum LicenseLevel
	{
		Encrypted,
		Complemented,
		Plain,
	}

	[Flags]
	public enum FeatureFlags
	{
		None = 0,
	}

	[Flags]
	public enum NameCompareFlags
	{
		None = 0,
		Name = 1 << 0,
		Major = 1 << 1,
		Minor = 1 << 2,
		Build = 1 << 3,
		Revision = 1 << 4,
		PublicKeyToken = 1 << 5,
	}

	[Flags]
	public enum AssemblyNameParts : byte
	{
		None = 0,
		Name = 1 << 0,
		Major = 1 << 1,
		Minor = 1 << 2,
		Build = 1 << 3,
		Revision = 1 << 4,
		PublicKeyToken = 1 << 5,
	}

	public enum ReportState
	{
		None,
		Succeeded,
		Failed,
	}

	/// <summary>Which part of a split licence text receives the whole text when no separator is found.</summary>
	public enum SplitPart
	{
		lic_XML,
		lic_Signature,
	}
}
