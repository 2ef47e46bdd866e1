// Example of the game-server library: requests one condition of src/Cyberix and prints its result or error.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Cyberix.Libs;
using UnityEngine;

/// <summary>
/// `dotnet run --project example/Api -- API_URL CONDITION ARG...`: builds the named condition (e.g. UserDetailCondition)
/// from the arguments (a file path for a byte[] parameter), requests it with CyberixApi and prints the result's fields.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		Type[] conditions = typeof(AbstractCondition).Assembly.GetTypes()
			.Where(t => t.Namespace == "Cyberix" && t.IsSubclassOf(typeof(AbstractCondition))).OrderBy(t => t.Name).ToArray();
		Type type = args.Length < 2 ? null : conditions.FirstOrDefault(t => t.Name == args[1]);
		if (type == null)
		{
			Console.Error.WriteLine("usage: Api API_URL CONDITION ARG...\nconditions: " + string.Join(" ", conditions.Select(t => t.Name)));
			return 2;
		}
		ConstructorInfo ctor = type.GetConstructors()[0];
		ParameterInfo[] parameters = ctor.GetParameters();
		if (parameters.Length != args.Length - 2)
		{
			Console.Error.WriteLine("usage: Api API_URL " + type.Name + " " + string.Join(" ", parameters.Select(p => p.Name)));
			return 2;
		}
		Cyberix.Utils.Url.API = args[0];
		var condition = (AbstractCondition)ctor.Invoke(parameters.Select((p, i) => Arg(args[i + 2], p.ParameterType)).ToArray());

		CyberixApi api = new GameObject("CyberixApi").AddComponent<CyberixApi>();
		bool done = false, failed = false;
		api.OnFinished += c => done = true;
		api.OnError += c => done = failed = true;
		api.Request(condition);
		if (!Engine.RunUntil(() => done, 30f))
		{
			Console.Error.WriteLine("no answer");
			return 1;
		}

		AbstractResult result = condition.GetResult<AbstractResult>();
		if (failed)
		{
			Console.WriteLine("error " + result.Error + (result.ErrorMessage == null ? "" : " (" + result.ErrorMessage + ")"));
			return 1;
		}
		Console.WriteLine("ok");
		foreach (FieldInfo f in result.GetType().GetFields())
		{
			object value = f.GetValue(result);
			Console.WriteLine(f.Name + (value is IList ? ": " : " = ") + Show(value));
			if (value is IList list)
			{
				for (int i = 0; i < list.Count; i++) Console.WriteLine("  [" + i + "] " + Fields(list[i]));
			}
		}
		return 0;
	}

	/// <summary>The argument as the parameter's type: a byte[] takes the bytes of the named file.</summary>
	static object Arg(string text, Type type)
	{
		return type == typeof(byte[]) ? File.ReadAllBytes(text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	/// <summary>An info object's public fields on one line.</summary>
	static string Fields(object o)
	{
		return string.Join(" ", o.GetType().GetFields().Select(f => f.Name + "=" + Show(f.GetValue(o))));
	}

	static string Show(object value)
	{
		if (value is IList list) return list.Count + " items";
		if (value is JsonReader) return "{json}";
		return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
