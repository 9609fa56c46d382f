// Stand-in for the Civil 3D .NET API of the host, which is not rebuilt here: alignments with profiles,
// surfaces, assemblies of stock subassemblies, and corridors with baselines, regions, stations, targets
// and frequencies, over the in-memory drawing of AutoCAD.cs. Only what MimeRo, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Civil;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;

namespace Autodesk.Civil
{
	public enum AssemblyType { Normal }
	public enum SubassemblySideType { Right, Left }
	public enum DrawingUnitType { Metric, Imperial }
	public enum SubassemblyLogicalNameType { Alignment, AlignmentOffset, TopSurface }
}

namespace Autodesk.Civil.Runtime
{
	// The plug-in names this namespace in a using directive and uses nothing of it.
	internal static class NamespaceAnchor { }
}

namespace Autodesk.Civil.Settings
{
	public sealed class SettingsRoot { public SettingsDrawing DrawingSettings { get; internal set; } }
	public sealed class SettingsDrawing { public SettingsUnitZone UnitZoneSettings { get; internal set; } }
	public sealed class SettingsUnitZone { public DrawingUnitType DrawingUnits { get; internal set; } }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
	public sealed partial class Database
	{
		public DrawingUnitType Units { get; private set; }

		internal IEnumerable<T> All<T>() where T : DBObject =>
			Objects.Values.OfType<T>().OrderBy(o => o.ObjectId.Handle);

		internal ObjectIdCollection Ids<T>() where T : DBObject => new ObjectIdCollection(All<T>().Select(o => o.ObjectId));

		internal string NameOf(ObjectId id) =>
			!Objects.TryGetValue(id, out DBObject obj) ? id.ToString() :
			obj is Alignment a ? a.Name : obj is Profile p ? p.Name : obj is Surface s ? s.Name :
			obj is Assembly asm ? asm.Name : obj is Subassembly sa ? sa.Name : id.ToString();

		// A drawing file's stand-in, one entry a line:
		//   units metric|imperial
		//   alignment NAME START_STATION END_STATION [PROFILE ...]
		//   surface NAME
		internal static Database Load(IEnumerable<string> lines)
		{
			// Database.Load is this stub's own way of opening a drawing, with no counterpart in
			// the AutoCAD API. Lines starting with # are skipped, and any other unknown first word
			// throws.
			var db = new Database();
			foreach (string line in lines) {
				string[] f = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (f.Length == 0 || f[0].StartsWith("#")) continue;
				switch (f[0]) {
					case "units":
						db.Units = (DrawingUnitType)Enum.Parse(typeof(DrawingUnitType), f[1], true);
						break;
					case "alignment":
						var alignment = new Alignment { Name = f[1], StartingStation = double.Parse(f[2], CultureInfo.InvariantCulture), EndingStation = double.Parse(f[3], CultureInfo.InvariantCulture) };
						db.Append(alignment);
						foreach (string profile in f.Skip(4))
							alignment.profileIds.Add(db.Append(new Profile { Name = profile }));
						break;
					case "surface":
						db.Append(new Surface { Name = f[1] });
						break;
					default:
						throw new InvalidDataException("unknown drawing entry: " + line);
				}
			}
			return db;
		}

