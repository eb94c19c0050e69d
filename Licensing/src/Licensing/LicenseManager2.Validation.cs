/*
 * Decides whether the product may run by running one pass of license checks in Validate and OR-ing
 * a flag into CurrentStatus for each failed check. Helper methods answer single questions:
 * debugger flag, host match, caller identity and caller location. Each helper stores any exception
 * in Errors under the status it affects and returns a failing answer instead of throwing. The
 * caller assembly is found once by walking the stack and cached in the assembly field, which both
 * the identity and location checks read. Validate also starts the activation and report threads
 * and the activation and limit timers.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
namespace Licensing
{
	public partial class LicenseManager2
	{
		/// <summary>
		/// Results are cumulative: every enabled check that fails adds its own flag, so one call
		/// can report several problems at once. Any exception that escapes the inner handlers
		/// replaces the whole status with GeneralError alone, dropping flags already set.
		/// </summary>
		internal ActivationStatus Validate()
		{
			ActivationStatus result;
			try
			{
				this.CurrentStatus = ActivationStatus.Unlicensed;
				// With no license loaded, none of the checks run and the result is Unlicensed plus
				// Evaluation.
				bool flag = !this.IsLicenseLoaded();
				if (flag)
				{
					this.CurrentStatus |= ActivationStatus.Evaluation;
					result = this.CurrentStatus;
				}
				else
				{
					bool flag2 = (this.SettingFlags & SettingFlags.TrialPeriod) != 0;
					if (flag2)
					{
						// The trial runs 30 days from licenseDate: a date of the 1st ends after
						// the 31st. Throwing here lands in the outer catch, so an expired trial
						// reports GeneralError.
						bool flag3 = DateTime.Now > this.licenseDate.AddDays(30.0);
						if (flag3)
						{
							throw new Exception(EmbeddedStringTable.ReadString(8703));
						}
					}
					bool flag4 = (this.ActivationFlags & AccessFlags.RequireActivation) != 0;
					if (flag4)
					{
						bool startedInBackground = false;
						bool flag5 = !this.activateImmediately;
						if (flag5)
						{
							bool flag6 = this.IsNetworkAvailable() && this.AllowBackgroundActivation && !this.IsActivationRunning();
							if (flag6)
							{
								// Background activation is started only when activation is not
								// immediate and the network, the setting and the absence of a
								// running activation all allow it; otherwise activation runs
								// inline below.
								this.activationDone = new ManualResetEvent(false);
								this.activationThread = new Thread(new ThreadStart(this.RunActivation));
								this.activationThread.Start();
								startedInBackground = true;
							}
						}
						if (!startedInBackground)
						{
							this.ActivateOnline();
							// Reached only after the inline ActivateOnline call; when that call
							// left NotActivated clear, a background activation may still be
							// started.
							bool flag7 = (this.CurrentStatus & ActivationStatus.NotActivated) == 0;
							if (flag7)
							{
								bool flag8 = this.IsNetworkAvailable() && this.AllowBackgroundActivation && !this.IsActivationRunning();
								if (flag8)
								{
									this.activationDone = new ManualResetEvent(false);
									this.activationThread = new Thread(new ThreadStart(this.RunActivation));
									this.activationThread.Start();
								}
							}
							// A report thread starts only when no activation thread exists, so
							// reporting and background activation never run side by side from this
							// call.
							bool flag9 = this.activationThread == null && this.CanSendReport() && this.CanDelete && this.ReportInterval > 0;
							if (flag9)
							{
								this.pendingStamp = new ManualResetEvent(false);
								this.pendingMarker = new Thread(new ThreadStart(this.RunReport));
								// reportState is set before Start so that RunReport sees the
								// outcome of the inline activation.
								this.reportState = (((this.CurrentStatus & ActivationStatus.NotActivated) != 0) ? ReportState.Failed : ReportState.Succeeded);
								this.pendingMarker.Start();
							}
						}
					}
					bool num = this.ExistsInRegistry();
					if (num)
					{
						this.CurrentStatus |= ActivationStatus.RuntimeError;
					}
					bool flag10 = (this.ActivationFlags & AccessFlags.CanExecute) != 0;
					if (flag10)
					{
						this.ReleaseLicense();
					}
					bool flag11 = (this.ActivationFlags & AccessFlags.CheckMachine) != 0 && !this.IsMachineValid();
					if (flag11)
					{
						this.CurrentStatus |= ActivationStatus.WrongMachine;
					}
					bool flag12 = (this.ActivationFlags & AccessFlags.Expires) != 0 && DateTime.Now > this.expirationDate;
					if (flag12)
					{
						this.CurrentStatus |= ActivationStatus.Expired;
					}
					bool flag13 = (this.ActivationFlags & AccessFlags.CheckUsageMode) != 0;
					if (flag13)
					{
						// Design-time use needs CanRead and run-time use needs CanWrite; lacking
						// either flag for the current LicenseManager.UsageMode sets
						// WrongUsageMode.
						bool flag14 = LicenseManager.UsageMode == LicenseUsageMode.Designtime && (this.ActivationFlags & AccessFlags.CanRead) == 0;
						if (flag14)
						{
							this.CurrentStatus |= ActivationStatus.WrongUsageMode;
						}
						bool flag15 = LicenseManager.UsageMode == LicenseUsageMode.Runtime && (this.ActivationFlags & AccessFlags.CanWrite) == 0;
						if (flag15)
						{
							this.CurrentStatus |= ActivationStatus.WrongUsageMode;
						}
					}
					try
					{
						bool flag16 = (this.ActivationFlags & AccessFlags.CountAttempts) != 0;
						if (flag16)
						{
							// The attempt record is saved before the lock, day, run and level
							// checks below read it; a save failure is recorded but the checks
							// still proceed.
							this.Attempts.Save();
						}
					}
					catch (Exception ex)
					{
						this.Errors[ActivationStatus.AttemptsError] = ex;
						this.CurrentStatus |= ActivationStatus.AttemptsError;
					}
					bool flag17 = (this.ActivationFlags & AccessFlags.CanAudit) != 0;
					if (flag17)
					{
						bool flag18 = this.Attempts.IsLocked;
						if (flag18)
						{
							this.CurrentStatus |= ActivationStatus.Locked;
						}
					}
					bool flag19 = (this.ActivationFlags & AccessFlags.LimitDays) != 0;
					if (flag19)
					{
						// The limits are exclusive: with dayLimit 10, day 10 passes and day 11
						// sets DaysExceeded. RunCount and Level follow the same rule.
						bool flag20 = this.Attempts.DaysUsed > this.dayLimit;
						if (flag20)
						{
							this.CurrentStatus |= ActivationStatus.DaysExceeded;
						}
					}
					bool flag21 = (this.ActivationFlags & AccessFlags.LimitRuns) != 0;
					if (flag21)
					{
						bool flag22 = this.Attempts.RunCount > this.runLimit;
						if (flag22)
						{
							this.CurrentStatus |= ActivationStatus.RunsExceeded;
						}
					}
					bool flag23 = (this.ActivationFlags & AccessFlags.LimitLevel) != 0;
					if (flag23)
					{
						bool flag24 = this.Attempts.Level > this.level;
						if (flag24)
						{
							this.CurrentStatus |= ActivationStatus.LevelExceeded;
						}
					}
					bool flag25 = (this.ActivationFlags & AccessFlags.LimitInstances) != 0;
					if (flag25)
					{
						try
						{
							// The name shared by instances is built from a table string plus
							// KeyName, so each key name counts its instances separately;
							// maxInstances is passed for both capacity arguments.
							this.connection = new ActivationStream(this.maxInstances, this.maxInstances, EmbeddedStringTable.ReadString(7862) + this.KeyName);
							// Zero timeout: a failed wait means the instance limit is taken, and
							// the connection is closed so this process holds no share of it.
							bool flag26 = !this.connection.WaitOne(0, true);
							if (flag26)
							{
								this.CloseConnection(false);
								this.CurrentStatus |= ActivationStatus.InstanceLimitReached;
							}
						}
						catch (Exception ex2)
						{
							this.CloseConnection(false);
							this.Errors[ActivationStatus.InstanceLimitReached] = ex2;
							this.CurrentStatus |= ActivationStatus.InstanceLimitReached;
						}
					}
					bool flag28 = (this.ActivationFlags & AccessFlags.TimedActivation) != 0;
					if (flag28)
					{
						try
						{
							// Minutes are converted to milliseconds: activationMinutes 5 gives 5 *
							// 1000 * 60 = 300000.
							this.activationTimer = new ActivationTimer((uint)(this.activationMinutes * 1000 * 60), 0u, new EventHandler(this.OnActivated));
						}
						catch (Exception ex3)
						{
							this.DisposeActivationTimer();
							this.Errors[ActivationStatus.Activated] = ex3;
							this.CurrentStatus |= ActivationStatus.Activated;
						}
					}
					bool flag29 = (this.ActivationFlags & AccessFlags.LimitAttempts) != 0;
					if (flag29)
					{
						try
						{
							// Remaining attempts: AttemptLimit 10 with Count 10 gives 0, so
							// LimitReached is set and no timer starts; with Count 7 the timer
							// starts.
							int num2 = this.AttemptLimit - this.Attempts.Count;
							bool flag30 = num2 <= 0;
							if (flag30)
							{
								this.CurrentStatus |= ActivationStatus.LimitReached;
							}
							else
							{
								int num4 = this.AttemptIncrement;
								int num5 = this.AttemptIncrement;
								// The same millisecond value, AttemptIncrement minutes, is passed
								// as both timer arguments.
								this.limitTimer = new ActivationTimer((uint)(num4 * 1000 * 60), (uint)(num5 * 1000 * 60), new EventHandler(this.OnLimitTimerElapsed));
							}
						}
						catch (Exception ex4)
						{
							this.DisposeLimitTimer();
							this.Errors[ActivationStatus.LimitReached] = ex4;
							this.CurrentStatus |= ActivationStatus.LimitReached;
						}
					}
					bool flag31 = (this.ActivationFlags & AccessFlags.CheckCaller) != 0 && !this.IsCallerAssemblyTrusted();
					if (flag31)
					{
						this.CurrentStatus |= ActivationStatus.UntrustedCaller;
					}
					bool flag32 = (this.ActivationFlags & AccessFlags.CheckLocation) != 0 && !this.IsAssemblyLocationValid();
					if (flag32)
					{
						this.CurrentStatus |= ActivationStatus.InvalidLocation;
					}
					bool flag33 = (this.ActivationFlags & AccessFlags.CheckSignature) != 0 && !this.IsAssemblyAuthentic();
					if (flag33)
					{
						this.CurrentStatus |= ActivationStatus.InvalidSignature;
					}
					bool flag34 = (this.ActivationFlags & AccessFlags.Archived) != 0;
					if (flag34)
					{
						try
						{
							bool flag35 = this.Journal.IsRevoked();
							if (flag35)
							{
								this.CurrentStatus |= ActivationStatus.Revoked;
							}
						}
						catch (Exception ex5)
						{
							this.Errors[ActivationStatus.Revoked] = ex5;
							this.CurrentStatus |= ActivationStatus.Revoked;
						}
					}
					bool flag36 = (this.ActivationFlags & AccessFlags.CheckHost) != 0 && !this.IsHostAllowed();
					if (flag36)
					{
						this.CurrentStatus |= ActivationStatus.HostNotAllowed;
					}
					// Allows four hours of slack: with licenseDate at 12:00, a clock reading of
					// 07:00 is earlier than 08:00 and sets ClockTurnedBack, while 09:00 passes.
					bool flag37 = (this.ActivationFlags & AccessFlags.AllowWrite) != 0 && this.licenseDate.AddHours(-4.0).ToFileTime() > DateTime.Now.ToFileTime();
					if (flag37)
					{
						this.CurrentStatus |= ActivationStatus.ClockTurnedBack;
					}
					bool flag38 = (this.ActivationFlags & AccessFlags.IsClockValid) != 0 && !this.IsClockValid();
					if (flag38)
					{
						this.CurrentStatus |= ActivationStatus.InvalidClock;
					}
					bool flag39 = (this.SettingFlags & SettingFlags.DetectDebugger) != 0;
					if (flag39)
					{
						bool flag40 = this.CheckDebuggerPresent();
						if (flag40)
						{
							this.CurrentStatus |= ActivationStatus.DebuggerDetected;
						}
					}
					// The journal is saved only when the checks above finish without an escaping
					// exception.
					this.Journal.Save();
				}
			}
			catch (Exception ex6)
			{
				this.Errors[ActivationStatus.GeneralError] = ex6;
				this.CurrentStatus = ActivationStatus.GeneralError;
			}
			result = this.CurrentStatus;
			return result;
		}
		/// <summary>
		/// Any failure while testing is treated as a debugger being present, so an error never lets
		/// this check pass.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool CheckDebuggerPresent()
		{
			bool result;
			try
			{
				result = this.TestDebuggerFlag();
			}
			catch
			{
				return true;
			}
			return result;
		}
		/// <summary>
		/// Reports a debugger when bit 0 of the flags returned by
		/// NativeLicenseReader.ReadFlags(4096) is set; a failure records the error and also returns
		/// true.
		/// </summary>
		private bool TestDebuggerFlag()
		{
			bool result;
			try
			{
				result = !((NativeLicenseReader.ReadFlags(4096) & 1) == 0);
			}
			catch (Exception ex)
			{
				this.Errors[ActivationStatus.DebuggerDetected] = ex;
				result = true;
			}
			return result;
		}
		/// <summary>
		/// Every failure, including one thrown outside MatchesHostEnvironment, counts as a host
		/// that is not allowed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsHostAllowed()
		{
			bool result;
			try
			{
				result = this.MatchesHostEnvironment();
			}
			catch
			{
				return false;
			}
			return result;
		}
		/// <summary>
		/// Reads a value by reflection, through a static property and then two instance properties
		/// of a named assembly, and compares its text with the allowed patterns.
		/// </summary>
		private bool MatchesHostEnvironment()
		{
			bool result;
			try
			{
				Assembly assembly = Assembly.LoadWithPartialName(EmbeddedStringTable.ReadString(8897));
				Type type = assembly.GetType(EmbeddedStringTable.ReadString(8918));
				PropertyInfo property = type.GetProperty(EmbeddedStringTable.ReadString(8963), BindingFlags.Static | BindingFlags.Public);
				object value = property.GetValue(null, null);
				property = value.GetType().GetProperty(EmbeddedStringTable.ReadString(8978), BindingFlags.Instance | BindingFlags.Public);
				object value2 = property.GetValue(value, null);
				property = value2.GetType().GetProperty(EmbeddedStringTable.ReadString(8993), BindingFlags.Instance | BindingFlags.Public);
				object value3 = property.GetValue(value2, null);
				string text = value3.ToString();
				// SecretValue holds '#'-separated wildcard patterns; each gets a fixed suffix
				// appended and is converted to a regex, and the first pattern that matches allows
				// the host. If none match, the result is false.
				string[] array = this.SecretValue.Split(new char[]
				{
					'#'
				});
				string[] array2 = array;
				foreach (string input in array2)
				{
					string pattern = Helpers.ToWildcardRegex(input + EmbeddedStringTable.ReadString(9000));
					Regex regex = new Regex(pattern);
					bool flag = regex.IsMatch(text);
					if (flag)
					{
						result = true;
						return result;
					}
				}
			}
			catch (Exception ex)
			{
				this.Errors[ActivationStatus.HostNotAllowed] = ex;
				result = false;
				return result;
			}
			return false;
		}
		/// <summary>
		/// Input is upper-cased before the suffix test, and EndsWith is case-sensitive, so only
		/// upper-case table entries can ever match.
		/// </summary>
		private bool IsFrameworkAssembly(string assemblyName)
		{
			assemblyName = assemblyName.ToUpper();
			string[] array = new string[]
			{
				EmbeddedStringTable.ReadString(9003),
				EmbeddedStringTable.ReadString(9036),
				EmbeddedStringTable.ReadString(9069),
				EmbeddedStringTable.ReadString(9102),
				EmbeddedStringTable.ReadString(9135),
				EmbeddedStringTable.ReadString(9168),
				EmbeddedStringTable.ReadString(9201),
				EmbeddedStringTable.ReadString(9234),
				EmbeddedStringTable.ReadString(9267),
				EmbeddedStringTable.ReadString(9300)
			};
			string[] array2 = array;
			for (int i = 0; i < array2.Length; i++)
			{
				string value = array2[i];
				bool num = assemblyName.EndsWith(value);
				if (num)
				{
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// Walks the stack from the innermost frame outward and caches the first assembly whose
		/// full name is not in the framework list. Once set, the cached assembly is reused and the
		/// stack is not walked again. Exceptions are swallowed and leave the field null, which the
		/// callers turn into an error.
		/// </summary>
		private void FindCallerAssembly()
		{
			try
			{
				bool flag = this.assembly == null;
				if (flag)
				{
					StackTrace stackTrace = new StackTrace(false);
					int num = checked(stackTrace.FrameCount - 1);
					for (int i = 0; i <= num; i++)
					{
						StackFrame frame = stackTrace.GetFrame(i);
						MethodBase method = frame.GetMethod();
						bool flag2 = method != null;
						if (flag2)
						{
							Type declaringType = method.DeclaringType;
							bool flag5 = declaringType != null;
							if (flag5)
							{
								Assembly assembly = declaringType.Assembly;
								bool flag6 = !this.IsFrameworkAssembly(assembly.GetName().FullName);
								if (flag6)
								{
									this.assembly = assembly;
									break;
								}
							}
						}
					}
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// A caller that cannot be found counts as untrusted; the exception is stored under
		/// UntrustedCaller.
		/// </summary>
		internal virtual bool IsCallerAssemblyTrusted()
		{
			bool result;
			try
			{
				this.FindCallerAssembly();
				bool flag = this.assembly == null;
				if (flag)
				{
					throw new Exception(EmbeddedStringTable.ReadString(9333));
				}
				AssemblyName name = this.assembly.GetName();
				result = this.MatchesAssemblyName(name);
			}
			catch (Exception ex)
			{
				this.Errors[ActivationStatus.UntrustedCaller] = ex;
				return false;
			}
			return result;
		}
		/// <summary>
		/// Each name part is compared only when its flag is set in nameCompareFlags, and all
		/// compared parts must match. With no flags set, any name passes. The public key token
		/// comparison covers its first 8 bytes.
		/// </summary>
		internal bool MatchesAssemblyName(AssemblyName name)
		{
			bool flag = (this.nameCompareFlags & NameCompareFlags.Name) != 0;
			if (flag)
			{
				bool flag2 = name.Name != this.assemblyIdentity.Name;
				if (flag2)
				{
					return false;
				}
			}
			bool flag3 = (this.nameCompareFlags & NameCompareFlags.Major) != 0;
			if (flag3)
			{
				bool flag4 = name.Version.Major != this.assemblyIdentity.Version.Major;
				if (flag4)
				{
					return false;
				}
			}
			bool flag5 = (this.nameCompareFlags & NameCompareFlags.Minor) != 0;
			if (flag5)
			{
				bool flag6 = name.Version.Minor != this.assemblyIdentity.Version.Minor;
				if (flag6)
				{
					return false;
				}
			}
			bool flag7 = (this.nameCompareFlags & NameCompareFlags.Build) != 0;
			if (flag7)
			{
				bool flag8 = name.Version.Build != this.assemblyIdentity.Version.Build;
				if (flag8)
				{
					return false;
				}
			}
			bool flag9 = (this.nameCompareFlags & NameCompareFlags.Revision) != 0;
			if (flag9)
			{
				bool flag10 = name.Version.Revision != this.assemblyIdentity.Version.Revision;
				if (flag10)
				{
					return false;
				}
			}
			bool flag11 = (this.nameCompareFlags & NameCompareFlags.PublicKeyToken) != 0;
			if (flag11)
			{
				bool flag12 = !Helpers.RangesEqual(name.GetPublicKeyToken(), 0, this.assemblyIdentity.GetPublicKeyToken(), 0, 8);
				if (flag12)
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// The caller must have a non-empty public key before its file path is checked. A missing
		/// caller, a missing key or a failed path check all return false.
		/// </summary>
		internal virtual bool IsAssemblyLocationValid()
		{
			bool result;
			try
			{
				this.FindCallerAssembly();
				bool flag = this.assembly == null;
				if (flag)
				{
					throw new Exception(EmbeddedStringTable.ReadString(9513));
				}
				byte[] publicKey = this.assembly.GetName().GetPublicKey();
				bool flag2 = Helpers.IsNullOrEmpty(publicKey);
				if (flag2)
				{
					throw new Exception(EmbeddedStringTable.ReadString(9719));
				}
				string location = this.assembly.Location;
				result = VerifyAssemblyPath(location);
			}
			catch (Exception ex)
			{
				this.Errors[ActivationStatus.InvalidLocation] = ex;
				return false;
			}
			return result;
		}
		/// <summary>
		/// True when Type.GetType resolves the table name; an unresolved name gives null and
		/// therefore false.
		/// </summary>
		private static bool IsTypeResolvable()
		{
			return Type.GetType(EmbeddedStringTable.ReadString(9778)) != null;
		}
	}
}
