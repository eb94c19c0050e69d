/*
 * Exposes a license's level, used count and rights as properties over the shared ActivationFlags,
 * level, Attempts and Initialized state. Every getter except Remaining calls Validate first and
 * then reads the stored state, ignoring Validate's result. Remaining gets its re-checks through
 * Level and Count. The level and rights setters throw InvalidOperationException until Initialized
 * is true, and each rights setter sets or clears a single bit.
 */
using System;

namespace Licensing
{
	public partial class LicenseManager2
	{
		public short Level
		{
			get
			{
				var success = Validate();
				return level;
			}

			set
			{
				if (!Initialized)
				{
					throw new System.InvalidOperationException(EmbeddedStringTable.ReadString(7777));
				}

				level = value;

				// Zero, negative and short.MaxValue levels clear Active, while any level from 1 to
				// 32766 sets it, so IsActive follows the last level written.
				if (level <= 0 || level == 32767)
				{
					ActivationFlags &= ~AccessFlags.Active;
				}
				else
				{
					ActivationFlags |= AccessFlags.Active;
				}
			}
		}

		public short Count
		{
			get
			{
				Validate();

				// Attempts.Count is reported only while the Tampered bit is set; otherwise 0 is
				// returned.
				if ((ActivationFlags & AccessFlags.Tampered) != 0)
				{
					return (short)Attempts.Count;
				}

				return 0;
			}

			set
			{
				var success = Validate();

				// Without the Tampered bit the new value is dropped silently, and no Initialized
				// check applies here.
				if ((ActivationFlags & AccessFlags.Tampered) != 0)
				{
					Attempts.Count = value;
				}
			}
		}

		public short Remaining
		{
			get
			{
				// The difference is computed as int, cast back to short and then floored at 0. For
				// example, Level 5 and Count 8 give -3, returned as 0. Level 32767 and Count -1
				// give 32768, which wraps to -32768 and also returns 0.
				short point = (short)(Level - Count);

				if (point < 0)
				{
					point = 0;
				}

				return point;
			}
		}

		public bool IsActive
		{
			get
			{
				var success = Validate();

				if ((ActivationFlags & AccessFlags.Active) != 0)
				{
					return true;
				}

				return false;
			}
		}

		public bool CanRead
		{
			get
			{
				var success = Validate();

				if ((ActivationFlags & AccessFlags.CanRead) != 0)
				{
					return true;
				}

				return false;
			}

			set
			{
				if (!Initialized)
				{
					throw new System.InvalidOperationException(EmbeddedStringTable.ReadString(7777));
				}

				// Only the CanRead bit changes here; Active and the other rights keep their
				// values.
				if (value)
				{
					ActivationFlags |= AccessFlags.CanRead;
				}
				else
				{
					ActivationFlags &= ~AccessFlags.CanRead;
				}
			}
		}

		public bool CanWrite
		{
			get
			{
				var success = Validate();

				if ((ActivationFlags & AccessFlags.CanWrite) != 0)
				{
					return true;
				}

				return false;
			}

			set
			{
				if (!Initialized)
				{
					throw new System.InvalidOperationException(EmbeddedStringTable.ReadString(7777));
				}

				if (value)
				{
					ActivationFlags |= AccessFlags.CanWrite;
				}
				else
				{
					ActivationFlags &= ~AccessFlags.CanWrite;
				}
			}
		}

		public bool CanDelete
		{
			get
			{
				var success = Validate();

				if ((ActivationFlags & AccessFlags.CanDelete) != 0)
				{
					return true;
				}

				return false;
			}

			set
			{
				if (!Initialized)
				{
					throw new System.InvalidOperationException(EmbeddedStringTable.ReadString(7777));
				}

				if (value)
				{
					ActivationFlags |= AccessFlags.CanDelete;
				}
				else
				{
					ActivationFlags &= ~AccessFlags.CanDelete;
				}
			}
		}

		public bool CanExecute
		{
			get
			{
				var success = Validate();

				if ((ActivationFlags & AccessFlags.CanExecute) != 0)
				{
					return true;
				}

				return false;
			}

			set
			{
				if (!Initialized)
				{
					throw new System.InvalidOperationException(EmbeddedStringTable.ReadString(7777));
				}

				if (value)
				{
					ActivationFlags |= AccessFlags.CanExecute;
				}
				else
				{
					ActivationFlags &= ~AccessFlags.CanExecute;
				}
			}
		}

		public bool CanAudit
		{
			get
			{
				var success = Validate();

				if ((ActivationFlags & AccessFlags.CanAudit) != 0)
				{
					return true;
				}

				return false;
			}

			set
			{
				if (!Initialized)
				{
					throw new System.InvalidOperationException(EmbeddedStringTable.ReadString(7777));
				}

				if (value)
				{
					ActivationFlags |= AccessFlags.CanAudit;
				}
				else
				{
					ActivationFlags &= ~AccessFlags.CanAudit;
				}
			}
		}
	}
}
