// Stand-in for the vendor's D.Launcher 2 client: the JSON writer and reader of its JSON-RPC messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Lorbenia.Zep.DBridge2Net.Data
{
    /// <summary>
    /// Objects are Dictionary&lt;string, object&gt;, arrays List&lt;object&gt;, whole numbers Int32 (Int64 when
    /// larger), other numbers Double.
    /// </summary>
    internal static class Json
    {
        internal static string Write(object value)
        {
            var sb = new StringBuilder();
            write(sb, value);
            return sb.ToString();
        }

        internal static object Parse(string text)
        {
            int i = 0;
            var value = parse(text, ref i);
            skip(text, ref i);
            if (i != text.Length)
                throw new FormatException("JSON: unexpected text at " + i);
            return value;
        }

        private static void write(StringBuilder sb, object value)
        {
            if (value == null)
                sb.Append("null");
            else if (value is string s)
                writeString(sb, s);
            else if (value is bool b)
                sb.Append(b ? "true" : "false");
            else if (value is Enum)
                sb.Append(Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture));
            else if (value is double || value is float || value is decimal)
                sb.Append(Convert.ToDouble(value).ToString("R", CultureInfo.InvariantCulture));
            else if (value is IConvertible c && c.GetTypeCode() >= TypeCode.SByte && c.GetTypeCode() <= TypeCode.UInt64)
                sb.Append(c.ToString(CultureInfo.InvariantCulture));
            else if (value is IDictionary<string, object> dict)
            {
                sb.Append('{');
                var first = true;
                foreach (var pair in dict)
                {
                    if (!first)
                        sb.Append(',');
                    first = false;
                    writeString(sb, pair.Key);
                    sb.Append(':');
                    write(sb, pair.Value);
                }
                sb.Append('}');
            }
            else if (value is IEnumerable list)
            {
                sb.Append('[');
                var first = true;
                foreach (var item in list)
                {
                    if (!first)
                        sb.Append(',');
                    first = false;
                    write(sb, item);
                }
                sb.Append(']');
            }
            else
                writeString(sb, Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        private static void writeString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (var ch in s)
            {
                switch (ch)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (ch < ' ')
                            sb.Append("\\u").Append(((int)ch).ToString("x4"));
                        else
                            sb.Append(ch);
                        break;
                }
            }
            sb.Append('"');
        }

        private static void skip(string t, ref int i)
        {
            while (i < t.Length && char.IsWhiteSpace(t[i]))
                i++;
        }

        private static object parse(string t, ref int i)
        {
            skip(t, ref i);
            if (i >= t.Length)
                throw new FormatException("JSON: unexpected end");
            switch (t[i])
            {
                case '{':
                    var dict = new Dictionary<string, object>();
                    i++;
                    skip(t, ref i);
                    if (t[i] == '}') { i++; return dict; }
                    while (true)
                    {
                        skip(t, ref i);
                        var key = parseString(t, ref i);
                        skip(t, ref i);
                        expect(t, ref i, ':');
                        dict[key] = parse(t, ref i);
                        skip(t, ref i);
                        if (t[i] == '}') { i++; return dict; }
                        expect(t, ref i, ',');
                    }
                case '[':
                    var list = new List<object>();
                    i++;
                    skip(t, ref i);
                    if (t[i] == ']') { i++; return list; }
                    while (true)
                    {
                        list.Add(parse(t, ref i));
                        skip(t, ref i);
                        if (t[i] == ']') { i++; return list; }
                        expect(t, ref i, ',');
                    }
                case '"':
                    return parseString(t, ref i);
                default:
                    if (word(t, ref i, "true")) return true;
                    if (word(t, ref i, "false")) return false;
                    if (word(t, ref i, "null")) return null;
                    return parseNumber(t, ref i);
            }
        }

        private static bool word(string t, ref int i, string w)
        {
            if (string.CompareOrdinal(t, i, w, 0, w.Length) != 0)
                return false;
            i += w.Length;
            return true;
        }

        private static void expect(string t, ref int i, char ch)
        {
            if (i >= t.Length || t[i] != ch)
                throw new FormatException("JSON: '" + ch + "' expected at " + i);
            i++;
        }

        private static string parseString(string t, ref int i)
        {
            expect(t, ref i, '"');
            var sb = new StringBuilder();
            while (t[i] != '"')
            {
                var ch = t[i++];
                if (ch != '\\')
                {
                    sb.Append(ch);
                    continue;
                }
                ch = t[i++];
                switch (ch)
                {
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'u': sb.Append((char)Convert.ToInt32(t.Substring(i, 4), 16)); i += 4; break;
                    default: sb.Append(ch); break;
                }
            }
            i++;
            return sb.ToString();
        }

        private static object parseNumber(string t, ref int i)
        {
            int start = i;
            while (i < t.Length && "+-0123456789.eE".IndexOf(t[i]) >= 0)
                i++;
            var s = t.Substring(start, i - start);
            if (s.Length == 0)
                throw new FormatException("JSON: value expected at " + start);
            if (int.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var n))
                return n;
            if (long.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var l))
                return l;
            return double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }
}
