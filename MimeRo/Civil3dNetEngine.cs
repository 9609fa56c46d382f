/*
 * Creates and edits Civil 3D assemblies and corridors in the active drawing, finding each object
 * by its name. Every public method follows one pattern: lock the active document, start a
 * transaction, search the relevant collection by name, make the change, commit, and print any
 * exception message to the command line instead of throwing. The assembly builders do nothing when
 * an assembly with the given name already exists. AddBaseline and both AddBaselineForSurface
 * overloads act only on a corridor that already exists, such as one made by CreateCorridor. The
 * private alignment lookup is called from inside AddBaseline's open transaction.
 */
using System;

using Autodesk;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Colors;

using Autodesk.Civil;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.Civil.Settings;
using Autodesk.Civil.Runtime;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

[assembly: CommandClass(typeof(MimeRo.Civil3dNetEngine))]

namespace MimeRo
{
	public partial class Civil3dNetEngine : IExtensionApplication
	{
		/// <summary>
		/// Both extension-application hooks are empty, so loading the module runs no setup and
		/// unloading it runs no cleanup.
		/// </summary>
		void IExtensionApplication.Initialize() { }
		void IExtensionApplication.Terminate() { }

		/// <summary>
		/// Creates a one-subassembly assembly at the drawing origin, unless an assembly with this
		/// name already exists, in which case nothing changes. The stock subassembly is imported by
		/// the given name and class, put on the left or right side according to _isLeft, then
		/// attached to the new assembly with no attach point.
		/// </summary>
		public void AddAssembly(string _assemblyName, string _subassemblyName, string _subassemblyClass, bool _isLeft)
		{
			CivilDocument doc = CivilApplication.ActiveDocument;
			try {
				// Locking lets the database be changed from outside a command context. Because of
				// the nesting, the lock outlives the transaction.
				using (Application.DocumentManager.MdiActiveDocument.LockDocument()) {
					using (Transaction trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {

						bool isfound = false;
						// Linear search by exact, case-sensitive name; the first match ends the
						// loop.
						foreach (ObjectId oid in doc.AssemblyCollection) {
							Assembly assembly = trans.GetObject(oid, OpenMode.ForRead) as Assembly;
							if (assembly.Name == _assemblyName) {
								isfound = true;
								break;
							}
						}
						if (!isfound) {
							// The default Point3d is the origin, so both the assembly and the
							// imported subassembly are placed at 0,0,0.
							Point3d pt = new Point3d();
							ObjectId aid = doc.AssemblyCollection.Add(_assemblyName, AssemblyType.Normal, pt);
							Assembly newAssembly = trans.GetObject(aid, OpenMode.ForWrite) as Assembly;

							ObjectId id = doc.SubassemblyCollection.ImportStockSubassembly(_subassemblyName, _subassemblyClass, pt);
							Subassembly sa = trans.GetObject(id, OpenMode.ForWrite) as Subassembly;
							if (_isLeft) sa.Side = SubassemblySideType.Left;
							else sa.Side = SubassemblySideType.Right;

							newAssembly.AddSubassembly(id);
						}

						// Commit runs whether or not an assembly was created. If anything above
						// throws, Commit is skipped, and disposing the uncommitted transaction
						// discards the partial work, such as an assembly added without its
						// subassembly.
						trans.Commit();
					}
				}
			}
			catch (System.Exception ex) {
				// Errors are written to the command line and swallowed, so callers get no return
				// value or exception that signals failure.
				Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.Message + "\n");
			}
		}

