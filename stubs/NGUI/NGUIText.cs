// Stand-in for NGUI's NGUIText: text helpers for NGUI markup.
using System.Text.RegularExpressions;

public static class NGUIText {
	static readonly Regex symbols = new Regex(@"\[(?:[0-9a-fA-F]{6}(?:[0-9a-fA-F]{2})?|-|/?[bisuc]|/?sub|/?sup|url=[^\]]*|/url)\]");

	// Removes colour and style markup such as [FFA824], [-], [b], [/b], [url=x], [/url].
	public static string StripSymbols(string text) {
		return text == null ? null : symbols.Replace(text, "");
	}
}
