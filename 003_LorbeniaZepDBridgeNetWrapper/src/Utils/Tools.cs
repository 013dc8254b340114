using System;

namespace Lorbenia.Zep.DBridgeNet.Wrapper.Utils
{
    internal static class Tools
    {
        /// <summary>
        /// Odstráni BOM znak z reťazca.
        /// </summary>
        /// <param name="input">Reťazec pre konverziu</param>
        /// <returns>Reťazec bez BOM</returns>
        internal static string RemoveBOM(string input)
        {
            // Everything before the first '<' is dropped, including any BOM. Input without '<', or
            // input that already starts with it, is returned unchanged. A null input throws.
            int xmlStartIndex = input.IndexOf('<');
            if (xmlStartIndex > 0)
            {
                input = input.Substring(xmlStartIndex, input.Length - xmlStartIndex);
            }
            return input;
        }
    }
}