		/// <summary>
		/// Same as the overload above, except that the assembly and its subassembly are placed at
		/// (x, y, 0).
		/// </summary>
		public void AddAssembly(string _assemblyName, string _subassemblyName, string _subassemblyClass, bool _isLeft, double x, double y)
		{
			CivilDocument doc = CivilApplication.ActiveDocument;
			try {
				using (Application.DocumentManager.MdiActiveDocument.LockDocument()) {
					using (Transaction trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {

						bool isfound = false;
						foreach (ObjectId oid in doc.AssemblyCollection) {
							Assembly assembly = trans.GetObject(oid, OpenMode.ForRead) as Assembly;
							if (assembly.Name == _assemblyName) {
								isfound = true;
								break;
							}
						}
						if (!isfound) {
							Point3d pt = new Point3d(x, y, 0);
							ObjectId aid = doc.AssemblyCollection.Add(_assemblyName, AssemblyType.Normal, pt);
							Assembly newAssembly = trans.GetObject(aid, OpenMode.ForWrite) as Assembly;

							ObjectId id = doc.SubassemblyCollection.ImportStockSubassembly(_subassemblyName, _subassemblyClass, pt);
							Subassembly sa = trans.GetObject(id, OpenMode.ForWrite) as Subassembly;
							if (_isLeft) sa.Side = SubassemblySideType.Left;
							else sa.Side = SubassemblySideType.Right;

							newAssembly.AddSubassembly(id);
						}

						trans.Commit();
					}
				}
			}
			catch (System.Exception ex) {
				Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.Message + "\n");
			}
		}

		/// <summary>
		/// Erases the first assembly whose name matches; if none matches, the transaction commits
		/// with no change. Each assembly is opened for write during the search, because the one to
		/// erase is known only after its name is read.
		/// </summary>
		public void DeleteAssembly(string _assemblyName)
		{
			CivilDocument doc = CivilApplication.ActiveDocument;
			try {
				using (Application.DocumentManager.MdiActiveDocument.LockDocument()) {
					using (Transaction trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {
						foreach (ObjectId oid in doc.AssemblyCollection) {
							Assembly assembly = trans.GetObject(oid, OpenMode.ForWrite) as Assembly;
							if (assembly.Name == _assemblyName) {
								assembly.Erase();
								break;
							}
						}

						trans.Commit();
					}
				}
			}
			catch (System.Exception ex) {
				Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.Message + "\n");
			}
		}

		/// <summary>
		/// Only wraps the name in a new CorridorNet; no drawing lookup happens here.
		/// </summary>
		public CorridorNet GetCorridor(string _corridorName)
		{
			return new CorridorNet(_corridorName);
		}

		/// <summary>
		/// Adds an empty corridor with this name unless one already exists, so calling it twice
		/// leaves a single corridor of that name.
		/// </summary>
		public void CreateCorridor(string _corridorName)
		{
			CivilDocument doc = CivilApplication.ActiveDocument;
			try {
				using (Application.DocumentManager.MdiActiveDocument.LockDocument()) {
					using (Transaction trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {
						
						bool isfound = false;
						foreach (ObjectId oid in doc.CorridorCollection) {
							Corridor corridor = trans.GetObject(oid, OpenMode.ForRead) as Corridor;
							if (corridor.Name == _corridorName) {
								isfound = true;
								break;
							}
						}
						if (!isfound) {
							// The returned id is not kept; later methods find the corridor again
							// by name.
							doc.CorridorCollection.Add(_corridorName);
						}
						
						trans.Commit();
					}
				}
			}
			catch (System.Exception ex) {
				Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.Message + "\n");
			}
		}

