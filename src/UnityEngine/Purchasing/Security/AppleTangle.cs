/*
 * Holds a fixed byte block, an index array and an integer key, and Data rebuilds a byte array from
 * them on request. Purchaser.ProcessPurchase passes the result as the Apple argument of
 * CrossPlatformValidator when it checks purchase receipts. All three inputs are static and set
 * once, when the class is first used, so every call to Data starts from the same values.
 */
using UnityEngine.Purchasing.Security;
namespace UnityEngine.Purchasing.Security
{
    public class AppleTangle
    {
        /// <summary>
        /// The Base64 text is converted once, during static initialization. A malformed string
        /// would make the first use of the class throw a type initialization exception.
        /// </summary>
        private static byte[] data = System.Convert.FromBase64String("7q+gqu6tq7y6p6inra+6p6Gg7r6+oqvujau8uqeop62vuqehoO6Pu+osJR95vhHBiy/pBD+jtiMpe9nZ4f5PDcjG5cjPy8vJzMz+T3jUT334V4LjtnkjQlUSPblVPLgcuf6BD+Lurau8uqeop62vuqvuvqGip6237o2P/kzP7P7DyMfkSIZIOcPPz8/7/P/6/v34lNnD/fv+/P73/P/6/uj+6sjNm8rF3dOPvr6iq+6Nq7y6/kzKdf5MzW1uzczPzMzPzP7DyMf9+JT+rP/F/sfIzZvKyN3Mm53/3cblyM/Ly8nMz9jQprq6vr304eG5uqeop62vuqvurLfur6C37r6vvLqsoqvuvbqvoKqvvKruuqu8o73ur6lBxnruOQVi4u6hvnjxz/5CeY0BySKz901Fne4d9gp/cVSBxKUx5TJ51XNdjOrc5AnB03iDUpCtBoVO2cvOzUzPwc7+TM/EzEzPz84qX2fH/t/IzZvKxN3Ej76+oqvuh6Ct4P/RXxXQiZ4lyyOQt0rjJfhsmYKbIpyroqevoK2r7qGg7rqmp73urau88+ip7kT9pDnDTAEQJW3hN52klapwOr1VIByqwQW3gfoWbPA3tjGlBsaQ/kzP38jNm9PuykzPxv5Mz8r+W1C0wmqJRZUa2Pn9BQrBgwDapx+xj2ZWNx8EqFLqpd8ebXUq1eQN0e6hqO66pqvuuqaroO6vvr6ip62v5EiGSDnDz8/Ly87+rP/F/sfIzZunqKetr7qnoaDuj7u6pqG8p7q3/+COaDmJg7HGkP7RyM2b0+3K1v7YZhKw7PsE6xsXwRilGmzq7d85b2K5ueCvvr6iq+CtoaPhr76+oqutr07a5R6niVq4xzA6pUPgjmg5iYOxqvvt24Xbl9N9Wjk4UlABnnQPlp66pqG8p7q3/9j+2sjNm8rN3cOPvgfXvDuTwBuxkVU87810m0GDk8M/0UtNS9VX84n5PGdVjkDiGn9e3BZBvU+uCNWVx+FcfDaKhj6u9lDbO0XXRxA3haI7yWXs/swm1vA2nscdi7DRgqWeWI9HCrqsxd5Nj0n9RE/KyN3Mm53/3f7fyM2bysTdxI++vn/+liKUyvxCpn1B0xCrvTGpkKtyTM/OyMfkSIZIOa2qy8/+Tzz+5Mi37q+9vbujq73ur62tq766r6Ctq6Cq7q2hoKqnuqehoL3uoajuu72ryP7ByM2b093PzzHKy/7Nz88x/tO0/kzPuP7AyM2b08HPzzHKys3Mz3v0YzrBwM5cxX/v2OC6G/LDFazYhxa4Uf3aq2+5WgfjzM3Pzs9tTM8Orf25OfTJ4pglFMHvwBR0vdeBe8jNm9PAytjK2uUep4lauMcwOqVDl2nLx7LZjpjf0LodeUXt9YltG6Giq+6HoK3g/+j+6sjNm8rF3dOPvr6iq+6coaG67o2P/tDZw/74/vr8w8jH5EiGSDnDz8/Ly87NTM/PzpJlbb9ciZ2bD2Hhj302NS2+Ayhtgtj+2sjNm8rN3cOPvr6iq+6coaG6wVPzPeWH5tQGMAB7d8AXkNIYBfMX+LEPSZsXaVd3/Iw1Fhu/ULBvnLyvrbqnravuvbqvuqujq6C6veD+nmREGxQqMh7Hyfl+u7vv");
        private static int[] order = new int[] { 45,4,53,37,48,44,13,7,10,45,10,35,39,42,21,51,59,21,45,51,38,56,50,33,45,56,41,48,35,31,54,36,32,38,44,51,49,55,59,56,53,41,44,53,53,49,51,59,48,57,54,52,55,53,59,57,56,59,58,59,60 };
        private static int key = 206;

        /// <summary>
        /// This is true here, so the null branch in Data is never taken for this class.
        /// </summary>
        public static readonly bool IsPopulated = true;

        public static byte[] Data() {
        	if (IsPopulated == false)
        		return null;
            // Hands the three static fields to the shared helper and returns the array it produces
            // unchanged.
            return Obfuscator.DeObfuscate(data, order, key);
        }
    }
}