		// Prints the drawing: units, assemblies with their subassemblies, corridors with all they hold.
		public void Write(TextWriter w)
		{
			var inv = CultureInfo.InvariantCulture;
			w.WriteLine("drawing units: " + Units);
			foreach (Assembly asm in All<Assembly>()) {
				w.WriteLine($"assembly {asm.Name} at {asm.Location}");
				foreach (Subassembly sa in asm.Subassemblies) {
					string attached = sa.AttachedTo == null ? "the assembly" : $"{sa.AttachedTo.Subassembly.Name} point {sa.AttachedTo.Index}";
					string ps = string.Join(", ", sa.ParamsDouble.Select(p => string.Format(inv, "{0}={1}", p.Key, p.Value.Value)));
					w.WriteLine($"  subassembly {sa.Name} ({sa.StockClass}) side {sa.Side} [{ps}] attached to {attached}");
				}
			}
			foreach (Corridor c in All<Corridor>()) {
				w.WriteLine($"corridor {c.Name} rebuilt {c.RebuildCount} time(s)");
				foreach (Baseline b in c.Baselines) {
					w.WriteLine(string.Format(inv, "  baseline {0} on {1} / {2}, stations {3} to {4}", b.Name, NameOf(b.AlignmentId), NameOf(b.ProfileId), b.StartStation, b.EndStation));
					foreach (BaselineRegion r in b.BaselineRegions) {
						AppliedAssemblySetting f = r.AppliedAssemblySetting;
						w.WriteLine(string.Format(inv, "    region {0} with {1}, stations {2} to {3}", r.Name, NameOf(r.AssemblyId), r.StartStation, r.EndStation));
						w.WriteLine("      added stations: " + string.Join(", ", r.Stations.Select(s => string.Format(inv, "{0}={1}", s.Value, s.Key))));
						w.WriteLine(string.Format(inv, "      frequencies: curves {0}, tangents {1}, profile curves {2}, spirals {3}",
							f.FrequencyAlongCurves, f.FrequencyAlongTangents, f.FrequencyAlongProfileCurves, f.FrequencyAlongSpirals));
						foreach (SubassemblyTargetInfo t in r.GetTargets())
							w.WriteLine($"      target {t.TargetType} of {t.SubassemblyName}: " + string.Join(", ", t.TargetIds.Select(NameOf)));
					}
				}
			}
		}
	}
}

namespace Autodesk.Civil.ApplicationServices
{
	public static class CivilApplication
	{
		public static CivilDocument ActiveDocument => new CivilDocument(Application.DocumentManager.MdiActiveDocument.Database);
	}

	public sealed class CivilDocument
	{
		readonly Database db;

		internal CivilDocument(Database database)
		{
			db = database;
			AssemblyCollection = new AssemblyCollection(db);
			SubassemblyCollection = new SubassemblyCollection(db);
			CorridorCollection = new CorridorCollection(db);
			Settings = new SettingsRoot { DrawingSettings = new SettingsDrawing { UnitZoneSettings = new SettingsUnitZone { DrawingUnits = db.Units } } };
		}

		public AssemblyCollection AssemblyCollection { get; }
		public SubassemblyCollection SubassemblyCollection { get; }
		public CorridorCollection CorridorCollection { get; }
		public SettingsRoot Settings { get; }
		public ObjectIdCollection GetAlignmentIds() => db.Ids<Alignment>();
		public ObjectIdCollection GetSurfaceIds() => db.Ids<Surface>();
	}

	public abstract class DrawingCollection<T> : IEnumerable<ObjectId> where T : DBObject
	{
		internal DrawingCollection(Database database) { Db = database; }
		internal readonly Database Db;
		public IEnumerator<ObjectId> GetEnumerator() => Db.Ids<T>().GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public sealed class AssemblyCollection : DrawingCollection<Assembly>
	{
		internal AssemblyCollection(Database database) : base(database) { }
		public ObjectId Add(string name, AssemblyType type, Point3d location) => Db.Append(new Assembly { Name = name, Location = location });
	}

	public sealed class CorridorCollection : DrawingCollection<Corridor>
	{
		internal CorridorCollection(Database database) : base(database) { }
		public ObjectId Add(string name) => Db.Append(new Corridor { Name = name });
	}

	public sealed class SubassemblyCollection : DrawingCollection<Subassembly>
	{
		internal SubassemblyCollection(Database database) : base(database) { }

		// The stock catalogue: parameters with their defaults, the number of points, the kinds of target.
		static readonly Dictionary<string, (string[] names, double[] defaults, int points, SubassemblyLogicalNameType[] targets)> Stock =
			new Dictionary<string, (string[], double[], int, SubassemblyLogicalNameType[])> {
				["Subassembly.BasicLane"] = (new[] { "Width", "Depth", "Slope" }, new[] { 3.6, 0.2, -2.0 }, 4, new[] { SubassemblyLogicalNameType.Alignment }),
				["Subassembly.BasicCurbAndGutter"] = (new[] { "CurbWidth", "GutterWidth" }, new[] { 0.15, 0.6 }, 5, new SubassemblyLogicalNameType[0]),
				["Subassembly.BasicSidewalk"] = (new[] { "Width" }, new[] { 1.5 }, 4, new SubassemblyLogicalNameType[0]),
				["Subassembly.DaylightGeneral"] = (new string[0], new double[0], 2, new[] { SubassemblyLogicalNameType.TopSurface }),
				["Subassembly.LaneSuperelevationAOR"] = (new[] { "Width", "DefaultSlope" }, new[] { 3.6, -0.02 }, 4, new[] { SubassemblyLogicalNameType.AlignmentOffset }),
			};