		/// <summary>
		/// Adds a baseline that follows _fromAlignName to an existing corridor, gives it one region
		/// that uses _assemblyName, and points that region's alignment and alignment-offset targets
		/// at _toAlignName. If no corridor matches, nothing is added and the transaction still
		/// commits.
		/// </summary>
		public void AddBaseline(string _corridorName, string _fromAlignName, string _toAlignName, string _assemblyName, string _baselineName, string _baselineRegionName, double _startStn, double _endStn, double _frequency)
		{
			CivilDocument doc = CivilApplication.ActiveDocument;
			try {
				using (Application.DocumentManager.MdiActiveDocument.LockDocument()) {
					using (Transaction trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {
						Corridor corridor = null;
						
						bool isfound = false;
						foreach (ObjectId oid in doc.CorridorCollection) {
							// Opened for write because the matching corridor receives a new
							// baseline. After the loop the variable holds the last corridor read,
							// so it is used only when isfound is true.
							corridor = trans.GetObject(oid, OpenMode.ForWrite) as Corridor;
							if (corridor.Name == _corridorName) {
								isfound = true;
								break;
							}
						}
						if (isfound) {
							// The baseline's profile is the name that GetFirstProfileName returns
							// for the same alignment.
							Baseline baseline = corridor.Baselines.Add(_baselineName, _fromAlignName, GetFirstProfileName(_fromAlignName));

							// Clamps the requested range to the baseline's own stations. Example:
							// a baseline from 0 to 500 and a request from 100 to 800 give a region
							// from 100 to 500.
							if (baseline.StartStation > _startStn)
								_startStn = baseline.StartStation;
							if (baseline.EndStation < _endStn)
								_endStn = baseline.EndStation;

							// If this Add throws for the given range or assembly name, the catch
							// below reports it, and the baseline added above is discarded with the
							// rest of the transaction.
							BaselineRegion region = baseline.BaselineRegions.Add(_baselineRegionName, _assemblyName, _startStn, _endStn);


							// Four extra stations sit just inside each end of the region. For a
							// region from 100 to 500 they are 100.01, 100.05, 499.99 and 499.95,
							// named s1, s2, e1 and e2.
							double s1 = region.StartStation + 0.01;
							double s2 = region.StartStation + 0.05;
							double e1 = region.EndStation - 0.01;
							double e2 = region.EndStation - 0.05;

							region.AddStation(s1, "s1");
							region.AddStation(s2, "s2");
							region.AddStation(e1, "e1");
							region.AddStation(e2, "e2");


							// Changes to these targets are handed back to the region through
							// SetTargets below.
							SubassemblyTargetInfoCollection targets = region.GetTargets();

							foreach (SubassemblyTargetInfo target in targets) {
								// Alignment-offset targets get the id that GetProfileId returns
								// for the first profile name of _toAlignName. Alignment targets
								// get the id of the _toAlignName alignment itself. Other target
								// types keep their ids. Each target's id list is read, appended to
								// and assigned back.
								if (target.TargetType == SubassemblyLogicalNameType.AlignmentOffset) {
									ObjectIdCollection ids = target.TargetIds;
									ids.Add(GetProfileId(_toAlignName, GetFirstProfileName(_toAlignName)));
									target.TargetIds = ids;
								}
								else if (target.TargetType == SubassemblyLogicalNameType.Alignment) {
									ObjectIdCollection ids = target.TargetIds;
									// GetAlignmentId returns ObjectId.Null when no alignment has
									// this name, and that id is still appended.
									ids.Add(GetAlignmentId(_toAlignName));
									target.TargetIds = ids;
								}
							}
							region.SetTargets(targets);

							// One value sets the assembly frequency along curves, tangents,
							// profile curves and spirals alike.
							region.AppliedAssemblySetting.FrequencyAlongCurves = _frequency;
							region.AppliedAssemblySetting.FrequencyAlongTangents = _frequency;
							region.AppliedAssemblySetting.FrequencyAlongProfileCurves = _frequency;
							region.AppliedAssemblySetting.FrequencyAlongSpirals = _frequency;
						}
						
						trans.Commit();
					}
				}
			}
			catch (System.Exception ex) {
				Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.Message + "\n");
			}
		}

