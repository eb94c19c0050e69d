#region Using directives

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text;

using Microsoft.Win32;
#endregion

namespace Licensing
{
	public partial class LicenseManager2
	{

		#region wrapper properties
		/// <summary>
		/// Gets or sets the machine key. When empty, the executable file path is used.
		/// </summary>
		/// <value>
		/// The machine key.
		/// </value>
		public string MachineKey
		{
			get
			{
				if (machineKey == null || machineKey.Length == 0)
				{
					machineKey = GetExecutableFilePath();
				}
				return machineKey;
			}
			set
			{
					machineKey = value;
			}
		}
		/// <summary>
		/// Gets or sets the product name. 
		/// </summary>
		/// <value>
		/// The product name.
		/// </value>
		public string ProductName
		{
			get
			{
				return resourceName;
			}
			set
			{
				resourceName = value;
			}
		}
		private bool OpenRegistryPath(ref RegistryKey key, ref string property, string path, bool create)
		{
			//Analyse key as
			// HK***\KeyName
			// HK***\KeyName@Property			
			int i = path.LastIndexOf('\\'); //throws nullexception
			if (i == -1)
			{
				throw new Exception(EmbeddedStringTable.ReadString(11271));
			}
			
			int j = path.LastIndexOf('@');
			if (j == -1)
			{
				property = String.Empty;
			}
			else
			{
				property = path.Substring(j + 1);
				path = path.Substring(0, j);
			}

			if (path.StartsWith(EmbeddedStringTable.ReadString(11433)) ||
				path.StartsWith(EmbeddedStringTable.ReadString(11442)))
			{
				key = Registry.LocalMachine;
				path = path.Substring(5);
			}
			else if (
				path.StartsWith(EmbeddedStringTable.ReadString(11479)) ||
				path.StartsWith(EmbeddedStringTable.ReadString(11488)))
			{
				key = Registry.ClassesRoot;
				path = path.Substring(5);
			}
			else if (
				path.StartsWith(EmbeddedStringTable.ReadString(11523)) ||
				path.StartsWith(EmbeddedStringTable.ReadString(11532)))
			{
				key = Registry.CurrentUser;
				path = path.Substring(5);
			}
			else if (
				path.StartsWith(EmbeddedStringTable.ReadString(11567)) ||
				path.StartsWith(EmbeddedStringTable.ReadString(11574))) 
			{
				key = Registry.Users;
				path = path.Substring(4);
			}
			else
			{
				throw new Exception(EmbeddedStringTable.ReadString(11595));
			}

			if (create)
			{
				key = key.CreateSubKey(path);
			}
			else
			{
				key = key.OpenSubKey(path);
			}
			if (key == null) 
			{
				throw new Exception(EmbeddedStringTable.ReadString(11771));
			}
			return true;
		}


		/// <summary>
		/// Gets or sets the serial number. When empty, the registry key path is used.
		/// </summary>
		/// <value>
		/// The serial number.
		/// </value>
		public string SerialNumber
		{
			get
			{
				if (serialNumber == null || serialNumber.Length == 0)
				{
					serialNumber = GetRegistryKeyPath();
				}
				return serialNumber;
			}
			set
			{
					serialNumber = value;
			}
		}

