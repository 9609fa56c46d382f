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

	// CCivil3dSurface's add-boundary.
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool fxe(CCivil3dSurface* __that, CC3dCurve* aBoundary, int num, [MarshalAs(UnmanagedType.U1)] bool bNamed, char* strName, [MarshalAs(UnmanagedType.U1)] bool bDefault);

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

	internal static CC3dPoint* knv(CC3dPoint* h, CC3dPoint* other)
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

		for (ulong i = count; i > 0uL; i--)
		{
			ReleaseProfilePoint(h + (i - 1uL));
		}

		if ((flags & 1u) != 0)
		{
			delete(block);
		}

		return block;
	}

	// CPointLessThanByXYHelper: orders points by x, then by y.
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool mkd(CPointLessThanByXYHelper* h, CC3dPoint* _Left, CC3dPoint* _Right)
	{
		double* l = (double*)_Left;
		double* r = (double*)_Right;
		return l[0] < r[0] || (l[0] == r[0] && l[1] < r[1]);
	}
}