		/// <summary>
		/// Works like AddBaseline, but points the region's top-surface targets at _surfaceName
		/// instead of using alignment targets. The inner stations here sit 0.1 rather than 0.05
		/// inside each end: a region from 20 to 300 gets 20.01, 20.1, 299.99 and 299.9.
		/// </summary>
		public void AddBaselineForSurface(string _corridorName, string _fromAlignName, string _assemblyName, string _baselineName, string _baselineRegionName, double _startStn, double _endStn, string _surfaceName, double _frequency)
		{
			CivilDocument doc = CivilApplication.ActiveDocument;
			try {
				using (Application.DocumentManager.MdiActiveDocument.LockDocument()) {
					using (Transaction trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {
						Corridor corridor = null;

						bool isfound = false;
						foreach (ObjectId oid in doc.CorridorCollection) {
							corridor = trans.GetObject(oid, OpenMode.ForWrite) as Corridor;
							if (corridor.Name == _corridorName) {
								isfound = true;
								break;
							}
						}
						if (isfound) {
							Baseline baseline = corridor.Baselines.Add(_baselineName, _fromAlignName, GetFirstProfileName(_fromAlignName));

							// Same clamping to the baseline's stations as in AddBaseline.
							if (baseline.StartStation > _startStn)
								_startStn = baseline.StartStation;
							if (baseline.EndStation < _endStn)
								_endStn = baseline.EndStation;

							BaselineRegion region = baseline.BaselineRegions.Add(_baselineRegionName, _assemblyName, _startStn, _endStn);

							double s1 = region.StartStation + 0.01;
							double s2 = region.StartStation + 0.1;
							double e1 = region.EndStation - 0.01;
							double e2 = region.EndStation - 0.1;

							region.AddStation(s1, "s1");
							region.AddStation(s2, "s2");
							region.AddStation(e1, "e1");
							region.AddStation(e2, "e2");


							SubassemblyTargetInfoCollection targets = region.GetTargets();

							foreach (SubassemblyTargetInfo target in targets) {
								// Only TopSurface targets receive the surface id from
								// GetSurfaceId. Alignment targets, alignment-offset targets and
								// every other type keep their existing ids.
								if (target.TargetType != SubassemblyLogicalNameType.AlignmentOffset && target.TargetType != SubassemblyLogicalNameType.Alignment) {
									if (target.TargetType == SubassemblyLogicalNameType.TopSurface) {
										ObjectIdCollection ids = target.TargetIds;
										ids.Add(GetSurfaceId(_surfaceName));
										target.TargetIds = ids;
									}
								}
							}
							region.SetTargets(targets);

							region.AppliedAssemblySetting.FrequencyAlongCurves = _frequency;
							region.AppliedAssemblySetting.FrequencyAlongTangents = _frequency;
							region.AppliedAssemblySetting.FrequencyAlongProfileCurves = _frequency;
							region.AppliedAssemblySetting.FrequencyAlongSpirals = _frequency;
						}

						trans.Commit();
					}
				}
			}
			catch (System.Exception ex) {
				Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.Message + "\n");
			}
		}

		/// <summary>
		/// Overload without a station range. The region always covers the whole baseline, from its
		/// StartStation to its EndStation, so no clamping is needed.
		/// </summary>
		public void AddBaselineForSurface(string _corridorName, string _fromAlignName, string _assemblyName, string _baselineName, string _baselineRegionName, string _surfaceName, double _frequency)
		{
			CivilDocument doc = CivilApplication.ActiveDocument;
			try {
				using (Application.DocumentManager.MdiActiveDocument.LockDocument()) {
					using (Transaction trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {
						Corridor corridor = null;

						bool isfound = false;
						foreach (ObjectId oid in doc.CorridorCollection) {
							corridor = trans.GetObject(oid, OpenMode.ForWrite) as Corridor;
							if (corridor.Name == _corridorName) {
								isfound = true;
								break;
							}
						}
						if (isfound) {

							Baseline baseline = corridor.Baselines.Add(_baselineName, _fromAlignName, GetFirstProfileName(_fromAlignName));
							BaselineRegion region = baseline.BaselineRegions.Add(_baselineRegionName, _assemblyName, baseline.StartStation, baseline.EndStation);

							double s1 = region.StartStation + 0.01;
							double s2 = region.StartStation + 0.1;
							double e1 = region.EndStation - 0.01;
							double e2 = region.EndStation - 0.1;

							region.AddStation(s1, "s1");
							region.AddStation(s2, "s2");
							region.AddStation(e1, "e1");
							region.AddStation(e2, "e2");


							SubassemblyTargetInfoCollection targets = region.GetTargets();

							foreach (SubassemblyTargetInfo target in targets) {
								if (target.TargetType != SubassemblyLogicalNameType.AlignmentOffset && target.TargetType != SubassemblyLogicalNameType.Alignment) {
									if (target.TargetType == SubassemblyLogicalNameType.TopSurface) {
										ObjectIdCollection ids = target.TargetIds;
										ids.Add(GetSurfaceId(_surfaceName));
										target.TargetIds = ids;
									}
								}
							}
							region.SetTargets(targets);

							region.AppliedAssemblySetting.FrequencyAlongCurves = _frequency;
							region.AppliedAssemblySetting.FrequencyAlongTangents = _frequency;
							region.AppliedAssemblySetting.FrequencyAlongProfileCurves = _frequency;
							region.AppliedAssemblySetting.FrequencyAlongSpirals = _frequency;
						}

						trans.Commit();
					}
				}
			}
			catch (System.Exception ex) {
				Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.Message + "\n");
			}
		}

