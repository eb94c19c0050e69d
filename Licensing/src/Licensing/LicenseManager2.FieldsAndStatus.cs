/*
 * Wraps the licence's server queries, stored-key handling and registry markers around shared
 * instance state: KeyName, Edition, ClientToken, ActivationFlags, KeyMaterial, KeySalt, the lazily
 * set RegistryPath and the Errors table. Each server query builds a names array and a values array
 * in the same order, sends them through PostRequest, passes most replies through DecryptString,
 * and parses the reply as a bool or an int. Failures are swallowed: the exception is stored in
 * Errors and the method returns a fixed default. Registry work tries ClassesRoot first and falls
 * back to CurrentUser, each under its own prefix from the string table.
 */
namespace Licensing
{
    public partial class LicenseManager2
    {
        /// <summary>
        /// Despite the name, nothing is decrypted: the Base64 input is decoded to bytes and
        /// re-encoded as Base32. Malformed Base64 throws inside the try, so the result stays null.
        /// </summary>
        public string DecryptFromBase64(string base64Text)
        {
            string result = null;
            try
            {
                byte[] data = global::System.Convert.FromBase64String(base64Text);
                if (data != null)
                {
                    result = Licensing.Helpers.EncodeBase32(data);
                }
            }
            catch
            {
            }
            return result;
        }
        /// <summary>
        /// The reverse of DecryptFromBase64: the Base32 text is decoded and the bytes are
        /// re-encoded as Base64. No encryption takes place, and any decoding failure yields null.
        /// </summary>
        public string EncryptToBase64(string base32Text)
        {
            string result = null;
            try
            {
                byte[] data = Licensing.Helpers.DecodeBase32(base32Text);
                if (data != null)
                {
                    result = global::System.Convert.ToBase64String(data);
                }
            }
            catch
            {
            }
            return result;
        }
        [global::System.Runtime.InteropServices.ComVisible(false)]
        public global::System.Collections.Hashtable GetLicenseFields(string separator)
        {
            // ValidateLicense runs outside any try, so its exceptions reach the caller; the fields
            // come from ProductEdition, not from the licence text.
            this.ValidateLicense();
            return Licensing.LicenseManager2.ParseFields(this.ProductEdition, separator);
        }
        public static string ExtractValue(string text, string key, string separator)
        {
            // A null or empty text, separator or key each return null before any search is made.
            if (text == null || text == "")
            {
                return null;
            }
            if (separator == null || separator == "")
            {
                return null;
            }
            if (key == null || key == "")
            {
                return null;
            }
            // Prefixing the separator to both the key and the text means a key only matches at the
            // start of a field. Example: text "a=1;b=2", key "b", separator ";" gives token ";b"
            // and source ";a=1;b=2".
            string token = separator + key;
            string source = separator + text;
            int index = 0;
            while (index < source.Length)
            {
                // Continuing the example, ";b" is found at 4 and index moves past the token to 6,
                // where source[6] is '='.
                index = source.IndexOf(token, index);
                if (index == -1)
                {
                    return null;
                }
                index += token.Length;
                // When the key is the last thing in the text and no '=' follows it, there is no
                // value and the method returns null.
                if (index >= source.Length)
                {
                    return null;
                }
                // A match followed by anything other than '=' is only a prefix of a longer key.
                // Example: key "a" in ";ab=1;a=2" first matches at 0 but is followed by 'b', so
                // the search resumes and the match at 5 yields "2".
                if (source[index] != '=')
                {
                    index++;
                }
                else
                {
                    index++;
                    // The value runs up to the next separator, or to the end of the text when none
                    // follows; in the first example this returns "2".
                    int end = source.IndexOf(separator, index);
                    if (end == -1)
                    {
                        return source.Substring(index);
                    }
                    return source.Substring(index, end - index);
                }
            }
            return null;
        }
        public string GetValue(string key, string separator)
        {
            // The value is looked up in ProductEdition. Unlike GetLicenseFields, no validation is
            // run first.
            return Licensing.LicenseManager2.ExtractValue(this.ProductEdition, key, separator);
        }
        public static global::System.Collections.Hashtable ParseFields(string text, string separator)
        {
            global::System.Collections.Hashtable fields;
            string[] parts;
            int position;
            string name, value;
            try
            {
                fields = new global::System.Collections.Hashtable();
                // An empty text gives an empty table rather than null; null is only returned when
                // an exception is caught.
                if (Licensing.Helpers.IsNullOrEmpty(text))
                {
                    return fields;
                }
                string source = text;
                string[] separators = new string[1];
                separators[0] = separator;
                parts = Licensing.Helpers.SplitByAny(source, separators);
                foreach (string part in parts)
                {
                    // Parts with no '=' are skipped. Only the first '=' splits a part, so "k=a=b"
                    // stores "a=b" under "k".
                    position = part.IndexOf('=');
                    if (position >= 0)
                    {
                        name = part.Substring(0, position);
                        value = part.Substring(position + 1);
                        // The indexer overwrites, so when a name repeats the last occurrence wins.
                        fields[name] = value;
                    }
                }
                return fields;
            }
            catch
            {
                return null;
            }
        }
        public void ResetState()
        {
            this.ValidateLicense();
            // Attempts is reset only when the Tampered flag is set; otherwise the call only
            // validates.
            if ((this.ActivationFlags & Licensing.AccessFlags.Tampered) != 0)
            {
                this.Attempts.Reset();
            }
        }
        [global::System.Obsolete("Instead, validate the license using the CryptoLicense.Status property and check for a status code of LicenseStatus.EvaluationTampered")]
        public bool IsTampered()
        {
            this.ValidateLicense();
            // Without the Tampered flag the answer is false, whatever Attempts would report.
            if ((this.ActivationFlags & Licensing.AccessFlags.Tampered) != 0)
            {
                return this.Attempts.IsTampered;
            }
            return false;
        }
        public bool CheckRegistration()
        {
            // Starts as true, so an empty reply, an empty decrypted reply or any exception all
            // report the key as registered.
            bool registered = true;
            try
            {
                string[] names, values;
                string response;
                string[] buffer = new string[] { Licensing.EmbeddedStringTable.ReadString(9850), Licensing.EmbeddedStringTable.ReadString(9908) };
                names = buffer;
                // Only the encrypted KeyName and the client token are sent here, with no machine
                // id or edition.
                buffer = new string[] { this.EncryptString(this.KeyName), this.ClientToken };
                values = buffer;
                response = this.PostRequest(Licensing.EmbeddedStringTable.ReadString(12391), names, values);
                if (!Licensing.Helpers.IsNullOrEmpty(response))
                {
                    response = this.DecryptString(response);
                    if (!Licensing.Helpers.IsNullOrEmpty(response))
                    {
                        registered = bool.Parse(response);
                    }
                }
            }
            catch (global::System.Exception ex)
            {
                // Keyed by status, so each failure replaces the previous ParseError entry rather
                // than adding one.
                this.Errors[Licensing.ActivationStatus.ParseError] = ex;
            }
            return registered;
        }
        public int GetDaysRemaining()
        {
            // int.MaxValue is the answer on any failure, including a reply that int.Parse rejects,
            // so callers cannot tell failure from a large count by the value alone.
            int days = int.MaxValue;
            try
            {
                string[] names, values;
                string response;
                string[] buffer = new string[] { Licensing.EmbeddedStringTable.ReadString(9850), Licensing.EmbeddedStringTable.ReadString(9873), Licensing.EmbeddedStringTable.ReadString(9908) };
                names = buffer;
                // The key name and edition are joined with a string-table separator and encrypted
                // as one value; the machine id is sent as Base64.
                buffer = new string[] { this.EncryptString(this.KeyName + Licensing.EmbeddedStringTable.ReadString(3538) + this.Edition), global::System.Convert.ToBase64String(this.GetMachineId()), this.ClientToken };
                values = buffer;
                response = this.PostRequest(Licensing.EmbeddedStringTable.ReadString(12426), names, values);
                if (!Licensing.Helpers.IsNullOrEmpty(response))
                {
                    response = this.DecryptString(response);
                    if (!Licensing.Helpers.IsNullOrEmpty(response))
                    {
                        days = int.Parse(response);
                    }
                }
            }
            catch (global::System.Exception ex)
            {
                this.Errors[Licensing.ActivationStatus.ParseError] = ex;
            }
            return days;
        }
        public int GetUsageCount()
        {
            // As in GetDaysRemaining, int.MaxValue is returned on any failure; only the endpoint
            // string differs.
            int count = int.MaxValue;
            try
            {
                string[] names, values;
                string response;
                string[] buffer = new string[] { Licensing.EmbeddedStringTable.ReadString(9850), Licensing.EmbeddedStringTable.ReadString(9873), Licensing.EmbeddedStringTable.ReadString(9908) };
                names = buffer;
                buffer = new string[] { this.EncryptString(this.KeyName + Licensing.EmbeddedStringTable.ReadString(3538) + this.Edition), global::System.Convert.ToBase64String(this.GetMachineId()), this.ClientToken };
                values = buffer;
                response = this.PostRequest(Licensing.EmbeddedStringTable.ReadString(12477), names, values);
                if (!Licensing.Helpers.IsNullOrEmpty(response))
                {
                    response = this.DecryptString(response);
                    if (!Licensing.Helpers.IsNullOrEmpty(response))
                    {
                        count = int.Parse(response);
                    }
                }
            }
            catch (global::System.Exception ex)
            {
                this.Errors[Licensing.ActivationStatus.ParseError] = ex;
            }
            return count;
        }
        public bool IsActivated()
        {
            // Starts false, so an unreachable server or an unreadable reply counts as not
            // activated.
            bool activated = false;
            try
            {
                string[] names, values;
                string response;
                string[] buffer = new string[] { Licensing.EmbeddedStringTable.ReadString(9850), Licensing.EmbeddedStringTable.ReadString(9873), Licensing.EmbeddedStringTable.ReadString(9908) };
                names = buffer;
                buffer = new string[] { this.EncryptString(this.KeyName + Licensing.EmbeddedStringTable.ReadString(3538) + this.Edition), global::System.Convert.ToBase64String(this.GetMachineId()), this.ClientToken };
                values = buffer;
                response = this.PostRequest(Licensing.EmbeddedStringTable.ReadString(12532), names, values);
                if (!Licensing.Helpers.IsNullOrEmpty(response))
                {
                    response = this.DecryptString(response);
                    if (!Licensing.Helpers.IsNullOrEmpty(response))
                    {
                        activated = bool.Parse(response);
                    }
                }
            }
            catch (global::System.Exception ex)
            {
                this.Errors[Licensing.ActivationStatus.ParseError] = ex;
            }
            return activated;
        }
        public string GetLicensee()
        {
            string[] names, values;
            string response;
            try
            {
                // ValidateLicense sits inside the try here, so its exceptions are recorded under
                // RuntimeError instead of propagating.
                this.ValidateLicense();
                string[] buffer = new string[] { Licensing.EmbeddedStringTable.ReadString(9908) };
                names = buffer;
                buffer = new string[] { this.ClientToken };
                values = buffer;
                response = this.PostRequest(Licensing.EmbeddedStringTable.ReadString(12569), names, values);
                if (!Licensing.Helpers.IsNullOrEmpty(response))
                {
                    // This reply is returned as sent, without passing through DecryptString as the
                    // other queries do.
                    return response;
                }
            }
            catch (global::System.Exception ex)
            {
                this.Errors[Licensing.ActivationStatus.RuntimeError] = ex;
            }
            return null;
        }
        public string GetLicenseKeyIfValid()
        {
            bool valid = false;
            try
            {
                // Throws unless Validate reports Unlicensed; the exception is caught below and
                // leaves valid false.
                this.ThrowIfInvalid();
                // The registry marker must exist, or be creatable, before the server is asked; if
                // it cannot be made the query is skipped.
                if (this.EnsureRegistryKey())
                {
                    string[] names, values;
                    string response;
                    string[] buffer = new string[] { Licensing.EmbeddedStringTable.ReadString(9850), Licensing.EmbeddedStringTable.ReadString(9873), Licensing.EmbeddedStringTable.ReadString(9908) };
                    names = buffer;
                    buffer = new string[] { this.EncryptString(this.KeyName + Licensing.EmbeddedStringTable.ReadString(3538) + this.Edition), global::System.Convert.ToBase64String(this.GetMachineId()), this.ClientToken };
                    values = buffer;
                    response = this.PostRequest(Licensing.EmbeddedStringTable.ReadString(9989), names, values);
                    if (!Licensing.Helpers.IsNullOrEmpty(response))
                    {
                        response = this.DecryptString(response);
                        if (!Licensing.Helpers.IsNullOrEmpty(response))
                        {
                            valid = bool.Parse(response);
                        }
                    }
                }
            }
            catch (global::System.Exception ex)
            {
                this.Errors[Licensing.ActivationStatus.RuntimeError] = ex;
            }
            if (valid)
            {
                return this.DecryptStoredKey();
            }
            // Reached on every outcome except a server reply of true: a thrown check, a failed
            // registry step, an empty reply or false all remove the registry markers before null
            // is returned.
            this.DeleteRegistryKeys();
            return null;
        }
        private void ThrowIfInvalid()
        {
            // Any status other than Unlicensed throws. A stored Evaluation error is rethrown if
            // present, otherwise a new exception with a string-table message is raised.
            if (this.Validate() != Licensing.ActivationStatus.Unlicensed)
            {
                global::System.Exception error = this.GetError(Licensing.ActivationStatus.Evaluation);
                if (error != null)
                {
                    throw error;
                }
                throw new global::System.Exception(Licensing.EmbeddedStringTable.ReadString(12650));
            }
        }
        /// <summary>
        /// The same path as GetLicenseKeyIfValid but with no server round trip, and the registry
        /// markers are never deleted on failure.
        /// </summary>
        public string TryGetLicenseKey()
        {
            try
            {
                this.ThrowIfInvalid();
                if (this.EnsureRegistryKey())
                {
                    return this.DecryptStoredKey();
                }
            }
            catch (global::System.Exception ex)
            {
                this.Errors[Licensing.ActivationStatus.RuntimeError] = ex;
            }
            return null;
        }
        internal string DecryptStoredKey()
        {
            byte[] hash, combined;
            string text;
            try
            {
                // The key material and salt are hashed together, and only the even-indexed bytes
                // of the hash are kept.
                byte[][] parts = new byte[][] { this.KeyMaterial, this.KeySalt };
                hash = Licensing.BinaryConverter.ComputeHash(parts, 32771u);
                hash = Licensing.Helpers.ExtractEvenBytes(hash);
                parts = new byte[][] { hash, this.KeyMaterial };
                // The reduced hash is placed in front of the key material, so the output is the
                // hash bytes followed by the key bytes.
                combined = Licensing.Helpers.ConcatArrays(parts);
                text = Licensing.Helpers.EncodeBase32(combined);
                // The Base32 text is split into groups of five characters, joined by a
                // string-table separator. Any failure returns null.
                text = Licensing.Helpers.ChunkWithSeparator(text, Licensing.EmbeddedStringTable.ReadString(7241), 5, false);
                return text;
            }
            catch
            {
                return null;
            }
        }
        internal bool ApplyLicense(string licenseCode)
        {
            byte[] data, checksum, body, hash;
            try
            {
                data = Licensing.Helpers.DecodeBase32(licenseCode);
                checksum = new byte[8];
                // The first eight decoded bytes are the checksum and the rest is the body.
                // Example: 20 decoded bytes give an 8-byte checksum and a 12-byte body; fewer than
                // 8 make BlockCopy throw, which returns false.
                global::System.Buffer.BlockCopy(data, 0, checksum, 0, 8);
                body = new byte[data.Length - 8];
                global::System.Buffer.BlockCopy(data, 8, body, 0, body.Length);
                byte[][] parts = new byte[][] { body, this.KeySalt };
                // The body is hashed with the salt the same way DecryptStoredKey hashes key
                // material, and the first eight even-indexed hash bytes must equal the checksum.
                hash = Licensing.BinaryConverter.ComputeHash(parts, 32771u);
                hash = Licensing.Helpers.ExtractEvenBytes(hash);
                if (!Licensing.Helpers.RangesEqual(checksum, 0, hash, 0, checksum.Length))
                {
                    return false;
                }
                // Only after the checksum matches is state changed: the body becomes key material,
                // KeyName is cleared and both status fields are set.
                this.LoadKeyMaterial(body);
                this.KeyName = string.Empty;
                this.CurrentStatus = Licensing.ActivationStatus.Unlicensed;
                this.Status2 = Licensing.LicenseStatus.Valid;
                return true;
            }
            catch
            {
                return false;
            }
        }
        public string ProtectValue(string value)
        {
            // Combines KeyName with the value before conversion, so the same value gives different
            // strings under different key names.
            return Licensing.Helpers.ToGuidString(this.KeyName + value);
        }
        private void InitializeRegistryPath()
        {
            // Set only once; changing KeyName afterwards does not move the registry path.
            if (this.RegistryPath == null)
            {
                this.RegistryPath = Licensing.Helpers.ToGuidString(this.KeyName, true);
            }
        }
        internal bool ExistsInRegistry()
        {
            try
            {
                this.InitializeRegistryPath();
                // Any exception, including one from building the path, is treated as the key not
                // existing.
                return this.RegistryKeyExists(this.RegistryPath);
            }
            catch
            {
            }
            return false;
        }
        public virtual bool RegistryKeyExists(string keyName)
        {
            global::Microsoft.Win32.RegistryKey classesKey;
            try
            {
                // Each registry handle is closed as soon as it is found, since only existence
                // matters.
                classesKey = global::Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(Licensing.EmbeddedStringTable.ReadString(12751) + keyName);
                if (classesKey != null)
                {
                    classesKey.Close();
                    return true;
                }
            }
            catch
            {
            }
            global::Microsoft.Win32.RegistryKey userKey;
            try
            {
                // The CurrentUser location is checked only when the ClassesRoot key is missing or
                // cannot be opened.
                userKey = global::Microsoft.Win32.Registry.CurrentUser.OpenSubKey(Licensing.EmbeddedStringTable.ReadString(12764) + keyName);
                if (userKey != null)
                {
                    userKey.Close();
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }
        internal bool EnsureRegistryKey()
        {
            this.InitializeRegistryPath();
            // Returns the result of CreateRegistryKey; unlike ExistsInRegistry, exceptions from it
            // are not caught here.
            return this.CreateRegistryKey(this.RegistryPath);
        }
        public virtual bool CreateRegistryKey(string keyName)
        {
            global::Microsoft.Win32.RegistryKey classesKey;
            try
            {
                // Failure under ClassesRoot, for example from missing rights, is ignored so the
                // CurrentUser location can be tried.
                classesKey = global::Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(Licensing.EmbeddedStringTable.ReadString(12751) + keyName);
                if (classesKey != null)
                {
                    classesKey.Close();
                    return true;
                }
            }
            catch
            {
            }
            global::Microsoft.Win32.RegistryKey userKey;
            try
            {
                userKey = global::Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Licensing.EmbeddedStringTable.ReadString(12764) + keyName);
                if (userKey != null)
                {
                    userKey.Close();
                    return true;
                }
            }
            catch (global::System.Exception ex)
            {
                // Only the CurrentUser failure is raised to the caller, with the original message
                // appended to a string-table prefix.
                throw new global::System.Exception(Licensing.EmbeddedStringTable.ReadString(12811) + ex.Message);
            }
            // False only when CreateSubKey returned null in both places without throwing.
            return false;
        }
        public bool DeleteRegistryKeys()
        {
            try
            {
                this.InitializeRegistryPath();
                return this.DeleteRegistryKey(this.RegistryPath);
            }
            catch
            {
            }
            return false;
        }
        public virtual bool DeleteRegistryKey(string keyName)
        {
            bool classesDeleted = false;
            bool userDeleted = false;
            try
            {
                // Passing false means a missing key does not throw, so a key that was never there
                // counts as deleted.
                global::Microsoft.Win32.Registry.ClassesRoot.DeleteSubKey(Licensing.EmbeddedStringTable.ReadString(12751) + keyName, false);
                classesDeleted = true;
            }
            catch
            {
            }
            try
            {
                global::Microsoft.Win32.Registry.CurrentUser.DeleteSubKey(Licensing.EmbeddedStringTable.ReadString(12764) + keyName, false);
                userDeleted = true;
            }
            catch
            {
            }
            // Returns true if either deletion completed without throwing; false only when both
            // threw.
            if (!classesDeleted)
            {
                return userDeleted;
            }
            return true;
        }
        public global::System.Exception ProbeConfiguration()
        {
            global::System.Exception error = null;
            try
            {
                string[] names, values;
                string[] buffer = new string[] { Licensing.EmbeddedStringTable.ReadString(9908) };
                names = buffer;
                buffer = new string[] { this.ClientToken };
                values = buffer;
                // The reply is ignored; only whether PostRequest throws matters, and the exception
                // is handed back instead of being stored in Errors.
                this.PostRequest(Licensing.EmbeddedStringTable.ReadString(12890), names, values);
            }
            catch (global::System.Exception ex)
            {
                error = ex;
            }
            // Null means the request completed; otherwise it is the exception that stopped it.
            return error;
        }
        public bool IsServerVerified()
        {
            string[] names, values;
            string response;
            try
            {
                string[] buffer = new string[] { Licensing.EmbeddedStringTable.ReadString(9850), Licensing.EmbeddedStringTable.ReadString(9873), Licensing.EmbeddedStringTable.ReadString(9908) };
                names = buffer;
                // Unlike the activation queries, the encrypted value here is KeyName alone,
                // without the edition.
                buffer = new string[] { this.EncryptString(this.KeyName), global::System.Convert.ToBase64String(this.GetMachineId()), this.ClientToken };
                values = buffer;
                response = this.PostRequest(Licensing.EmbeddedStringTable.ReadString(12927), names, values);
                if (!Licensing.Helpers.IsNullOrEmpty(response))
                {
                    response = this.DecryptString(response);
                    if (!Licensing.Helpers.IsNullOrEmpty(response))
                    {
                        return bool.Parse(response);
                    }
                }
            }
            catch (global::System.Exception ex)
            {
                this.Errors[Licensing.ActivationStatus.ParseError] = ex;
            }
            // Any failure or empty reply reports false; a parsed reply is returned directly from
            // inside the try.
            return false;
        }
        public bool IsLicenseVerified()
        {
            string[] names, values;
            string response;
            try
            {
                string[] buffer = new string[] { Licensing.EmbeddedStringTable.ReadString(9850), Licensing.EmbeddedStringTable.ReadString(9873), Licensing.EmbeddedStringTable.ReadString(9908) };
                names = buffer;
                // Same request shape as IsServerVerified; only the endpoint string from the table
                // differs.
                buffer = new string[] { this.EncryptString(this.KeyName), global::System.Convert.ToBase64String(this.GetMachineId()), this.ClientToken };
                values = buffer;
                response = this.PostRequest(Licensing.EmbeddedStringTable.ReadString(12954), names, values);
                if (!Licensing.Helpers.IsNullOrEmpty(response))
                {
                    response = this.DecryptString(response);
                    if (!Licensing.Helpers.IsNullOrEmpty(response))
                    {
                        return bool.Parse(response);
                    }
                }
            }
            catch (global::System.Exception ex)
            {
                this.Errors[Licensing.ActivationStatus.ParseError] = ex;
            }
            // As in IsServerVerified, a failed request or an unparsable reply gives false and
            // leaves its exception under ParseError.
            return false;
        }
    }
}
