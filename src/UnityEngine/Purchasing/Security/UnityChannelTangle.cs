/*
 * Keeps the same layout as the other holders, but IsPopulated is false, so Data returns null
 * before the helper call and the static fields are never read.
 */
using UnityEngine.Purchasing.Security;
namespace UnityEngine.Purchasing.Security
{
    public class UnityChannelTangle
    {
        private static byte[] data = System.Convert.FromBase64String(@"");
        private static int[] order = new int[] {  };
        private static int key = 0;

        public static readonly bool IsPopulated = false;

        public static byte[] Data() {
        	if (IsPopulated == false)
        		return null;
            return Obfuscator.DeObfuscate(data, order, key);
        }
    }
}
