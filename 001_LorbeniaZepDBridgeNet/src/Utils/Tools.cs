/*
 * Drops any characters before the first '<', such as a byte order mark, and returns unchanged an
 * input that has none.
 */
using System;

namespace Lorbenia.Zep.DBridgeNet.Utils {
	static class Tools {
		internal static string RemoveBOM(string input) {
			// IndexOf gives -1 when there is no '<' and 0 when it already comes first, and in both
			// cases nothing is cut.
			int startPos = input.IndexOf('<');
			if(startPos > 0) {
				input = input.Substring(startPos, input.Length - startPos);
			}
			return input;
		}
	}
}