		/// <summary>
		/// Rebuilds the first corridor whose name matches. An unknown name leaves the drawing
		/// unchanged, though the transaction still commits.
		/// </summary>
		public void RebuildCorridor(string _corridorName)
		{
			CivilDocument doc = CivilApplication.ActiveDocument;
			try {
				using (Application.DocumentManager.MdiActiveDocument.LockDocument()) {
					using (Transaction trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {
						foreach (ObjectId oid in doc.CorridorCollection) {
							Corridor corridor = trans.GetObject(oid, OpenMode.ForWrite) as Corridor;
							if (corridor.Name == _corridorName) {
								corridor.Rebuild();
								break;
							}
						}

						trans.Commit();
					}
				}
			}
			catch (System.Exception ex) {
				Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.Message + "\n");
			}
		}

		/// <summary>
		/// Erases the first corridor whose name matches; the loop stops at the first hit.
		/// </summary>
		public void DeleteCorridor(string _corridorName)
		{
			CivilDocument doc = CivilApplication.ActiveDocument;
			try {
				using (Application.DocumentManager.MdiActiveDocument.LockDocument()) {
					using (Transaction trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {
						foreach (ObjectId oid in doc.CorridorCollection) {
							Corridor corridor = trans.GetObject(oid, OpenMode.ForWrite) as Corridor;
							if(corridor.Name == _corridorName) {
								corridor.Erase();
								break;
							}
						}

						trans.Commit();
					}
				}
			}
			catch (System.Exception ex) {
				Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.Message + "\n");
			}
		}

		/// <summary>
		/// Returns the id of the first alignment whose name matches, or ObjectId.Null when none
		/// matches or the lookup throws. It starts its own lock and transaction; when called from
		/// AddBaseline, this transaction is nested inside the caller's. Returning from inside the
		/// using blocks disposes both without a commit, and nothing here writes to the drawing.
		/// </summary>
		private ObjectId GetAlignmentId(string _name)
		{
			CivilDocument doc = CivilApplication.ActiveDocument;
			try {
				using (Application.DocumentManager.MdiActiveDocument.LockDocument()) {
					using (Transaction trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {
						foreach (ObjectId oid in doc.GetAlignmentIds()) {
							Alignment alignment = trans.GetObject(oid, OpenMode.ForRead) as Alignment;
							if (alignment.Name == _name)
								return oid;
						}
					}
				}
			}
			catch (System.Exception ex) {
				Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.Message + "\n");
			}

			return ObjectId.Null;
		}

