/*
 * Exposes two activation flags as properties and derives a signature string from the flag word.
 * The properties' setters and ComputeSignature read and change the shared ActivationFlags field.
 * ComputeSignature returns textValue directly when HasText is set. Otherwise it signs a serialized
 * payload stamped with a temporary copy of the flags, then restores the field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
namespace Licensing
{
    public partial class LicenseManager2
    {

        public bool HasContent
        {
            get
            {
                // The result of Validate is discarded here; only its call is made before the flag
                // is read.
                var p = Validate();

                return (ActivationFlags & AccessFlags.HasContent) != 0;
            }
            set
            {
                // Setters reject changes until the instance is initialized, while getters only
                // call Validate.
                if (!Initialized)
                {
                    throw new InvalidOperationException(EmbeddedStringTable.ReadString(7777));
                }
                // The clearing mask names the other flags but not HasContent, so the AND removes
                // HasContent and keeps the named flags; any bit the mask does not name would also
                // be cleared.
                if (value)
                    ActivationFlags |= AccessFlags.HasContent;
                else
                    ActivationFlags &= AccessFlags.Enabled | AccessFlags.CanRead |
                    AccessFlags.CanWrite | AccessFlags.CanCreate | AccessFlags.CanUpdate |
                    AccessFlags.CanExport | AccessFlags.CanImport | AccessFlags.CanPrint |
                    AccessFlags.CanShare | AccessFlags.CanCopy | AccessFlags.CanMove |
                    AccessFlags.CanDelete | AccessFlags.CanRename | AccessFlags.CanLock |
                    AccessFlags.CanUnlock | AccessFlags.CanApprove | AccessFlags.CanExecute |
                    AccessFlags.CanAudit | AccessFlags.CanReview | AccessFlags.CanPublish |
                    AccessFlags.Archived | AccessFlags.Hidden | AccessFlags.ReadOnly |
                    AccessFlags.AllowWrite | AccessFlags.ClockValid | AccessFlags.Trial |
                    AccessFlags.HasText | AccessFlags.Expired | AccessFlags.Revoked |
                    AccessFlags.Offline | AccessFlags.Signed;
            }
        }

        public string Text
        {
            get
            {
                var p = Validate();

                return textValue;
            }
            set
            {
                if (!Initialized)
                {
                    throw new InvalidOperationException(EmbeddedStringTable.ReadString(7777));
                }
                // Setting null or an empty string clears HasText, so ComputeSignature stops
                // returning textValue and signs instead.
                textValue = value;
                if (textValue != null && textValue.Length > 0)
                    ActivationFlags |= AccessFlags.HasText;
                else
                    ActivationFlags &= AccessFlags.Enabled | AccessFlags.CanRead |
                    AccessFlags.CanWrite | AccessFlags.HasContent | AccessFlags.CanCreate |
                    AccessFlags.CanUpdate | AccessFlags.CanExport | AccessFlags.CanImport |
                    AccessFlags.CanPrint | AccessFlags.CanShare | AccessFlags.CanCopy |
                    AccessFlags.CanMove | AccessFlags.CanDelete | AccessFlags.CanRename |
                    AccessFlags.CanLock | AccessFlags.CanUnlock | AccessFlags.CanApprove |
                    AccessFlags.CanExecute | AccessFlags.CanAudit | AccessFlags.CanReview |
                    AccessFlags.CanPublish | AccessFlags.Archived | AccessFlags.Hidden |
                    AccessFlags.ReadOnly | AccessFlags.AllowWrite | AccessFlags.ClockValid |
                    AccessFlags.Trial | AccessFlags.Expired | AccessFlags.Revoked |
                    AccessFlags.Offline | AccessFlags.Signed;
            }
        }

        /// <summary>
        /// Returns textValue when HasText is set, a signature when secretKey is present, and
        /// string.Empty in every other case, including any exception.
        /// </summary>
        public string ComputeSignature()
        {
            var p = Validate();

            try
            {
                if ((ActivationFlags & AccessFlags.HasText) != 0)
                    return textValue;
                // The flags are changed only to build the payload; the finally block puts this
                // saved value back on every exit path.
                AccessFlags savedFlags = ActivationFlags;
                try
                {
                    if (secretKey != null)
                    {
                        // This mask leaves out CanRead and HasContent, so both are dropped from
                        // the signed flags. For example, Enabled|CanRead|HasContent becomes
                        // Enabled, then Enabled|CanWrite after the next line.
                        ActivationFlags &= AccessFlags.Enabled | AccessFlags.CanWrite |
                        AccessFlags.CanCreate | AccessFlags.CanUpdate | AccessFlags.CanExport |
                        AccessFlags.CanImport | AccessFlags.CanPrint | AccessFlags.CanShare |
                        AccessFlags.CanCopy | AccessFlags.CanMove | AccessFlags.CanDelete |
                        AccessFlags.CanRename | AccessFlags.CanLock | AccessFlags.CanUnlock |
                        AccessFlags.CanApprove | AccessFlags.CanExecute | AccessFlags.CanAudit |
                        AccessFlags.CanReview | AccessFlags.CanPublish | AccessFlags.Archived |
                        AccessFlags.Hidden | AccessFlags.ReadOnly | AccessFlags.AllowWrite |
                        AccessFlags.ClockValid | AccessFlags.Trial | AccessFlags.HasText |
                        AccessFlags.Expired | AccessFlags.Revoked | AccessFlags.Offline |
                        AccessFlags.Signed;
                        ActivationFlags |= AccessFlags.CanWrite;
                        byte[] payload = SerializeAssemblyRef();
                        // BitConverter uses the machine's byte order, and the four flag bytes
                        // overwrite the first four bytes of the payload. A payload shorter than
                        // four bytes makes CopyTo throw, which the empty catch turns into
                        // string.Empty.
                        Byte[] bytes = BitConverter.GetBytes((UInt32)(Int32)ActivationFlags);
                        bytes.CopyTo(payload, 0);
                        // A key size of 64 for KeySalt selects the offset-based signing, passing
                        // offset 4 to SignWithOffset; any other size uses plain Sign.
                        if (BinaryConverter.GetKeySize(KeySalt) == 64)
                            return BinaryConverter.SignWithOffset(payload, secretKey, 4, false);
                        return BinaryConverter.Sign(payload, secretKey);
                    }
                }
                finally
                {
                    // This runs before a return value leaves the method, so callers never observe
                    // the temporary mask.
                    ActivationFlags = savedFlags;
                }
            }
            catch
            {
            }
            // This is reached when secretKey is null or when any step above throws.
            return string.Empty;
        }
    }
}
