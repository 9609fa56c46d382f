/*
 * Checks that Module1's boundary helpers pass two curves to a TinSurface as one boundary, under
 * the default or a given name, and add nothing when the surface call fails. Add builds a
 * CCivil3dSurface by hand with the surface pointer at byte 8.
 */
using System;
using System.Linq;
using CivilCom;
using Xunit;

public unsafe class SurfaceBoundaryTests
{
	// Two curves, (0,0,0) to (10,0,0) and (10,0,0) to (10,5,1), each a start and an end point.
	static readonly double[] Curves = { 0, 0, 0, 0, 10, 0, 0, 0, 10, 0, 0, 0, 10, 5, 1, 0 };

	static bool Add(TinSurface tin, string name)
	{
		CCivil3dSurface surface = default;
		*(IntPtr*)((byte*)&surface + 8) = tin.Pointer;
		fixed (double* curves = Curves)
		fixed (char* text = name)
			return name == null ? Module1.AddDefaultBoundary(&surface, (CC3dCurve*)curves, 2) : Module1.AddNamedBoundary(&surface, text, (CC3dCurve*)curves, 2);
	}

	[Fact]
	public void DefaultBoundaryTakesBoundaryNameAndTheCurves()
	{
		var tin = new TinSurface();
		Assert.True(Add(tin, null));
		SurfaceBoundary boundary = tin.Boundaries.Items.Single();
		Assert.Equal(new string(Module1.BOUNDARY_NAME), boundary.Name);
		// The end of the first curve and the start of the second are the same point, (10,0,0), so
		// the boundary holds three points, not four.
		Assert.Equal(new double[] { 0, 0, 0, 10, 0, 0, 10, 5, 1 }, boundary.Coordinates);
		Assert.Equal((1, 1), (tin.Boundaries.References, boundary.References));
	}

	[Fact]
	public void NamedBoundaryTakesItsName()
	{
		var tin = new TinSurface();
		Assert.True(Add(tin, "Edge"));
		Assert.Equal("Edge", tin.Boundaries.Items.Single().Name);
	}

	[Fact]
	public void FailedSurfaceCallAddsNothing()
	{
		var tin = new TinSurface { FailWith = unchecked((int)0x80004005) };
		Assert.False(Add(tin, null));
		Assert.Empty(tin.Boundaries.Items);
	}
}