		/// <summary>
		/// Builds a right-side assembly at (x, y, 0) as a chain of a basic lane, a curb and gutter,
		/// a sidewalk and a general daylight subassembly, each attached to a point of the one
		/// before it. The widths depend on whether the drawing units are imperial or metric.
		/// Nothing happens if the assembly name is already taken.
		/// </summary>
		public void AddTorusAssemblyOut(string _assemblyName, double x, double y)
		{
			CivilDocument doc = CivilApplication.ActiveDocument;
			try {
				using (Application.DocumentManager.MdiActiveDocument.LockDocument()) {
					using (Transaction trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {

						bool isfound = false;
						foreach (ObjectId oid in doc.AssemblyCollection) {
							Assembly assembly = trans.GetObject(oid, OpenMode.ForRead) as Assembly;
							if (assembly.Name == _assemblyName) {
								isfound = true;
								break;
							}
						}
						if (!isfound) {

							double laneWidth = 0;
							double sidewalkWidth = 0;
							double curbWidth = 0;
							double gutterWidth = 0;

							// 英制
							if (doc.Settings.DrawingSettings.UnitZoneSettings.DrawingUnits == DrawingUnitType.Imperial) {
								laneWidth = 0.5;
								sidewalkWidth = 1.75;
								curbWidth = 0.1;
								gutterWidth = 0.3;
							}
							else { // 公制
								laneWidth = 2;
								sidewalkWidth = 5;
								curbWidth = 0.4;
								gutterWidth = 1.2;
							}

							Point3d pt = new Point3d(x, y, 0);
							ObjectId aid = doc.AssemblyCollection.Add(_assemblyName, AssemblyType.Normal, pt);
							Assembly newAssembly = trans.GetObject(aid, OpenMode.ForWrite) as Assembly;

							// The lane is attached with no point given, so it is the first link of
							// the chain.
							ObjectId laneId = doc.SubassemblyCollection.ImportStockSubassembly("Right Lane", "Subassembly.BasicLane", pt);
							Subassembly lane = trans.GetObject(laneId, OpenMode.ForWrite) as Subassembly;
							lane.ParamsDouble["Width"].Value = laneWidth;
							newAssembly.AddSubassembly(laneId);
							
							ObjectId cId = doc.SubassemblyCollection.ImportStockSubassembly("BasicCurbAndGutter - Right", "Subassembly.BasicCurbAndGutter", pt);
							Subassembly curb = trans.GetObject(cId, OpenMode.ForWrite) as Subassembly;
							curb.ParamsDouble["CurbWidth"].Value = curbWidth;
							curb.ParamsDouble["GutterWidth"].Value = gutterWidth;
							// The curb attaches to the lane's point at index 1, so the lane must
							// already be added and opened. The sidewalk and daylight below attach
							// in the same way, to point index 3 of the curb and then of the
							// sidewalk. Reordering these blocks would read points of a subassembly
							// that does not exist yet.
							newAssembly.AddSubassembly(cId, lane.Points[1]);

							ObjectId sId = doc.SubassemblyCollection.ImportStockSubassembly("BasicSidewalk - Right", "Subassembly.BasicSidewalk", pt);
							Subassembly sidewalk = trans.GetObject(sId, OpenMode.ForWrite) as Subassembly;
							sidewalk.ParamsDouble["Width"].Value = sidewalkWidth;
							newAssembly.AddSubassembly(sId, curb.Points[3]);

							// The daylight subassembly keeps its stock parameters and side, so it
							// is never opened here.
							ObjectId dId = doc.SubassemblyCollection.ImportStockSubassembly("DaylightGeneral - Right", "Subassembly.DaylightGeneral", pt);
							newAssembly.AddSubassembly(dId, sidewalk.Points[3]);
						}

						trans.Commit();
					}
				}
			}
			catch (System.Exception ex) {
				Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.Message + "\n");
			}
		}

		/// <summary>
		/// Builds a left-side assembly at (x, y, 0): a curb and gutter attached first, then a
		/// superelevation lane attached to the curb's point at index 3. Both are set to the left
		/// side explicitly, and their widths follow the drawing units as in AddTorusAssemblyOut.
		/// </summary>
		public void AddTorusAssemblyIn(string _assemblyName, double x, double y)
		{
			CivilDocument doc = CivilApplication.ActiveDocument;
			try {
				using (Application.DocumentManager.MdiActiveDocument.LockDocument()) {
					using (Transaction trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {

						bool isfound = false;
						foreach (ObjectId oid in doc.AssemblyCollection) {
							Assembly assembly = trans.GetObject(oid, OpenMode.ForRead) as Assembly;
							if (assembly.Name == _assemblyName) {
								isfound = true;
								break;
							}
						}
						if (!isfound) {

							double laneWidth = 0;
							double curbWidth = 0;
							double gutterWidth = 0;

							// 英制
							if (doc.Settings.DrawingSettings.UnitZoneSettings.DrawingUnits == DrawingUnitType.Imperial) {
								laneWidth = 1.75;
								curbWidth = 0.1;
								gutterWidth = 0.3;
							}
							else { // 公制
								laneWidth = 5;
								curbWidth = 0.4;
								gutterWidth = 1.2;
							}

							Point3d pt = new Point3d(x, y, 0);
							ObjectId aid = doc.AssemblyCollection.Add(_assemblyName, AssemblyType.Normal, pt);
							Assembly newAssembly = trans.GetObject(aid, OpenMode.ForWrite) as Assembly;

							ObjectId cId = doc.SubassemblyCollection.ImportStockSubassembly("BasicCurbAndGutter - Left", "Subassembly.BasicCurbAndGutter", pt);
							Subassembly curb = trans.GetObject(cId, OpenMode.ForWrite) as Subassembly;
							curb.Side = SubassemblySideType.Left;
							curb.ParamsDouble["CurbWidth"].Value = curbWidth;
							curb.ParamsDouble["GutterWidth"].Value = gutterWidth;
							newAssembly.AddSubassembly(cId);

							ObjectId laneId = doc.SubassemblyCollection.ImportStockSubassembly("Left Lane", "Subassembly.LaneSuperelevationAOR", pt);
							Subassembly lane = trans.GetObject(laneId, OpenMode.ForWrite) as Subassembly;
							lane.Side = SubassemblySideType.Left;
							lane.ParamsDouble["Width"].Value = laneWidth;
							// DefaultSlope is fixed at 0.02 whatever the drawing units, unlike the
							// widths.
							lane.ParamsDouble["DefaultSlope"].Value = 0.02;
							newAssembly.AddSubassembly(laneId, curb.Points[3]);
						}

						trans.Commit();
					}
				}
			}
			catch (System.Exception ex) {
				Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.Message + "\n");
			}
		}

