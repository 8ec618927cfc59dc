/*
 * Provides easing curves that map a progress value k, normally 0 to 1, to an eased value. The
 * curves are grouped by family into nested classes, each with In, Out and InOut forms. In starts
 * slowly, Out ends slowly, and InOut runs a half-scale In over the first half and an Out over the
 * second. All methods are static and keep no state. The curves start at or near 0 and end at or
 * near 1, but Back and Elastic leave that range in between.
 */
using UnityEngine;

namespace com.garlator.utils.movement {
	
	public class Falling {

		public Falling () {
		}

		public static float Linear(float k) {
			return k;
		}

		#region "Quadratic"
		public class Quadratic {

			public Quadratic() {
			}

			public static float In(float k) {
				return k*k;
			}

			public static float Out(float k) {
				return k*(2 - k);
			}

			public static float InOut(float k) {
				// Doubling k splits the curve into halves. For example, k=0.25 becomes 0.5 and
				// returns 0.125, while k=0.75 becomes 1.5 and returns 0.875, mirroring the first
				// half.
				if ((k *= 2) < 1) return 0.5f * k * k;
				// The prefix decrement takes effect before k-2 is read, so both factors use the
				// decremented k.
				return -0.5f * (--k * (k - 2) - 1);
			}
		}
		#endregion

		#region "Cubic"
		public class Cubic {

			public Cubic() {
			}

			public static float In(float k) {
				return k*k*k;
			}

			public static float Out(float k) {
				// Shifting k by -1 mirrors the In curve: k=0.5 gives 1+(-0.5)^3=0.875.
				return 1 + (--k) * k * k;
			}

			public static float InOut(float k) {
				if ((k *= 2) < 1) return 0.5f * k * k * k;
				return 0.5f * ((k -= 2) * k * k + 2);
			}
		}
		#endregion

		#region "Quartic"
		public class Quartic {

			public Quartic() {
			}

			public static float In(float k) {
				return k*k*k*k;
			}

			public static float Out(float k) {
				return 1 - (--k) * k * k * k;
			}

			public static float InOut(float k) {
				if ((k *= 2) < 1) return 0.5f * k * k * k * k;
				return -0.5f * ((k -= 2) * k * k * k - 2);
			}
		}
		#endregion

		#region "Quintic"
		public class Quintic {

			public Quintic() {
			}

			public static float In(float k) {
				return k*k*k*k*k;
			}

			public static float Out(float k) {
				return 1 + (--k) * k * k * k * k;
			}

			public static float InOut(float k) {
				if ((k *= 2) < 1) return 0.5f * k * k * k * k * k;
				return 0.5f * ((k -= 2) * k * k * k * k + 2);
			}
		}
		#endregion

		#region "Sinusoidal"
		public class Sinusoidal {

			public Sinusoidal() {
			}

			public static float In(float k) {
				return 1 - Mathf.Cos(k * Mathf.PI / 2);
			}

			public static float Out(float k) {
				return Mathf.Sin(k * Mathf.PI / 2);
			}

			public static float InOut(float k) {
				return 0.5f * (1 - Mathf.Cos(Mathf.PI * k));
			}
		}
		#endregion

		#region "Exponential"
		public class Exponential {

			public Exponential() {
			}

			public static float In(float k) {
				// 1024^(k-1) equals 2^(10(k-1)), which would give 1/1024 at k=0, so 0 is returned
				// explicitly to start exactly at zero.
				return k == 0 ? 0 : Mathf.Pow(1024, k - 1);
			}

			public static float Out(float k) {
				// Likewise, 1-2^(-10k) would stop at about 0.999 at k=1, so 1 is returned exactly.
				return k == 1 ? 1 : 1 - Mathf.Pow(2, -10 * k);
			}

			public static float InOut(float k) {
				if (k == 0) return 0;
				if (k == 1) return 1;
				if ((k *= 2) < 1) return 0.5f * Mathf.Pow(1024, k - 1);
				return 0.5f * (-Mathf.Pow(2, -10 * (k - 1)) + 2);
			}
		}
		#endregion

