// Stand-in for NGUI's NGUIText (text measuring) and BetterList<T>: text is measured plainly, every printed
// character as wide and every line as tall as the font size; NGUI's colour and style codes print nothing.
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public static class NGUIText
{
	/// <summary>Font size the next measure uses (UILabel.UpdateNGUIText sets it from the label).</summary>
	public static int fontSize = 16;
	/// <summary>Width of the region being printed into (the label's width).</summary>
	public static int regionWidth = 1000000;

	static int mFinalSize = 16;

	// [rrggbb], [rrggbbaa], [-], [b] [/b] [i] [u] [s] [c] [sub] [sup] [url=...] and their closers.
	static readonly Regex Codes = new Regex(@"\[(?:[0-9a-fA-F]{6}|[0-9a-fA-F]{8}|-|/?[biusc]|/?sub|/?sup|url=[^\]]*|/url)\]");

	/// <summary>Takes the settings just set into account before measuring.</summary>
	public static void Update(bool request = true)
	{
		mFinalSize = fontSize > 0 ? fontSize : 0;
	}

	/// <summary>Size of the printed text: the longest line's character count and the line count, times the font size.</summary>
	public static Vector2 CalculatePrintedSize(string text)
	{
		if (string.IsNullOrEmpty(text)) return new Vector2(0f, 0f);
		string plain = Codes.Replace(text, "").Replace("\r", "");
		string[] lines = plain.Split('\n');
		int longest = 0;
		foreach (string line in lines)
			if (line.Length > longest) longest = line.Length;
		return new Vector2(longest * mFinalSize, lines.Length * mFinalSize);
	}
}

/// <summary>NGUI's growable list.</summary>
public class BetterList<T> : IEnumerable<T>
{
	readonly List<T> mList = new List<T>();

	public void Add(T item)
	{
		mList.Add(item);
	}

	public bool Contains(T item)
	{
		return mList.Contains(item);
	}

	public IEnumerator<T> GetEnumerator()
	{
		return mList.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return mList.GetEnumerator();
	}
}