		/// <summary>
		/// Creates an assembly at (x, y, 0) that holds a single superelevation lane on the left
		/// side with its stock parameters, unless the name already exists.
		/// </summary>
		public void AddTorusAssembly(string _assemblyName, double x, double y)
		{
			CivilDocument doc = CivilApplication.ActiveDocument;
			try {
				using (Application.DocumentManager.MdiActiveDocument.LockDocument()) {
					using (Transaction trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {

						bool isfound = false;
						foreach (ObjectId oid in doc.AssemblyCollection) {
							Assembly assembly = trans.GetObject(oid, OpenMode.ForRead) as Assembly;
							if (assembly.Name == _assemblyName) {
								isfound = true;
								break;
							}
						}
						if (!isfound) {

							Point3d pt = new Point3d(x, y, 0);
							ObjectId aid = doc.AssemblyCollection.Add(_assemblyName, AssemblyType.Normal, pt);
							Assembly newAssembly = trans.GetObject(aid, OpenMode.ForWrite) as Assembly;

							ObjectId lId = doc.SubassemblyCollection.ImportStockSubassembly("LaneSuperelevationAOR - Left", "Subassembly.LaneSuperelevationAOR", pt);
							Subassembly left = trans.GetObject(lId, OpenMode.ForWrite) as Subassembly;
							left.Side = SubassemblySideType.Left;
							newAssembly.AddSubassembly(lId);
						}

						trans.Commit();
					}
				}
			}
			catch (System.Exception ex) {
				Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.Message + "\n");
			}
		}

		/// <summary>
		/// Same as AddTorusAssembly, except that the single lane is set to the right side.
		/// </summary>
		public void AddTorusAssemblyRight(string _assemblyName, double x, double y)
		{
			CivilDocument doc = CivilApplication.ActiveDocument;
			try {
				using (Application.DocumentManager.MdiActiveDocument.LockDocument()) {
					using (Transaction trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {

						bool isfound = false;
						foreach (ObjectId oid in doc.AssemblyCollection) {
							Assembly assembly = trans.GetObject(oid, OpenMode.ForRead) as Assembly;
							if (assembly.Name == _assemblyName) {
								isfound = true;
								break;
							}
						}
						if (!isfound) {

							Point3d pt = new Point3d(x, y, 0);
							ObjectId aid = doc.AssemblyCollection.Add(_assemblyName, AssemblyType.Normal, pt);
							Assembly newAssembly = trans.GetObject(aid, OpenMode.ForWrite) as Assembly;

							ObjectId lId = doc.SubassemblyCollection.ImportStockSubassembly("LaneSuperelevationAOR - Left", "Subassembly.LaneSuperelevationAOR", pt);
							Subassembly left = trans.GetObject(lId, OpenMode.ForWrite) as Subassembly;
							left.Side = SubassemblySideType.Right;
							newAssembly.AddSubassembly(lId);
						}

						trans.Commit();
					}
				}
			}
			catch (System.Exception ex) {
				Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.Message + "\n");
			}
		}

	}
}
