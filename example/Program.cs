// The start: plays the engine's part. It loads the splash scene, runs frames at 60 a second of
// scene time and acts on each line of standard input, as the README lists.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		string dataPath = Environment.GetEnvironmentVariable("GAME_DATA");
		if (dataPath != null)
		{
			Application.persistentDataPath = dataPath;
		}
		Scenes.Register();
		Engine.Load(Scenes.Splash);
		Engine.Run(1);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				continue;
			}
			Console.WriteLine("> " + line.Trim());
			switch (words[0])
			{
				case "wait":
					Engine.Run((int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) * Engine.FramesPerSecond));
					break;
				case "key":
					Engine.PressKey(Enum.Parse<KeyCode>(words[1]));
					Engine.Run(1);
					break;
				case "pause":
				case "resume":
					Engine.Pause(words[0] == "pause");
					break;
				case "friends":
					SPFacebook.instance.friends = words.Skip(1).ToList();
					break;
				case "show":
					Show();
					break;
				default:
					if (!Click(words))
					{
						Console.WriteLine("unknown command: " + line.Trim());
					}
					break;
			}
		}
	}

	/// <summary>Calls a public method of the running scene's component of that type, as a
	/// button's On Click does, and runs the frame in which it was clicked.</summary>
	static bool Click(string[] words)
	{
		string[] name = words[0].Split('.');
		Component component = name.Length != 2 ? null : Engine.Objects.SelectMany(go => go.GetComponents<Component>()).FirstOrDefault(c => c.GetType().Name == name[0]);
		MethodInfo method = component?.GetType().GetMethods().FirstOrDefault(m => m.Name == name[1] && m.GetParameters().Length == words.Length - 1);
		if (method == null)
		{
			return false;
		}
		try
		{
			method.Invoke(component, words.Skip(1).Select(w => (object)int.Parse(w)).ToArray());
		}
		catch (TargetInvocationException e)
		{
			Console.WriteLine(e.InnerException);
		}
		Engine.Run(1);
		return true;
	}

	/// <summary>The screen as text: each active object on the screen with a label, sprite, texture,
	/// slider, panel alpha, muted sound, sorting layer, disabled button or playing tween to show,
	/// indented under its parent. An object slid 300 units or more away (a dialog waiting off the
	/// screen) is not on it.</summary>
	static void Show()
	{
		Console.WriteLine("screen (total " + ScoreManager.like_Total.ToString("#,0") + " likes):");
		foreach (GameObject go in Engine.Objects.Where(go => go.activeInHierarchy && !OffScreen(go.transform)))
		{
			string text = "";
			foreach (Component c in go.GetComponents<Component>())
			{
				if (c is UILabel && !string.IsNullOrEmpty(((UILabel)c).text))
				{
					text += " \"" + ((UILabel)c).text + "\"";
				}
				else if (c is UISprite && !string.IsNullOrEmpty(((UISprite)c).spriteName))
				{
					text += " [" + ((UISprite)c).spriteName + "]";
				}
				else if (c is UITexture && ((UITexture)c).mainTexture != null)
				{
					text += " [" + ((UITexture)c).mainTexture.name + "]";
				}
				else if (c is AudioSource && ((AudioSource)c).mute)
				{
					text += " (muted)";
				}
				else if (c is Renderer && ((Renderer)c).sortingLayerName != null)
				{
					text += " layer " + ((Renderer)c).sortingLayerName + " order " + ((Renderer)c).sortingOrder;
				}
				else if (c is UISlider)
				{
					text += " slider " + ((UISlider)c).value.ToString("0.00");
				}
				else if (c is UIPanel && ((UIPanel)c).alpha != 1)
				{
					text += " alpha " + ((UIPanel)c).alpha;
				}
				else if (c is UIButton && !((UIButton)c).enabled)
				{
					text += " (disabled)";
				}
				else if (c is UITweener && ((UITweener)c).enabled)
				{
					UITweener tween = (UITweener)c;
					text += " " + c.GetType().Name + (tween.direction > 0 ? " forward " : " reverse ") + (tween.tweenFactor * 100).ToString("0") + "%";
				}
			}
			if (text != "")
			{
				int depth = 0;
				for (Transform t = go.transform.parent; t != null; t = t.parent)
				{
					depth++;
				}
				Console.WriteLine(new string(' ', 2 * depth) + go.name + ":" + text);
			}
		}
	}

	static bool OffScreen(Transform t)
	{
		for (; t != null; t = t.parent)
		{
			if (Math.Abs(t.localPosition.x) >= 300 || Math.Abs(t.localPosition.y) >= 300)
			{
				return true;
			}
		}
		return false;
	}
}
