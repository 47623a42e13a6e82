using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// What the inspector wires: the panel a button sits in and the methods its On Click calls.
/// </summary>
public class Button : MonoBehaviour
{
	public CanvasGroup panel;
	public Action onClick;
}

/// <summary>
/// A row of letter boxes, drawn on one line with the slot under the cursor in brackets.
/// </summary>
public class Row : MonoBehaviour
{
	public Image cursor;
}

/// <summary>
/// Draws the scene on the console and takes typed lines, as Unity's renderer and event system do.
/// </summary>
public static class Screen
{
	public static string Show()
	{
		StringBuilder screen = new StringBuilder("== " + SceneManager.GetActiveScene().name + " ==\n");
		foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
		{
			Draw(root.transform, screen);
		}
		IEnumerable<string> buttons = All<Button>().Select(b => Responds(b) ? b.name : "(" + b.name + ")");
		return screen.AppendLine("Buttons: " + string.Join("  ", buttons)).ToString();
	}

	/// <summary>
	/// A button's name clicks it, Escape presses the back key; returns what the player is told.
	/// </summary>
	public static string Type(string line)
	{
		Button button = All<Button>().Find(b => b.name == line);
		if (line == "Escape")
		{
			Input.Press(KeyCode.Escape);
		} else if (button != null && Responds(button)) {
			button.onClick();
		} else if (button != null) {
			return line + " does not respond now.";
		} else if (line != string.Empty) {
			return "No button " + line + " on this screen.";
		}
		return string.Empty;
	}

	static void Draw(Transform transform, StringBuilder screen)
	{
		GameObject gameObject = transform.gameObject;
		CanvasGroup group = gameObject.GetComponent<CanvasGroup>();
		Text text = gameObject.GetComponent<Text>();
		if (gameObject.name == "Confetti")
		{
			screen.AppendLine("Confetti: " + (gameObject.activeSelf ? "on" : "off"));
		}
		if (!gameObject.activeSelf || (group != null && group.alpha == 0f))
		{
			return;
		}
		if (group != null && text == null)
		{
			screen.AppendLine("[" + gameObject.name + (group.interactable ? ": takes input]" : ": no input]"));
		}
		if (gameObject.GetComponent<Row>() != null)
		{
			screen.AppendLine(gameObject.name + ": " + RowLine(gameObject.GetComponent<Row>()));
			return;
		}
		if (text != null && text.text != string.Empty)
		{
			screen.AppendLine(gameObject.name + ": " + text.text.Replace("<b>", string.Empty).Replace("</b>", string.Empty));
		}
		foreach (Transform child in transform)
		{
			Draw(child, screen);
		}
	}

	static string RowLine(Row row)
	{
		StringBuilder line = new StringBuilder();
		foreach (Transform child in row.transform)
		{
			string letter = child.GetComponent<Text>().text;
			bool underCursor = row.cursor != null && row.cursor.rectTransform.anchoredPosition.x == child.localPosition.x;
			if (child.name == "FiveThree")
			{
				line.Append(letter + " ");
			} else {
				line.Append((underCursor ? "[" : " ") + (letter == string.Empty ? "_" : letter) + (underCursor ? "]" : " "));
			}
		}
		return line.ToString();
	}

	/// <summary>
	/// A button responds when its panel is interactable and no panel made after it is shown and
	/// blocks raycasts.
	/// </summary>
	static bool Responds(Button button)
	{
		List<CanvasGroup> groups = All<CanvasGroup>();
		return button.panel.interactable && !groups.Skip(groups.IndexOf(button.panel) + 1).Any(g => g.alpha > 0f && g.blocksRaycasts);
	}

	static List<T> All<T>() where T : Component
	{
		IEnumerable<Transform> roots = SceneManager.GetActiveScene().GetRootGameObjects().Select(o => o.transform);
		return roots.SelectMany(Tree).Select(t => t.GetComponent<T>()).Where(c => c != null).ToList();
	}

	static IEnumerable<Transform> Tree(Transform transform)
	{
		return new[] { transform }.Concat(transform.Cast<Transform>().SelectMany(Tree));
	}
}
