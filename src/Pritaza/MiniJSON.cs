using System.Collections;
using System.Globalization;
using System.Text;

namespace Pritaza
{
/// <summary>
/// JSON over Hashtable (objects), ArrayList (arrays), string, double, bool and null. Text that is
/// not JSON decodes to null.
/// </summary>
public class
MiniJSON
{
	public static string
	jsonEncode(object json)
	{
		StringBuilder	builder = new StringBuilder();
		encodeValue(json, builder);
		return builder.ToString();
	}

	public static object
	jsonDecode(string json)
	{
		if (json == null) {
			return null;
		}
		int		index = 0;
		bool	success = true;
		object	value = parseValue(json, ref index, ref success);
		skipSpace(json, ref index);
		// Trailing text after the value makes the whole text invalid.
		return (success && index == json.Length) ? value : null;
	}

	static void
	encodeValue(object value, StringBuilder builder)
	{
		if (value == null) {
			builder.Append("null");
		}
		else if (value is string) {
			encodeString((string)value, builder);
		}
		else if (value is bool) {
			builder.Append((bool)value ? "true" : "false");
		}
		else if (value is IDictionary) {
			IDictionary	table = (IDictionary)value;
			builder.Append('{');
			bool	first = true;
			foreach (DictionaryEntry entry in table) {
				if (!first) {
					builder.Append(',');
				}
				encodeString(entry.Key.ToString(), builder);
				builder.Append(':');
				encodeValue(entry.Value, builder);
				first = false;
			}
			builder.Append('}');
		}
		else if (value is IList) {
			builder.Append('[');
			bool	first = true;
			foreach (object item in (IList)value) {
				if (!first) {
					builder.Append(',');
				}
				encodeValue(item, builder);
				first = false;
			}
			builder.Append(']');
		}
		else if (value is char) {
			encodeString(value.ToString(), builder);
		}
		else {
			builder.Append(System.Convert.ToDouble(value).ToString("R", CultureInfo.InvariantCulture));
		}
	}

	static void
	encodeString(string value, StringBuilder builder)
	{
		builder.Append('"');
		foreach (char c in value) {
			switch (c) {
			case '"':	builder.Append("\\\""); break;
			case '\\':	builder.Append("\\\\"); break;
			case '\b':	builder.Append("\\b"); break;
			case '\f':	builder.Append("\\f"); break;
			case '\n':	builder.Append("\\n"); break;
			case '\r':	builder.Append("\\r"); break;
			case '\t':	builder.Append("\\t"); break;
			default:
				if (c < ' ') {
					builder.Append("\\u" + ((int)c).ToString("x4"));
				}
				else {
					builder.Append(c);
				}
				break;
			}
		}
		builder.Append('"');
	}

	static void
	skipSpace(string json, ref int index)
	{
		while (index < json.Length && char.IsWhiteSpace(json[index])) {
			++index;
		}
	}

	static object
	parseValue(string json, ref int index, ref bool success)
	{
		skipSpace(json, ref index);
		if (index >= json.Length) {
			success = false;
			return null;
		}
		char	c = json[index];
		if (c == '{') {
			Hashtable	table = new Hashtable();
			++index;
			skipSpace(json, ref index);
			if (index < json.Length && json[index] == '}') {
				++index;
				return table;
			}
			while (success) {
				skipSpace(json, ref index);
				if (index >= json.Length || json[index] != '"') {
					success = false;
					break;
				}
				string	key = parseString(json, ref index, ref success);
				skipSpace(json, ref index);
				if (!success || index >= json.Length || json[index] != ':') {
					success = false;
					break;
				}
				++index;
				table[key] = parseValue(json, ref index, ref success);
				skipSpace(json, ref index);
				if (index < json.Length && json[index] == ',') {
					++index;
				}
				else if (index < json.Length && json[index] == '}') {
					++index;
					return table;
				}
				else {
					success = false;
				}
			}
			return null;
		}
		if (c == '[') {
			ArrayList	list = new ArrayList();
			++index;
			skipSpace(json, ref index);
			if (index < json.Length && json[index] == ']') {
				++index;
				return list;
			}
			while (success) {
				list.Add(parseValue(json, ref index, ref success));
				skipSpace(json, ref index);
				if (index < json.Length && json[index] == ',') {
					++index;
				}
				else if (index < json.Length && json[index] == ']') {
					++index;
					return list;
				}
				else {
					success = false;
				}
			}
			return null;
		}
		if (c == '"') {
			return parseString(json, ref index, ref success);
		}
		foreach (string word in new string[] { "true", "false", "null" }) {
			if (string.CompareOrdinal(json, index, word, 0, word.Length) == 0) {
				index += word.Length;
				return word == "null" ? null : (object)(word == "true");
			}
		}
		int		start = index;
		while (index < json.Length && "+-0123456789.eE".IndexOf(json[index]) >= 0) {
			++index;
		}
		double	number;
		if (!double.TryParse(json.Substring(start, index - start), NumberStyles.Float, CultureInfo.InvariantCulture, out number)) {
			success = false;
			return null;
		}
		return number;
	}

	static string
	parseString(string json, ref int index, ref bool success)
	{
		StringBuilder	builder = new StringBuilder();
		++index;	// the opening quote
		while (index < json.Length) {
			char	c = json[index++];
			if (c == '"') {
				return builder.ToString();
			}
			if (c != '\\') {
				builder.Append(c);
				continue;
			}
			if (index >= json.Length) {
				break;
			}
			c = json[index++];
			switch (c) {
			case 'b':	builder.Append('\b'); break;
			case 'f':	builder.Append('\f'); break;
			case 'n':	builder.Append('\n'); break;
			case 'r':	builder.Append('\r'); break;
			case 't':	builder.Append('\t'); break;
			case 'u':
				int		code;
				if (index + 4 > json.Length || !int.TryParse(json.Substring(index, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out code)) {
					success = false;
					return null;
				}
				builder.Append((char)code);
				index += 4;
				break;
			default:	builder.Append(c); break;
			}
		}
		success = false;
		return null;
	}
};

}	// end of the namespace: Pritaza