		/// <summary>
		/// Gets or sets a license key.
		/// </summary>
		/// <value>
		/// The key.
		/// </value>
		public string LicenseData
		{
			get
			{
				return ServerKey;
			}
			set
			{
				if (Helpers.IsNullOrEmpty(value))
				{
					throw new ArgumentException(EmbeddedStringTable.ReadString(11939));
					//can't be empty string or null
				}
				CurrentStatus = ActivationStatus.ParseError;
				Status2 = LicenseStatus.None;//none
				ClearLicenseState();
				Errors.Clear();

				try
				{					
					if(value == null)
						value = string.Empty;
					value = value.Trim();
					byte[] licCryptData = Convert.FromBase64String(value);
					if(!Helpers.IsNullOrEmpty(licCryptData))
					{
							if (!keyIsPlain)
							{
								if (invertKey)
								{
									Helpers.InvertBytes(licCryptData);
								}
								else if (reverseKey)
								{
									Array.Reverse(licCryptData);
								}
							}
							KeySalt = licCryptData;
						ServerKey = value;
					}

					if (!LoadLicense())
					{
						InitializeLicense();
					}
				}
				catch(Exception ex)
				{
					KeySalt = null;
					throw new Exception(EmbeddedStringTable.ReadString(12016), ex);
				}
			}
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Runs a license validation request without raising an exception.
		/// </summary>
		/// <param name="serverUrl">The URL of the license server.</param>
		/// <param name="serverData">Client-side data sent to the server.</param>
		/// <returns>Returns (in a boolean) whether the validation succeeded or not.</returns>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		public virtual bool ValidateLicense(string serverUrl, string serverData)
		{
			return ValidateLicense(serverUrl, serverData, ActivationMode.Attempts);
		}

		/// <summary>
		/// Runs a license validation request without raising an exception.
		/// </summary>
		/// <param name="serverUrl">The URL of the license server.</param>
		/// <param name="serverData">Client-side data sent to the server.</param>
		/// <param name="mode">An <see cref="ActivationMode"/>
		/// value that specifies the validation mode.</param>
		/// <returns>Returns (in a boolean) whether the validation succeeded or not.</returns>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		public virtual bool ValidateLicense(string serverUrl, string serverData, ActivationMode mode)
		{
			ValidationRequest _options = new ValidationRequest(this);
			_options.ServerUrl = serverUrl;
			_options.ServerData = serverData;
			_options.Mode = mode;
			return _options.Execute();
		}

		/// <summary>
		/// Runs a license validation request without raising an exception.
		/// </summary>
		/// <param name="options">A ValidationRequest that specifies the validation options.</param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		public virtual bool ValidateLicense(ValidationRequest options)
		{
			return options.Execute();
		}

		#region not to display


		/// <summary>
		/// Forget the saved license and start a new trial license period.
		/// </summary>
		/// <remarks>Only meant for debugging purposes.</remarks>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetState2()
		{
			Attempts.ResetState2();
		}

		#endregion

		/// <summary>
		/// Verifies that the license is in use without validating it.
		/// </summary>
		/// <returns>
		/// true if the license is installed, otherwise false.
		/// </returns>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		public bool IsActivationRequired()
		{
			bool licloaded = LoadLicense();
			if (Status2 != LicenseStatus.Valid)
			{
				return true;
			}
			return (ActivationFlags & AccessFlags.Tampered) != 0;
		}

		/// <summary>
		/// Determines whether already run once.
		/// </summary>
		/// <returns>
		/// true if already run once, otherwise false.
		/// </returns>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		public bool HasFullAccess()
		{
			if ((Status & ActivationStatus.FullAccess) != 0)
			{
				return true;
			}
			return false;
		}

        #endregion

        #region Client side crypto

        /// <summary>
        /// Gets or sets the encryption mode that indicates what algorithm to use to
        /// encrypt data for sending to the server.
        /// </summary>
        /// <value>
        /// A <see cref="LicenseLevel">LicenseLevel</see> value indicating
        /// the encryption algorith to use.
        /// </value>
        public LicenseLevel LicenseType
        {
            get
            {
                return licenseLevel;
            }

            set
            {
                licenseLevel = value;
                licenseLevelSet = true;
            }
        }

        /// <summary>
        /// Encrypts the specified string using the encryption mode set in
        /// <see cref="LicenseType"/> and the key taken from the license.
        /// When decrypting use the DecryptString method.
        /// </summary>
        /// <param name="plainData">String to encrypt</param>
        /// <returns>
        /// Base 64 encoded encrypted binary package if successful, returns empty string on
        /// empty input.
        /// </returns>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        public string EncryptString(string plainData)
        {
            if (licenseLevel == LicenseLevel.Plain)
            {
                return plainData;                
            }                         

            if(Helpers.IsNullOrEmpty(plainData))
            {
                return String.Empty;
            }
       
            byte[] crypted;
            byte[] data = Encoding.UTF8.GetBytes(plainData);
            if (licenseLevel == LicenseLevel.Encrypted)
            {
                byte[] signature = BinaryConverter.ComputeHash(data, 0x8003);
                byte[] encData = SymmetricCipher.Encrypt(data, KeySalt);
                crypted = Helpers.ConcatArrays(signature, encData);                
                return Convert.ToBase64String(crypted);
            }
            else
            {
                Helpers.ComplementBytes(data);                
                return Convert.ToBase64String(data);
            }            
        }

        /// <summary>
        /// Decrypts the given string using the encryption mode set in
        /// <see cref="LicenseType"/> and the key taken from the license.
        /// When encrypting use the EncryptString method.
        /// </summary>
        /// <param name="encryptedData">String data to decrypt</param>
        /// <returns>
        /// The decrypted string if successful, returns empty string on
        /// empty input.
        /// </returns>
        /// <example>[Visual Basic, C#] Example use: 
        /// <code>
        /// string encryptData = lic.EncryptString(plainData);
        /// string plainData = lic.DecryptString(encryptData);        
        /// </code> 
        /// </example> 
        [MethodImpl(MethodImplOptions.PreserveSig)]
        public string DecryptString(string encryptedData)
        {
            if (licenseLevel == LicenseLevel.Plain)
            {
                return encryptedData;                
            }                        

            if(Helpers.IsNullOrEmpty(encryptedData))
            {
                return String.Empty;
            }

            string ret = null;
            byte[] decData;             
            byte[] crypted = Convert.FromBase64String(encryptedData);
            if (licenseLevel == LicenseLevel.Encrypted)
            {
                byte[] signature;
                byte[] encData;
                Helpers.SplitBytesAt(crypted, out signature, out encData, 16);                
                byte[] decrypted = SymmetricCipher.Decrypt(encData, KeySalt);
                byte[] myhash = BinaryConverter.ComputeHash(decrypted, 0x8003);
                if (Helpers.RangesEqual(signature, 0, myhash, 0, 16))
                {
                    /* verify the signature for the returned data */                 
                    ret = Encoding.UTF8.GetString(decrypted, 0, decrypted.Length);                   
                }
                else
                {
                    throw new Exception(EmbeddedStringTable.ReadString(12158));
                }

                return ret;
            }
            else
            {
                decData = crypted;                
                Helpers.ComplementBytes(decData);                
            }
            return Encoding.UTF8.GetString(decData, 0, decData.Length);
        }

        /// <summary>
        /// Verifies that the given key follows the required key format.
        /// </summary>
        /// <param name="key">The key (license) to verify</param>
        /// <returns>
        /// Returns false if not valid, otherwise true as the license is in
        /// the  configured format.
        /// </returns>
        internal static bool IsWellFormedKey(string key)			
        {
            if (key == null)
            {
                return false;
            }

            key = key.Replace(EmbeddedStringTable.ReadString(7241), String.Empty);
            key = key.Replace(EmbeddedStringTable.ReadString(12229), String.Empty);

            if (key.Length != KeyLength)
            {
                return false;
            }
            byte[] temp = Helpers.DecodeBase32(key);
            if (temp == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Verifies that the given license key follows the required license key format
        /// by checking its length.
        /// </summary>
        /// <param name="key">The key (license) to verify</param>
        /// <returns>
        /// Returns false if not valid, otherwise true as the license is in
        /// the  configured format.
        /// </returns>
        public static bool IsValidKeyFormat(string key)
        {
            return IsWellFormedKey(key);           
        }


        /// <summary>
        /// Determines whether the license grants access to a given level.
        /// </summary>
        /// <param name="featureLevel">A <see cref="FeatureFlags">FeatureFlags</see> value
        /// specifying the level to check.</param>
        /// <param name="includeHigher">If true, a license with a higher level also
        /// grants access to the given level.</param>
        /// <returns>true if the license grants access to the given level, otherwise
        /// false.</returns>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        public bool IsFeatureAllowed(FeatureFlags featureLevel, bool includeHigher)
        {
            if (Initialized == false)
            {
                if (LoadLicense() == false)
                {
                    return false;
                }
            }
            if (copiedFlagsC == FeatureFlags.None)
            {
                return false;
            }
            return ((copiedFlagsC & featureLevel) != 0) ||
                (includeHigher && copiedFlagsC > featureLevel);
        }

        /// <summary>
        /// Determines whether the license contains a given feature.
        /// </summary>
        /// <param name="featureIndex">A one-based value specifying the index of the feature
        /// to check.</param>
        /// <returns>true if the license contains the feature, otherwise false.</returns>
        /// <seealso cref="IsFlagSet(int, bool)"/>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        public bool IsFlagSet(int featureIndex)
        {
            return IsFlagSet(featureIndex, false);
        }

        /// <summary>
        /// Determines whether the license contains a given feature or another feature
        /// with a higher index.
        /// </summary>
        /// <param name="featureIndex">A one-based value specifying the index of the feature
        /// to check.</param>
        /// <param name="includeHigher">Whether a license that has a higher feature
        /// enabled should be treated as having the given feature.</param>
        /// <returns>true if the license contains the feature, otherwise false.</returns>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        public bool IsFlagSet(int featureIndex, bool includeHigher)
        {
            if (Initialized == false)
            {
                if (LoadLicense() == false)
                {
                    return false;
                }
            }
            if (copiedNameSource == null)
            {
                return false;
            }
            try
            {
                featureIndex--;
                int index = featureIndex / 8;
                int subidx = featureIndex % 8;

                if (index >= copiedNameSource.Length)
                {
                    return false;
                }

                bool ret = ((copiedNameSource[index] & (1 << subidx)) > 0);

                if (ret || !includeHigher)
                {
                    return ret;
                }

                int checkVal;
                if (includeHigher)
                {
                    checkVal = 1 << subidx;
                    if (copiedNameSource[index] > checkVal)
                    {
                        return true;
                    }

                    for (int i = index + 1; i < copiedNameSource.Length; i++)
                    {
                        if (copiedNameSource[i] != 0)
                        {
                            return true;
                        }
                    }
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Sends a variable and its value to the license server and stores the
        /// returned activation code.
        /// </summary>
        /// <param name="variable">Name of the variable to set.</param>
        /// <param name="value">The value to set the variable to</param>
        /// <returns>true if successful</returns>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        public bool RequestActivation(string variable, string value)
        {
            if (variable == null)
            {
                throw new ArgumentNullException(EmbeddedStringTable.ReadString(12232));
            }
            if (value == null)
            {
                value = String.Empty;
            }
            
            try
            {
                string[] fNames = new string[] {EmbeddedStringTable.ReadString(12232), EmbeddedStringTable.ReadString(10023), EmbeddedStringTable.ReadString(9873), EmbeddedStringTable.ReadString(9908)};               
                string[] fValues = new string[] {EncryptString(variable), EncryptString(value), GetClientInfo(), ClientToken};               
                string callRes = PostRequest(EmbeddedStringTable.ReadString(12255), fNames, fValues);

                callRes = DecryptString(callRes);
                if (callRes != null)
                {
                    if (callRes.Length > 0)
                    {
                        ActivationCode = callRes;
                        return true;
                    }
                }
            }
            catch(Exception ex)
            {
                Errors[ActivationStatus.ParseError] = ex;
            }
            return false;
        }

        /// <summary>
        /// Gets the value of a variable from the license server
        /// </summary>
        /// <param name="variable">Name of the variable to get</param>
        /// <returns>
        /// Null if not successful otherwise the value.
        /// </returns>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        public string RequestLicenseInfo(string variable)
        {
            if (variable == null)
            {
                throw new ArgumentNullException(EmbeddedStringTable.ReadString(12232));
            }            
            try
            {
                string[] fNames = new string[] { EmbeddedStringTable.ReadString(12232), EmbeddedStringTable.ReadString(9908) };
                string[] fValues = new string[] { EncryptString(variable), ClientToken };                
                string callRes = PostRequest(EmbeddedStringTable.ReadString(12298), fNames, fValues);                
                return DecryptString(callRes);
            }
            catch (Exception ex)
            {
                Errors[ActivationStatus.ParseError] = ex;
            }
            return null;
        }

        /// <summary>
        /// Updates the license.
        /// </summary>
        /// <param name="serverData">Client-side data sent to the server.</param>
        /// <returns>Returns (in a boolean) whether the license was updated or not.</returns>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [Obsolete("Use the UpdateLicense method instead.")]
		[MethodImpl(MethodImplOptions.PreserveSig)]
		public bool UpdateLicenseLegacy(string serverData)
		{
			if (serverData == null)
			{
				serverData = String.Empty;
			}
            try
            {
                string[] fNames = new string[] { EmbeddedStringTable.ReadString(9850), EmbeddedStringTable.ReadString(10023), EmbeddedStringTable.ReadString(9873), EmbeddedStringTable.ReadString(9908) };
                string[] fValues = new string[] { EncryptString(KeyName), EncryptString(serverData), GetClientInfo(), ClientToken };
                string callRes = PostRequest(EmbeddedStringTable.ReadString(12339), fNames, fValues);

                callRes = DecryptString(callRes);
                if (callRes != null)
                {
                    if (callRes.Length > 0)
                    {
                        ActivationCode = callRes;
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Errors[ActivationStatus.ParseError] = ex;
            }
			return false;
		}

        /// <summary>
        /// Updates the license when the server returns a different one.
        /// </summary>
        /// <param name="serverData">Client-side data sent to the server.</param>
        /// <returns>Returns (in a boolean) whether the license was updated or not.</returns>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		public bool UpdateLicense(string serverData)
		{
			if (serverData == null)
			{
				serverData = String.Empty;
			}
            try
            {
                string[] fNames = new string[] { EmbeddedStringTable.ReadString(9850), EmbeddedStringTable.ReadString(10023), EmbeddedStringTable.ReadString(9873), EmbeddedStringTable.ReadString(9908) };
                string[] fValues = new string[] { EncryptString(KeyName), EncryptString(serverData), GetClientInfo(), ClientToken };
                string callRes = PostRequest(EmbeddedStringTable.ReadString(12364), fNames, fValues);

                callRes = DecryptString(callRes);

                if (callRes != null)
                {
                    if (callRes.Length > 0)
                    {
                        if (KeyName != callRes)
                        {
                            ActivationCode = callRes;
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Errors[ActivationStatus.ParseError] = ex;
            }
			return false;
		}

		#region Utility methods
        

        /// <summary>
        /// Converts a bytes array to a base-64  string representation.
        /// </summary>
        /// <param name="data">The data to convert.</param>
        /// <returns>A base-64 string representation of the data.</returns>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        public string EncodeBase64(byte[] data)
		{
			return Convert.ToBase64String(data);
		}

        /// <summary>
        /// Converts a base-64  string to its equivalent 8-bit unsigned bytes
        /// array.
        /// </summary>
        /// <param name="str">The base-64 string to convert.</param>
        /// <returns>The 8-bit unsigned bytes array equivalent.</returns>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        public byte[] DecodeBase64(string str)
		{
			return Convert.FromBase64String(str);
		}


        /// <summary>
        /// Converts a bytes array to an hex string
        /// </summary>
        /// <param name="data">The data to convert.</param>
        /// <returns>An hex string representation of the data.</returns>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        public string BytesToHex(byte[] data)
		{
			return Helpers.EncodeBase32(data);
		}


        /// <summary>
        /// Converts an hex string to a bytes array
        /// </summary>
        /// <param name="str">The hex string to convert.</param>
        /// <returns>The bytes array equivalent.</returns>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        public byte[] HexToBytes(string str)
		{
			return Helpers.DecodeBase32(str);
		}
		#endregion

		#endregion
	}
}
