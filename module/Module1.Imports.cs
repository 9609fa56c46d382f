/*
 * Declares, for the Module1 partial class, the native functions the rest of the class calls and a
 * group of static fields pinned at fixed addresses. Most declarations are Cdecl DllImport entries
 * into the C runtime, the C++ runtime, MFC, kernel32, ole32, oleaut32 and comsupp. A second group
 * carries only MethodImpl(Unmanaged) and names no library. The BSTR, VARIANT and SAFEARRAY
 * functions come in allocate/release pairs, so memory obtained from one is handed back through its
 * partner. The pinned fields hold progress values, two pointers bounding a function-pointer table,
 * a size, a slot index and an encoded handle, which native code can read and write in place.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using ComWrappers;

internal partial class Module1
{
	/// <summary>
	/// FixedAddressValueType keeps this static at one address for its whole lifetime, so native
	/// code can keep a pointer to it and see managed writes directly. Every field in this group
	/// carries the same attribute.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State CurrentProgressState;

	/// <summary>
	/// This is a managed bool, so native code reading it through its fixed address sees a one-byte
	/// value, not a four-byte Win32 BOOL.
	/// </summary>
	[FixedAddressValueType]
	internal static bool IsComplete;

	/// <summary>
	/// Has the same State type as CurrentProgressState, NextProgressState and ProgressStateBackup,
	/// so values move between these four by plain assignment.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State PreviousProgressState;

	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State NextProgressState;

	/// <summary>
	/// Signed 32-bit: in unchecked code, adding 1 to 2147483647 gives -2147483648, so a counter
	/// pushed that far would then compare as smaller than any positive ProgressLimit.
	/// </summary>
	[FixedAddressValueType]
	internal static int ProgressCounter;

	[FixedAddressValueType]
	internal static int ProgressLimit;

	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress.State ProgressStateBackup;

	/// <summary>
	/// Unsigned 64-bit: decrementing it at 0 wraps to 18446744073709551615 instead of going
	/// negative.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// This and __onexitend_app_domain are pointers into a table of parameterless function
	/// pointers. Their fixed addresses let native code read and update both ends in place.
	/// They are held untyped: Mono cannot load a static field of function-pointer type.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* __onexitbegin_app_domain;

	/// <summary>
	/// The distance between this pointer and __onexitbegin_app_domain, divided by the pointer size,
	/// counts the table slots between them. For example, 40 bytes apart in a 64-bit process is five
	/// slots.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* __onexitend_app_domain;

	/// <summary>
	/// Pinned like its neighbours, so native code can read and update the index through a pointer
	/// without a managed call.
	/// </summary>
	[FixedAddressValueType]
	internal static int SlotIndex;

	/// <summary>
	/// Any value stored here that came from EncodePointer has to pass through DecodePointer before
	/// it can be used as an address.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* EncodedHandle;

	/// <summary>
	/// <para>The DecodePointer function obtains the true value of a pointer previously encoded with the EncodePointer function.</para>
	/// </summary>
	/// <param name="Ptr">The pointer to a function that was encoded with the EncodePointer function.</param>
	/// <returns>Returns the decoded pointer. The return value is the same pointer that was passed to EncodePointer.</returns>
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	public static extern unsafe void* DecodePointer(void* Ptr);

	/// <summary>
	/// <para>The EncodePointer function encodes a pointer.</para>
	/// </summary>
	/// <param name="Ptr">The pointer to encode.</param>
	/// <returns>Returns the encoded pointer.</returns>
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	public static extern unsafe void* EncodePointer(void* Ptr);

	/// <summary>
	/// SetLastError = true makes the marshaller save the thread's last Win32 error right after the
	/// call, so Marshal.GetLastWin32Error can read it. Another native call made before that read
	/// replaces the saved value. The char* result is a run of UTF-16 code units, not a managed
	/// string. new string(text, 0, GetBufferLength(buf)) copies it into one.
	/// </summary>
	[DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* GetBufferText(StringBuffer* this_);

	/// <summary>
	/// The int result pairs with GetBufferText as the length argument when a managed string is
	/// built from a raw char pointer.
	/// </summary>
	[DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetBufferLength(StringBuffer* this_);

	[DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern StringRef* GetComponentNext(StringRef* this_);

	[DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern StringRef* AppendComponentText(StringRef* this_, char* str);

	[DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReleaseComponent(StringRef* __that);

	[DllImport("msvcp140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.locale.id* InitLocaleId(std.locale.id* this_, ulong uiHash);

	/// <summary>
	/// size is ulong, so an int of -1 cast to it becomes 18446744073709551615 and asks for an
	/// impossible allocation.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* AllocateMemory(ulong size);

	/// <summary>
	/// sin, cos and atan2 from the C runtime work in radians. For example, sin(Math.PI / 2) is 1
	/// and cos(Math.PI) is -1.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double sin(double _lfs);

	/// <summary>
	/// On success it writes a separately allocated copy to *ppsaOut and returns an HRESULT. The
	/// copy is the caller's to free with SafeArrayDestroy.
	/// </summary>
	[DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SafeArrayCopy(tagSAFEARRAY* psa, tagSAFEARRAY** ppsaOut);

	/// <summary>
	/// Returns null when the memory is freed and returns the handle itself when freeing fails.
	/// </summary>
	[DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* LocalFree(void* hMem);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxQueryExceptionSize();

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxDetectRethrow(void* pExcept);

	/// <summary>
	/// fabs(-0.0) is 0.0, and a NaN input gives NaN back.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double fabs(double x);

	/// <summary>
	/// The terminating zero is copied too, so dst needs room for wcslen(src) + 1 chars: 6 for
	/// "hello".
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* wcscpy(char* dst, char* src);

	/// <summary>
	/// After this call the critical section cannot be entered again unless it is initialised anew.
	/// </summary>
	[DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* lpCriticalSection);

	/// <summary>
	/// nDim counts from 1. For a one-dimensional array of 10 elements with lower bound 0, this
	/// returns 9, and SafeArrayGetLBound returns 0.
	/// </summary>
	[DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SafeArrayGetUBound(tagSAFEARRAY* psa, uint nDim, int* plUbound);

	/// <summary>
	/// A null BSTR is accepted and does nothing, so a BSTR field can be freed without a null check.
	/// </summary>
	[DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SysFreeString(char* bstrString);

	/// <summary>
	/// Counts bytes, not characters: a BSTR holding "abc" gives 6 here and 3 from SysStringLen.
	/// </summary>
	[DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint SysStringByteLen(char* bstr);

	/// <summary>
	/// Raises a native C++ exception described by pThrowInfo. The call does not return, so no
	/// statement after it runs on that path.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _CxxThrowException(void* pExceptionObject, _s__ThrowInfo* pThrowInfo);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GetBlockHeader(void* via);

	/// <summary>
	/// MFC's AfxThrow functions throw a C++ exception and do not return to the caller. The same
	/// holds for AfxThrowMemoryException below.
	/// </summary>
	[DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void AfxThrowOleException(int sc);

	[DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SafeArrayGetVartype(tagSAFEARRAY* psa, ushort* pvt);

	/// <summary>
	/// Throws a _com_error built from hr and does not return. This is the one import in the group
	/// without SetLastError.
	/// </summary>
	[DllImport("comsupp.dll", CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _com_issue_error(int hr);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __CxxUnregisterExceptionObject(void* pExcept, int frameInfo);

	/// <summary>
	/// Each successful lock raises the array's lock count by one and needs a matching
	/// SafeArrayUnlock. While the count is above zero, SafeArrayDestroy refuses to free the array.
	/// </summary>
	[DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SafeArrayLock(tagSAFEARRAY* psa);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* p);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxExceptionFilter(void* ep, void* rtti, int adjustPtr, void* pExcept);

	[DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReleaseBuffer(void* __that);

	/// <summary>
	/// val is converted to unsigned char, so only its low byte is written: memset(p, 0x141, 4)
	/// fills four bytes with 0x41.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* memset(void* dst, int val, ulong count);

	/// <summary>
	/// Returns an HRESULT. pvargDest and pvarSrc may be the same VARIANT for an in-place
	/// conversion. vt is the target VARTYPE as a 16-bit value.
	/// </summary>
	[DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int VariantChangeType(tagVARIANT* pvargDest, tagVARIANT* pvarSrc, ushort wFlags, ushort vt);

	/// <summary>
	/// Sets the type to VT_EMPTY without freeing anything already held, so calling it on a VARIANT
	/// that owns a BSTR loses that string. VariantClear is the call that releases contents.
	/// </summary>
	[DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void VariantInit(tagVARIANT* pvarg);

	/// <summary>
	/// rgsabound points at cDims bound records, each holding an element count and a lower bound.
	/// The result is null when the array cannot be created.
	/// </summary>
	[DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern tagSAFEARRAY* SafeArrayCreate(ushort vt, uint cDims, tagSAFEARRAYBOUND* rgsabound);

	[DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void AfxThrowMemoryException();

	/// <summary>
	/// Lowers the lock count taken by SafeArrayLock. Unlocking an array that holds no lock fails
	/// with an error HRESULT.
	/// </summary>
	[DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SafeArrayUnlock(tagSAFEARRAY* psa);

	/// <summary>
	/// Fails with an error HRESULT and leaves the array allocated while its lock count is above
	/// zero.
	/// </summary>
	[DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SafeArrayDestroy(tagSAFEARRAY* psa);

	/// <summary>
	/// MarshalAs(UnmanagedType.U1) passes bReverseDirection as a single byte, 0 or 1, matching a
	/// one-byte native bool. Plain bool marshalling in a signature would pass four bytes.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CTsArc* BuildArcChecked(CTsArc* __that, CTsPoint* pCenter, double fStartAngle, double fArcLength, double fRadius, [MarshalAs(UnmanagedType.U1)] bool bReverseDirection);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CTsArc* BuildArc(CTsArc* __that, CTsPoint* pCenter, double fStartAngle, double fArcLength, double fRadius);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyTsArc(CTsArc* __that);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CTsPoint* GetArcStart(CTsArc* __that, CTsPoint* startPoint);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CTsPoint* GetArcEnd(CTsArc* __that, CTsPoint* endPoint);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CTsPoint* GetArcPointAt(CTsArc* __that, CTsPoint* point, double dist);

	/// <summary>
	/// Copies len bytes and appends a terminator. SysStringByteLen then gives back len, and
	/// SysStringLen gives len / 2 rounded down: for len 5, those are 5 and 2.
	/// </summary>
	[DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* SysAllocStringByteLen(sbyte* psz, uint len);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxRegisterExceptionObject(void* pExcept, void* frameInfo);

	/// <summary>
	/// Clears pvargDest first, then deep-copies strings and arrays and adds a reference to
	/// interface pointers, so the two VARIANTs can be cleared independently.
	/// </summary>
	[DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int VariantCopy(tagVARIANT* pvargDest, tagVARIANT* pvargSrc);

	/// <summary>
	/// Counts bytes up to the first zero byte, excluding it: "abc" gives 3.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ulong strlen(sbyte* str);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double cos(double _lfc);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* AllocateBlock(ulong size);

	/// <summary>
	/// Copes with overlapping ranges, unlike memcpy further down. When the source and destination
	/// can overlap, this is the one to use.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* memmove(void* dst, void* src, ulong count);

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __ExceptionPtrCopy(void* p1, void* p2);

	/// <summary>
	/// Releases what the VARIANT holds (frees a BSTR, releases an interface) and leaves its type as
	/// VT_EMPTY.
	/// </summary>
	[DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int VariantClear(tagVARIANT* pvarg);

	[DllImport("msvcp140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void FreeNarrowString(sbyte* d);

	/// <summary>
	/// std::_Lockit takes a runtime lock of the given kind for the object's lifetime. Each acquire
	/// on a _Lockit is balanced by ReleaseLock on the same object, or the lock stays held.
	/// </summary>
	[DllImport("msvcp140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std._Lockit* AcquireLock(std._Lockit* this_, int _Locktype);

	[DllImport("msvcp140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReleaseLock(std._Lockit* __that);

	[DllImport("msvcp140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void FreeNarrowBuffer(sbyte* __that);

	[DllImport("msvcp140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern std.exception* AssignException(std.exception* this_, std.exception* _Right);

	[DllImport("msvcp140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyException(std.exception* __that);

	[DllImport("msvcp140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ResetExceptionState();

	[DllImport("msvcp140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* AllocateNarrowString(int cat);

	[DllImport("msvcp140.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* GetNarrowBuffer(int cat);

	/// <summary>
	/// With SafeArrayGetUBound, the element count of dimension nDim is upper - lower + 1. Bounds 1
	/// and 10 give 10 elements.
	/// </summary>
	[DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SafeArrayGetLBound(tagSAFEARRAY* psa, uint nDim, int* plLbound);

	/// <summary>
	/// The arguments are y then x, and the result lies in (-π, π]. atan2(1, -1) is 3π/4, about
	/// 2.356, because the signs of both arguments pick the quadrant.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double atan2(double _lfs, double _lft);

	/// <summary>
	/// The result is undefined when the ranges overlap. memmove above handles that case.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* memcpy(void* dst, void* src, ulong count);

	/// <summary>
	/// Copies characters up to the terminating zero into a new BSTR, and returns null for a null
	/// input or when allocation fails.
	/// </summary>
	[DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* SysAllocString(char* kl);

	[DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SetComponentName(StringRef* this_, char* str);

	[DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern StringRef* ConcatComponentGroups(StringRef* this_, StringRef* _Right);

	[DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern StringRef* AssignComponentName(StringRef* this_, char* str);

	[DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CompareComponentName(StringRef* this_, char* psz_0);

	/// <summary>
	/// Passing cbMultiByte = 0 returns the required buffer size in bytes without writing.
	/// cchWideChar = -1 treats the input as zero-terminated and counts the terminator, so "abc"
	/// needs 4 bytes in UTF-8.
	/// </summary>
	[DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WideCharToMultiByte(uint CodePage, uint dwFlags, char* lpWideCharStr, int cchWideChar, sbyte* lpMultiByteStr, int cbMultiByte, sbyte* lpDefaultChar, int* lpUsedDefaultChar);

	/// <summary>
	/// Returns an HRESULT and writes the class id to *lpclsid only on success, so the GUID is read
	/// only after checking the result.
	/// </summary>
	[DllImport("ole32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CLSIDFromProgID(char* lpszProgID, _GUID* lpclsid);

	[DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern IDispatch* GetDispatchForCommand(CCmdTarget* __that, int dwDispID);

	/// <summary>
	/// COM has to be initialised on the calling thread. On success *ppv holds an interface pointer
	/// carrying one reference, which the caller later releases.
	/// </summary>
	[DllImport("ole32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CoCreateInstance(_GUID* rclsid, IUnknown* pUnkOuter, uint dwClsContext, _GUID* riid, void** ppv);

	/// <summary>
	/// count limits how many wide characters are written. An invalid multibyte sequence returns
	/// (size_t)-1, which as ulong is 18446744073709551615 rather than a negative number.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ulong mbstowcs(char* wcstr, sbyte* mbstr, ulong count);

	/// <summary>
	/// The C++ runtime support for dynamic_cast. A failed cast returns null when isReference is 0
	/// and throws std::bad_cast when it is nonzero.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* __RTDynamicCast(void* inptr, int VfDelta, void* SrcType, void* TargetType, int isReference);

	[DllImport("mfc140u.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CopyComponentName(StringRef* this_, char* str, int len);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CGrLine* CreateLine(CGrLine* __that, CTsPoint* pFirst, CTsPoint* pLast);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyLine(CGrLine* __that);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CGrAcadGraphicsContext* BeginDrawing(CGrAcadGraphicsContext* __that, CGrDrawSettings* pDrawSettings);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void EndDrawing(CGrAcadGraphicsContext* __that);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int DrawElement(CGrAcadGraphicsContext* __that, CGrElement* pElt);

	/// <summary>
	/// Takes a ulong id, the same type that GetElementHandle returns.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CGrElement* GetElementById(CGrAcadGraphicsContext* __that, ulong dwId);

	/// <summary>
	/// Returns 0 on success. If srcBytes exceeds destBytes, it zeroes the destination and returns
	/// ERANGE instead of copying a partial block.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int memcpy_s(void* dst, ulong destBytes, void* src, ulong srcBytes);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CGrArc* CreateArc(CGrArc* __that, CTsPoint* pCenter, double dStartAngle, double dArcLength, double dRadius);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyArc(CGrArc* __that);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ulong GetElementHandle(CGrElement* __that);

	/// <summary>
	/// Counts UTF-16 code units before the terminating zero, so a surrogate pair counts as 2.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ulong wcslen(char* str);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CGrLockDoc* CreateLockDoc();

	/// <summary>
	/// Returns null when the locale string is not recognised.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern localeinfo_struct* _create_locale(int category, sbyte* locale);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CGrPolyline* ClonePolyline(CGrPolyline* __that);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyPolyline(CGrPolyline* __that);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void AddCurveToPolyline(CGrPolyline* __that, IGrCurve* pCurve);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetPolylineColor(CGrPolyline* __that, CGrColor* pLineColor, [MarshalAs(UnmanagedType.U1)] bool bIgnorePen);

	/// <summary>
	/// bClear is marshalled as one byte for the same reason as bReverseDirection above.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetPolylineStyle(CGrPolyline* __that, std.gn* pPoints, [MarshalAs(UnmanagedType.U1)] bool bClear);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern CGrColor* GetColorComponent(CGrColor* __that, int clrID);

	/// <summary>
	/// A null BSTR gives 0, the same as an empty one.
	/// </summary>
	[DllImport("oleaut32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint SysStringLen(char* bstrString);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* _getFiberPtrId();

	/// <summary>
	/// Reports a runtime error message and ends the process, so it does not return.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _amsg_exit(int msgnum);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	/// <summary>
	/// Sleep(0) gives up the rest of the current time slice without a fixed wait.
	/// </summary>
	[DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint dwMilliseconds);

	/// <summary>
	/// Runs the registered exit handlers and flushes the C runtime's streams, but leaves the
	/// process running.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* pExPtrs);

	/// <summary>
	/// Calls the current terminate handler, which by default aborts the process, so control does
	/// not come back.
	/// </summary>
	[DllImport("msvcrt.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();
}
