/*
 * Defines an internal exception that carries only a message for licensing errors.
 */
using System;

namespace Licensing
{
	internal class LicenseException : Exception
	{
		public LicenseException(string message) : base(message) {}
	}
}
