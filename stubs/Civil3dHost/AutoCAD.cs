// Stand-in for the AutoCAD .NET API of the host (Civil 3D), which is not rebuilt here: only the members
// that MimeRo, the example and the tests call, over a plain in-memory drawing (Database). A drawing
// opens from a small text description, the stand-in for a drawing file (see Database.Load).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.Runtime
{
	[AttributeUsage(AttributeTargets.Assembly)]
	public sealed class CommandClassAttribute : Attribute
	{
		public CommandClassAttribute(Type type) { Type = type; }
		public Type Type { get; }
	}

	public interface IExtensionApplication
	{
		void Initialize();
		void Terminate();
	}
}

namespace Autodesk.AutoCAD.Colors
{
	// The plug-in names this namespace in a using directive and uses nothing of it.
	internal static class NamespaceAnchor { }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
	public static class Application
	{
		public static DocumentCollection DocumentManager { get; } = new DocumentCollection();
	}
}

namespace Autodesk.AutoCAD.ApplicationServices
{
	public sealed class DocumentCollection
	{
		public Document MdiActiveDocument { get; private set; }

		// Opens a drawing described in a text file and makes it the active document.
		public Document Open(string fileName)
		{
			MdiActiveDocument = new Document(Database.Load(File.ReadAllLines(fileName)));
			return MdiActiveDocument;
		}
	}

	public sealed class Document
	{
		internal Document(Database database) { Database = database; }
		public Database Database { get; }
		public Editor Editor { get; } = new Editor();
		public IDisposable LockDocument() => new Transaction(null);
	}
}

namespace Autodesk.AutoCAD.EditorInput
{
	public sealed class Editor
	{
		public void WriteMessage(string message) => Console.Out.Write(message);
	}
}

namespace Autodesk.AutoCAD.Geometry
{
	public struct Point3d
	{
		public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
		public double X { get; }
		public double Y { get; }
		public double Z { get; }
		public override string ToString() => $"({X},{Y},{Z})";
	}
}

namespace Autodesk.AutoCAD.DatabaseServices
{
	public enum OpenMode { ForRead, ForWrite }

	public struct ObjectId : IEquatable<ObjectId>
	{
		internal ObjectId(long handle) { Handle = handle; }
		public static ObjectId Null => default;
		public long Handle { get; }
		public bool IsNull => Handle == 0;
		public bool Equals(ObjectId other) => Handle == other.Handle;
		public override bool Equals(object obj) => obj is ObjectId other && Equals(other);
		public override int GetHashCode() => Handle.GetHashCode();
		public static bool operator ==(ObjectId a, ObjectId b) => a.Equals(b);
		public static bool operator !=(ObjectId a, ObjectId b) => !a.Equals(b);
		public override string ToString() => IsNull ? "(null)" : "#" + Handle;
	}

	public sealed class ObjectIdCollection : IEnumerable<ObjectId>
	{
		readonly List<ObjectId> ids = new List<ObjectId>();
		public ObjectIdCollection() { }
		public ObjectIdCollection(IEnumerable<ObjectId> items) { ids.AddRange(items); }
		public int Count => ids.Count;
		public ObjectId this[int index] => ids[index];
		public int Add(ObjectId id) { ids.Add(id); return ids.Count - 1; }
		public IEnumerator<ObjectId> GetEnumerator() => ids.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public abstract class DBObject
	{
		public ObjectId ObjectId { get; internal set; }
		internal Database Database { get; set; }
		public bool IsErased { get; private set; }

		public void Erase()
		{
			IsErased = true;
			Database.Remove(this);
			Database.OnUndo(() => { IsErased = false; Database.Objects.Add(ObjectId, this); });
		}
	}

	public sealed class TransactionManager
	{
		internal TransactionManager(Database database) { this.database = database; }
		readonly Database database;
		public Transaction StartTransaction() => new Transaction(database);
	}

	// Changes go straight into the drawing, and the open transaction notes how to undo each add and erase.
	// Disposed without Commit, a transaction undoes its own; committed, it hands them to the one around it.
	public sealed class Transaction : IDisposable
	{
		internal Transaction(Database database)
		{
			this.database = database;
			database?.OpenTransactions.Add(this);
		}
		readonly Database database;
		internal readonly List<Action> Undo = new List<Action>();

		public DBObject GetObject(ObjectId id, OpenMode mode)
		{
			if (!database.Objects.TryGetValue(id, out DBObject obj))
				throw new InvalidOperationException("eInvalidObjectId " + id);
			return obj;
		}

		public void Commit()
		{
			database.OpenTransactions.Remove(this);
			database.OnUndo(Undo.ToArray());
		}

		public void Dispose()
		{
			if (database == null || !database.OpenTransactions.Remove(this)) return;
			for (int i = Undo.Count - 1; i >= 0; i--)
				Undo[i]();
		}
	}

	public sealed partial class Database
	{
		long nextHandle = 1;
		internal readonly Dictionary<ObjectId, DBObject> Objects = new Dictionary<ObjectId, DBObject>();
		public TransactionManager TransactionManager => new TransactionManager(this);
		internal readonly List<Transaction> OpenTransactions = new List<Transaction>();

		// Notes undo steps in the innermost open transaction; with none open the change stays.
		internal void OnUndo(params Action[] steps)
		{
			if (OpenTransactions.Count > 0)
				OpenTransactions[OpenTransactions.Count - 1].Undo.AddRange(steps);
		}

		internal ObjectId Append(DBObject obj)
		{
			obj.ObjectId = new ObjectId(nextHandle++);
			obj.Database = this;
			Objects.Add(obj.ObjectId, obj);
			OnUndo(() => Objects.Remove(obj.ObjectId));
			return obj.ObjectId;
		}

		internal void Remove(DBObject obj) => Objects.Remove(obj.ObjectId);
	}
}
