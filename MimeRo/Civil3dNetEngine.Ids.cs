/*
 * Looks up Civil 3D object ids by name in the active drawing: the name of an alignment's first
 * profile, a profile id within an alignment, and a surface id. Each lookup locks the active
 * document and opens objects read-only in a transaction that is never committed. When nothing
 * matches, or an exception occurs (its message is written to the editor first), it returns "" or
 * ObjectId.Null.
 */
using System;

using Autodesk.AutoCAD.DatabaseServices;

using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace MimeRo
{
	public partial class Civil3dNetEngine
	{
		/// <summary>
		/// Returns the name of whichever profile GetProfileIds lists first; an alignment with no
		/// profiles falls out of the loop to the empty string.
		/// </summary>
		private string GetFirstProfileName(string _alignName)
		{
			ObjectId aid = GetAlignmentId(_alignName);
			if (aid.IsNull)
				return "";
			try {
				using (Application.DocumentManager.MdiActiveDocument.LockDocument()) {
					using (Transaction trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {
						Alignment alignment = trans.GetObject(aid, OpenMode.ForRead) as Alignment;
						foreach (ObjectId pid in alignment.GetProfileIds()) {
							Profile profile = trans.GetObject(pid, OpenMode.ForRead) as Profile;
							return profile.Name;
						}
					}
				}
			}
			catch (System.Exception ex) {
				Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.Message + "\n");
			}

			return "";
		}

		private ObjectId GetProfileId(string _alignName, string _profileName)
		{
			ObjectId aid = GetAlignmentId(_alignName);
			if (aid.IsNull)
				return ObjectId.Null;
			try {
				using (Application.DocumentManager.MdiActiveDocument.LockDocument()) {
					using (Transaction trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {
						Alignment alignment = trans.GetObject(aid, OpenMode.ForRead) as Alignment;
						foreach (ObjectId pid in alignment.GetProfileIds()) {
							Profile profile = trans.GetObject(pid, OpenMode.ForRead) as Profile;
							// The comparison is exact and case-sensitive; with duplicate profile
							// names the first listed id wins.
							if (profile.Name == _profileName)
								return pid;
						}
					}
				}
			}
			catch (System.Exception ex) {
				Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.Message + "\n");
			}

			return ObjectId.Null;
		}

		private ObjectId GetSurfaceId(string _name)
		{
			CivilDocument doc = CivilApplication.ActiveDocument;
			try {
				using (Application.DocumentManager.MdiActiveDocument.LockDocument()) {
					using (Transaction trans = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction()) {
						// Searches every surface in the Civil document, not only those tied to an
						// alignment. An object that fails the cast to Surface leaves surface null,
						// and the resulting exception is reported and yields ObjectId.Null.
						foreach (ObjectId oid in doc.GetSurfaceIds()) {
							Surface surface = trans.GetObject(oid, OpenMode.ForRead) as Surface;
							if (surface.Name == _name)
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
	}
}