		#region "Circular"
		public class Circular {

			public Circular() {
			}

			public static float In(float k) {
				return 1 - Mathf.Sqrt(1 - k * k);
			}

			public static float Out(float k) {
				return Mathf.Sqrt(1 - (--k) * k);
			}

			public static float InOut(float k) {
				if ((k *= 2) < 1) return -0.5f * (Mathf.Sqrt(1 - k * k) - 1);
				return 0.5f * (Mathf.Sqrt(1 - (k -= 2) * k) + 1);
			}
		}
		#endregion
			
		#region "Elastic"
		public class Elastic {

			public Elastic() {
			}

			public static float In(float k) {
				if (k == 0) return 0;
				if (k == 1) return 1;
				// The assignment inside Pow shifts k by -1, and the sine then reads the shifted k.
				// The oscillation repeats every 0.4 of progress.
				return -Mathf.Pow(2, 10 * (k -= 1)) * 
					Mathf.Sin((k - 0.1f) * (2 * Mathf.PI) / 0.4f);
			}

			public static float Out(float k) {
				if (k == 0) return 0;
				if (k == 1) return 1;
				return Mathf.Pow(2, -10 * k) * 
					Mathf.Sin((k - 0.1f) * (2 * Mathf.PI) / 0.4f) + 1;
			}

			public static float InOut(float k) {
				if ((k *= 2) < 1) return -0.5f * 
					Mathf.Pow(2, 10 * (k -= 1)) * 
						Mathf.Sin((k - 0.1f) * (2 * Mathf.PI) / 0.4f);
				return Mathf.Pow(2, -10 * (k -= 1)) * 
					Mathf.Sin((k - 0.1f) * (2 * Mathf.PI) / 0.4f) * 0.5f + 1;
			}
		}
		#endregion
		
		#region "Back"
		public class Back {

			public Back() {
			}

			/// <summary>
			/// s sets how far Back overshoots, and s2 scales it by 1.525 for the InOut halves. For
			/// example, In(0.5) = 0.25×(2.70158×0.5−1.70158) ≈ −0.088, a dip below zero before the
			/// rise.
			/// </summary>
			private static float s = 1.70158f;
			private static float s2 = 1.70158f * 1.525f;

			public static float In(float k) {
				return k * k * ((s + 1) * k - s);
			}

			public static float Out(float k) {
				return --k * k * ((s + 1) * k + s) + 1;
			}

			public static float InOut(float k) {
				if ((k *= 2) < 1) return 0.5f * (k * k * ((s2 + 1) * k - s2));
				return 0.5f * ((k -= 2) * k * ((s2 + 1) * k + s2) + 2);
			}
		}
		#endregion
		
		#region "Bounce"
		public class Bounce {

			public Bounce() {
			}

			public static float In(float k) {
				// Mirrors Out in time and value: In(k) = 1 − Out(1 − k).
				return 1 - Out(1 - k);
			}

			public static float Out(float k) {
				// Out is made of four parabolic arcs split at 1/2.75, 2/2.75 and 2.5/2.75, with
				// arc bases 0.75, 0.9375 and 0.984375 closing in on 1. For example, k=0.2 falls in
				// the first arc and gives 7.5625×0.04 = 0.3025.
				if (k < (1 / 2.75f)) {
					return 7.5625f * k * k;
				} else if (k < (2 / 2.75f)) {
					return 7.5625f * (k -= (1.5f / 2.75f)) * k + 0.75f;
				} else if (k < (2.5f / 2.75f)) {
					return 7.5625f * (k -= (2.25f / 2.75f)) * k + 0.9375f;
				} else {
					return 7.5625f * (k -= (2.625f / 2.75f)) * k + 0.984375f;
				}
			}

			public static float InOut(float k) {
				// Squeezes In into the first half and Out into the second, each scaled by 0.5, so
				// k=0.5 yields exactly 0.5.
				if (k < 0.5f) return In(k * 2) * 0.5f;
				return Out(k * 2 - 1) * 0.5f + 0.5f;
			}
		}
		#endregion

	}

}
