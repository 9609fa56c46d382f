/*
 * Tests Civil3dNetEngine against a new drawing that each test opens. Each test writes a small text
 * drawing with two alignments and a surface, opens it as the active document, calls the engine,
 * then reads assemblies and corridors back through read-only transactions. The helpers turn object
 * ids into objects or names. Printed captures the whole database as text, and EditorOutput
 * captures what a call writes to the console. Together they let a test check that a bad call left
 * the drawing unchanged and what it reported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using MimeRo;
using Xunit;

public class EngineTests
{
	/// <summary>
	/// xUnit makes a new EngineTests instance for every test, so each test gets its own engine; the
	/// drawing itself comes from OpenDrawing, which every test calls first.
	/// </summary>
	readonly Civil3dNetEngine engine = new Civil3dNetEngine();

	// Opens a stand-in drawing as the active document.
	internal static Database OpenDrawing(string units = "metric")
	{
		string path = Path.GetTempFileName();
		// The drawing holds alignments Main and Edge, both running from station 0 to 300, with
		// profiles MainFG and MainEG on Main and EdgeFG on Edge, plus surface EG; the baseline
		// tests below depend on these names and ranges.
		File.WriteAllText(path, $"units {units}\nalignment Main 0 300 MainFG MainEG\nalignment Edge 0 300 EdgeFG\nsurface EG\n");
		// The tests ignore the returned database and reach the drawing through MdiActiveDocument
		// and CivilApplication.ActiveDocument, so this must run before any engine call.
		return Application.DocumentManager.Open(path).Database;
	}

	/// <summary>
	/// Opens every id read-only inside one transaction and casts it to T, so an id of another type
	/// throws InvalidCastException instead of being skipped.
	/// </summary>
	static List<T> All<T>(IEnumerable<ObjectId> ids) where T : DBObject
	{
		using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
			return ids.Select(id => (T)tr.GetObject(id, OpenMode.ForRead)).ToList();
	}

	static List<Assembly> Assemblies() => All<Assembly>(CivilApplication.ActiveDocument.AssemblyCollection);
	static List<Corridor> Corridors() => All<Corridor>(CivilApplication.ActiveDocument.CorridorCollection);
	static Assembly AssemblyNamed(string name) => Assemblies().Single(a => a.Name == name);
	static string NameOf(ObjectId id) => All<DBObject>(new[] { id }).Select(o => (o as Alignment)?.Name ?? (o as Profile)?.Name ?? (o as Surface)?.Name).Single();

	static string Printed()
	{
		var w = new StringWriter();
		Application.DocumentManager.MdiActiveDocument.Database.Write(w);
		return w.ToString();
	}

	static string EditorOutput(Action action)
	{
		TextWriter old = Console.Out;
		var w = new StringWriter();
		Console.SetOut(w);
		// Console.Out is restored in finally, so an exception from the action still propagates
		// without leaving later output redirected here.
		try { action(); } finally { Console.SetOut(old); }
		return w.ToString();
	}

	[Fact]
	public void AddAssemblyBothFormsAddOneStockSubassemblyAndKeepExistingNames()
	{
		OpenDrawing();
		engine.AddAssembly("A", "Lane", "Subassembly.BasicLane", true);
		engine.AddAssembly("B", "Walk", "Subassembly.BasicSidewalk", false, 5, 6);
		// Reusing the name A adds nothing: A keeps its single Lane and no Other subassembly
		// appears.
		engine.AddAssembly("A", "Other", "Subassembly.BasicSidewalk", false);

		Assert.Equal(new[] { "A", "B" }, Assemblies().Select(a => a.Name));
		Subassembly lane = AssemblyNamed("A").Subassemblies.Single();
		Assert.Equal(("Lane", "Subassembly.BasicLane", SubassemblySideType.Left), (lane.Name, lane.StockClass, lane.Side));
		Assert.Equal((0.0, 0.0), (AssemblyNamed("A").Location.X, AssemblyNamed("A").Location.Y));
		Subassembly walk = AssemblyNamed("B").Subassemblies.Single();
		Assert.Equal((SubassemblySideType.Right, 5.0, 6.0), (walk.Side, walk.Location.X, AssemblyNamed("B").Location.Y));
	}

	[Fact]
	public void DeleteAssemblyErasesOnlyTheNamedOne()
	{
		OpenDrawing();
		engine.AddAssembly("A", "Lane", "Subassembly.BasicLane", true);
		engine.AddAssembly("B", "Lane", "Subassembly.BasicLane", true);
		engine.DeleteAssembly("A");
		Assert.Equal(new[] { "B" }, Assemblies().Select(a => a.Name));
	}

	[Theory]
	[InlineData("imperial", 0.5, 1.75, 0.1, 0.3, 1.75)]
	[InlineData("metric", 2, 5, 0.4, 1.2, 5)]
	public void TorusAssembliesBuildTheirSubassembliesByDrawingUnits(string units, double outLane, double walk, double curb, double gutter, double inLane)
	{
		OpenDrawing(units);
		engine.AddTorusAssemblyOut("Out", 1, 2);
		engine.AddTorusAssemblyIn("In", 3, 4);
		engine.AddTorusAssembly("Left", 5, 6);
		engine.AddTorusAssemblyRight("Right", 7, 8);

		List<Subassembly> o = AssemblyNamed("Out").Subassemblies;
		Assert.Equal(new[] { "Subassembly.BasicLane", "Subassembly.BasicCurbAndGutter", "Subassembly.BasicSidewalk", "Subassembly.DaylightGeneral" }, o.Select(s => s.StockClass));
		Assert.Equal(new[] { (Subassembly)null, o[0], o[1], o[2] }, o.Select(s => s.AttachedTo?.Subassembly));
		// Each subassembly hangs off the one before it: curb on lane point 1, sidewalk on curb
		// point 3, daylight on sidewalk point 3, while the root lane has no attachment and maps to
		// -1.
		Assert.Equal(new[] { -1, 1, 3, 3 }, o.Select(s => s.AttachedTo?.Index ?? -1));
		Assert.Equal(new[] { outLane, curb, gutter, walk }, new[] { o[0].ParamsDouble["Width"].Value, o[1].ParamsDouble["CurbWidth"].Value, o[1].ParamsDouble["GutterWidth"].Value, o[2].ParamsDouble["Width"].Value });
		Assert.Equal((7.0, 8.0), (AssemblyNamed("Right").Location.X, AssemblyNamed("Right").Location.Y));

		List<Subassembly> i = AssemblyNamed("In").Subassemblies;
		Assert.Equal(new[] { "Subassembly.BasicCurbAndGutter", "Subassembly.LaneSuperelevationAOR" }, i.Select(s => s.StockClass));
		Assert.All(i, s => Assert.Equal(SubassemblySideType.Left, s.Side));
		Assert.Equal((i[0], 3), (i[1].AttachedTo.Subassembly, i[1].AttachedTo.Index));
		Assert.Equal(new[] { curb, gutter, inLane, 0.02 }, new[] { i[0].ParamsDouble["CurbWidth"].Value, i[0].ParamsDouble["GutterWidth"].Value, i[1].ParamsDouble["Width"].Value, i[1].ParamsDouble["DefaultSlope"].Value });

		Assert.Equal(SubassemblySideType.Left, AssemblyNamed("Left").Subassemblies.Single().Side);
		Assert.Equal(SubassemblySideType.Right, AssemblyNamed("Right").Subassemblies.Single().Side);
		Assert.All(new[] { "Left", "Right" }, n => Assert.Equal("Subassembly.LaneSuperelevationAOR", AssemblyNamed(n).Subassemblies.Single().StockClass));
	}

	[Fact]
	public void CreateCorridorLeavesAnExistingNameAlone()
	{
		OpenDrawing();
		engine.CreateCorridor("Road");
		engine.CreateCorridor("Road");
		Assert.Equal(new[] { "Road" }, Corridors().Select(c => c.Name));
	}

	[Fact]
	public void AddBaselineHoldsStationsToTheBaselineAndTargetsTheOtherAlignment()
	{
		OpenDrawing();
		engine.AddTorusAssemblyOut("Out", 0, 0);
		engine.AddTorusAssemblyIn("In", 0, 0);
		engine.CreateCorridor("Road");
		// The range -10 to 400 runs past Main's 0 to 300 and the region is clipped to the
		// alignment; stations then sit 0.01 and 0.05 inside each end, so 0 gives 0.01 and 0.05 and
		// 300 gives 299.95 and 299.99.
		engine.AddBaseline("Road", "Main", "Edge", "Out", "B1", "R1", -10, 400, 5);
		engine.AddBaseline("Road", "Main", "Edge", "In", "B2", "R2", 20, 200, 5);

		List<Baseline> baselines = Corridors().Single().Baselines.ToList();
		Assert.Equal(("Main", "MainFG"), (NameOf(baselines[0].AlignmentId), NameOf(baselines[0].ProfileId)));
		BaselineRegion r1 = baselines[0].BaselineRegions.Single();
		Assert.Equal((0.0, 300.0), (r1.StartStation, r1.EndStation));
		Assert.Equal(new[] { 0.01, 0.05, 299.95, 299.99 }, r1.Stations.Keys.Select(s => Math.Round(s, 6)));
		Assert.Equal(new[] { "s1", "s2", "e2", "e1" }, r1.Stations.Values);
		AppliedAssemblySetting f = r1.AppliedAssemblySetting;
		Assert.Equal(new[] { 5.0, 5, 5, 5 }, new[] { f.FrequencyAlongCurves, f.FrequencyAlongTangents, f.FrequencyAlongProfileCurves, f.FrequencyAlongSpirals });
		var targets = r1.GetTargets().ToDictionary(t => t.TargetType, t => t.TargetIds.Select(NameOf).ToArray());
		Assert.Equal(new[] { "Edge" }, targets[SubassemblyLogicalNameType.Alignment]);
		Assert.Empty(targets[SubassemblyLogicalNameType.TopSurface]);

		BaselineRegion r2 = baselines[1].BaselineRegions.Single();
		Assert.Equal((20.0, 200.0), (r2.StartStation, r2.EndStation));
		// A range of 20 to 200 inside the alignment is kept as given, and with the In assembly the
		// only target is Edge's profile EdgeFG instead of the alignment.
		Assert.Equal(new[] { "EdgeFG" }, r2.GetTargets().Single().TargetIds.Select(NameOf));
	}

	[Fact]
	public void AddBaselineForSurfaceBothFormsTargetTheSurface()
	{
		OpenDrawing();
		engine.AddTorusAssemblyOut("Out", 0, 0);
		engine.CreateCorridor("Road");
		engine.AddBaselineForSurface("Road", "Main", "Out", "B1", "R1", 20, 200, "EG", 15);
		engine.AddBaselineForSurface("Road", "Edge", "Out", "B2", "R2", "EG", 10);

		List<BaselineRegion> regions = Corridors().Single().Baselines.Select(b => b.BaselineRegions.Single()).ToList();
		// Surface regions sit 0.01 and 0.1 inside each end: 20 gives 20.01 and 20.1, 200 gives
		// 199.9 and 199.99, and the short form with no stations spans Edge's whole 0 to 300.
		Assert.Equal(new[] { 20.01, 20.1, 199.9, 199.99 }, regions[0].Stations.Keys.Select(s => Math.Round(s, 6)));
		Assert.Equal(new[] { 0.01, 0.1, 299.9, 299.99 }, regions[1].Stations.Keys.Select(s => Math.Round(s, 6)));
		Assert.Equal(new[] { 15.0, 10.0 }, regions.Select(r => r.AppliedAssemblySetting.FrequencyAlongSpirals));
		foreach (BaselineRegion r in regions) {
			var targets = r.GetTargets().ToDictionary(t => t.TargetType, t => t.TargetIds.Select(NameOf).ToArray());
			Assert.Equal(new[] { "EG" }, targets[SubassemblyLogicalNameType.TopSurface]);
			Assert.Empty(targets[SubassemblyLogicalNameType.Alignment]);
		}
	}

	[Fact]
	public void RebuildCorridorRebuildsTheNamedCorridor()
	{
		OpenDrawing();
		engine.CreateCorridor("Road");
		engine.CreateCorridor("Lane");
		engine.RebuildCorridor("Road");
		// Corridors come back in creation order, so only Road, the first, shows one rebuild.
		Assert.Equal(new[] { 1, 0 }, Corridors().Select(c => c.RebuildCount));
	}

	[Fact]
	public void DeleteCorridorErasesOnlyTheNamedOne()
	{
		OpenDrawing();
		engine.CreateCorridor("Road");
		engine.CreateCorridor("Lane");
		engine.DeleteCorridor("Road");
		Assert.Equal(new[] { "Lane" }, Corridors().Select(c => c.Name));
	}

	[Fact]
	public void CorridorNetRebuildsItsCorridor()
	{
		OpenDrawing();
		engine.CreateCorridor("Road");
		engine.GetCorridor("Road").Rebuild();
		Assert.Equal(1, Corridors().Single().RebuildCount);
	}

	[Fact]
	public void NamesTheDrawingDoesNotHoldLeaveItAsItWas()
	{
		OpenDrawing();
		engine.AddTorusAssemblyOut("Out", 0, 0);
		engine.CreateCorridor("Road");
		engine.AddBaseline("Road", "Main", "Edge", "Out", "B", "R", 0, 10, 5);
		string before = Printed();

		Assert.Equal("", EditorOutput(() => engine.AddBaseline("Nowhere", "Main", "Edge", "Out", "B", "R", 0, 10, 5)));
		// An unknown alignment or assembly is reported on the console by name, while an unknown
		// corridor name is dropped with no output.
		Assert.Contains("Missing", EditorOutput(() => engine.AddBaseline("Road", "Missing", "Edge", "Out", "B", "R", 0, 10, 5)));
		Assert.Equal("", EditorOutput(() => engine.GetCorridor("Nowhere").Rebuild()));
		Assert.Contains("NoAsm", EditorOutput(() => engine.AddBaseline("Road", "Main", "Edge", "NoAsm", "B2", "R2", 0, 10, 5)));
		Assert.Contains("NoAsm", EditorOutput(() => engine.AddBaselineForSurface("Road", "Main", "NoAsm", "B3", "R3", 0, 10, "EG", 5)));
		Assert.Equal(new[] { "B" }, Corridors().Single().Baselines.Select(b => b.Name));
		// The whole printed database must match the earlier snapshot, so none of the failed calls
		// may leave partial objects behind.
		Assert.Equal(before, Printed());
	}
}
