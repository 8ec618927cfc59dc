/*
 * Follows the same pattern as the Apple holder: Data hands a static byte block, index array and
 * key to a shared helper. Purchaser.ProcessPurchase passes the result as the Google Play argument
 * of CrossPlatformValidator.
 */
using UnityEngine.Purchasing.Security;
namespace UnityEngine.Purchasing.Security
{
    public class GooglePlayTangle
    {
        private static byte[] data = System.Convert.FromBase64String("Q/UzvIGTK4+bD6YfuYh8iRYE25Pjy27tLaHidqbHYgzgqUhUd6ybvISQGQml9u87dFT7CENf7RlSd7q+xvgx/tUfivak/AlpXSZcjYza1HWWWv4GZhsVWtHdM9rMpq3AGx+GxfDfXAjxNwzZ07io3W8wJJvoU7rIpKk0rsJQMm5edW/7wxxRA+HnnKzwc31yQvBzeHDwc3Nym080sd3ui04jhOaMQdKkL7cJ7F6mPmpnb1ps8xxNSNMZKg+n4uQwDavRY6QGqwlC8HNQQn90e1j0OvSFf3Nzc3dyccUh94Wka3mJ07OBwH5b6Nj2J/WiqqHJky6nNTHcxVOm+xkIIOiqTksNj/yuYv67S3B70ywTGNPVc0kJ8co1j+0k8DdEcXBxc3Jz");
        private static int[] order = new int[] { 2,12,10,4,9,5,9,12,11,12,10,12,13,13,14 };
        private static int key = 114;

        /// <summary>
        /// This is true, so Data always calls the helper.
        /// </summary>
        public static readonly bool IsPopulated = true;

        public static byte[] Data() {
        	if (IsPopulated == false)
        		return null;
            return Obfuscator.DeObfuscate(data, order, key);
        }
    }
}
