/*
 * Covers the online side of licensing: checking this library's assembly identity, asking the
 * licence service to activate, release or validate, requesting a licence by key or by activation
 * code, and the timers and events for activation and attempt limits. Every service call goes
 * through PostRequest, which posts tag/value pairs to a page under LicenseServiceUrl and unwraps
 * the XML answer, and the callers then decrypt the result. Most failures are caught and stored in
 * Errors under an ActivationStatus bit instead of being thrown, and outcomes build up as bits in
 * CurrentStatus. Attempts and Journal are created on first use through virtual factories.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Net;

using System.Reflection;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;
using System.Xml;

namespace Licensing
{
    public partial class LicenseManager2
	{
		internal static bool VerifyAssemblyPath(string data)
		{

			try
			{
				if ((data == null) || (data.Length == 0))
				{
					return true;
				}

				// .net 4.0
				if(System.Environment.Version.Major >= 4) 
				{
					// On runtime 4 or later the native v4 check decides, unless IsCLR20 reports
					// the 2.0 runtime; otherwise MyDecrypt must report success, and its own result
					// is returned.
					if (!IsCLR20())
						return NativeVerifier.CheckCRTv4(data);
				}

				bool success = false;
				bool valid = NativeLicenseReader.MyDecrypt(data, true, ref success);
				if (!success)
					return false;

				return valid;

			}
			catch (DllNotFoundException)
			{
				return true;
			}
					
		}

		/// <summary>
		/// Compares this library's public key token with expectedKeyToken over the expected token's
		/// length and then checks its file through VerifyAssemblyPath; an empty token gives false,
		/// and an exception is stored under VerificationFailed and also gives false.
		/// </summary>
		internal virtual bool IsAssemblyAuthentic()
		{
			try
			{
                Assembly assembly = typeof( LicenseManager2 ).Assembly;

                AssemblyName name = assembly.GetName();
				if (name.Name != EmbeddedStringTable.ReadString(9803))
				{
					return true;
				}

				byte[] keys = name.GetPublicKeyToken();

				if (Helpers.IsNullOrEmpty(keys))
				{
					return false;
				}
				else
				{
					if (!Helpers.RangesEqual(keys, 0, expectedKeyToken, 0, expectedKeyToken.Length))
					{
						return false;
					}
				}

				string dllpath = assembly.Location;
				return  VerifyAssemblyPath(dllpath);

			}
			catch (Exception e)
			{
				Errors[ActivationStatus.VerificationFailed] = e;
			}

			return false;
		}


		internal void OnActivated(object sender, EventArgs e)
		{
			// The activation timer is stopped and dropped first so it cannot fire again, then the
			// Activated bit is added and the Activated handlers run.
			DisposeActivationTimer();

			CurrentStatus |= ActivationStatus.Activated;

			// Raise event
			if (activated != null)
			{
				activated(this, EventArgs.Empty);
			}
		}


		internal void OnLimitTimerElapsed(object sender, EventArgs e)
		{
            // Each tick adds AttemptIncrement through Attempts.Count, whose setter writes the
            // record at once; with an increment of 5 and a limit of 20, starting from zero, the
            // fourth tick reaches the limit.
            Attempts.Count += AttemptIncrement;

			if (Attempts.Count >= AttemptLimit)
			{
				// At the limit the timer is disposed, the LimitReached bit is added and the
				// LimitReached handlers, stored in dataChanged, are raised.
				DisposeLimitTimer();

				CurrentStatus |= ActivationStatus.LimitReached;

				// Raise event
				if (dataChanged != null)
				{
					dataChanged (this, EventArgs.Empty);
				}
			}
		}


		public event EventHandler Activated
		{
			// Synchronized accessors lock on this instance while the delegate is changed.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				activated += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				activated -= value;
			}
		}


		void DisposeActivationTimer()
		{
			// Any exception from Stop is swallowed, so disposal never throws to the caller; when
			// Stop throws, the field keeps its timer.
			try
			{
				if (activationTimer != null) 
				{
					activationTimer.Stop();
					activationTimer = null;
				}
			}
			catch
			{
			}
		}


		public event EventHandler LimitReached
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// LimitReached is backed by dataChanged, which OnLimitTimerElapsed raises.
				dataChanged += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				dataChanged -= value;
			}
		}


		void CloseConnection(bool force)
		{
			try
			{
				if (connection != null) 
				{
					// With force, the pending operation is cancelled before closing; exceptions
					// are swallowed, and the field is cleared only when Close succeeds.
					if (force)
					{
						int ignored = connection.Cancel(1);
					}

					connection.Close();
					connection = null;
				}
			}
			catch
			{
			}
		}


		void DisposeLimitTimer()
		{
			try
			{
				if (limitTimer != null) 
				{
					limitTimer.Stop();
					limitTimer = null;
				}
			}
			catch
			{
			}
		}


		public virtual ActivationStatus Status
		{
			get
			{
				// Reading Status can start activation again, so it has side effects.
				RefreshState();

				return CurrentStatus;
			}
		}


		public Exception GetError(ActivationStatus status)
		{
			// The lookup uses the exact key, so a value with several bits finds only an entry
			// stored under that same combined value; when nothing is stored the result is null.
			if (Errors.ContainsKey(status))
			{
				return Errors[status] as Exception;
			}

			return null;
		}

		internal void RefreshState()
		{
			// Exact comparison: ParseError together with any other bit does not start activation
			// again.
			if (CurrentStatus == ActivationStatus.ParseError)
			{
			    BeginActivation();
			}
		}


		internal AttemptTracker Attempts
		{
			get 
			{
				// Created on first use, so a subclass can supply its own tracker through
				// CreateAttemptTracker.
				if (attemptTracker == null) 
				{
					attemptTracker = CreateAttemptTracker();
				}
				
				return attemptTracker;
			}
		}

		internal virtual AttemptTracker CreateAttemptTracker()
		{
			return new AttemptTracker (this);
		}


		internal RequestJournal Journal
		{
			get 
			{
				if (requestJournal == null) 
				{
					requestJournal = CreateRequestJournal();
				}
				
				return requestJournal; 
			}
		}

		internal virtual RequestJournal CreateRequestJournal()
		{
			return new RequestJournal(this);
		}

		public virtual int GetTrialPeriod(string edition)
		{
			// An empty edition gives the general TrialPeriod; otherwise the edition's stored value
			// is parsed, and a missing or unparsable value gives 0.
			if (Helpers.IsNullOrEmpty(edition))
			{
				return TrialPeriod;
			}

			try
			{
				string period = GetValue(edition, EmbeddedStringTable.ReadString(3538));
				if (period != null)
				{
					return Int32.Parse(period);
				}
			}
			catch
			{
			}

			return 0;
		}


		/// <summary>
		/// Another name for Edition, so setting either one changes both.
		/// </summary>
		public string ActivationKey
		{
			get
			{
				return Edition;
			}

			set 
			{
				Edition = value;
			}
		}

		private void ActivateOnline()
		{
            // Activating stays set unless a returned licence verifies, in which case the status is
            // reset to Unlicensed further down.
            CurrentStatus |= ActivationStatus.Activating;

			try
			{
				string[] tags = new string[] { EmbeddedStringTable.ReadString(9850), EmbeddedStringTable.ReadString(9873), EmbeddedStringTable.ReadString(9908) };

				// CanActivate and ValidateLicense build the same three tag/value pairs, so the
				// service gets one request shape from all three.
				string[] values = new string[] { EncryptString(KeyName + EmbeddedStringTable.ReadString(3538) + Edition), Convert.ToBase64String(GetMachineId()), ClientToken };

				string result = PostRequest(EmbeddedStringTable.ReadString(9941), tags, values);

				if (!Helpers.IsNullOrEmpty(result))
				{
					result = DecryptString(result);
				}

				if (!Helpers.IsNullOrEmpty(result))
				{
					// A decrypted answer equal to the name of NoClient adds that bit instead of
					// being read as a licence.
					if (result == ActivationStatus.NoClient.ToString())
					{
						CurrentStatus |= ActivationStatus.NoClient;
					}
					else
					{
						LicenseManager2 retVal = new LicenseManager2(result, ServerKey);

						if (retVal != null)
						{
							if (retVal.VerifyLicenseXML())
							{
								// isValidating makes ValidateLicense return at once while
								// CopyState takes over the verified licence's state.
								isValidating = true;

								CopyState(retVal);

								isValidating = false;

								CurrentStatus = ActivationStatus.Unlicensed;

								// Saving depends on CanDelete and IsReadyToRetry, but the registry
								// keys are deleted in every case that reaches this point.
								if (CanDelete)
								{
									if (IsReadyToRetry)
									{
										bool ignored = Save();
									}
								}
								else
								{
									bool ignored2 = Save();
								}

								bool ignored3 = DeleteRegistryKeys();
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				Errors[ActivationStatus.Activating] = e;
			}
		}

		private bool CanActivate()
		{
			string[] tags = new string[] { EmbeddedStringTable.ReadString(9850), EmbeddedStringTable.ReadString(9873), EmbeddedStringTable.ReadString(9908) };

			string[] values = new string[] { EncryptString(KeyName + EmbeddedStringTable.ReadString(3538) + Edition), Convert.ToBase64String(GetMachineId()), ClientToken };

			string result = PostRequest(EmbeddedStringTable.ReadString(9941), tags, values);

			if (!Helpers.IsNullOrEmpty(result))
			{
				result = DecryptString(result);

				if (!Helpers.IsNullOrEmpty(result))
				{
					LicenseManager2 candidate = new LicenseManager2(result, ServerKey);

					if (candidate != null && candidate.VerifyLicenseXML())
					{
						return true;
					}
				}
			}

			return false;
		}

		private void ReleaseLicense()
		{
			CurrentStatus |= ActivationStatus.Releasing;

			try
			{
				string[] tags = new string[] { EmbeddedStringTable.ReadString(9850), EmbeddedStringTable.ReadString(9873), EmbeddedStringTable.ReadString(9908) };

				// Release sends only KeyName, without the edition that activation adds, to a
				// different page.
				string[] values = new string[] { EncryptString(KeyName), Convert.ToBase64String(GetMachineId()), ClientToken };

				string result = PostRequest(EmbeddedStringTable.ReadString(9958), tags, values);

				if (!Helpers.IsNullOrEmpty(result))
				{
					result = DecryptString(result);

					if (!Helpers.IsNullOrEmpty(result))
					{
						// Releasing is cleared only when the answer is "true"; text that
						// bool.Parse cannot read throws, and the exception is stored under
						// Releasing.
						if (bool.Parse(result))
						{
							CurrentStatus &= ~ActivationStatus.Releasing;
						}
					}
				}
			}
			catch (Exception e)
			{
				Errors[ActivationStatus.Releasing] = e;
			}
		}

		public bool IsPurchased
		{
			get
			{
				return isPurchased;
			}

			set
			{
				isPurchased = value;
			}
		}

		internal void ValidateLicense()
		{
			if (isValidating)
			{
				return;
			}

			try
			{
				// A request is posted only when both Enabled and CanDelete are set, an offline
				// licence is allowed, an online licence that requires purchase is purchased, and
				// no activation is running; the answer and every exception are discarded.
				AccessFlags required = AccessFlags.Enabled | AccessFlags.CanDelete;

				if ((ActivationFlags & required) != required)
				{
					return;
				}

				bool offline = (ActivationFlags & AccessFlags.Offline) != 0;

				if (offline && !allowOffline)
				{
					return;
				}

				if (!offline && (ActivationFlags & AccessFlags.RequiresPurchase) != 0 && !isPurchased)
				{
					return;
				}

				if ((CurrentStatus & ActivationStatus.Activating) != 0)
				{
					return;
				}

				string[] tags = new string[] { EmbeddedStringTable.ReadString(9850), EmbeddedStringTable.ReadString(9873), EmbeddedStringTable.ReadString(9908) };

				string[] values = new string[] { EncryptString(KeyName + EmbeddedStringTable.ReadString(3538) + Edition), Convert.ToBase64String(GetMachineId()), ClientToken };

				string ignored = PostRequest(EmbeddedStringTable.ReadString(9989), tags, values);
			}
			catch
			{
			}
		}

		public ActivationResult RequestLicense(string key)
		{
			return RequestLicense(key, string.Empty);
		}

		public ActivationResult RequestLicense(string key, string productEdition)
		{
			try
			{
				// A badly formed key returns InvalidKey without contacting the service, and the
				// dialog shows its own text for that result.
				if (!IsValidKeyFormat(key))
				{
					return ActivationResult.InvalidKey;
				}

				string[] tags = new string[] { EmbeddedStringTable.ReadString(10010), EmbeddedStringTable.ReadString(9873), EmbeddedStringTable.ReadString(10023), EmbeddedStringTable.ReadString(9908) };

				string[] values = new string[] { EncryptString(key), Convert.ToBase64String(GetMachineId()), EncryptString(productEdition), ClientToken };

				string result = PostRequest(EmbeddedStringTable.ReadString(10040), tags, values);

				result = DecryptString(result);

				// Any non-empty decrypted answer becomes ActivationCode and gives Success; an
				// empty one gives Failed, and an exception is stored under RequestFailed.
				if (result != null && result.Length > 0)
				{
					ActivationCode = result;
					return ActivationResult.Success;
				}
			}
			catch (Exception e)
			{
				Errors[ActivationStatus.RequestFailed] = e;
			}

			return ActivationResult.Failed;
		}

		public bool ApplyActivationCode(string code)
		{
			try
			{
				string[] tags = new string[] { EmbeddedStringTable.ReadString(10069), EmbeddedStringTable.ReadString(9908) };

				string[] values = new string[] { EncryptString(code), ClientToken };

				string result = PostRequest(EmbeddedStringTable.ReadString(10086), tags, values);

				result = DecryptString(result);

				if (result != null && result.Length > 0)
				{
					ActivationCode = result;
					return true;
				}
			}
			catch (Exception e)
			{
				// Stored under ParseError, which the evaluation dialog reads for its failure
				// message.
				Errors[ActivationStatus.ParseError] = e;
			}

			return false;
		}

		public event ProxyRequestHandler RequestCreating
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				requestCreating += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				requestCreating -= value;
			}
		}

        /// <summary>
        /// Raised right after the request is created, so handlers see it before the method, content
        /// type and body are set, and those values then replace any that a handler set.
        /// </summary>
        public virtual void OnRequestCreating(System.Net.HttpWebRequest request)
		{
			if (requestCreating != null)
			{
				RequestCreatingEventArgs args = new RequestCreatingEventArgs (request);
				requestCreating(this, args);
			}
		}

		[MethodImpl(MethodImplOptions.PreserveSig)]
		public string PostRequest(string pageAddress, string[] tags, string[] values)
		{
			// With no service URL nothing is sent and an InvalidOperationException is thrown;
			// callers that catch it store it in Errors.
			if (Helpers.IsNullOrEmpty(LicenseServiceUrl))
			{
				throw new InvalidOperationException(EmbeddedStringTable.ReadString(10193));
			}

			string address = Helpers.CombineUrlPath(LicenseServiceUrl, pageAddress);

			HttpWebRequest request = (HttpWebRequest) WebRequest.Create(address);

			this.OnRequestCreating(request);

			request.Method = EmbeddedStringTable.ReadString(10395);
			request.ContentType = EmbeddedStringTable.ReadString(10404);

			string data = Helpers.BuildQueryString(tags, values);

			byte[] encodedData = System.Text.Encoding.ASCII.GetBytes(data);

			// ContentLength is set from the byte count before the request stream is opened, and an
			// empty body skips opening the stream.
			request.ContentLength = encodedData.Length;

			if (encodedData.Length > 0)
			{
				Stream newStream = request.GetRequestStream(); 
				newStream.Write(encodedData, 0, encodedData.Length);
				newStream.Close();
			}

			WebResponse response = null;
			string result = null;
			StreamReader reader = null;

			try
			{
				response = request.GetResponse();

				reader = new StreamReader(response.GetResponseStream());

				result = reader.ReadToEnd();

				if (result.Length > 0)
				{
					// Strip off SOAP
					try
					{
						XmlDocument rawXML = new XmlDocument();
						// A null XmlResolver keeps external entities and DTDs from being fetched
						// while the answer is parsed.
						rawXML.XmlResolver = null;
						rawXML.LoadXml (result);
						// InnerText joins all text under the root element, so an envelope comes
						// down to its payload string; text that is not XML is rethrown as a
						// general exception.
						result = rawXML.DocumentElement.InnerText;

					}
					catch (Exception)
					{
						throw new Exception (EmbeddedStringTable.ReadString(10471));
					}
				}
			}
			finally
			{
				// The reader and the response are closed even when reading or parsing throws.
				if (reader != null)
				{
					reader.Close();
				}

				if (response != null)
				{
					response.Close();
				}
			}


			// An answer that starts with this prefix becomes a LicenseException carrying the rest
			// of the text, so callers never see it as a result.
			if (result.StartsWith (EmbeddedStringTable.ReadString(10504)))
			{
				throw new LicenseException(result.Substring(EmbeddedStringTable.ReadString(10504).Length));
			}

			return result;
		}
	}
}
