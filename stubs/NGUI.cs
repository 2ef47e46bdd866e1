// Stand-in for the NGUI UI kit, a plain stand-in written from the calls in src/: widgets that keep their
// text, sprite name, colour and texture (nothing is drawn), a grid, a scroll view, Localization and the button wiring.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Base of the drawn widgets; keeps the colour it is given.
/// </summary>
public class UIWidget : MonoBehaviour
{
	/// <summary>Tint of the widget.</summary>
	public Color color = Color.white;
}

/// <summary>
/// A text widget.
/// </summary>
public class UILabel : UIWidget
{
	/// <summary>Shown text.</summary>
	public string text;
}

/// <summary>
/// A sprite widget; hidden by Behaviour.enabled.
/// </summary>
public class UISprite : UIWidget
{
	/// <summary>Name of the sprite in the atlas.</summary>
	public string spriteName;
}

/// <summary>
/// A widget showing a texture.
/// </summary>
public class UITexture : UIWidget
{
	/// <summary>Shown texture.</summary>
	public Texture mainTexture;
}

/// <summary>
/// Lays its active children out in cells.
/// </summary>
public class UIGrid : MonoBehaviour
{
	/// <summary>Width of a cell.</summary>
	public float cellWidth = 200f;
	/// <summary>Height of a cell.</summary>
	public float cellHeight = 200f;
	/// <summary>Cells in a line before wrapping to the next; 0 keeps one line.</summary>
	public int maxPerLine;

	/// <summary>
	/// Puts the i-th active child at (column * cellWidth, -row * cellHeight, 0).
	/// </summary>
	public void Reposition()
	{
		int i = 0;
		for (int c = 0; c < transform.childCount; c++)
		{
			Transform child = transform.GetChild(c);
			if (!child.gameObject.activeSelf) continue;
			int col = maxPerLine > 0 ? i % maxPerLine : i;
			int row = maxPerLine > 0 ? i / maxPerLine : 0;
			child.localPosition = new Vector3(col * cellWidth, -row * cellHeight, 0f);
			i++;
		}
	}
}

/// <summary>
/// A scrolled area; its own position is the scroll offset.
/// </summary>
public class UIScrollView : MonoBehaviour
{
	/// <summary>
	/// Puts the scrolled content back at its start.
	/// </summary>
	public void ResetPosition()
	{
		transform.localPosition = Vector3.zero;
	}
}

/// <summary>
/// Texts by key from Resources/Localization (CSV with the header KEY,English).
/// </summary>
public static class Localization
{
	private static Dictionary<string, string> texts;

	/// <summary>
	/// The English text of the key, or the key itself when it has none.
	/// </summary>
	public static string Localize(string key)
	{
		if (texts == null) texts = Load();
		return texts.TryGetValue(key, out string value) ? value : key;
	}

	private static Dictionary<string, string> Load()
	{
		var result = new Dictionary<string, string>();
		TextAsset asset = Resources.Load("Localization") as TextAsset;
		if (asset == null) return result;
		List<List<string>> rows = ParseCsv(asset.text);
		if (rows.Count == 0) return result;
		int col = rows[0].IndexOf("English");
		for (int r = 1; r < rows.Count; r++)
		{
			if (rows[r].Count > col) result[rows[r][0]] = rows[r][col];
		}
		return result;
	}

	/// <summary>
	/// Splits CSV text into rows of fields; a double-quoted field may hold commas, line breaks and "" for a quote.
	/// </summary>
	private static List<List<string>> ParseCsv(string text)
	{
		var rows = new List<List<string>>();
		var row = new List<string>();
		var field = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i < text.Length; i++)
		{
			char ch = text[i];
			if (quoted)
			{
				if (ch == '"' && i + 1 < text.Length && text[i + 1] == '"') { field.Append('"'); i++; }
				else if (ch == '"') quoted = false;
				else field.Append(ch);
			}
			else if (ch == '"') quoted = true;
			else if (ch == ',') { row.Add(field.ToString()); field.Clear(); }
			else if (ch == '\n')
			{
				row.Add(field.ToString());
				field.Clear();
				rows.Add(row);
				row = new List<string>();
			}
			else if (ch != '\r') field.Append(ch);
		}
		if (field.Length > 0 || row.Count > 0)
		{
			row.Add(field.ToString());
			rows.Add(row);
		}
		return rows;
	}
}

/// <summary>
/// The button wiring of a scene: a click sends a method name to a target.
/// </summary>
public class UIButtonMessage : MonoBehaviour
{
	/// <summary>Object that receives the message; this button's own object when null.</summary>
	public GameObject target;
	/// <summary>Name of the method called on the target's components.</summary>
	public string functionName;

	/// <summary>
	/// Sends functionName to the target with SendMessage.
	/// </summary>
	void OnClick()
	{
		(target != null ? target : gameObject).SendMessage(functionName);
	}
}
