// The start: does the host's part and no more. Opens a stand-in drawing, loads MimeRo.dll as Civil 3D
// does on NETLOAD, then calls one engine method a line from standard input, and prints the drawing.
//   Example DRAWING < CALLS     a call line: METHOD ARG ...  ("quoted" for names with spaces)
// A call that returns an object keeps it; a following line may call that object's public method.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Runtime;

static class Program
{
	static int Main(string[] args)
	{
		if (args.Length != 1) {
			Console.Error.WriteLine("usage: Example DRAWING < CALLS");
			return 2;
		}
		Application.DocumentManager.Open(args[0]);

		Assembly plugin = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MimeRo.dll"));
		Type commandClass = plugin.GetCustomAttribute<CommandClassAttribute>().Type;
		object engine = Activator.CreateInstance(commandClass);
		var app = engine as IExtensionApplication;
		app?.Initialize();

		object kept = null;
		string line;
		while ((line = Console.In.ReadLine()) != null) {
			string[] words = Regex.Matches(line, "\"[^\"]*\"|\\S+").Cast<Match>().Select(m => m.Value.Trim('"')).ToArray();
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			object target = FindMethod(engine, words) != null ? engine : kept;
			MethodInfo method = target == null ? null : FindMethod(target, words);
			if (method == null) {
				Console.Error.WriteLine("no such call: " + line);
				return 1;
			}
			ParameterInfo[] ps = method.GetParameters();
			object[] values = ps.Select((p, i) => Convert.ChangeType(words[i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
			Console.WriteLine("> " + line);
			object result = method.Invoke(target, values);
			if (result != null) kept = result;
		}

		app?.Terminate();
		Application.DocumentManager.MdiActiveDocument.Database.Write(Console.Out);
		return 0;
	}

	static MethodInfo FindMethod(object target, string[] words) =>
		target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
			.FirstOrDefault(m => m.Name == words[0] && m.GetParameters().Length == words.Length - 1);
}
