// The start: does the host's part and no more. Opens a stand-in drawing, loads MimeRo.dll as Civil 3D
// does on NETLOAD, then calls one engine method a line from standard input, and prints the drawing.
//   Example DRAWING < CALLS     a call line: METHOD ARG ...  ("quoted" for names with spaces)
// The engine is held as the module's native half holds it, in the module's engine wrapper; a corridor that
// GetCorridor returns is held in the module's corridor wrapper, and a following line may call its Rebuild.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Runtime;
using MimeRo;

unsafe static class Program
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

		var engineWrapper = (Civil3dNetEngineWrapperPrivate*)Module1.AllocateMemory(8uL);
		Module1.InitEngineWrapper(engineWrapper);
		Module1.SetEngineHandleTarget((EngineHandle*)engineWrapper, (Civil3dNetEngine)engine);
		var corridorWrapper = (CorridorNetWrapperPrivate*)Module1.AllocateMemory(8uL);
		Module1.ResetCorridorNetWrapper(corridorWrapper);

		string line;
		while ((line = Console.In.ReadLine()) != null) {
			string[] words = Regex.Matches(line, "\"[^\"]*\"|\\S+").Cast<Match>().Select(m => m.Value.Trim('"')).ToArray();
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			object target = Module1.GetEngineHandleTarget((EngineHandle*)engineWrapper);
			if (FindMethod(target, words) == null)
				target = Module1.GetCorridorNet((amd*)corridorWrapper);
			MethodInfo method = target == null ? null : FindMethod(target, words);
			if (method == null) {
				Console.Error.WriteLine("no such call: " + line);
				return 1;
			}
			ParameterInfo[] ps = method.GetParameters();
			object[] values = ps.Select((p, i) => Convert.ChangeType(words[i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
			Console.WriteLine("> " + line);
			object result = method.Invoke(target, values);
			if (result is CorridorNet corridor)
				Module1.SetCorridorNet((amd*)corridorWrapper, corridor);
		}

		Module1.DisposeCorridorWrapper(corridorWrapper, 1u);
		Module1.DeleteEngineWrapper(engineWrapper, 1u);

		app?.Terminate();
		Application.DocumentManager.MdiActiveDocument.Database.Write(Console.Out);
		return 0;
	}

	static MethodInfo FindMethod(object target, string[] words) =>
		target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
			.FirstOrDefault(m => m.Name == words[0] && m.GetParameters().Length == words.Length - 1);
}
