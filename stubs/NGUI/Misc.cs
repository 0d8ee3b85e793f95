// Stand-in for NGUI (not available here): its camera, CSV reader, list and localization.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class UICamera
{
	public static Camera currentCamera = new Camera();
}

public static class Localization
{
	public static string language;
}

public class BetterList<T>
{
	List<T> items = new List<T>();

	public int size
	{
		get { return items.Count; }
	}

	public T this[int i]
	{
		get { return items[i]; }
	}

	public void Add(T item)
	{
		items.Add(item);
	}
}

public class ByteReader
{
	string text;
	int pos;

	public ByteReader(byte[] bytes)
	{
		text = Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF').Replace("\r", "");
	}

	// The next line's fields; a quoted field may hold commas, newlines and "" for a quote.
	public BetterList<string> ReadCSV()
	{
		if (pos >= text.Length)
		{
			return null;
		}
		BetterList<string> fields = new BetterList<string>();
		StringBuilder field = new StringBuilder();
		bool quoted = false;
		for (; pos < text.Length && (quoted || text[pos] != '\n'); pos++)
		{
			char c = text[pos];
			if (c == '"' && quoted && pos + 1 < text.Length && text[pos + 1] == '"')
			{
				field.Append(text[++pos]);
			}
			else if (c == '"')
			{
				quoted = !quoted;
			}
			else if (c == ',' && !quoted)
			{
				fields.Add(field.ToString());
				field.Clear();
			}
			else
			{
				field.Append(c);
			}
		}
		pos++;
		fields.Add(field.ToString());
		return fields;
	}
}
