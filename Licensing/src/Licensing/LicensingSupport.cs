using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace Licensing
{
	/// <summary>Carries the web request that LicenseManager2 is about to send, e.g. to set a proxy.</summary>
	public class RequestCreatingEventArgs : EventArgs
	{
		public RequestCreatingEventArgs(HttpWebRequest request)
		{
			Request = request;
		}

		public HttpWebRequest Request { get; private set; }
	}

	public delegate void ProxyRequestHandler(object sender, RequestCreatingEventArgs e);

	/// <summary>
	/// Lets a handler take over the storage of the evaluation record: set Value (on read) and
	/// Handled, otherwise the registry is used.
	/// </summary>
	public class ValueEventArgs : EventArgs
	{
		public ValueEventArgs(byte[] value)
		{
			Value = value;
		}

		public byte[] Value { get; set; }

		public bool Handled { get; set; }
	}

	public delegate void ValueEventHandler(object sender, ValueEventArgs e);

	/// <summary>Same as ValueEventArgs, for the request journal's storage.</summary>
	public class ExternalEventArgs : EventArgs
	{
		public ExternalEventArgs(byte[] value)
		{
			Value = value;
		}

		public byte[] Value { get; set; }

		public bool Handled { get; set; }
	}

	public delegate void ExternalEventHandler(object sender, ExternalEventArgs e);

	/// <summary>
	/// Hashing, signing and encryption of licence data, all on the framework's own algorithms. The
	/// algorithm ids are the CryptoAPI ones the callers pass (0x8003 MD5, 0x8004 SHA-1).
	/// </summary>
	internal static class BinaryConverter
	{
		internal static byte[] ComputeHash(byte[] data, uint algorithm)
		{
			return ComputeHash(new byte[][] { data }, algorithm);
		}

		internal static byte[] ComputeHash(byte[][] parts, uint algorithm)
		{
			using (HashAlgorithm hash = CreateHash(algorithm))
			{
				byte[] all = Helpers.ConcatArrays(parts);
				return hash.ComputeHash(all);
			}
		}

		/// <summary>The hash of a text's UTF-8 bytes.</summary>
		internal static byte[] BytesFromHexString(string text, uint algorithm)
		{
			return ComputeHash(Encoding.UTF8.GetBytes(text), algorithm);
		}

		private static HashAlgorithm CreateHash(uint algorithm)
		{
			switch (algorithm)
			{
				case 0x8003u:
					return MD5.Create();
				case 0x8004u:
					return SHA1.Create();
				default:
					throw new ArgumentOutOfRangeException("algorithm");
			}
		}

		/// <summary>Size of a key in bytes.</summary>
		internal static int GetKeySize(byte[] key)
		{
			return key == null ? 0 : key.Length;
		}

		internal static byte[] Encrypt(byte[] key, byte[] data)
		{
			return SymmetricCipher.Encrypt(data, key);
		}

		internal static string Sign(byte[] payload, byte[] key)
		{
			return SignWithOffset(payload, key, 0, false);
		}

		/// <summary>
		/// HMAC-SHA1 over the payload from offset on; the signature is Base64, or Base32 when
		/// asBase32 is set.
		/// </summary>
		internal static string SignWithOffset(byte[] payload, byte[] key, int offset, bool asBase32)
		{
			using (HMACSHA1 hmac = new HMACSHA1(key))
			{
				byte[] signature = hmac.ComputeHash(payload, offset, payload.Length - offset);
				return asBase32 ? Helpers.EncodeBase32(signature) : Convert.ToBase64String(signature);
			}
		}

		/// <summary>
		/// Checks an RSA signature (SHA-1) made by the licence issuer over data; the key is the
		/// issuer's public modulus (exponent 65537) given as the validation key.
		/// </summary>
		internal static bool VerifySignature(byte[] data, byte[] signature, byte[] publicModulus)
		{
			using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
			{
				RSAParameters parameters = new RSAParameters();
				parameters.Modulus = publicModulus;
				parameters.Exponent = new byte[] { 1, 0, 1 };
				rsa.ImportParameters(parameters);
				return rsa.VerifyData(data, CryptoConfig.MapNameToOID("SHA1"), signature);
			}
		}
	}

	/// <summary>AES (CBC) keyed from the licence's key bytes.</summary>
	internal static class SymmetricCipher
	{
		internal static byte[] Encrypt(byte[] data, byte[] key)
		{
			using (Aes aes = Create(key))
			using (ICryptoTransform transform = aes.CreateEncryptor())
			{
				return transform.TransformFinalBlock(data, 0, data.Length);
			}
		}

		internal static byte[] Decrypt(byte[] data, byte[] key)
		{
			using (Aes aes = Create(key))
			using (ICryptoTransform transform = aes.CreateDecryptor())
			{
				return transform.TransformFinalBlock(data, 0, data.Length);
			}
		}

		private static Aes Create(byte[] key)
		{
			if (Helpers.IsNullOrEmpty(key))
			{
				throw new InvalidOperationException(EmbeddedStringTable.ReadString(12016));
			}

			Aes aes = Aes.Create();
			using (SHA256 sha = SHA256.Create())
			{
				aes.Key = sha.ComputeHash(key);
			}
			aes.IV = BinaryConverter.ComputeHash(key, 0x8003u);
			aes.Mode = CipherMode.CBC;
			aes.Padding = PaddingMode.PKCS7;
			return aes;
		}
	}

	/// <summary>Reads process flags that the debugger check asks for.</summary>
	internal static class NativeLicenseReader
	{
		/// <summary>Bit 0 is set when a debugger is attached and the mask asks for it (4096).</summary>
		internal static int ReadFlags(int mask)
		{
			int flags = 0;
			if ((mask & 4096) != 0 && System.Diagnostics.Debugger.IsAttached)
			{
				flags |= 1;
			}
			return flags;
		}

		/// <summary>
		/// Checks that the file at path is a strong-named assembly; success tells whether the file
		/// could be read at all.
		/// </summary>
		internal static bool MyDecrypt(string path, bool requireKey, ref bool success)
		{
			success = false;
			AssemblyName name = AssemblyName.GetAssemblyName(path);
			success = true;
			return !requireKey || !Helpers.IsNullOrEmpty(name.GetPublicKey());
		}
	}

	/// <summary>Verifies an assembly file under the version 4 runtime.</summary>
	internal static class NativeVerifier
	{
		internal static bool CheckCRTv4(string path)
		{
			bool success = false;
			bool valid = NativeLicenseReader.MyDecrypt(path, true, ref success);
			return success && valid;
		}
	}

	/// <summary>
	/// A named semaphore shared by the instances of one licence, limiting how many run at once.
	/// </summary>
	internal class ActivationStream
	{
		private Semaphore semaphore;

		internal ActivationStream(int initialCount, int maximumCount, string name)
		{
			semaphore = new Semaphore(initialCount, maximumCount, name);
		}

		internal bool WaitOne(int millisecondsTimeout, bool exitContext)
		{
			return semaphore.WaitOne(millisecondsTimeout, exitContext);
		}

		/// <summary>Gives back count places; returns the count before.</summary>
		internal int Cancel(int count)
		{
			return semaphore.Release(count);
		}

		internal void Close()
		{
			semaphore.Close();
		}
	}

	/// <summary>Raises handler after dueTime ms, then every period ms (0: once).</summary>
	internal class ActivationTimer
	{
		private Timer timer;

		internal ActivationTimer(uint dueTime, uint period, EventHandler handler)
		{
			timer = new Timer(
				state => handler(this, EventArgs.Empty),
				null,
				(long)dueTime,
				period == 0 ? Timeout.Infinite : (long)period);
		}

		internal void Stop()
		{
			timer.Dispose();
		}
	}
}
