/*
 * Drives Module1's native helpers directly through raw pointers and hand-laid memory, checking
 * start-up state, the assembly resolver, the engine and corridor wrappers, and the COM and
 * container helpers. Each test writes fields at fixed byte offsets, so it depends on those
 * layouts. A fake COM object is a vtable pointer at offset 0 and an int reference count at offset
 * 8. NewComObject builds fake COM objects and Refs reads their count back, so tests can check that
 * every holder releases exactly what it took.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Autodesk.Civil.ApplicationServices;
using Autodesk.Civil.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using MimeRo;
using Xunit;

public unsafe class ModuleTests
{
	// A COM object of the test's own, as Civil 3D hands them in: { vtable, reference count }.
	[UnmanagedFunctionPointer(CallingConvention.StdCall)]
	delegate uint RefCountFn(IntPtr self);

	/// <summary>
	/// Each fake reads and writes the count at byte 8, just past the vtable pointer, and returns
	/// the new count.
	/// </summary>
	static readonly RefCountFn AddRef = self => (uint)++*(int*)(self + 8);
	static readonly RefCountFn Release = self => (uint)--*(int*)(self + 8);
	/// <summary>
	/// Static initialisers run in textual order, so AddRef and Release are already set when
	/// MakeVTable runs; holding the delegates in static fields also keeps their native function
	/// pointers valid.
	/// </summary>
	static readonly IntPtr VTable = MakeVTable();

	static IntPtr MakeVTable()
	{
		// Three 8-byte slots in IUnknown order: slots 1 and 2 are AddRef and Release, and slot 0
		// points at AddRef as well.
		IntPtr v = Marshal.AllocHGlobal(24);
		Marshal.WriteIntPtr(v, 0, Marshal.GetFunctionPointerForDelegate(AddRef));
		Marshal.WriteIntPtr(v, 8, Marshal.GetFunctionPointerForDelegate(AddRef));
		Marshal.WriteIntPtr(v, 16, Marshal.GetFunctionPointerForDelegate(Release));
		return v;
	}

	static void* NewComObject()
	{
		IntPtr o = Marshal.AllocHGlobal(16);
		Marshal.WriteIntPtr(o, VTable);
		// The count starts at 1 for the caller's own reference, so Refs returns 1 again once every
		// holder has let go.
		Marshal.WriteInt32(o, 8, 1);
		return (void*)o;
	}

	static int Refs(void* o) => *(int*)((byte*)o + 8);

	static string Text(char* s) => s == null ? null : new string(s);

	[Fact]
	public void StartSetsUpTheAtexitListsTheConstantsAndTheResolver()
	{
		// Both exit lists start empty, with begin equal to end, and the module list reports room
		// for 32.
		Assert.True(Module1.__onexitbegin_m != null && Module1.__onexitend_m == Module1.__onexitbegin_m && Module1.__exit_list_size == 32uL);
		Assert.True(Module1.__onexitbegin_app_domain != null && Module1.__onexitend_app_domain == Module1.__onexitbegin_app_domain);
		foreach (double perDegree in new[] { Module1.aob, Module1.cbo, Module1.dca })
			Assert.Equal(Math.PI / 180.0, perDegree, 12);
		foreach (double perRadian in new[] { Module1.aqj, Module1.cca, Module1.dci })
			Assert.Equal(180.0 / Math.PI, perRadian, 12);
		// Reads the AssemblyResolve event's delegate by reflection to check that the resolver is
		// registered on the current domain.
		var handlers = (Delegate)typeof(AppDomain).GetField("AssemblyResolve", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain);
		Assert.Contains(handlers.GetInvocationList(), d => d.Method.Name == "ResolveCivil3dAssembly");
	}

	// The install path is the module's own string; on Linux it is one file name in the current folder.
	static string InstallPath()
	{
		MethodInfo resolver = typeof(Module1).GetMethod("ResolveCivil3dAssembly", BindingFlags.NonPublic | BindingFlags.Static);
		byte[] il = resolver.GetMethodBody().GetILAsByteArray();
		// Scans the resolver's body bytes and, at each 0x72, reads the next four bytes as a string
		// token; a 0x72 inside another operand gives a bad token, so ArgumentException is caught
		// and the scan moves on.
		for (int i = 0; i + 4 < il.Length; i++) {
			if (il[i] != 0x72) continue; // ldstr
			try {
				string s = resolver.Module.ResolveString(BitConverter.ToInt32(il, i + 1));
				if (s.EndsWith("MimeRo.dll")) return s;
			}
			catch (ArgumentException) { }
		}
		throw new InvalidOperationException("no install path");
	}

	[Fact]
	public void ResolverLoadsMimeRoFromTheInstallPathOnly()
	{
		// Runs in a fresh temp folder so the relative install path starts absent; finally restores
		// the working folder even when an assertion fails.
		string old = Environment.CurrentDirectory;
		string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(dir);
		Environment.CurrentDirectory = dir;
		try {
			var mimeRo = new ResolveEventArgs(typeof(Civil3dNetEngine).Assembly.FullName);
			// An unreferenced name and MimeRo before the copy both give null; once the file sits
			// at the install path MimeRo loads from it, and a core library name still gives null.
			Assert.Null(Module1.ResolveCivil3dAssembly(null, new ResolveEventArgs("NotReferenced, Version=1.0.0.0")));
			Assert.Null(Module1.ResolveCivil3dAssembly(null, mimeRo));
			File.Copy(typeof(Civil3dNetEngine).Assembly.Location, InstallPath());
			Assert.Equal("MimeRo", Module1.ResolveCivil3dAssembly(null, mimeRo).GetName().Name);
			Assert.Null(Module1.ResolveCivil3dAssembly(null, new ResolveEventArgs(typeof(object).Assembly.FullName)));
		}
		finally {
			Environment.CurrentDirectory = old;
		}
	}

	[Fact]
	public void EngineWrapperHoldsTheEngineNativeCodeCalls()
	{
		EngineTests.OpenDrawing();
		var engine = new Civil3dNetEngine();
		// One 8-byte slot holds the engine reference; Init must come before Set, and Get returns
		// the very same instance.
		var wrapper = (Civil3dNetEngineWrapperPrivate*)Module1.AllocateMemory(8uL);
		Module1.InitEngineWrapper(wrapper);
		Module1.SetEngineHandleTarget((EngineHandle*)wrapper, engine);
		Assert.Same(engine, Module1.GetEngineHandleTarget((EngineHandle*)wrapper));
		Module1.GetEngineHandleTarget((EngineHandle*)wrapper).CreateCorridor("Road");
		Module1.DeleteEngineWrapper(wrapper, 1u);
		// The corridor created through the handle stays in the drawing after the wrapper is
		// deleted.
		Assert.Single(CivilApplication.ActiveDocument.CorridorCollection);
	}

	[Fact]
	public void CorridorWrapperHoldsTheCorridorNativeCodeRebuilds()
	{
		EngineTests.OpenDrawing();
		var engine = new Civil3dNetEngine();
		engine.CreateCorridor("Road");
		var wrapper = (CorridorNetWrapperPrivate*)Module1.AllocateMemory(8uL);
		Module1.ResetCorridorNetWrapper(wrapper);
		Module1.SetCorridorNet((amd*)wrapper, engine.GetCorridor("Road"));
		Module1.GetCorridorNet((amd*)wrapper).Rebuild();
		Module1.DisposeCorridorWrapper(wrapper, 1u);
		using (Transaction tr = Application.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
			Assert.Equal(1, ((Corridor)tr.GetObject(CivilApplication.ActiveDocument.CorridorCollection.Single(), OpenMode.ForRead)).RebuildCount);
	}

	[Fact]
	public void BstrsCopyWithEmbeddedNullsAndCountReferences()
	{
		ATL.CComBSTR b, copy;
		fixed (char* s = "abc") Module1.InitBstrFromString(&b, s);
		Assert.Equal(("abc", 3u), (Text(Module1.GetBstrPointer(&b)), Module1.SysStringLen(Module1.GetBstrPointer(&b))));
		Module1.FreeBstr(&b);
		Module1.InitBstrFromString(&b, null);
		Assert.True(Module1.IsBstrNull(&b));
		// Six bytes cover the three UTF-16 characters of "a\0b", so the embedded null survives;
		// the copy keeps byte length 6 in its own buffer, so each is freed separately.
		fixed (char* s = "a\0b") *(char**)&b = Module1.SysAllocStringByteLen((sbyte*)s, 6u);
		*(char**)&copy = Module1.CopyBstr(&b);
		Assert.Equal((6u, "a\0b"), (Module1.SysStringByteLen(*(char**)&copy), new string(*(char**)&copy, 0, 3)));
		Module1.FreeBstr(&b);
		Module1.FreeBstr(&copy);

		// The data block is laid out by hand: string pointer at 0, a null pointer at 8 and a
		// reference count at 16 starting at 1.
		var data = (_bstr_t.Data_t*)Module1.AllocateMemory(24uL);
		fixed (char* s = "shared") *(char**)data = Module1.SysAllocString(s);
		*(sbyte**)((byte*)data + 8) = null;
		*(uint*)((byte*)data + 16) = 1u;
		_bstr_t first, second;
		*(_bstr_t.Data_t**)&first = data;
		Module1.CopyAssignBstrT(&second, &first);
		// Copy-assigning shares the block, so the count goes from 1 to 2 and both holders read
		// "shared" with length 6; releasing the last one nulls the holder's pointer.
		Assert.Equal((2u, 6u, "shared"), (*(uint*)((byte*)data + 16), Module1.GetBstrLength(&second), Text(Module1.GetBstrPointer(&second))));
		Module1.ReleaseBstr(&second);
		Assert.Equal(1u, *(uint*)((byte*)data + 16));
		Module1.ReleaseBstr(&first);
		Assert.True(*(void**)&first == null);
	}

	[Fact]
	public void VariantsCopyChangeTypeAndClear()
	{
		ATL.CComVariant v, copy;
		Module1.InitVariant(&v);
		// A variant keeps its type tag as a ushort at offset 0 and its value at offset 8; a new
		// one has tag 0.
		Assert.Equal(0, *(ushort*)&v);
		tagVARIANT src = default;
		*(ushort*)&src = 3; // VT_I4
		*(int*)((byte*)&src + 8) = 42;
		Assert.Equal(0, Module1.ChangeVariantTypeHr(&v, 5, &src)); // VT_R8
		Assert.Equal((5, 42.0), (*(ushort*)&v, *(double*)((byte*)&v + 8)));
		*(double*)((byte*)&v + 8) = 2.75;
		Module1.ChangeVariantTypeHr(&v, 3, null); // to VT_I4 in place: the nearest integer
		int nearest = *(int*)((byte*)&v + 8);
		(*(ushort*)&v, *(double*)((byte*)&v + 8)) = (5, 2.5);
		Module1.ChangeVariantTypeHr(&v, 3, null); // a half goes to the even one
		Assert.Equal((3, 2), (nearest, *(int*)((byte*)&v + 8)));
		Assert.Equal(0, Module1.ChangeVariantTypeHr(&v, 8, &src)); // VT_BSTR
		Module1.InitVariant(&copy);
		Module1.CopyAssignVariant(&copy, &v);
		Assert.Equal("42", Text(*(char**)((byte*)&copy + 8)));
		// Converting 42 to text gives "42", and the copy holds its own string, not the source's
		// pointer.
		Assert.True(*(char**)((byte*)&copy + 8) != *(char**)((byte*)&v + 8));
		Module1.ClearVariantOrThrow(&v);
		Assert.Equal(0, Module1.ClearVariantHr(&copy));
		Assert.Equal(0, *(ushort*)&copy);
		*(ushort*)&v = 0x7F; // no such type: the clear fails, so the throwing clear would throw
		Assert.Equal(unchecked((int)0x80020008), Module1.ClearVariantHr(&v));
	}

	[Fact]
	public void SafeArraysOfDoublesHoldTheirElementsAndRefuseBadCreates()
	{
		ATL.SafeArrayHandle h = default;
		tagSAFEARRAYBOUND bound;
		*(uint*)&bound = 3u;
		*((int*)&bound + 1) = 1;
		Assert.Equal(0, Module1.CreateSafeArray(&h, &bound, 1u));
		for (int i = 1; i <= 3; i++)
			*Module1.GetMaDoubleAt((ATL.SafeArrayHandle*)&h, i) = i * 1.5;
		int upper;
		Module1.SafeArrayGetUBound(Module1.GetMaSafeArray((ATL.SafeArrayHandle*)&h), 1u, &upper);
		Assert.Equal((3, 4.5), (upper, *Module1.GetMaDoubleAt((ATL.SafeArrayHandle*)&h, 3)));
		// Creating into a handle that still holds an array fails; after release zeros the handle,
		// a null bound fails with a different code.
		Assert.Equal(unchecked((int)0x80004005), Module1.CreateSafeArray(&h, &bound, 1u));
		Assert.Equal(0, Module1.ReleaseSafeArray(&h));
		Assert.Equal(0L, *(long*)&h);
		Assert.Equal(unchecked((int)0x80070057), Module1.CreateSafeArray(&h, null, 1u));
	}

	[Fact]
	public void CheckedArithmeticRejectsOverflowInEveryWidth()
	{
		int overflow = unchecked((int)0x80070216);
		// Win32 code 534 maps to the same value the checked operations return on overflow; 0 stays
		// 0 and a negative value passes through unchanged.
		Assert.Equal(overflow, Module1.HRESULT_FROM_WIN32(534u));
		Assert.Equal((0, -5), (Module1.HRESULT_FROM_WIN32(0u), Module1.HRESULT_FROM_WIN32(unchecked((uint)-5))));
		uint u; ulong ul; int i;
		Assert.Equal((0, 12u), (Module1.MultiplyUInt32Checked(&u, 3u, 4u), u));
		// 65536 * 65536 is 2^32, one past the 32-bit range; the 64-bit case uses 2^32 squared,
		// 2^64.
		Assert.Equal(overflow, Module1.MultiplyUInt32Checked(&u, 65536u, 65536u));
		Assert.Equal((0, 7u), (Module1.AddUInt32Checked(&u, 3u, 4u), u));
		Assert.Equal(overflow, Module1.AddUInt32Checked(&u, uint.MaxValue, 1u));
		Assert.Equal((0, 7uL), (Module1.AddUInt64Checked(&ul, 3uL, 4uL), ul));
		Assert.Equal(overflow, Module1.AddUInt64Checked(&ul, ulong.MaxValue, 1uL));
		Assert.Equal((0, 12uL), (Module1.MultiplyUInt64Checked(&ul, 3uL, 4uL), ul));
		Assert.Equal(overflow, Module1.MultiplyUInt64Checked(&ul, 1uL << 32, 1uL << 32));
		Assert.Equal((0, -1), (Module1.AddInt32Checked(&i, 3, -4), i));
		Assert.Equal(overflow, Module1.AddInt32Checked(&i, int.MaxValue, 1));
		// These two take the output pointer last, and the multiply's overflow is only checked to
		// be non-zero.
		Assert.Equal((0, 7u), (Module1.AddUintChecked(3u, 4u, &u), u));
		Assert.Equal(overflow, Module1.AddUintChecked(uint.MaxValue, 1u, &u));
		Assert.Equal((0, 12u), (Module1.MultiplyUintChecked(3u, 4u, &u), u));
		Assert.NotEqual(0, Module1.MultiplyUintChecked(65536u, 65536u, &u));
	}

	[Fact]
	public void CriticalSectionsInitAndDelete()
	{
		ATL.CComCriticalSection cs;
		Module1.InitCriticalSectionStorage(&cs);
		Assert.Equal(0, Module1.InitializeCriticalSectionHr(&cs));
		Assert.True(*(void**)&cs != null);
		Assert.Equal(0, Module1.DeleteCriticalSectionHr(&cs));
	}

	[Fact]
	public void InterfaceHoldersKeepTheReferenceCountRight()
	{
		void* tangent = NewComObject();
		ATL.jt a = default, b = default;
		Module1.AssignJtFromTangent(&a, (IAeccAlignmentTangent*)tangent);
		Module1.CopyAssignJt(&b, &a);
		// Assigning from the raw pointer and copy-assigning each take a reference, raising the
		// count from 1 to 3; reassigning the same pointer leaves it at 3.
		Assert.Equal(3, Refs(tangent));
		Module1.AssignJtFromTangent(&b, (IAeccAlignmentTangent*)tangent);
		Assert.Equal(3, Refs(tangent));
		Module1.ReleaseJt(&b);
		Module1.ReleaseJt(&a);
		Assert.Equal(1, Refs(tangent));

		void* alignment = NewComObject();
		ATL.je source, held = default;
		*(void**)&source = alignment;
		Module1.CopyAssignJe(&held, &source);
		// source was filled by a raw write and holds no reference, so only the copy adds one,
		// taking 1 to 2.
		Assert.Equal(2, Refs(alignment));
		Assert.False(Module1.IsMyNotEqual((ATL.NativeSlot058*)&held, (IAeccAlignment*)alignment));
		Assert.True(Module1.IsMyNotEqual((ATL.NativeSlot058*)&held, (IAeccAlignment*)tangent));
		ATL.NativeSlot064 x = default, y = default;
		*(void**)&x = alignment;
		Module1.SwapKt(&x, &y);
		Assert.True(*(void**)&y == alignment && *(void**)&x == null);
		Module1.ReleaseJe(&held);
		Assert.Equal(1, Refs(alignment));
		Module1.ResetAcuHandle((ATL.TinSurfaceHandle*)&y);
		// y got its pointer by a raw write and a swap, yet resetting it releases once, taking the
		// count from 1 to 0.
		Assert.Equal(0, Refs(alignment));
	}

	[Fact]
	public void VectorsGrowPastTheirCapacity()
	{
		std.DoubleListContainer doubles;
		Module1.InitDoubleList(&doubles);
		for (long i = 0; i < 20; i++) {
			double d = i / 2.0;
			// Each double goes in through a long pointer, so its bits pass unchanged; item 19 is
			// 19 / 2.0 = 9.5.
			Module1.AddDoubleListItem(&doubles, (long*)&d);
		}
		Assert.Equal(20uL, Module1.GetDoubleListCount(&doubles));
		Assert.Equal(9.5, *(double*)Module1.GetDoubleListItem(&doubles, 19uL));
		Module1.ClearDoubleList(&doubles);

		void* item = NewComObject();
		std.ObjectListContainer items;
		Module1.InitObjectList(&items);
		for (int i = 0; i < 10; i++)
			Module1.AddObjectListValue(&items, (ATL.ObjectItemHandle*)&item);
		// Each of the 10 adds takes a reference, taking the count from 1 to 11, and clearing
		// releases all ten.
		Assert.Equal((10uL, 11), (Module1.GetObjectListCount(&items), Refs(item)));
		Assert.True(*(void**)Module1.GetObjectListItem(&items, 9uL) == item);
		Module1.ClearObjectList(&items);
		Assert.Equal(1, Refs(item));
	}

	[Fact]
	public void StringsKeepShortTextInPlaceAndLongTextApart()
	{
		std.Vector s = default;
		Module1.ResetStdString(&s);
		fixed (byte* text = System.Text.Encoding.ASCII.GetBytes("short\0")) Module1.AssignStdStringFromChars(&s, (sbyte*)text);
		// Short text lives inside the string object, so the data pointer equals the object's own
		// address; the longer text moves to separate storage.
		Assert.True(Module1.GetVectorData(&s) == (sbyte*)&s);
		Assert.Equal("short", new string(Module1.GetVectorData(&s)));
		fixed (byte* text = System.Text.Encoding.ASCII.GetBytes("a text longer than fifteen\0")) Module1.AssignStdStringFromChars(&s, (sbyte*)text);
		Assert.True(Module1.GetVectorData(&s) != (sbyte*)&s);
		Module1.ResizeVector(&s, 6uL);
		// Resizing to 6 keeps the first six characters followed by a terminator, as reading them
		// as a C string shows.
		Assert.Equal("a text", new string(Module1.GetVectorData(&s)));
		Module1.ResetStdString(&s);

		std.nu wide = default;
		Module1.ResetStdNuWithZero(&wide, default);
		fixed (char* text = "wide text longer than seven") Module1.AssignFromCString((std.mi*)&wide, text);
		Assert.Equal("wide text longer than seven", Text(Module1.GetStringPointer((std.ny*)&wide)));
	}

	[Fact]
	public void PointMapsFindAndWalkTheirPointsAndProfilePointsCopy()
	{
		std.ahd tree;
		Module1.InitTree(&tree, null, null);
		byte* head = *(byte**)&tree;
		// Each point takes four doubles, x and y then two zeros, so point i starts at xy + 4 * i:
		// (1,5), (2,0), (2,3).
		double* xy = stackalloc[] { 1.0, 5.0, 0, 0, 2.0, 0.0, 0, 0, 2.0, 3.0, 0, 0 };
		byte** nodes = stackalloc byte*[3];
		for (int i = 0; i < 3; i++)
			nodes[i] = (byte*)Module1.CreateNodeFromCC3dPoint((std.aig*)&tree, default, (CC3dPoint*)(xy + 4 * i));
		// Root in the middle, its children either side, as an insert leaves three points.
		*(byte**)(head + 8) = nodes[1];
		*(byte**)head = nodes[0];
		*(byte**)(head + 16) = nodes[2];
		*(byte**)nodes[1] = nodes[0];
		*(byte**)(nodes[1] + 16) = nodes[2];
		*(byte**)(nodes[0] + 8) = *(byte**)(nodes[2] + 8) = nodes[1];
		*(ulong*)((byte*)&tree + 8) = 3uL;

		// The links above use the head's byte 8 for the root and bytes 0 and 16 for the leftmost
		// and rightmost nodes; nodes keep children at 0 and 16 and the parent at 8, and the tree's
		// size sits at byte 8.
		std.aes it;
		Module1.GetTreeBegin(&tree, &it);
		var walked = new double[3];
		for (int i = 0; i < 3; i++, Module1.NormalizeTreeIterator(&it))
			walked[i] = *(double*)Module1.GetPointValue(&it) * 10 + ((double*)Module1.GetPointValue(&it))[1];
		// The walk follows key order, x then y, scoring each point as x * 10 + y: (1,5) gives 15,
		// (2,0) 20 and (2,3) 23.
		Assert.Equal(new[] { 15.0, 20.0, 23.0 }, walked);
		fixed (double* key = new[] { 2.0, 3.0, 0, 0 }) Module1.FindTreeValue(&tree, &it, (CC3dPoint*)key);
		Assert.True(*(byte**)&it == nodes[2]);
		fixed (double* key = new[] { 2.0, 4.0, 0, 0 }) Module1.FindTreeValue(&tree, &it, (CC3dPoint*)key);
		// A key absent from the tree, (2,4), leaves the iterator on the head, which serves as the
		// end position.
		Assert.True(*(byte**)&it == head);
		Module1.ClearTreeNodes((std.ahi*)&tree);

		var points = (ulong*)Module1.AllocateMemory(8uL + 2uL * (ulong)sizeof(CC3dProfilePoint));
		*points = 2uL;
		var copies = (CC3dProfilePoint*)(points + 1);
		fixed (double* from = new[] { 0.0, 10.0, 0.0, 50.0, 12.5, 0.0 })
			Module1.UninitializedCopyProfile((CC3dProfilePoint*)from, (CC3dProfilePoint*)from + 2, copies, null);
		// A count of 2 precedes the copied points; the source holds two points of three doubles
		// each, so the second point's second value is 12.5, and freeing nulls the caller's
		// pointer.
		Assert.Equal(12.5, ((double*)(copies + 1))[1]);
		Module1.FreeProfilePoints(null, &copies);
		Assert.True(copies == null);
	}

	[Fact]
	public void ErrorConditionsAreEqualByCategoryAndValue()
	{
		var generic = (std.error_category*)Module1.AllocateMemory(16uL);
		var other = (std.error_category*)Module1.AllocateMemory(16uL);
		std.error_condition a, b, c;
		Module1.MakeErrorCondition(generic, &a, 5);
		Module1.MakeErrorCondition(generic, &b, 5);
		Module1.MakeErrorCondition(other, &c, 5);
		Assert.Equal(5, Module1.GetConditionValue(&a));
		Assert.True(Module1.ConditionsEqual(&a, &b));
		// Conditions are equal only when category and value both match: value 5 in another
		// category differs, as does 6 in the same category.
		Assert.False(Module1.ConditionsEqual(&a, &c));
		Module1.MakeErrorCondition(generic, &b, 6);
		Assert.False(Module1.ConditionsEqual(&a, &b));
		var code = (std.error_code*)&a;
		Assert.True(Module1.ErrorCodeEquals(generic, code, 5));
		Assert.False(Module1.ErrorCodeEquals(other, code, 5));
		Assert.False(Module1.ErrorCodeEquals(generic, code, 6));
	}
}
