using System.Text;
using com.garlator.util.file;

namespace com.garlator.utils.crytpo
{
	/// <summary>
	/// Encoding of every save row: the model's JSON goes through FileManager's encryption and is
	/// stored as the UTF-8 bytes of its base64 text.
	/// </summary>
	public static class CryptoUtils
	{
		private static readonly FileManager fileManager = new FileManager();

		public static byte[] EncryptData(string data)
		{
			return Encoding.UTF8.GetBytes(fileManager.encryptData(data));
		}

		public static string DecryptData(byte[] data)
		{
			return fileManager.decryptData(Encoding.UTF8.GetString(data));
		}
	}
}
