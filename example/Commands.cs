/*
 * Runs one text command per line against the live scene, turning the text into host calls,
 * reflective method calls on components, or printed values. Tap, TypeText and Show all start from
 * Find, which picks the first scene component whose class name matches. Show then walks fields and
 * properties through Member, and Format turns the result into text. Commands that act on the game
 * ("tap", "type", "key", "resume") step the host one frame so their effect is applied before the
 * next line.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The command language of the start: each line is one command (see README.md); '#' starts a
/// comment. What a command prints goes to standard output.
/// </summary>
public static class Commands
{
	/// <summary>
	/// Covers every member whatever its visibility or static-ness, so private fields and methods
	/// can be reached too.
	/// </summary>
	const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

	public static void Run(string line)
	{
		// Everything from the first '#' on is dropped before splitting, so "pause # hold" runs
		// just "pause".
		int hash = line.IndexOf('#');
		if (hash >= 0)
		{
			line = line.Substring(0, hash);
		}
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		// Words from the third on, rejoined with single spaces: "type X hi   there" gives "hi
		// there", because empty entries were removed.
		string rest = words.Length > 2 ? string.Join(" ", words.Skip(2)) : "";
		switch (words[0])
		{
		case "wait":
			UnityHost.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			break;
		case "tap":
			UnityHost.OnMainThread(() => Tap(words[1], words.Skip(2).ToArray()));
			UnityHost.Step();
			break;
		case "type":
			UnityHost.OnMainThread(() => TypeText(words[1], rest));
			UnityHost.Step();
			break;
		case "key":
			UnityHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
			UnityHost.Step();
			break;
		case "axis":
			CnControls.CnInputManager.SetAxis("Horizontal", float.Parse(words[1], CultureInfo.InvariantCulture));
			CnControls.CnInputManager.SetAxis("Vertical", float.Parse(words[2], CultureInfo.InvariantCulture));
			break;
		case "pause":
			UnityHost.SetPause(true);
			break;
		case "resume":
			UnityHost.SetPause(false);
			UnityHost.Step();
			break;
		case "network":
			// Any word other than "off" makes the network reachable.
			Application.internetReachability = words[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
			break;
		case "show":
			Console.WriteLine(words[1] + " = " + Format(Show(words[1])));
			break;
		default:
			Console.WriteLine("unknown command: " + words[0]);
			break;
		}
	}

	/// <summary>The scene's live instance of the component named (its class name).</summary>
	public static Component Find(string typeName)
	{
		Component found = UnityHost.AllComponents().FirstOrDefault(c => c.GetType().Name == typeName);
		if (found == null)
		{
			throw new ArgumentException("no component " + typeName + " in the scene");
		}
		return found;
	}

	public static object Tap(string target, params string[] args)
	{
		int dot = target.LastIndexOf('.');
		Component component = Find(target.Substring(0, dot));
		// The target must contain a '.'; the text before the last dot names the component. The
		// first method with that name that takes at least as many parameters as there are
		// arguments is chosen, and First throws if there is none.
		MethodInfo method = component.GetType().GetMethods(Members).First(m => m.Name == target.Substring(dot + 1) && m.GetParameters().Length >= args.Length);
		ParameterInfo[] parameters = method.GetParameters();
		object[] values = new object[parameters.Length];
		for (int i = 0; i < parameters.Length; i++)
		{
			// A missing trailing argument takes the parameter's declared default: for Add(int a,
			// int b = 5) tapped with "3", the values are [3, 5].
			values[i] = i < args.Length ? Convert.ChangeType(args[i], parameters[i].ParameterType, CultureInfo.InvariantCulture) : parameters[i].DefaultValue;
		}
		return method.Invoke(method.IsStatic ? null : component, values);
	}

	/// <summary>Types into an InputField: it takes the focus, its text changes, then the keyboard closes.</summary>
	public static void TypeText(string target, string text)
	{
		UnityEngine.UI.InputField field = (UnityEngine.UI.InputField)Show(target);
		field.ActivateInputField();
		field.text = text;
		field.DeactivateInputField();
	}

	/// <summary>Follows Component.member.member...; a member may end in [i] to index a list or array.</summary>
	public static object Show(string path)
	{
		string[] parts = path.Split('.');
		object value = Find(parts[0]);
		foreach (string part in parts.Skip(1))
		{
			string name = part;
			int index = -1;
			int bracket = part.IndexOf('[');
			if (bracket >= 0)
			{
				name = part.Substring(0, bracket);
				// "items[2]" gives the name "items" and the index 2; each part takes one index.
				index = int.Parse(part.Substring(bracket + 1).TrimEnd(']'));
			}
			value = Member(value, name);
			if (index >= 0)
			{
				value = ((IEnumerable)value).Cast<object>().ElementAt(index);
			}
		}
		return value;
	}

	static object Member(object owner, string name)
	{
		// Each base type is searched with DeclaredOnly, so private members declared higher up are
		// found; at each level fields win over properties.
		for (Type type = owner.GetType(); type != null; type = type.BaseType)
		{
			FieldInfo field = type.GetField(name, Members | BindingFlags.DeclaredOnly);
			if (field != null)
			{
				return field.GetValue(field.IsStatic ? null : owner);
			}
			PropertyInfo property = type.GetProperty(name, Members | BindingFlags.DeclaredOnly);
			if (property != null)
			{
				return property.GetValue(owner);
			}
		}
		throw new ArgumentException(owner.GetType().Name + " has no member " + name);
	}

	public static string Format(object value)
	{
		if (value == null)
		{
			return "null";
		}
		if (value is string text)
		{
			return text;
		}
		// Strings are checked first because a string is IEnumerable and would otherwise print as
		// its characters; nested lists recurse, giving "[1, [2, 3]]".
		if (value is IEnumerable items)
		{
			return "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]";
		}
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
