// Stand-in for the Civil 3D and AutoCAD COM objects that the module's surface add-boundary calls: a TIN
// surface, its drawing's database and model space, the 3D polyline it adds there, the surface's boundaries
// collection and a boundary. Each is a COM object with IUnknown and IDispatch first in its vtable, then the
// methods the module calls, from slot 7 on, in the order given below; each holds what it is given so that it can be read back.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CivilCom
{
	public class ComObject
	{
		[UnmanagedFunctionPointer(CallingConvention.StdCall)] delegate uint RefCount(IntPtr self);
		[UnmanagedFunctionPointer(CallingConvention.StdCall)] delegate int NotImplemented(IntPtr self);
		[UnmanagedFunctionPointer(CallingConvention.StdCall)] protected delegate int GetObject(IntPtr self, out IntPtr result);
		[UnmanagedFunctionPointer(CallingConvention.StdCall)] protected delegate int AddPolyline(IntPtr self, IntPtr points, out IntPtr result);
		[UnmanagedFunctionPointer(CallingConvention.StdCall)] protected delegate int AddBoundary(IntPtr self, IntPtr entity, IntPtr name, int type, short nonDestructive, double midOrdinate, out IntPtr result);

		static readonly Dictionary<IntPtr, ComObject> Objects = new Dictionary<IntPtr, ComObject>();
		static readonly RefCount AddRefFn = self => (uint)++Objects[self].References;
		static readonly RefCount ReleaseFn = self => (uint)--Objects[self].References;
		static readonly NotImplemented NotImplementedFn = self => unchecked((int)0x80004001);
		readonly List<Delegate> methods = new List<Delegate>();

		public IntPtr Pointer { get; }
		public int References { get; private set; } = 1;

		protected ComObject(params Delegate[] interfaceMethods)
		{
			methods.AddRange(new Delegate[] { NotImplementedFn, AddRefFn, ReleaseFn, NotImplementedFn, NotImplementedFn, NotImplementedFn, NotImplementedFn });
			methods.AddRange(interfaceMethods);
			IntPtr vtable = Marshal.AllocHGlobal(8 * methods.Count);
			for (int i = 0; i < methods.Count; i++)
				Marshal.WriteIntPtr(vtable, 8 * i, Marshal.GetFunctionPointerForDelegate(methods[i]));
			Pointer = Marshal.AllocHGlobal(8);
			Marshal.WriteIntPtr(Pointer, vtable);
			Objects[Pointer] = this;
		}

		internal static T Of<T>(IntPtr pointer) where T : ComObject => (T)Objects[pointer];

		// A result handed out carries a reference of its own, as a COM out parameter does.
		protected static int HandOut(ComObject o, out IntPtr result)
		{
			o.References++;
			result = o.Pointer;
			return 0;
		}
	}

	// IAeccTinSurface: slot 7 get_Database, slot 8 get_Boundaries.
	public sealed class TinSurface : ComObject
	{
		readonly Database database = new Database();
		public SurfaceBoundaries Boundaries { get; } = new SurfaceBoundaries();
		public int FailWith { get; set; }

		public TinSurface() : base(new GetObject(GetDatabase), new GetObject(GetBoundaries)) { }

		static int GetDatabase(IntPtr self, out IntPtr result) => HandOut(Of<TinSurface>(self).database, out result);

		static int GetBoundaries(IntPtr self, out IntPtr result)
		{
			TinSurface surface = Of<TinSurface>(self);
			result = IntPtr.Zero;
			return surface.FailWith != 0 ? surface.FailWith : HandOut(surface.Boundaries, out result);
		}
	}

	// IAcadDatabase: slot 7 get_ModelSpace.
	public sealed class Database : ComObject
	{
		public ModelSpace ModelSpace { get; } = new ModelSpace();
		public Database() : base(new GetObject(GetModelSpace)) { }
		static int GetModelSpace(IntPtr self, out IntPtr result) => HandOut(Of<Database>(self).ModelSpace, out result);
	}

	// IAcadModelSpace: slot 7 Add3DPoly, given a VARIANT holding a SAFEARRAY of doubles, x y z a vertex.
	public sealed class ModelSpace : ComObject
	{
		public List<Polyline3d> Entities { get; } = new List<Polyline3d>();
		public ModelSpace() : base(new AddPolyline(Add3DPoly)) { }

		static unsafe int Add3DPoly(IntPtr self, IntPtr points, out IntPtr result)
		{
			result = IntPtr.Zero;
			if (*(ushort*)points != 0x2005) // VT_ARRAY | VT_R8
				return unchecked((int)0x80020005);
			byte* psa = *(byte**)((byte*)points + 8);
			uint count = *(uint*)(psa + 24);
			var entity = new Polyline3d(new double[count]);
			Marshal.Copy(*(IntPtr*)(psa + 16), entity.Coordinates, 0, (int)count);
			Of<ModelSpace>(self).Entities.Add(entity);
			return HandOut(entity, out result);
		}
	}

	public sealed class Polyline3d : ComObject
	{
		public double[] Coordinates { get; }
		public Polyline3d(double[] coordinates) { Coordinates = coordinates; }
	}

	// IAeccSurfaceBoundaries: slot 7 Add(entity, name, type, non-destructive breakline, mid-ordinate distance).
	public sealed class SurfaceBoundaries : ComObject
	{
		public List<SurfaceBoundary> Items { get; } = new List<SurfaceBoundary>();
		public SurfaceBoundaries() : base(new AddBoundary(Add)) { }

		static int Add(IntPtr self, IntPtr entity, IntPtr name, int type, short nonDestructive, double midOrdinate, out IntPtr result)
		{
			var boundary = new SurfaceBoundary(Marshal.PtrToStringUni(name), type, Of<Polyline3d>(entity).Coordinates);
			Of<SurfaceBoundaries>(self).Items.Add(boundary);
			return HandOut(boundary, out result);
		}
	}

	public sealed class SurfaceBoundary : ComObject
	{
		public string Name { get; }
		public int Type { get; }
		public double[] Coordinates { get; }
		public SurfaceBoundary(string name, int type, double[] coordinates) { Name = name; Type = type; Coordinates = coordinates; }
	}
}
