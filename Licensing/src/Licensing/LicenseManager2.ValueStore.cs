/*
 * Keeps license data in the registry and exposes the license flags as properties, with a
 * server-based clock check. Reads and writes of the two byte-array stores first raise an event,
 * and any handler can take over by setting Handled; otherwise the value goes to the default value
 * of a registry key named by a GUID built from KeyName. The property getters call Validate before
 * reading state. The setters throw unless Initialized is true, then set or clear one bit in
 * ActivationFlags or SettingFlags.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Licensing
{
	public partial class LicenseManager2
	{
		/// <summary>
		/// Determines whether the current time is close enough to the returned time stamp
		/// </summary>
		/// <returns>true if the clock should still be considered valid</returns>
		private bool IsClockValid() {
			// Posts ClientToken to the server, decrypts the reply and reads it as a Windows file
			// time, then compares it with local time.
			try {
				string [] path = new string[] { EmbeddedStringTable.ReadString(9908) };
				string [] frag = new string[] { ClientToken };

				string token = PostRequest(EmbeddedStringTable.ReadString(12983), path, frag);
				if (!Helpers.IsNullOrEmpty(token)) {
					token = DecryptString(token);
					if (!Helpers.IsNullOrEmpty(token)) {
						// A reply that is not numeric makes long.Parse throw, and the catch below
						// records it as a clock error.
						long ftime = long.Parse(token);
						DateTime stubTime = DateTime.FromFileTime(ftime);
						DateTime currentTime = DateTime.Now;

						// The check works both ways: a stamp 3 hours ahead gives 3 and passes,
						// while one 5 hours behind gives |-5| = 5 > 4 and fails.
						TimeSpan diff = stubTime - currentTime;
						if (Math.Abs(diff.TotalHours) <= 4) {
							return true;
						}

						// Throwing here, not returning false, puts both times in the catch below.
						throw new Exception(String.Format(EmbeddedStringTable.ReadString(13010), currentTime, stubTime));
					}
				}
			} catch (Exception ex) {
				// Any failure, whether request, decryption, parsing or the time gap, is stored
				// under InvalidClock.
				Errors[ActivationStatus.InvalidClock] = ex;
			}

			// Also reached without recording an error when the reply or its decryption is empty.
			return false;
		}

		public string Name
		{
			get { return ClientToken; }
			set
			{
				// A null value is stored as String.Empty, so this setter never leaves ClientToken
				// null.
				ClientToken = value; 
				if (ClientToken == null)
				{
					ClientToken = String.Empty;
				}
			}
		}

		public event ValueEventHandler ValueRead
		{
			// Synchronized locks on the instance, so adding and removing handlers from several
			// threads is serialized.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { readHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { readHandler -= value; }
		}

		protected internal virtual byte[] OnValueRead()
		{
			// A handler that sets Handled supplies the value, even null, and the registry is not
			// read.
			if (readHandler != null)
			{
				ValueEventArgs e = new ValueEventArgs(null);
				readHandler(this, e);
				if (e.Handled)
				{
					return e.Value;
				}
			}

			using (RegistryKey pathKey = OpenStore(false))
			{
				if (pathKey != null)
				{
					// The default (unnamed) value is read; if it is missing or not binary, the
					// cast gives null.
					object keyValue = pathKey.GetValue(null);
					return keyValue as Byte[];
				}
			}

			return null;
		}

		public event ValueEventHandler ValueWrite
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { writeHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { writeHandler -= value; }
		}

		protected internal virtual void RaiseValueWrite(byte[] value)
		{
			if (writeHandler != null)
			{
				// If no handler sets Handled, the same bytes are then written to the registry.
				ValueEventArgs e = new ValueEventArgs(value);
				writeHandler(this, e);
				if (e.Handled)
				{
					return;
				}
			}

			using (RegistryKey pathKey = OpenStore(true))
			{
				if (pathKey != null)
				{
					// SetValue with a byte array stores binary data in the key's default value.
					pathKey.SetValue(null, value);
				}
			}
		}

		/// <summary>
		/// The GUID comes from KeyName plus a fixed suffix, so this key differs from the one
		/// OpenExternalStore uses for the same KeyName. HKCR is tried first and HKCU second; both
		/// attempts ignore exceptions, so null means neither could be opened.
		/// </summary>
		private RegistryKey OpenStore(bool writable)
		{
			string id = Helpers.ToGuidString(KeyName + EmbeddedStringTable.ReadString(13105));
			RegistryKey pathKey = null;

			try
			{
				if (writable)
				{
					// CreateSubKey opens the key for writing and creates it if it is absent.
					pathKey = Registry.ClassesRoot.CreateSubKey(EmbeddedStringTable.ReadString(12751) + id + EmbeddedStringTable.ReadString(11240));
				}
				else
				{
					pathKey = Registry.ClassesRoot.OpenSubKey(EmbeddedStringTable.ReadString(12751) + id + EmbeddedStringTable.ReadString(11240), false);
				}
			}
			catch { }

			if (pathKey == null)
			{
				try
				{
					if (writable)
					{
						pathKey = Registry.CurrentUser.CreateSubKey(EmbeddedStringTable.ReadString(12764) + id + EmbeddedStringTable.ReadString(11240));
					}
					else
					{
						pathKey = Registry.CurrentUser.OpenSubKey(EmbeddedStringTable.ReadString(12764) + id + EmbeddedStringTable.ReadString(11240), false);
					}
				}
				catch { }
			}

			return pathKey;
		}

		public event ExternalEventHandler ExternalRead
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { externalReadHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { externalReadHandler -= value; }
		}

		protected internal virtual byte[] OnExternalRead()
		{
			if (externalReadHandler != null)
			{
				// Mirrors OnValueRead, but uses the external handler and key.
				ExternalEventArgs e = new ExternalEventArgs(null);
				externalReadHandler(this, e);
				if (e.Handled)
				{
					return e.Value;
				}
			}

			using (RegistryKey pathKey = OpenExternalStore(false))
			{
				if (pathKey != null)
				{
					object keyValue = pathKey.GetValue(null);
					return keyValue as Byte[];
				}
			}

			return null;
		}

		public event ExternalEventHandler ExternalWrite
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { externalWriteHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { externalWriteHandler -= value; }
		}

		protected internal virtual void RaiseExternalWrite(byte[] value)
		{
			if (externalWriteHandler != null)
			{
				ExternalEventArgs e = new ExternalEventArgs(value);
				externalWriteHandler(this, e);
				if (e.Handled)
				{
					return;
				}
			}

			using (RegistryKey pathKey = OpenExternalStore(true))
			{
				if (pathKey != null)
				{
					pathKey.SetValue(null, value);
				}
			}
		}

		/// <summary>
		/// The GUID here is built from KeyName alone.
		/// </summary>
		private RegistryKey OpenExternalStore(bool writable)
		{
			string id = Helpers.ToGuidString(KeyName);
			RegistryKey pathKey = null;

			try
			{
				if (writable)
				{
					pathKey = Registry.ClassesRoot.CreateSubKey(EmbeddedStringTable.ReadString(12751) + id + EmbeddedStringTable.ReadString(11240));
				}
				else
				{
					pathKey = Registry.ClassesRoot.OpenSubKey(EmbeddedStringTable.ReadString(12751) + id + EmbeddedStringTable.ReadString(11240), false);
				}
			}
			catch { }

			// Unlike OpenStore, the HKCU attempt is outside any try, so its exceptions reach the
			// caller.
			if (pathKey == null)
			{
				if (writable)
				{
					pathKey = Registry.CurrentUser.CreateSubKey(EmbeddedStringTable.ReadString(12764) + id + EmbeddedStringTable.ReadString(11240));
				}
				else
				{
					pathKey = Registry.CurrentUser.OpenSubKey(EmbeddedStringTable.ReadString(12764) + id + EmbeddedStringTable.ReadString(11240), false);
				}
			}

			return pathKey;
		}

		public string Secret
		{
			get
			{
				// Validate runs so that SecretValue reflects the current validation state.
				var check = Validate();
				return SecretValue;
			}

			set
			{
				if (!Initialized)
				{
					throw new InvalidOperationException(EmbeddedStringTable.ReadString(7777));
				}

				SecretValue = value;
				// HasSecret is set only for a non-empty string; null and "" both clear it.
				if (SecretValue != null)
				{
					if (SecretValue.Length > 0)
					{
						ActivationFlags |= AccessFlags.HasSecret;
						return;
					}
				}

				ActivationFlags &= ~AccessFlags.HasSecret;
			}
		}

		public bool HasSecret
		{
			get
			{
				Validate();
				return 0 != (ActivationFlags & AccessFlags.HasSecret);
			}
		}

		public string Label
		{
			get
			{
				var check = Validate();
				return LabelValue;
			}
		}

		public bool Pinned
		{
			get
			{
				var check = Validate();
				// Pinned is kept in SettingFlags, not in ActivationFlags like the other flags.
				return 0 != (SettingFlags & SettingFlags.Pinned);
			}

			set
			{
				if (!Initialized)
				{
					throw new InvalidOperationException(EmbeddedStringTable.ReadString(7777));
				}

				if (value)
				{
					SettingFlags |= SettingFlags.Pinned;
					return;
				}

				SettingFlags &= ~SettingFlags.Pinned;
			}
		}

		public bool AllowWrite
		{
			get
			{
				var check = Validate();
				return 0 != (ActivationFlags & AccessFlags.AllowWrite);
			}

			set
			{
				if (!Initialized)
				{
					throw new InvalidOperationException(EmbeddedStringTable.ReadString(7777));
				}

				if (value)
				{
					ActivationFlags |= AccessFlags.AllowWrite;
					return;
				}

				ActivationFlags &= ~AccessFlags.AllowWrite;
			}
		}

		public bool Locked
		{
			get
			{
				Validate();
				return 0 != (ActivationFlags & AccessFlags.Locked);
			}

			set
			{
				if (!Initialized)
				{
					throw new InvalidOperationException(EmbeddedStringTable.ReadString(7777));
				}

				if (value)
				{
					ActivationFlags |= AccessFlags.Locked;
					return;
				}

				ActivationFlags &= ~AccessFlags.Locked;
			}
		}

		/// <summary>
		/// The Hidden property is excluded from COM, while the other members keep the default COM
		/// visibility.
		/// </summary>
		[ComVisible(false)]
		public bool Hidden
		{
			get
			{
				Validate();
				return 0 != (ActivationFlags & AccessFlags.Hidden);
			}

			set
			{
				if (!Initialized)
				{
					throw new InvalidOperationException(EmbeddedStringTable.ReadString(7777));
				}

				if (!value)
				{
					ActivationFlags &= ~AccessFlags.Hidden;
					return;
				}

				ActivationFlags |= AccessFlags.Hidden;
			}
		}
	}
}
