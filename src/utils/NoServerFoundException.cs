using System;

namespace com.garlator.utils {

	/// <summary>
	/// Thrown when a time server name resolves to no address.
	/// </summary>
	public class NoServerFoundException : Exception {

		public NoServerFoundException(string message) : base(message) {
		}
	}
}
