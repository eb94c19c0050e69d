/*
 * Stores and restores a LicenseManager2's license text in one of three places chosen by Storage: a
 * file at MachineKey, a registry value opened through OpenRegistryPath starting from SerialNumber,
 * or an embedded resource of the owner assembly, which can only be read. Load fills loadedText,
 * Save writes content, and Delete removes the file or registry value. Each returns a bool, and
 * most failures are caught and kept in errors under ActivationStatus.ParseError rather than
 * thrown. The flag-backed identity, dirty and persistent properties sit alongside copy routines
 * that take fields from another instance and move its live references across.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Licensing
{
    public partial class LicenseManager2
    {
        /// <summary>
        /// The getter runs Validate before returning the stored name. The setter needs Initialized
        /// and otherwise throws InvalidOperationException. A non-null name sets Modified, so
        /// IsDirty turns true. A null name ANDs flags with a mask that leaves out Modified, which
        /// clears the dirty bit.
        /// </summary>
        [ComVisible(false)]
        public System.Reflection.AssemblyName AssemblyIdentity
        {
            get
            {
                this.Validate();
                return this.assemblyIdentity;
            }
            set
            {
                if (!Initialized)
                {
                    throw new System.InvalidOperationException(EmbeddedStringTable.ReadString(7777));
                }
                this.assemblyIdentity = value;
                if (value == null)
                {
                    flags =
                    flags &
                    (AccessFlags.Option1 |
                    AccessFlags.CanRead |
                    AccessFlags.CanWrite |
                    AccessFlags.Option2 |
                    AccessFlags.Option3 |
                    AccessFlags.Option4 |
                    AccessFlags.Option5 |
                    AccessFlags.Option6 |
                    AccessFlags.Option7 |
                    AccessFlags.Option8 |
                    AccessFlags.Option9 |
                    AccessFlags.Option10 |
                    AccessFlags.CanDelete |
                    AccessFlags.Option11 |
                    AccessFlags.Option12 |
                    AccessFlags.Option13 |
                    AccessFlags.Option14 |
                    AccessFlags.CanExecute |
                    AccessFlags.CanAudit |
                    AccessFlags.Persistent |
                    AccessFlags.Archived |
                    AccessFlags.Option15 |
                    AccessFlags.Option16 |
                    AccessFlags.AllowWrite |
                    AccessFlags.ClockValid |
                    AccessFlags.Option17 |
                    AccessFlags.Option18 |
                    AccessFlags.Option19 |
                    AccessFlags.Option20 |
                    AccessFlags.Option21 |
                    AccessFlags.Option22);
                }
                else
                {
                    flags = flags | AccessFlags.Modified;
                }
            }
        }
        /// <summary>
        /// This is true when the Modified bit is set. In this file only a non-null AssemblyIdentity
        /// assignment sets that bit, apart from CopyFields copying flags wholesale from another
        /// instance.
        /// </summary>
        [ComVisible(false)]
        public bool IsDirty
        {
            get
            {
                this.Validate();
                return ((flags & AccessFlags.Modified) != 0);
            }
        }
        [ComVisible(false)]
        public bool IsPersistent
        {
            get
            {
                this.Validate();
                return ((flags & AccessFlags.Persistent) != 0);
            }
            set
            {
                if (!Initialized)
                {
                    throw new System.InvalidOperationException(EmbeddedStringTable.ReadString(7777));
                }
                // The false branch masks with a set that omits Persistent but keeps Modified, so
                // turning persistence off leaves the dirty bit as it was. The true branch only ORs
                // Persistent in, and neither branch marks the instance as modified.
                if (!value)
                {
                    flags =
                    flags &
                    (AccessFlags.Option1 |
                    AccessFlags.CanRead |
                    AccessFlags.CanWrite |
                    AccessFlags.Option2 |
                    AccessFlags.Option3 |
                    AccessFlags.Option4 |
                    AccessFlags.Option5 |
                    AccessFlags.Option6 |
                    AccessFlags.Option7 |
                    AccessFlags.Option8 |
                    AccessFlags.Option9 |
                    AccessFlags.Option10 |
                    AccessFlags.CanDelete |
                    AccessFlags.Option11 |
                    AccessFlags.Option12 |
                    AccessFlags.Option13 |
                    AccessFlags.Option14 |
                    AccessFlags.CanExecute |
                    AccessFlags.CanAudit |
                    AccessFlags.Modified |
                    AccessFlags.Archived |
                    AccessFlags.Option15 |
                    AccessFlags.Option16 |
                    AccessFlags.AllowWrite |
                    AccessFlags.ClockValid |
                    AccessFlags.Option17 |
                    AccessFlags.Option18 |
                    AccessFlags.Option19 |
                    AccessFlags.Option20 |
                    AccessFlags.Option21 |
                    AccessFlags.Option22);
                }
                else
                {
                    flags = flags | AccessFlags.Persistent;
                }
            }
        }
        /// <summary>
        /// Unlike the properties above, neither accessor calls Validate or checks Initialized.
        /// Load's Resource branch reads manifest streams and ResourceManager data from this field
        /// after calling ResolveAssembly.
        /// </summary>
        public Assembly OwnerAssembly
        {
            get
            {
                return this.assembly;
            }
            set
            {
                this.assembly = value;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComVisible(false)]
        public void CopyFrom(LicenseManager2 source)
        {
            // CopyState never copies Status2, so it is taken here after the virtual CopyState, and
            // any override of it, has run.
            CopyState(source);
            this.Status2 = source.Status2;
        }
        [MethodImpl(MethodImplOptions.PreserveSig)]
        public virtual void CopyState(LicenseManager2 source)
        {
            // CopyFields runs first because it ends with ResetState(). The content, links,
            // status and handles copied after it are therefore not touched by that reset.
            this.CopyFields(source);
            this.content = source.content;

            // The tracker and journal objects are shared with source, not duplicated. Reassigning
            // Owner makes them report this instance as their owner, even though source still holds
            // references to them.
            this.attemptTracker = source.attemptTracker;
            if (this.attemptTracker != null)
            {
                this.attemptTracker.Owner = this; // nb parent
            }

            this.requestJournal = source.requestJournal;
            if (this.requestJournal != null)
            {
                this.requestJournal.Owner = this; // nb parent
            }

            this.CurrentStatus = source.CurrentStatus;
            this.TransferHandles(source);
        }

        /// <summary>
        /// Moves rather than shares the activationDone, activationThread, connection, pendingStamp
        /// and pendingMarker references. Each one is nulled on other after it is taken, so
        /// afterwards only this instance holds them.
        /// </summary>
        private void TransferHandles(LicenseManager2 other)
        {
            this.activationDone = other.activationDone;
            other.activationDone = null;
            this.activationThread = other.activationThread;
            other.activationThread = null;
            this.connection = other.connection;
            other.connection = null;
            this.pendingStamp = other.pendingStamp;
            this.pendingMarker = other.pendingMarker;
            other.pendingStamp = null;
            other.pendingMarker = null;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void CopyFields(LicenseManager2 source)
        {
            // Copies settings one field at a time. The plain assignments leave any reference-typed
            // values shared with source. assemblyIdentity is cloned through AssemblyName.Clone,
            // with null staying null, and copiedNameSource goes through Helpers.CloneBytes.
            // ResetState runs only after every field is set.
            this.flags = source.flags;
            this.copiedFlagsA = source.copiedFlagsA;
            this.copiedFlagsB = source.copiedFlagsB;
            this.copiedFlagsC = source.copiedFlagsC;
            this.copiedNameSource = Helpers.CloneBytes(source.copiedNameSource);
            this.createdTime = source.createdTime;
            this.modifiedTime = source.modifiedTime;
            this.extraData = source.extraData;
            this.passLimit = source.passLimit;
            this.clockLimit = source.clockLimit;
            this.ProductEdition = source.ProductEdition;
            this.secretKey = source.secretKey;
            this.rewriteLimit = source.rewriteLimit;
            this.debugMode = source.debugMode;
            this.level = source.level;
            this.timerLimit = source.timerLimit;
            this.moduleLimit = source.moduleLimit;
            this.AttemptLimit = source.AttemptLimit;
            this.signatureStamp = source.signatureStamp;
            this.SecretValue = source.SecretValue;
            this.LabelValue = source.LabelValue;
            this.remainingTime = source.remainingTime;
            this.historyTime = source.historyTime;
            this.checksum = source.checksum;
            this.textValue = source.textValue;
            this.assemblyIdentity = ((source.assemblyIdentity == null) ? null : (source.assemblyIdentity.Clone() as AssemblyName));
            this.ResetState();
        }


        public ProductType Storage
        {
            get
            {
                return this.storageKind;
            }
            // Changing the storage kind discards earlier results. CurrentStatus goes back to
            // ParseError and Status2 to None, ResetState runs, and every recorded error is
            // cleared, so a later Load starts fresh.
            set
            {
                this.storageKind = value;
                this.CurrentStatus = ActivationStatus.ParseError;
                this.Status2 = LicenseStatus.None;
                this.ResetState();
                this.errors.Clear();
            }
        }
        [MethodImpl(MethodImplOptions.PreserveSig)]
        public virtual bool Load()
        {
            // read license key source to member var
            bool isOk = false;
            try
            {
                // Each storage kind is tested with its own if, and each test compares storageKind
                // against a different value, so at most one branch does work. A kind matching none
                // of them returns false and leaves loadedText unchanged.
                if (storageKind == ProductType.File)
                {
                    // Reads the whole file at MachineKey. A missing or unreadable file throws into
                    // the outer catch, which stores the exception and leaves isOk false.
                    using (StreamReader reader = File.OpenText(MachineKey))
                    {
                        this.loadedText = reader.ReadToEnd();
                        isOk = true;
                    }
                }

                if (storageKind == ProductType.Registry)
                {
                    RegistryKey reg = null;
                    string keyName = null;
                    // The registry search starts at SerialNumber. After each failed try it moves
                    // to the path GetParentPath derives, until a read succeeds or GetParentPath
                    // returns null. A try whose OpenRegistryPath returns false records nothing, so
                    // after a full miss the ParseError entry holds the last exception actually
                    // thrown.
                    string actualSubKeyName = this.SerialNumber;
                    do
                    {
                        try
                        {
                            if (this.OpenRegistryPath(ref reg, ref keyName, actualSubKeyName, false))
                            {
                                using (reg)
                                {
                                    object value = reg.GetValue(keyName);
                                    if (value == null)
                                    {
                                        // A missing value throws here so that the inner catch
                                        // records it and the loop moves on to the next path.
                                        throw new System.Exception(EmbeddedStringTable.ReadString(10529));
                                    }
                                    // Binary values are decoded as UTF-8, which matches what Save
                                    // writes, and string values are used as they are. Any other
                                    // value type leaves isOk false, so the search goes on.
                                    if (value is byte[])
                                    {
                                        byte[] bytes = (byte[])value;
                                        this.loadedText = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                                        isOk = true;
                                        // Clearing the entry on success discards exceptions
                                        // recorded by earlier tries in this loop.
                                        this.errors[ActivationStatus.ParseError] = null;
                                    }
                                    else if (value is string)
                                    {
                                        this.loadedText = ((string)value);
                                        isOk = true;
                                        this.errors[ActivationStatus.ParseError] = null;
                                    }
                                }
                            }
                        }
                        catch (System.Exception ex)
                        {
                            this.errors[ActivationStatus.ParseError] = ex;
                        }
                        if (isOk)
                        {
                            break;
                        }
                        actualSubKeyName = this.GetParentPath(actualSubKeyName);
                    }
                    while (actualSubKeyName != null);
                }

                if (storageKind == ProductType.Resource)
                {
                    // read license text from assembly resource
                    if ((this.resourceName == null) || (this.resourceName == ""))
                    {
                        throw new System.Exception(EmbeddedStringTable.ReadString(10624));
                    }

                    string resName = this.resourceName;

                    this.ResolveAssembly();

                    // If this.assembly is still null after ResolveAssembly, Load throws and
                    // returns false.
                    if (this.assembly == null)
                    {
                        throw new System.Exception(EmbeddedStringTable.ReadString(10717));
                    }
                    // The first comma picks the form. A name with no comma is a manifest resource
                    // stream, read as ASCII. "Base,Key" loads Key from a ResourceManager with base
                    // name Base. For example, "App.Licenses,Key1" has its comma at 12, giving base
                    // "App.Licenses" and key "Key1"; any later commas stay in the key.
                    int pos = resName.IndexOf(',');
                    if (pos == -1)
                    {
                        System.IO.Stream stream = this.assembly.GetManifestResourceStream(resName);
                        if (stream == null)
                        {
                            throw new System.Exception(EmbeddedStringTable.ReadString(10842));
                        }
                        System.IO.StreamReader reader = new System.IO.StreamReader(stream, Encoding.ASCII);
                        this.loadedText = reader.ReadToEnd();
                        reader.Close(); stream.Close();
                        isOk = true;
                    }
                    else
                    {
                        string sResourceName = resName.Substring(0, pos);
                        // A fixed substring from the string table is removed from the base name
                        // before the ResourceManager is built.
                        sResourceName = sResourceName.Replace(EmbeddedStringTable.ReadString(10990), "");
                        string key = resName.Substring(pos + 1);
                        System.Resources.ResourceManager rm = new
                        System.Resources.ResourceManager(sResourceName, this.assembly);
                        object obj = rm.GetObject(key);
                        if (obj == null)
                        {
                            throw new System.Exception(EmbeddedStringTable.ReadString(10842));
                        }
                        this.loadedText = obj as string;
                        rm.ReleaseAllResources();
                        isOk = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Failures in the File and Resource branches land here, and Load then returns
                // false.
                this.errors[ActivationStatus.ParseError] = ex;
            }
            return isOk;
        }
        /// <summary>
        /// When the path starts with one string-table value, every occurrence of that value is
        /// replaced with another. Otherwise null is returned, which ends the registry search loops
        /// in Load, Save and Delete.
        /// </summary>
        private string GetParentPath(string path)
        {
            if (path.StartsWith(EmbeddedStringTable.ReadString(11011)))
            {
                return path.Replace(EmbeddedStringTable.ReadString(11011), EmbeddedStringTable.ReadString(11032));
            }
            return null;
        }
        [MethodImpl(MethodImplOptions.PreserveSig)]
        public virtual bool Save()
        {
            // write license key source from member
            bool isOk = false;
            try
            {
                if (storageKind == ProductType.File)
                {
                    // File.CreateText creates or overwrites the file, so the previous key text is
                    // replaced entirely.
                    using (StreamWriter writer = File.CreateText(MachineKey))
                    {
                        writer.Write(this.content);
                        isOk = true;
                    }
                }

                if (storageKind == ProductType.Registry)
                {
                    RegistryKey reg = null;
                    string keyName = null;
                    string actualSubKeyName = this.SerialNumber;
                    do
                    {
                        try
                        {
                            if (this.OpenRegistryPath(ref reg, ref keyName, actualSubKeyName, true))
                            {
                                using (reg)
                                {
                                    // Stores the text as a binary value of UTF-8 bytes, which
                                    // Load's byte[] branch decodes back. The search walks the same
                                    // SerialNumber-then-parent paths as Load and writes into the
                                    // first one that opens.
                                    byte[] bytes = System.Text.Encoding.UTF8.GetBytes(this.content);
                                    reg.SetValue(keyName, bytes);
                                    isOk = true;

                                    this.errors[ActivationStatus.ParseError] =
                                        null;
                                }
                            }
                        }
                        catch (System.Exception ex)
                        {
                            this.errors[ActivationStatus.ParseError] = ex;
                        }
                        if (isOk)
                        {
                            break;
                        }
                        actualSubKeyName = this.GetParentPath(actualSubKeyName);
                    }
                    while (actualSubKeyName != null);
                }

                if (storageKind == ProductType.Resource)
                {
                    // A Resource-kind instance always throws here. The outer catch stores the
                    // exception and Save returns false.
                    throw new System.InvalidOperationException(EmbeddedStringTable.ReadString(11087));
                }
            }
            catch (System.Exception ex)
            {
                this.errors[ActivationStatus.ParseError] = ex;
            }
            return isOk;
        }
        [MethodImpl(MethodImplOptions.PreserveSig)]
        public virtual bool Delete()
        {
            // remove the key
            bool isOk = false;
            try
            {
                if (this.storageKind == ProductType.File)
                {
                    // A missing file gives false. Any error from the existence check or the delete
                    // is swallowed here without being recorded in errors.
                    try
                    {
                        if (System.IO.File.Exists(this.MachineKey))
                        {
                            System.IO.File.Delete(this.MachineKey);
                            isOk = true;
                        }
                    }
                    catch
                    {
                    }
                }

                if (this.storageKind == ProductType.Registry)
                {
                    RegistryKey reg = null;
                    string keyName = null;
                    string actualSubKeyName = this.SerialNumber;
                    do
                    {
                        try
                        {
                            if (this.OpenRegistryPath(ref reg, ref keyName, actualSubKeyName, true))
                            {
                                using (reg)
                                {
                                    // With false passed, DeleteValue does not throw when the value
                                    // is absent. Any path that opens therefore counts as success
                                    // even if nothing was stored there.
                                    reg.DeleteValue(keyName, false);
                                    isOk = true;
                                    this.errors[ActivationStatus.ParseError] = null;
                                }
                            }
                        }
                        catch (System.Exception ex)
                        {
                            this.errors[ActivationStatus.ParseError] = ex;
                        }
                        if (isOk)
                        {
                            break;
                        }
                        actualSubKeyName = this.GetParentPath(actualSubKeyName);
                    }
                    while (actualSubKeyName != null);
                }
            }
            catch (System.Exception ex)
            {
                this.errors[ActivationStatus.ParseError] = ex;
            }
            return isOk;
        }
        /// <summary>
        /// Builds a path beside the running executable from its directory, its file name without
        /// extension and a string-table suffix. For example, C:\Apps\Tool.exe gives C:\Apps\Tool
        /// followed by that suffix. Any exception yields an empty string.
        /// </summary>
        private string GetExecutableFilePath()
        {
            try
            {
                string path = System.Windows.Forms.Application.ExecutablePath;
                string fileName = System.IO.Path.GetFileNameWithoutExtension(path);
                path = System.IO.Path.GetDirectoryName(path);
                path = System.IO.Path.Combine(path, fileName + EmbeddedStringTable.ReadString(11200));
                return path;
            }
            catch
            {
            }
            return string.Empty;
        }
        /// <summary>
        /// Formats ServerKey with Helpers.ToGuidString and wraps the result between two
        /// string-table fragments. Any exception returns an empty string rather than propagating.
        /// </summary>
        private string GetRegistryKeyPath()
        {
            try
            {
                string path = Helpers.ToGuidString(this.ServerKey);
                path = EmbeddedStringTable.ReadString(11217) + path + EmbeddedStringTable.ReadString(11240);
                return path;
            }
            catch
            {
            }
            return string.Empty;
        }
    }
}
