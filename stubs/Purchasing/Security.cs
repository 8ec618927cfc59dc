// Stand-in for Unity IAP: UnityEngine.Purchasing.Security (CrossPlatformValidator, IPurchaseReceipt,
// IAPSecurityException, Obfuscator). The *Tangle classes are the tree's own (src/). Obfuscator
// decodes nothing, and the validator accepts only receipts StoreStandIn issued for a paid purchase.
using System;

namespace UnityEngine.Purchasing.Security
{
	/// <summary>
	/// One purchase found in a valid receipt.
	/// </summary>
	public interface IPurchaseReceipt
	{
		string productID { get; }

		DateTime purchaseDate { get; }

		string transactionID { get; }
	}

	/// <summary>
	/// Thrown when a receipt is not valid.
	/// </summary>
	public class IAPSecurityException : Exception
	{
		public IAPSecurityException(string message) : base(message)
		{
		}
	}

	/// <summary>
	/// Checks store receipts.
	/// </summary>
	public class CrossPlatformValidator
	{
		private readonly byte[] googlePublicKey;

		public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId)
		{
			this.googlePublicKey = googlePublicKey;
		}

		/// <summary>
		/// The purchases in the receipt. Throws IAPSecurityException unless the store issued this
		/// receipt for a paid purchase.
		/// </summary>
		public IPurchaseReceipt[] Validate(string unityIAPReceipt)
		{
			if (googlePublicKey == null)
				throw new IAPSecurityException("No Google Play public key to validate with");
			IPurchaseReceipt paid = StoreStandIn.FindPaidReceipt(unityIAPReceipt);
			if (paid == null)
				throw new IAPSecurityException("Invalid receipt");
			return new IPurchaseReceipt[] { paid };
		}
	}

	/// <summary>
	/// Reads the data of the generated *Tangle classes. It decodes nothing: the data is handed
	/// back as a copy, unchanged.
	/// </summary>
	public static class Obfuscator
	{
		public static byte[] DeObfuscate(byte[] data, int[] order, int key)
		{
			if (data == null)
				return null;
			return (byte[])data.Clone();
		}
	}
}
