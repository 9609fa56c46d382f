/*
 * Finds a Civil 3D corridor in the active drawing by its name and rebuilds it on request. The
 * constructor and Rebuild both lock the active document, open a transaction, walk the document's
 * corridor collection comparing names, stop at the first match and commit. The name given to the
 * constructor is kept, and Rebuild uses it to look the corridor up again instead of relying on the
 * stored object. Any exception is caught, and its message is written to the editor's command line
 * rather than rethrown.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;

namespace MimeRo
{
    public class CorridorNet
    {
        /// <summary>
        /// Set to the first corridor whose name matches; stays null if none does, and is replaced
        /// on each Rebuild lookup.
        /// </summary>
        Corridor m_corridor;
        string m_name;

        public CorridorNet(string _name)
        {
            CivilDocument civilDoc = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
            // The name is stored before the lookup, so Rebuild can still search by it even if this
            // constructor finds nothing or throws.
            m_name = _name;
            try
            {
                using (var acLockDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
                using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                {
                    foreach (ObjectId idCorridor in civilDoc.CorridorCollection)
                    {
                        Corridor corridor = tr.GetObject(idCorridor, OpenMode.ForWrite) as Corridor;

                        // String equality here is ordinal and case-sensitive, so "Main" does not
                        // match "main".
                        if (corridor.Name == _name)
                        {
                            m_corridor = corridor;
                            break;
                        }
                    }
                    tr.Commit();
                }
            }
            catch (System.Exception ex)
            {
                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.Message + "\n");
            }
        }

        public void Rebuild()
        {
            CivilDocument civilDoc = Autodesk.Civil.ApplicationServices.CivilApplication.ActiveDocument;
            try
            {
                using (var acLockDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
                using (Transaction tr = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
                {
                    foreach (ObjectId idCorridor in civilDoc.CorridorCollection)
                    {
                        Corridor corridor = tr.GetObject(idCorridor, OpenMode.ForWrite) as Corridor;

                        // Only the first corridor with this name is rebuilt; later corridors
                        // sharing the name are left untouched.
                        if (corridor.Name == m_name)
                        {
                            m_corridor = corridor;
                            m_corridor.Rebuild();
                            break;
                        }
                    }
                    // Committing keeps the rebuild's changes; it also runs when no name matched.
                    tr.Commit();
                }
            }
            catch (System.Exception ex)
            {
                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(ex.Message + "\n");
            }
        }
    }
}
