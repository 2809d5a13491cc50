// Stand-in for the ArabicSupport plug-in: shapes Arabic letters into their joined presentation forms
// and reverses the line for a left-to-right TextMesh. Written from its caller (arabic_name).
using System.Linq;

namespace ArabicSupport {
	public static class ArabicFixer {
		// For the letters U+0621 to U+064A: the first presentation form (isolated) and how many forms
		// follow it in the order isolated, final, initial, medial; 0 for a code that is no letter.
		static readonly int[] prvi = {
			0xFE80, 0xFE81, 0xFE83, 0xFE85, 0xFE87, 0xFE89, 0xFE8D, 0xFE8F, 0xFE93, 0xFE95, 0xFE99, 0xFE9D, 0xFEA1, 0xFEA5,
			0xFEA9, 0xFEAB, 0xFEAD, 0xFEAF, 0xFEB1, 0xFEB5, 0xFEB9, 0xFEBD, 0xFEC1, 0xFEC5, 0xFEC9, 0xFECD, 0, 0, 0, 0, 0,
			0, 0xFED1, 0xFED5, 0xFED9, 0xFEDD, 0xFEE1, 0xFEE5, 0xFEE9, 0xFEED, 0xFEEF, 0xFEF1 };
		static readonly int[] oblika = {
			1, 2, 2, 2, 2, 4, 2, 4, 2, 4, 4, 4, 4, 4, 2, 2, 2, 2, 4, 4, 4, 4, 4, 4, 4, 4, 0, 0, 0, 0, 0,
			0, 4, 4, 4, 4, 4, 4, 4, 2, 2, 4 };
		const char tatvil = '\u0640';

		static int Oblika(char c) {
			if (c == tatvil)
				return 4;
			return c >= '\u0621' && c <= '\u064A' ? oblika[c - 0x0621] : 0;
		}

		public static string Fix(string str) {
			return string.Join("\n", str.Split('\n').Select(Red));
		}

		static string Red(string red) {
			if (!red.Any(c => Oblika(c) > 0))
				return red;
			char[] izlaz = new char[red.Length];
			for (int i = 0; i < red.Length; i++) {
				char c = red[i];
				int n = Oblika(c);
				if (n == 0 || c == tatvil) {
					izlaz[i] = c;
					continue;
				}
				bool spojenaPre = i > 0 && Oblika(red[i - 1]) == 4;
				bool spojenaPosle = n == 4 && i + 1 < red.Length && Oblika(red[i + 1]) > 1;
				int oblik = spojenaPre ? (spojenaPosle ? 3 : 1) : (spojenaPosle ? 2 : 0);
				izlaz[i] = (char)(prvi[c - 0x0621] + (oblik < n ? oblik : 0));
			}
			return new string(izlaz.Reverse().ToArray());
		}
	}
}
