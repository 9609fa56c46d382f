// Stand-in for the parts of the C++/CLI runtime support that the module links and that neither piece of the
// module holds: the module's atexit list and its lock, and the array construction helpers.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
	// The module-wide atexit list: its start, its end and its capacity in entries. The table of function
	// pointers is held untyped: Mono cannot load a static field of function-pointer type.
	[FixedAddressValueType]
	internal static void* __onexitbegin_m;

	[FixedAddressValueType]
	internal static void* __onexitend_m;

	[FixedAddressValueType]
	internal static ulong __exit_list_size;

	// The lock around the atexit lists: a GC handle to the lock object and the depth it is held to.
	[FixedAddressValueType]
	internal static void* LockObjectHandle;

	[FixedAddressValueType]
	internal static int LockDepth;

	internal static void SetLockObject(object value)
	{
		LockObjectHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
	}

	internal static object GetLockObject()
	{
		return LockObjectHandle == null ? null : GCHandle.FromIntPtr(new IntPtr(LockObjectHandle)).Target;
	}

	internal static void FreeLockObject()
	{
		if (LockObjectHandle != null)
		{
			GCHandle.FromIntPtr(new IntPtr(LockObjectHandle)).Free();
			LockObjectHandle = null;
		}
	}

	// Runs the destructor on each of count elements of size bytes, the last one first.
	internal static void __ehvec_dtor(void* ptr, ulong size, ulong count, delegate*<void*, void> destructor)
	{
		for (ulong i = count; i > 0uL; i--)
		{
			destructor((byte*)ptr + (i - 1uL) * size);
		}
	}

	// Runs the constructor on each of count elements; if one throws, those already built are destroyed.
	internal static void __ehvec_ctor(void* ptr, ulong size, ulong count, delegate*<void*, void> constructor, delegate*<void*, void> destructor)
	{
		ulong built = 0uL;
		try
		{
			for (; built < count; built++)
			{
				constructor((byte*)ptr + built * size);
			}
		}
		catch
		{
			__ehvec_dtor(ptr, size, built, destructor);
			throw;
		}
	}
}