		// A class the catalogue does not hold comes in with no parameters, points or targets.
		public ObjectId ImportStockSubassembly(string name, string stockClass, Point3d location)
		{
			var sa = new Subassembly { Name = name, StockClass = stockClass, Location = location };
			// Parameters, point counts and target kinds come only from the fixed table above. The
			// stock class is not loaded or run, as Civil 3D does when it imports a stock
			// subassembly.
			if (Stock.TryGetValue(stockClass, out var entry)) {
				for (int i = 0; i < entry.names.Length; i++)
					sa.ParamsDouble.Add(entry.names[i], new ParamDouble { Value = entry.defaults[i] });
				for (int i = 0; i < entry.points; i++)
					sa.Points.Add(new Point { Subassembly = sa, Index = i });
				sa.Targets = entry.targets;
			}
			return Db.Append(sa);
		}
	}
}

namespace Autodesk.Civil.DatabaseServices
{
	public sealed class Alignment : DBObject
	{
		internal readonly ObjectIdCollection profileIds = new ObjectIdCollection();
		public string Name { get; internal set; }
		public double StartingStation { get; internal set; }
		public double EndingStation { get; internal set; }
		public ObjectIdCollection GetProfileIds() => new ObjectIdCollection(profileIds);
	}

	public sealed class Profile : DBObject { public string Name { get; internal set; } }

	public sealed class Surface : DBObject { public string Name { get; internal set; } }

	public sealed class Assembly : DBObject
	{
		public string Name { get; internal set; }
		public Point3d Location { get; internal set; }
		public List<Subassembly> Subassemblies { get; } = new List<Subassembly>();

		public void AddSubassembly(ObjectId id) => AddSubassembly(id, null);

		public void AddSubassembly(ObjectId id, Point attachTo)
		{
			var sa = (Subassembly)Database.Objects[id];
			sa.AttachedTo = attachTo;
			Subassemblies.Add(sa);
		}
	}

	public sealed class ParamDouble { public double Value { get; set; } }

	public sealed class Point
	{
		public Subassembly Subassembly { get; internal set; }
		public int Index { get; internal set; }
	}

	public sealed class Subassembly : DBObject
	{
		public string Name { get; internal set; }
		public string StockClass { get; internal set; }
		public Point3d Location { get; internal set; }
		public SubassemblySideType Side { get; set; }
		public Dictionary<string, ParamDouble> ParamsDouble { get; } = new Dictionary<string, ParamDouble>();
		public List<Point> Points { get; } = new List<Point>();
		public Point AttachedTo { get; internal set; }
		internal SubassemblyLogicalNameType[] Targets = new SubassemblyLogicalNameType[0];
	}

	public sealed class Corridor : DBObject
	{
		public string Name { get; internal set; }
		public int RebuildCount { get; private set; }
		public BaselineCollection Baselines { get; }
		public Corridor() { Baselines = new BaselineCollection(this); }
		/// <summary>
		/// Rebuild only counts the call, which Write prints; Civil 3D's Corridor.Rebuild recomputes
		/// the corridor's model from its baselines, regions and assemblies, and nothing like that
		/// happens here.
		/// </summary>
		public void Rebuild() => RebuildCount++;
	}

	public sealed class BaselineCollection : IEnumerable<Baseline>
	{
		readonly Corridor corridor;
		readonly List<Baseline> items = new List<Baseline>();
		internal BaselineCollection(Corridor owner) { corridor = owner; }

