using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal unsafe partial class Module1
{
	// The module's angle constants: a half turn and a full turn in radians, and the values derived from them.
	internal static double aux = Math.PI;
	internal static double cdf = Math.PI;
	internal static double ddd = Math.PI;
	internal static double apu = 2.0 * Math.PI;
	internal static double cbw = 2.0 * Math.PI;
	internal static double dce = 2.0 * Math.PI;
	internal static double asv, aob, arq, atn, apw, aoa, aqr, ast, aqj;
	internal static double ccr, cbo, cch, ccv, cbx, cbn, cce, cco, cca;
	internal static double dcw, dca, dco, dcy, dcf, dbz, dcn, dcu, dci;

	// The module's start, as its C++/CLI module constructor: the atexit lists, the constant initializers, and
	// the resolver that finds MimeRo.dll where the plug-in is installed.
	static Module1()
	{
		_initatexit_m();
		_initatexit_app_domain();
		ScaleAuxToAsv();
		ConvertAuxToDegrees();
		ScaleAuxToQuarter();
		ScaleAuxToHalf();
		ScaleAuxToThreeQuarters();
		CopyAuxToAoa();
		ScaleAuxByOneAndHalf();
		CopyApuToAst();
		ComputeAqjFromApu();
		UpdateFourTimesBase();
		UpdateDegreeFactor();
		UpdateQuarterBase();
		UpdateHalfBase();
		UpdateThreeQuarterBase();
		UpdateBaseValue();
		UpdateOneAndHalfBase();
		UpdateCopyBase();
		UpdateFullTurnRatio();
		SetQuadrupleBase();
		SetDegreeScale();
		SetQuarterBase();
		SetHalfBase();
		SetThreeQuarterBase();
		SetUnitBase();
		SetOneAndHalfBase();
		AssignAlternateCircle();
		SetInverseCircle();
		AppDomain.CurrentDomain.AssemblyResolve += ResolveCivil3dAssembly;
	}

	// The name a surface's default boundary is given.
	internal static char* BOUNDARY_NAME = (char*)Marshal.StringToHGlobalUni("Boundary");

	// The entry at a slot of a COM object's vtable; IUnknown and IDispatch take the first seven.
	internal static void* VTableSlot(void* p, int slot) => (*(void***)p)[slot];

	// CCivil3dSurface's add-boundary: the curves, each from its start, with the last one's end, make one 3D
	// polyline in the surface's drawing, which the surface's boundaries take as one outer boundary, under the
	// name given or, for the default one, under BOUNDARY_NAME. A CCivil3dSurface holds its TIN surface after
	// its 8-byte base; a CC3dCurve is its start and end point. Returns whether every call succeeded.
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AddSurfaceBoundary(CCivil3dSurface* __that, CC3dCurve* aBoundary, int num, [MarshalAs(UnmanagedType.U1)] bool bNamed, char* strName, [MarshalAs(UnmanagedType.U1)] bool bDefault)
	{
		IAeccTinSurface* surface = GetTinSurface((ComWrappers.TinSurfaceHandleBase*)((byte*)__that + 8));
		if (surface == null || aBoundary == null || num <= 0)
		{
			return false;
		}

		ComWrappers.DoubleSafeArray points = default;
		tagSAFEARRAYBOUND bound;
		*(uint*)&bound = (uint)(3 * (num + 1));
		*((int*)&bound + 1) = 0;
		int hr = CreateSafeArray(&points, &bound, 1u);
		for (int i = 0; hr >= 0 && i <= num; i++)
		{
			double* vertex = i < num ? (double*)(aBoundary + i) : (double*)((byte*)(aBoundary + num - 1) + sizeof(CC3dPoint));
			for (int k = 0; k < 3; k++)
			{
				*GetSafeArrayDoubleAt(&points, 3 * i + k) = vertex[k];
			}
		}

		tagVARIANT vertices = default;
		*(ushort*)&vertices = 0x2005;
		*(tagSAFEARRAY**)((byte*)&vertices + 8) = GetSafeArrayPointer(&points);
		CComBSTR name;
		InitBstrFromChars(&name, bDefault ? BOUNDARY_NAME : strName);
		ComWrappers.SurfaceBoundariesHandle boundaries;
		ResetSurfaceBoundariesHandle(&boundaries);
		ComWrappers.AcadDatabaseHandle database;
		ResetAcadDatabaseHandle(&database);
		DispatchHandle modelSpace;
		InitDispatchHandle(&modelSpace, 0);
		ComWrappers.AcadEntityHandle entity;
		ResetAcadEntityHandle(&entity);
		ComWrappers.SurfaceBoundaryHandle boundary;
		ResetSurfaceBoundaryHandle(&boundary);

		if (hr >= 0)
		{
			hr = ((delegate* unmanaged[Stdcall]<void*, IAeccSurfaceBoundaries**, int>)VTableSlot(surface, 8))(surface, AsSurfaceBoundariesPointer((ComWrappers.SurfaceBoundariesHandleBase*)&boundaries));
		}

		if (hr >= 0)
		{
			hr = ((delegate* unmanaged[Stdcall]<void*, IAcadDatabase**, int>)VTableSlot(surface, 7))(surface, GetAcadDatabasePointerRef((ComWrappers.AcadDatabaseHandleBase*)&database));
		}

		if (hr >= 0)
		{
			void* db = *(void**)&database;
			hr = ((delegate* unmanaged[Stdcall]<void*, void**, int>)VTableSlot(db, 7))(db, (void**)&modelSpace);
		}

		if (hr >= 0)
		{
			void* ms = *(void**)&modelSpace;
			hr = ((delegate* unmanaged[Stdcall]<void*, tagVARIANT*, IAcadEntity**, int>)VTableSlot(ms, 7))(ms, &vertices, AsAcadEntityPointer((ComWrappers.AcadEntityHandleBase*)&entity));
		}

		if (hr >= 0)
		{
			void* all = *(void**)&boundaries;
			hr = ((delegate* unmanaged[Stdcall]<void*, IAcadEntity*, char*, int, short, double, IAeccSurfaceBoundary**, int>)VTableSlot(all, 7))(all, GetAcadEntity((ComWrappers.AcadEntityHandleBase*)&entity), GetBstrValue(&name), 1, 0, 0.0, AsSurfaceBoundaryPointer((ComWrappers.SurfaceBoundaryHandleBase*)&boundary));
		}

		ClearSurfaceBoundary(&boundary);
		ClearAcadEntity(&entity);
		ReleaseDispatchHandle(&modelSpace);
		ReleaseAcadDatabaseHandle(&database);
		ClearSurfaceBoundaries(&boundaries);
		FreeBstr(&name);
		DiscardSafeArray(&points);
		return hr >= 0;
	}

	[DllImport("msvcp140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _Xbad_alloc();

	// CC3dProfilePoint and CC3dPoint copy member by member.
	internal static CC3dProfilePoint* CopyProfilePointMembers(CC3dProfilePoint* h, CC3dProfilePoint* other)
	{
		Buffer.MemoryCopy(other, h, sizeof(CC3dProfilePoint), sizeof(CC3dProfilePoint));
		return h;
	}

	internal static CC3dPoint* CopyPointMembers(CC3dPoint* h, CC3dPoint* other)
	{
		Buffer.MemoryCopy(other, h, sizeof(CC3dPoint), sizeof(CC3dPoint));
		return h;
	}

	// CC3dProfilePoint's deleting destructor; flag 2 is an array, counted in the 8 bytes before it.
	internal static void* DeleteProfilePoints(CC3dProfilePoint* h, uint flags)
	{
		void* block = h;
		ulong count = 1uL;
		if ((flags & 2u) != 0)
		{
			block = (ulong*)h - 1;
			count = *(ulong*)block;
		}

		__ehvec_dtor(h, (ulong)sizeof(CC3dProfilePoint), count, (delegate*<void*, void>)(delegate*<CC3dProfilePoint*, void>)&ReleaseProfilePoint);

		if ((flags & 1u) != 0)
		{
			delete(block);
		}

		return block;
	}

	// CPointLessThanByXYHelper: orders points by x, then by y.
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsPointLessByXY(CPointLessThanByXYHelper* h, CC3dPoint* _Left, CC3dPoint* _Right)
	{
		double* l = (double*)_Left;
		double* r = (double*)_Right;
		return l[0] < r[0] || (l[0] == r[0] && l[1] < r[1]);
	}
}
