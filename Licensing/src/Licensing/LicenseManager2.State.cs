/*
 * The state that the other pieces of LicenseManager2 share: the licence's fields, its storage,
 * the service settings and the running checks (threads, timers, instance limit), with the
 * members that load, initialise, activate and reset it. The licence text is loaded into KeyName
 * and only counts once its issuer's signature verifies against the validation key (LicenseData).
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text;
using System.Threading;

namespace Licensing
{
	public partial class LicenseManager2
	{
		/// <summary>Characters in a licence key, separators not counted.</summary>
		internal const int KeyLength = 25;

		// Licence fields (serialized by SerializeAssemblyRef, copied by CopyFields).
		private AccessFlags flags;
		private byte copiedFlagsA;
		private SettingFlags copiedFlagsB;
		private FeatureFlags copiedFlagsC;
		private byte[] copiedNameSource;
		private DateTime createdTime;
		private DateTime modifiedTime;
		private byte[] extraData = new byte[0];
		private short passLimit;
		private short clockLimit;
		private short rewriteLimit;
		private short level;
		private int debugMode;
		private short timerLimit;
		private short moduleLimit;
		private DateTime signatureStamp;
		private int remainingTime;
		private DateTime historyTime;
		private byte[] checksum = new byte[0];
		private byte[] secretKey;
		private string textValue;
		private AssemblyName assemblyIdentity;
		private AssemblyNameParts assemblyParts;
		private NameCompareFlags nameCompareFlags;
		internal string ProductEdition = string.Empty;
		internal string SecretValue = string.Empty;
		internal string LabelValue = string.Empty;
		internal short AttemptLimit;
		internal short AttemptIncrement;

		// Limits that Validate checks.
		private DateTime licenseDate = DateTime.Now;
		private DateTime expirationDate = DateTime.MaxValue;
		private int dayLimit;
		private int runLimit;
		private int maxInstances = 1;
		private int activationMinutes;
		private byte[] expectedKeyToken = new byte[0];
		private int trialPeriod = 30;

		// Storage of the licence text.
		private ProductType storageKind = ProductType.Standard;
		private string machineKey;
		private string serialNumber;
		private string resourceName;
		internal string loadedText;
		internal string content;

		// Validation state.
		private ActivationStatus currentStatus = ActivationStatus.ParseError;
		private readonly Dictionary<ActivationStatus, Exception> errors = new Dictionary<ActivationStatus, Exception>();
		private bool isValidating;
		private bool isPurchased;
		private bool allowOffline;
		private LicenseLevel licenseLevel;
		private bool licenseLevelSet;
		private bool keyIsPlain;
		private bool invertKey;
		private bool reverseKey;
		private Assembly assembly;

		// Running checks and the objects that keep them.
		private bool activateImmediately;
		private ManualResetEvent activationDone;
		private Thread activationThread;
		private ManualResetEvent pendingStamp;
		private Thread pendingMarker;
		private ActivationStream connection;
		private ActivationTimer activationTimer;
		private ActivationTimer limitTimer;
		private ReportState reportState;
		private AttemptTracker attemptTracker;
		private RequestJournal requestJournal;

		private EventHandler activated;
		private EventHandler dataChanged;
		private ProxyRequestHandler requestCreating;
		private ValueEventHandler readHandler;
		private ValueEventHandler writeHandler;
		private ExternalEventHandler externalReadHandler;
		private ExternalEventHandler externalWriteHandler;

		public LicenseManager2()
		{
		}

		/// <summary>A client holding the licence text licenseText, checked against validationKey.</summary>
		public LicenseManager2(string licenseText, string validationKey)
		{
			KeyName = licenseText;
			LicenseData = validationKey;
		}

		public AccessFlags ActivationFlags
		{
			get { return flags; }
			set { flags = value; }
		}

		internal SettingFlags SettingFlags
		{
			get { return copiedFlagsB; }
			set { copiedFlagsB = value; }
		}

		public ActivationStatus CurrentStatus
		{
			get { return currentStatus; }
			set { currentStatus = value; }
		}

		public LicenseStatus Status2 { get; set; }

		/// <summary>True for a licence created here (InitializeLicense); its values may then be set.</summary>
		public bool Initialized { get; private set; }

		internal Dictionary<ActivationStatus, Exception> Errors
		{
			get { return errors; }
		}

		/// <summary>The licence code to store (Save writes it).</summary>
		public string ActivationCode
		{
			get { return content; }
			set { content = value; }
		}

		/// <summary>The licence text in force: the text loaded from storage or received.</summary>
		public string KeyName
		{
			get { return loadedText; }
			set { loadedText = value; }
		}

		public string Edition { get; set; }

		/// <summary>Address of the licence service that PostRequest calls.</summary>
		public string LicenseServiceUrl { get; set; }

		public string ClientToken { get; set; }

		/// <summary>The validation key's bytes.</summary>
		public byte[] KeySalt { get; set; }

		/// <summary>The validation key as given (Base64).</summary>
		public string ServerKey { get; set; }

		/// <summary>Key name of the marker key that ExistsInRegistry looks for.</summary>
		public string RegistryPath { get; set; }

		internal byte[] KeyMaterial { get; set; }

		public int TrialPeriod
		{
			get { return trialPeriod; }
			set { trialPeriod = value; }
		}

		public bool AllowBackgroundActivation { get; set; }

		/// <summary>Days between two reports to the licence service.</summary>
		public int ReportInterval { get; set; }

		/// <summary>True once ReportInterval days have passed since the last report.</summary>
		internal bool IsReadyToRetry
		{
			get { return Journal.LastReport.AddDays(ReportInterval) <= DateTime.Now; }
		}

		internal bool IsLicenseLoaded()
		{
			return Status2 == LicenseStatus.Valid;
		}

		/// <summary>
		/// Loads the licence text in KeyName: only a text whose signature verifies against the
		/// validation key is taken, its header giving the licence's flags.
		/// </summary>
		internal bool LoadLicense()
		{
			try
			{
				if (!VerifyLicenseXML())
				{
					return false;
				}
				string data;
				string auth;
				Helpers.SplitOnce(KeyName, Helpers.TildeChar, out data, out auth, SplitPart.lic_XML);
				byte[] payload = Convert.FromBase64String(data);
				flags = (AccessFlags)BitConverter.ToUInt32(payload, 0);
				LoadKeyMaterial(payload);
				Initialized = false;
				Status2 = LicenseStatus.Valid;
				return true;
			}
			catch (Exception ex)
			{
				Errors[ActivationStatus.ParseError] = ex;
			}
			return false;
		}

		/// <summary>True when KeyName is a licence text ("data~signature") signed by the issuer.</summary>
		internal bool VerifyLicenseXML()
		{
			try
			{
				if (Helpers.IsNullOrEmpty(KeyName) || Helpers.IsNullOrEmpty(KeySalt))
				{
					return false;
				}
				string data;
				string auth;
				Helpers.SplitOnce(KeyName, Helpers.TildeChar, out data, out auth, SplitPart.lic_XML);
				if (Helpers.IsNullOrEmpty(data) || Helpers.IsNullOrEmpty(auth))
				{
					return false;
				}
				return BinaryConverter.VerifySignature(Encoding.UTF8.GetBytes(data), Convert.FromBase64String(auth), KeySalt);
			}
			catch (Exception ex)
			{
				Errors[ActivationStatus.VerificationFailed] = ex;
			}
			return false;
		}

		internal void LoadKeyMaterial(byte[] body)
		{
			KeyMaterial = body;
		}

		/// <summary>Starts a blank licence whose values may be set.</summary>
		internal void InitializeLicense()
		{
			ClearLicenseState();
			licenseDate = DateTime.Now;
			createdTime = licenseDate;
			Initialized = true;
		}

		/// <summary>Drops the licence's values.</summary>
		internal void ClearLicenseState()
		{
			flags = 0;
			copiedFlagsA = 0;
			copiedFlagsB = 0;
			copiedFlagsC = FeatureFlags.None;
			copiedNameSource = null;
			level = 0;
			textValue = null;
			secretKey = null;
			SecretValue = string.Empty;
			LabelValue = string.Empty;
			ProductEdition = string.Empty;
			assemblyIdentity = null;
			KeyMaterial = null;
			Initialized = false;
		}

		/// <summary>Forgets the licence text that was loaded or set, so the next Status validates afresh.</summary>
		public void ResetRegisterData()
		{
			loadedText = null;
			content = null;
			ClearLicenseState();
			Status2 = LicenseStatus.None;
			CurrentStatus = ActivationStatus.ParseError;
		}

		/// <summary>Validates the licence (called while the status is still undetermined).</summary>
		internal void BeginActivation()
		{
			if (!IsLicenseLoaded())
			{
				LoadLicense();
			}
			Validate();
		}

		/// <summary>Background activation: activates online, then signals that it is done.</summary>
		private void RunActivation()
		{
			try
			{
				ActivateOnline();
			}
			finally
			{
				if (activationDone != null)
				{
					activationDone.Set();
				}
			}
		}

		private bool IsActivationRunning()
		{
			return activationThread != null && activationThread.IsAlive;
		}

		/// <summary>Reports the outcome of the activation to the licence service.</summary>
		private void RunReport()
		{
			try
			{
				string[] tags = new string[] { EmbeddedStringTable.ReadString(9850), EmbeddedStringTable.ReadString(10023), EmbeddedStringTable.ReadString(9908) };
				string[] values = new string[] { EncryptString(KeyName), EncryptString(reportState.ToString()), ClientToken };
				PostRequest(EmbeddedStringTable.ReadString(9989), tags, values);
				Journal.LastReport = DateTime.Now;
			}
			catch (Exception ex)
			{
				Errors[ActivationStatus.RequestFailed] = ex;
			}
			finally
			{
				if (pendingStamp != null)
				{
					pendingStamp.Set();
				}
			}
		}

		private bool CanSendReport()
		{
			return !Helpers.IsNullOrEmpty(LicenseServiceUrl) && IsNetworkAvailable() && IsReadyToRetry;
		}

		private bool IsNetworkAvailable()
		{
			try
			{
				return NetworkInterface.GetIsNetworkAvailable();
			}
			catch
			{
			}
			return false;
		}

		/// <summary>A fingerprint of this machine: the MD5 hash of its name, user domain and processor count.</summary>
		internal byte[] GetMachineId()
		{
			string machine = Environment.MachineName + Helpers.BangString + Environment.UserDomainName + Helpers.BangString + Environment.ProcessorCount;
			return BinaryConverter.ComputeHash(Encoding.UTF8.GetBytes(machine), 0x8003u);
		}

		private string GetClientInfo()
		{
			return Convert.ToBase64String(GetMachineId());
		}

		/// <summary>The licence's machine code (its extra data) must be this machine's fingerprint.</summary>
		private bool IsMachineValid()
		{
			byte[] machine = GetMachineId();
			return extraData != null && extraData.Length == machine.Length && Helpers.RangesEqual(extraData, 0, machine, 0, machine.Length);
		}

		private static bool IsCLR20()
		{
			return Environment.Version.Major == 2;
		}

		/// <summary>The assembly that a resource licence is read from: the caller's, else the program's.</summary>
		private void ResolveAssembly()
		{
			FindCallerAssembly();
			if (assembly == null)
			{
				assembly = Assembly.GetEntryAssembly();
			}
		}
	}
}