		public Baseline Add(string name, string alignmentName, string profileName)
		{
			Alignment alignment = corridor.Database.All<Alignment>().FirstOrDefault(a => a.Name == alignmentName)
				?? throw new ArgumentException("No alignment named '" + alignmentName + "'.");
			ObjectId profileId = alignment.profileIds.FirstOrDefault(id => corridor.Database.NameOf(id) == profileName);
			if (profileId.IsNull)
				throw new ArgumentException("Alignment '" + alignmentName + "' has no profile named '" + profileName + "'.");
			var baseline = new Baseline(corridor.Database) { Name = name, AlignmentId = alignment.ObjectId, ProfileId = profileId, StartStation = alignment.StartingStation, EndStation = alignment.EndingStation };
			items.Add(baseline);
			corridor.Database.OnUndo(() => items.Remove(baseline));
			return baseline;
		}

		public IEnumerator<Baseline> GetEnumerator() => items.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public sealed class Baseline
	{
		internal Baseline(Database db) { BaselineRegions = new BaselineRegionCollection(db); }
		public string Name { get; internal set; }
		public ObjectId AlignmentId { get; internal set; }
		public ObjectId ProfileId { get; internal set; }
		public double StartStation { get; internal set; }
		public double EndStation { get; internal set; }
		public BaselineRegionCollection BaselineRegions { get; }
	}

	public sealed class BaselineRegionCollection : IEnumerable<BaselineRegion>
	{
		readonly Database db;
		readonly List<BaselineRegion> items = new List<BaselineRegion>();
		internal BaselineRegionCollection(Database database) { db = database; }

		public BaselineRegion Add(string name, string assemblyName, double startStation, double endStation)
		{
			Assembly assembly = db.All<Assembly>().FirstOrDefault(a => a.Name == assemblyName)
				?? throw new ArgumentException("No assembly named '" + assemblyName + "'.");
			var region = new BaselineRegion { Name = name, AssemblyId = assembly.ObjectId, StartStation = startStation, EndStation = endStation };
			foreach (Subassembly sa in assembly.Subassemblies)
				foreach (SubassemblyLogicalNameType type in sa.Targets)
					region.targets.Add(new SubassemblyTargetInfo { SubassemblyName = sa.Name, TargetType = type });
			items.Add(region);
			db.OnUndo(() => items.Remove(region));
			return region;
		}

		public IEnumerator<BaselineRegion> GetEnumerator() => items.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public sealed class AppliedAssemblySetting
	{
		public double FrequencyAlongCurves { get; set; }
		public double FrequencyAlongTangents { get; set; }
		public double FrequencyAlongProfileCurves { get; set; }
		public double FrequencyAlongSpirals { get; set; }
	}

	public sealed class BaselineRegion
	{
		internal List<SubassemblyTargetInfo> targets = new List<SubassemblyTargetInfo>();
		public string Name { get; internal set; }
		public ObjectId AssemblyId { get; internal set; }
		public double StartStation { get; internal set; }
		public double EndStation { get; internal set; }
		public SortedDictionary<double, string> Stations { get; } = new SortedDictionary<double, string>();
		public AppliedAssemblySetting AppliedAssemblySetting { get; } = new AppliedAssemblySetting();

		public void AddStation(double station, string description) => Stations[station] = description;

		// Copies: what the caller changes reaches the region through SetTargets only.
		public SubassemblyTargetInfoCollection GetTargets() => new SubassemblyTargetInfoCollection(targets.Select(t => t.Copy()));
		public void SetTargets(SubassemblyTargetInfoCollection value) => targets = value.Select(t => t.Copy()).ToList();
	}

	public sealed class SubassemblyTargetInfoCollection : IEnumerable<SubassemblyTargetInfo>
	{
		readonly List<SubassemblyTargetInfo> items;
		internal SubassemblyTargetInfoCollection(IEnumerable<SubassemblyTargetInfo> infos) { items = infos.ToList(); }
		public IEnumerator<SubassemblyTargetInfo> GetEnumerator() => items.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public sealed class SubassemblyTargetInfo
	{
		ObjectIdCollection ids = new ObjectIdCollection();
		public string SubassemblyName { get; internal set; }
		public SubassemblyLogicalNameType TargetType { get; internal set; }
		public ObjectIdCollection TargetIds { get => new ObjectIdCollection(ids); set => ids = new ObjectIdCollection(value); }
		internal SubassemblyTargetInfo Copy() => new SubassemblyTargetInfo { SubassemblyName = SubassemblyName, TargetType = TargetType, TargetIds = ids };
	}
}
