/*
 * Low-level helpers that let this module drive native COM and C++ runtime objects through raw
 * pointers. They cover four areas: checked integer arithmetic that reports overflow as an HRESULT,
 * lifetime handling for BSTR and VARIANT values and critical sections, and thin accessors over
 * single-pointer wrapper slots for assigning, resetting, releasing, swapping and reading them. The
 * rest are teardown chains that pass an exception object down to its base destructor. Each helper
 * works on caller-owned memory passed as `h`, and most of them touch only its first 8 bytes.
 * Failures either come back as an HRESULT or go through ThrowIfFailedHResult or ThrowIfComFailed,
 * which raise an exception.
 */
using ATL;
using stdole;
using _VBA;

internal unsafe partial class Module1
{

	internal static int HRESULT_FROM_WIN32(uint x)
	{
		// A value that is positive as an int keeps its low 16 bits and gets facility 7 and the
		// failure bit, so 534 (0x216) becomes 0x80070216, which is -2147024362. Zero, and values
		// whose high bit is already set, pass through unchanged.
		uint num = ((((int)x > 0) ? (x & 0xFFFFu | 458752u | 2147483648u) : x));

		return (int)num;
	}

	/// <summary>
	/// Returns 0 and stores the product on success. On overflow it returns the HRESULT for Win32
	/// code 534 and leaves *piResult untouched.
	/// </summary>
	internal static int MultiplyUInt32Checked(uint* piResult, uint iLeft, uint iRight)
	{
		int result;
		// Widening both operands to 64 bits before multiplying means the true product can't wrap.
		// For example, 65536 * 65536 = 4294967296, which is above the 32-bit limit and is
		// rejected.
		ulong num = (ulong)iLeft * (ulong)iRight;
		if (num > 4294967295uL)
		{
			result = HRESULT_FROM_WIN32(534u);
		}
		else
		{
			*piResult = (uint)num;
			result = 0;
		}

		return result;
	}

	internal static void RaiseSehException(uint dwExceptionCode, uint dwExceptionFlags)
	{
		// No exception arguments are passed: the argument count is 0 and the array is null.
		RaiseException(dwExceptionCode, dwExceptionFlags, 0u, null);
	}

	/// <summary>
	/// hr is not tested here, so every call throws, even for 0. Callers must check for failure
	/// first, as ClearVariantOrThrow does. The out-of-memory HRESULT becomes a memory exception,
	/// and every other value becomes an OLE exception carrying hr.
	/// </summary>
	internal static void ThrowIfFailedHResult(int hr)
	{
		if (hr == -2147024882)
		{
			AfxThrowMemoryException();
		}
		else
		{
			AfxThrowOleException(hr);
		}
	}

	internal static ATL.CComCriticalSection* InitCriticalSectionStorage(ATL.CComCriticalSection* h)
	{
		// Zeroes the first 40 bytes of the wrapper, the storage later handed to
		// InitializeCriticalSectionHr as an _RTL_CRITICAL_SECTION. No OS call is made here.
		memset((void*)h, 0, 40ul);
		return h;
	}

	internal static void ReleaseCriticalSectionStorage(ATL.CComCriticalSection* h)
	{
	}

	internal static int InitializeCriticalSectionHr(ATL.CComCriticalSection* h)
	{
		// Gives 0 on success, or the thread's last error converted to an HRESULT. Both the flags
		// and the spin count passed are 0.
		int result = 0;
		// InitializeCriticalSectionEx returns 0 on failure. GetLastError is read straight after it,
		// before any other call can overwrite the thread's last error.
		if (InitializeCriticalSectionEx((_RTL_CRITICAL_SECTION*)h, 0u, 0u) == 0)
		{
			result = HRESULT_FROM_WIN32((uint)GetLastError());
		}

		return result;
	}

	internal static int DeleteCriticalSectionHr(ATL.CComCriticalSection* h)
	{
		// Always reports success, because DeleteCriticalSection returns nothing.
		DeleteCriticalSection((_RTL_CRITICAL_SECTION*)h);
		return 0;
	}

	internal static NativeSlot047* CopyAssignDd(NativeSlot047* h, NativeSlot047* lp)
	{
		// Reads the IDispatch pointer stored in the source's first field and assigns it to the
		// destination through the generic IUnknown slot assignment.
		AssignUnknownPointer((NativeSlot126*)h, *(IDispatch**)lp);
		return h;
	}

	internal static NativeSlot134* CopyAssignDe(NativeSlot134* h, NativeSlot134* lp)
	{
		// Same pattern as CopyAssignDd, but reading an IUnknown pointer and going through
		// AssignDfFromUnknown.
		AssignDfFromUnknown((NativeSlot053*)h, *(IUnknown**)lp);
		return h;
	}

	internal static void ReleaseDf(NativeSlot053* h)
	{
		ReleaseComPointerBase((NativeSlot133*)h);
	}

	/// <summary>
	/// Drops the stored pointer without freeing it. Any string it held is no longer reachable
	/// through h.
	/// </summary>
	internal static ATL.CComBSTR* ClearBstr(ATL.CComBSTR* h)
	{
		*(char**)h = null;
		return h;
	}

	internal static ATL.CComBSTR* InitBstrFromString(ATL.CComBSTR* h, char* pSrc)
	{
		// A null source gives a null BSTR and no error. A non-null source that fails to allocate
		// throws a memory exception.
		if (pSrc == null)
		{
			*(char**)h = null;
		}
		else
		{
			*(char**)h = (char*)SysAllocString(pSrc);
			if (IsBstrNull(h))
			{
				ThrowIfFailedHResult(-2147024882);
			}
		}

		return h;
	}

	internal static ATL.CComBSTR* CopyAssignBstr(ATL.CComBSTR* h, ATL.CComBSTR* src)
	{
		*(char**)h = CopyBstr(src);
		// A null source legitimately copies to null, so only a non-null source with a null result
		// counts as allocation failure.
		if (!IsBstrNull(src) && IsBstrNull(h))
		{
			ThrowIfFailedHResult(-2147024882);
		}

		return h;
	}

	/// <summary>
	/// Returns the stored string pointer, whereas GetBstrAddress returns the slot itself so a
	/// callee can write a new BSTR straight into it.
	/// </summary>
	internal static char* GetBstrPointer(ATL.CComBSTR* h)
	{
		return *(char**)h;
	}

	internal static char** GetBstrAddress(ATL.CComBSTR* h)
	{
		return (char**)h;
	}

	internal static char* CopyBstr(ATL.CComBSTR* h)
	{
		char* result;
		if (IsBstrNull(h))
		{
			result = null;
		}
		else if (*(char**)h != null)
		{
			// Copying by byte length keeps the source's exact length, including any embedded null
			// characters, rather than stopping at the first zero.
			result = (char*)SysAllocStringByteLen((sbyte*)*(char**)h, (uint)SysStringByteLen(*(char**)h));
		}
		else
		{
			result = (char*)SysAllocStringByteLen(null, 0u);
		}

		return result;
	}

	internal static bool IsBstrNull(ATL.CComBSTR* h)
	{
		// Tests all 8 bytes of the slot, which on 64-bit is the whole pointer.
		return *(long*)h == 0L;
	}

	internal static void FreeBstr(ATL.CComBSTR* h)
	{
		SysFreeString(*(char**)h);
	}

	internal static ATL.CComVariant* InitVariant(ATL.CComVariant* h)
	{
		// Zeroes all 24 bytes, the full VARIANT on 64-bit, before VariantInit marks it empty, so
		// no stale union bytes remain.
		memset((void*)h, 0, 24ul);
		VariantInit((tagVARIANT*)h);
		return h;
	}

	internal static void ClearVariant(ATL.CComVariant* h)
	{
		ClearVariantHr(h);
	}

	internal static ATL.CComVariant* CopyAssignVariant(ATL.CComVariant* h, ATL.CComVariant* varSrc)
	{
		*(short*)h = 0;
		CopyVariantInternal(h, (tagVARIANT*)varSrc);
		return h;
	}

	internal static int ClearVariantHr(ATL.CComVariant* h)
	{
		return VariantClear((tagVARIANT*)h);
	}

	internal static int CopyVariantHr(ATL.CComVariant* h, tagVARIANT* pSrc)
	{
		return VariantCopy((tagVARIANT*)h, pSrc);
	}

	internal static int ChangeVariantTypeHr(ATL.CComVariant* h, ushort vtNew, tagVARIANT* pSrc)
	{
		// With no separate source, the variant is converted in place.
		if (pSrc == null)
		{
			pSrc = (tagVARIANT*)h;
		}

		return VariantChangeType((tagVARIANT*)h, pSrc, 0, vtNew);
	}

	internal static void ClearVariantOrThrow(ATL.CComVariant* h)
	{
		// Only a negative HRESULT is treated as failure; success codes return quietly.
		int num = ClearVariantHr(h);
		if (num < 0)
		{
			ThrowIfFailedHResult(num);
		}
	}

	internal static void SetNilStringManager(ATL.CNilStringData* h, ATL.IAtlStringMgr* pMgr)
	{
		*(ATL.IAtlStringMgr**)h = pMgr;
	}

	internal static ATL.CFileTimeSpan* CopyAssignFileTimeSpan(ATL.CFileTimeSpan* h, ATL.CFileTimeSpan* span)
	{
		*(long*)h = *(long*)span;
		return h;
	}

	internal static int _AfxInitManaged()
	{
		return 0;
	}

	internal static CDumpContext* CopyAssignDumpContext(CDumpContext* h, CDumpContext* dcSrc)
	{
		// Nothing is copied; the destination is returned as it was.
		return h;
	}

	internal static ATL.CHandle* MoveAssignHandle(ATL.CHandle* n, ATL.CHandle* h)
	{
		*(void**)n = null;
		SetHandleValue(n, ReleaseHandleValue(h));
		return n;
	}

	internal static void SetHandleValue(ATL.CHandle* n, void* h)
	{
		*(void**)n = h;
	}

	internal static void* ReleaseHandleValue(ATL.CHandle* h)
	{
		void* result;
		// Reads the handle, then clears the slot, so the caller now owns the returned value.
		void* num = *(void**)h;
		*(void**)h = null;
		result = num;

		return result;
	}

	internal static ATL.CAtlReleaseManagedClassFactories* IdentityReleaseFactories(ATL.CAtlReleaseManagedClassFactories* h)
	{
		return h;
	}

	internal static ATL.IAtlStringMgr* AsStringMgrInterface(ATL.CAtlStringMgr* h)
	{
		return (ATL.IAtlStringMgr*)h;
	}

	internal static void ReleaseStringMgr(ATL.CAtlStringMgr* h)
	{
	}

	internal static ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* InitStringMgrStatics(ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* h)
	{
		// Sets up the default string manager as a side effect and hands back the same initializer
		// object.
		InitializeDefaultStringMgr();
		return h;
	}

	internal static eq* CopyAssignEq(eq* h, eq* cp)
	{
		// Delegates to CopyAssignEv, so an eq copy shares the pointer and takes a reference
		// exactly as an ev copy does.
		CopyAssignEv((ev*)h, (ev*)cp);
		return h;
	}

	internal static ev* CopyAssignEv(ev* h, ev* cp)
	{
		*(long*)h = *(long*)cp;
		AddRefEv(h);
		return h;
	}

	internal static NativeSlot053* AssignDfFromUnknown(NativeSlot053* h, IUnknown* lp)
	{
		AssignUnknownPointer((NativeSlot133*)h, lp);
		return h;
	}

	internal static int AddUInt64Checked(ulong* ptResult, ulong tLeft, ulong tRight)
	{
		int result;
		// Subtracting from the maximum first avoids a wrapping sum. For example, left = max - 1
		// and right = 2 gives 1 < 2, so overflow is reported and *ptResult is left untouched.
		if (18446744073709551615uL - tLeft < tRight)
		{
			result = HRESULT_FROM_WIN32(534u);
		}
		else
		{
			*(long*)ptResult = (long)(tLeft + tRight);
			result = 0;
		}

		return result;
	}

	/// <summary>
	/// This and each following PassCategory method ignores the category name and returns its object
	/// unchanged.
	/// </summary>
	internal static ATL.gf* PassCategoryGf(ATL.gf* h, char* pszCategoryName)
	{
		return h;
	}

	internal static ATL.gh* PassCategoryGh(ATL.gh* h, char* pszCategoryName)
	{
		return h;
	}

	internal static ATL.gj* PassCategoryGj(ATL.gj* h, char* pszCategoryName)
	{
		return h;
	}

	internal static ATL.gl* PassCategoryGl(ATL.gl* h, char* pszCategoryName)
	{
		return h;
	}

	internal static ATL.gn* PassCategoryGn(ATL.gn* h, char* pszCategoryName)
	{
		return h;
	}

	internal static ATL.gp* PassCategoryGp(ATL.gp* h, char* pszCategoryName)
	{
		return h;
	}

	internal static ATL.gr* PassCategoryGr(ATL.gr* h, char* pszCategoryName)
	{
		return h;
	}

	internal static ATL.gt* PassCategoryGt(ATL.gt* h, char* pszCategoryName)
	{
		return h;
	}

	internal static ATL.gv* PassCategoryGv(ATL.gv* h, char* pszCategoryName)
	{
		return h;
	}

	internal static ATL.gx* PassCategoryGx(ATL.gx* h, char* pszCategoryName)
	{
		return h;
	}

	internal static ATL.gz* PassCategoryGz(ATL.gz* h, char* pszCategoryName)
	{
		return h;
	}

	internal static ATL.hb* PassCategoryHb(ATL.hb* h, char* pszCategoryName)
	{
		return h;
	}

	internal static ATL.hd* PassCategoryHd(ATL.hd* h, char* pszCategoryName)
	{
		return h;
	}

	internal static ATL.hf* PassCategoryHf(ATL.hf* h, char* pszCategoryName)
	{
		return h;
	}

	internal static ATL.hh* PassCategoryHh(ATL.hh* h, char* pszCategoryName)
	{
		return h;
	}

	internal static ATL.hj* PassCategoryHj(ATL.hj* h, char* pszCategoryName)
	{
		return h;
	}

	internal static ATL.hl* PassCategoryHl(ATL.hl* h, char* pszCategoryName)
	{
		return h;
	}

	internal static ATL.hn* PassCategoryHn(ATL.hn* h, char* pszCategoryName)
	{
		return h;
	}

	internal static ATL.hp* PassCategoryHp(ATL.hp* h, char* pszCategoryName)
	{
		return h;
	}

	internal static ATL.hs* PassCategoryHs(ATL.hs* h, char* pszCategoryName)
	{
		return h;
	}

	internal static ATL.hu* PassCategoryHu(ATL.hu* h, char* pszCategoryName)
	{
		return h;
	}

	internal static ATL.hw* PassCategoryHw(ATL.hw* h, char* pszCategoryName)
	{
		return h;
	}

	internal static ATL.hy* PassCategoryHy(ATL.hy* h, char* pszCategoryName)
	{
		return h;
	}

	internal static int MultiplyUInt64Checked(ulong* ptResult, ulong tLeft, ulong tRight)
	{
		int result;
		// The zero case is handled first because the overflow test divides by tLeft. A zero left
		// operand always gives a product of 0.
		if (tLeft == 0L)
		{
			*(long*)ptResult = 0L;
			result = 0;
		}
		else if (18446744073709551615uL / tLeft < tRight)
		{
			result = HRESULT_FROM_WIN32(534u);
		}
		else
		{
			*(long*)ptResult = (long)(tLeft * tRight);
			result = 0;
		}

		return result;
	}

	internal static int AddInt32Checked(int* ptResult, int tLeft, int tRight)
	{
		int result;
		// Example: tLeft = 2147483000 and tRight = 1000 gives 647 < 1000, so the error HRESULT is
		// returned and *ptResult is not written.
		if (2147483647 - tLeft < tRight)
		{
			result = HRESULT_FROM_WIN32(534u);
		}
		else
		{
			*(int*)ptResult = tLeft + tRight;
			result = 0;
		}

		return result;
	}

	internal static void ReleaseFs(ATL.fs* h)
	{
		DestroyFsData(h);
	}

	internal static int AlignSize(int n, uint nAlign)
	{
		// Rounds n up to a multiple of nAlign; the mask only works when nAlign is a power of two.
		// For example, n = 13 and nAlign = 8 gives (13 + 7) & ~7 = 16.
		return ((n + ((int)nAlign - 1)) & ~((int)nAlign - 1));
	}

	internal static int AddUInt32Checked(uint* ptResult, uint tLeft, uint tRight)
	{
		int result;
		// Same headroom test as the 64-bit add. Storing through an int pointer writes the same 32
		// bits as the unsigned sum.
		if (4294967295u - tLeft < tRight)
		{
			result = HRESULT_FROM_WIN32(534u);
		}
		else
		{
			*(int*)ptResult = (int)(tLeft + tRight);
			result = 0;
		}

		return result;
	}

	internal static void ReleaseEv(ev* h)
	{
		ReleaseComPointerBase(h);
	}

	internal static long GetInt64Max()
	{
		return 9223372036854775807L;
	}

	internal static void DestroyExceptionPtr(std.exception_ptr* h)
	{
		// Hands the exception_ptr storage to the runtime's destroy routine; CopyAssignExceptionPtr
		// below uses the runtime copy routine in the same way.
		__ExceptionPtrDestroy((void*)h);
	}

	internal static std.exception_ptr* CopyAssignExceptionPtr(std.exception_ptr* h, std.exception_ptr* _Rhs)
	{
		__ExceptionPtrCopy((void*)h, (void*)_Rhs);
		return h;
	}

	internal static sbyte* CopyMemoryBytes(sbyte* _First1, sbyte* _First2, ulong _Count)
	{
		// Returns the destination pointer that memcpy returns. The ranges are copied with memcpy,
		// so they are not meant to overlap.
		return (sbyte*)memcpy((void*)_First1, (void*)_First2, _Count);
	}

	internal static void AssignSByte(sbyte* _Left, sbyte* _Right)
	{
		*_Left = *_Right;
	}

	internal static void ReleaseContainerBase(std._Container_base0* h)
	{
	}

	internal static std._Container_base12* CopyAssignContainerBase12(std._Container_base12* h, std._Container_base12* A_0)
	{
		*(long*)h = 0L;
		return h;
	}

	internal static void InitIteratorFromContainer(std._Iterator_base12* h, std._Container_base12* _Parent)
	{
		// With a null parent the iterator is left untouched. Otherwise it records the parent's
		// proxy pointer.
		if (_Parent != null)
		{
			std._Container_proxy* proxy = *(std._Container_proxy**)_Parent;
			*(std._Container_proxy**)h = proxy;
		}
	}

	internal static ulong IdentityUInt64(ulong _Count)
	{
		return _Count;
	}

	internal static void* AllocateBytes2(ulong _Bytes)
	{
		return AllocateRaw(_Bytes);
	}

	internal static void DisposeRuntimeError(std.runtime_error* h)
	{
		DestroyException((std.exception*)h);
	}

	internal static void ThrowIfComFailed(int hr)
	{
		// Only negative HRESULTs raise, through _com_issue_error; zero and positive codes return
		// normally.
		if (hr < 0)
		{
			_com_issue_error(hr);
		}
	}

	internal static _bstr_t* CopyAssignBstrT(_bstr_t* h, _bstr_t* s)
	{
		*(long*)h = *(long*)s;
		AddRefBstr(h);
		return h;
	}

	internal static void AddRefBstr(_bstr_t* h)
	{
		// An empty _bstr_t has a null data pointer, and it is left alone.
		if (*(long*)h != 0L)
		{
			AddRefBstrData(*(_bstr_t.Data_t**)h);
		}
	}

	internal static _variant_t* CopyAssignVariantT(_variant_t* h, _variant_t* varSrc)
	{
		// The destination is initialised empty before VariantCopy so the copy never reads garbage,
		// and a failed copy throws through ThrowIfComFailed.
		VariantInit((tagVARIANT*)h);
		ThrowIfComFailed(VariantCopy((tagVARIANT*)h, (tagVARIANT*)varSrc));
		return h;
	}

	internal static void ClearVariantT(_variant_t* h)
	{
		// The HRESULT from VariantClear is discarded.
		VariantClear((tagVARIANT*)h);
	}

	internal static void ReleaseJe(ATL.je* h)
	{
		// This and every other Release method that follows reinterprets its wrapper as the
		// matching pointer slot and hands it to ReleaseComPointerBase.
		ReleaseComPointerBase((NativeSlot058*)h);
	}

	internal static void ReleaseProfilePoint(CC3dProfilePoint* h)
	{
	}

	internal static CC3dProfilePoint* CopyAssignProfilePoint(CC3dProfilePoint* h, CC3dProfilePoint* other)
	{
		CopyProfilePointMembers(h, other);
		return h;
	}

	internal static void ReleaseJf(NativeSlot004* h)
	{
		ReleaseComPointerBase((NativeSlot079*)h);
	}

	internal static void ReleaseJg(NativeSlot030* h)
	{
		ReleaseComPointerBase((NativeSlot108*)h);
	}

	internal static void ReleaseJh(ATL.jh* h)
	{
		ReleaseComPointerBase((NativeSlot096*)h);
	}

	internal static void DisposeBadCast(std.bad_cast* h)
	{
		// Exception teardown ends in DestroyException. The system_error and ios_base::failure
		// variants below step down through their base types to reach it by way of
		// DisposeRuntimeError.
		DestroyException((std.exception*)h);
	}

	internal static void DisposeSystemErrorBase(std._System_error* h)
	{
		DisposeRuntimeError((std.runtime_error*)h);
	}

	internal static void DisposeSystemError(std.system_error* h)
	{
		DisposeSystemErrorBase((std._System_error*)h);
	}

	internal static void DisposeIosFailure(std.ios_base.failure* h)
	{
		DisposeSystemError((std.system_error*)h);
	}

	internal static void ReleaseJr(ATL.jr* h)
	{
		ReleaseComPointerBase((NativeSlot057*)h);
	}

	internal static void ReleaseJs(ATL.js* h)
	{
		ReleaseComPointerBase((NativeSlot062*)h);
	}

	internal static void ReleaseJt(ATL.jt* h)
	{
		ReleaseComPointerBase((NativeSlot076*)h);
	}

	internal static void ReleaseJu(ATL.ju* h)
	{
		ReleaseComPointerBase((NativeSlot059*)h);
	}

	internal static void ReleaseJv(ATL.jv* h)
	{
		ReleaseComPointerBase((NativeSlot063*)h);
	}

	internal static void ReleaseJw(ATL.jw* h)
	{
		ReleaseComPointerBase((NativeSlot068*)h);
	}

	internal static void ReleaseJx(ATL.jx* h)
	{
		ReleaseComPointerBase((NativeSlot072*)h);
	}

	internal static void ReleaseJy(ATL.jy* h)
	{
		ReleaseComPointerBase((NativeSlot071*)h);
	}

	internal static void ReleaseJz(NativeSlot001* h)
	{
		ReleaseComPointerBase((NativeSlot075*)h);
	}

	internal static void ReleaseKa(ATL.ka* h)
	{
		ReleaseComPointerBase((NativeSlot066*)h);
	}

	internal static void ReleaseKb(ATL.kb* h)
	{
		ReleaseComPointerBase((NativeSlot060*)h);
	}

	internal static void ReleaseKc(ATL.kc* h)
	{
		ReleaseComPointerBase((NativeSlot070*)h);
	}

	internal static void ReleaseKd(ATL.kd* h)
	{
		ReleaseComPointerBase((NativeSlot061*)h);
	}

	internal static void ReleaseKe(ATL.ke* h)
	{
		ReleaseComPointerBase((NativeSlot067*)h);
	}

	internal static void ReleaseKf(ATL.kf* h)
	{
		ReleaseComPointerBase((NativeSlot069*)h);
	}

	internal static void ReleaseKg(ATL.kg* h)
	{
		ReleaseComPointerBase((NativeSlot073*)h);
	}

	internal static void ReleaseKh(NativeSlot009* h)
	{
		ReleaseComPointerBase((NativeSlot085*)h);
	}

	internal static void ReleaseKi(ATL.ki* h)
	{
		ReleaseComPointerBase((NativeSlot074*)h);
	}

	internal static void ReleaseKj(ATL.kj* h)
	{
		ReleaseComPointerBase((NativeSlot064*)h);
	}

	internal static void ReleaseKk(ATL.kk* h)
	{
		ReleaseComPointerBase((NativeSlot065*)h);
	}

	internal static void ReleaseKl(NativeSlot028* h)
	{
		ReleaseComPointerBase((NativeSlot106*)h);
	}

	internal static void ReleaseKm(NativeSlot026* h)
	{
		ReleaseComPointerBase((NativeSlot104*)h);
	}

	internal static ATL.ko* GetKnTarget(NativeSlot104* h)
	{
		// Get*Target accessors read the slot's stored pointer as the target type. The interface
		// getters read the same 8 bytes typed as the COM interface.
		return *(ATL.ko**)h;
	}

	internal static IAeccProfileStyle* GetKnInterface(NativeSlot104* h)
	{
		return *(IAeccProfileStyle**)h;
	}

	internal static ATL.kq* GetKpTarget(NativeSlot106* h)
	{
		return *(ATL.kq**)h;
	}

	internal static IAeccProfiles** GetKpInterfaceAddress(NativeSlot106* h)
	{
		// Returns the slot's own address rather than its contents, so a pointer can be written
		// directly into the slot.
		return (IAeccProfiles**)h;
	}

	internal static NativeSlot028* ResetKl(NativeSlot028* h)
	{
		// Zeroes the wrapped pointer through ClearKp without calling any release on it.
		ClearKp((NativeSlot106*)h);
		return h;
	}

	internal static ATL.ks* GetKrTarget(NativeSlot065* h)
	{
		return *(ATL.ks**)h;
	}

	internal static IAeccAlignmentLabelStyleSets** GetKrInterfaceAddress(NativeSlot065* h)
	{
		return (IAeccAlignmentLabelStyleSets**)h;
	}

	internal static ATL.kk* ResetKk(ATL.kk* h)
	{
		ClearKr((NativeSlot065*)h);
		return h;
	}

	internal static IAeccAlignmentLabelStyleSet** GetKtInterfaceAddress(NativeSlot064* h)
	{
		return (IAeccAlignmentLabelStyleSet**)h;
	}

	internal static ATL.kv* GetKuTarget(NativeSlot074* h)
	{
		return *(ATL.kv**)h;
	}

	internal static IAeccAlignmentStyles** GetKuInterfaceAddress(NativeSlot074* h)
	{
		return (IAeccAlignmentStyles**)h;
	}

	internal static ATL.ki* ResetKi(ATL.ki* h)
	{
		ClearKu((NativeSlot074*)h);
		return h;
	}

	internal static bool IsKwNull(NativeSlot085* h)
	{
		// Null means all 8 bytes of the slot are zero, the same test IsMuNull and IsMyNull use.
		return *(long*)h == 0L;
	}

	internal static ATL.kx* GetKwTarget(NativeSlot085* h)
	{
		return *(ATL.kx**)h;
	}

	internal static IAeccAlignmentStyle** GetKyInterfaceAddress(NativeSlot073* h)
	{
		return (IAeccAlignmentStyle**)h;
	}

	internal static ATL.la* GetKzTarget(NativeSlot069* h)
	{
		return *(ATL.la**)h;
	}

	internal static ATL.kf* AssignKfFromGroup(ATL.kf* h, IAeccAlignmentSCSSCSGroup* lp)
	{
		// Assign*FromGroup methods route a raw group interface pointer through
		// AssignUnknownPointer on the matching slot type and return the wrapper.
		AssignUnknownPointer((NativeSlot069*)h, lp);
		return h;
	}

	internal static ATL.lc* GetLbTarget(NativeSlot067* h)
	{
		return *(ATL.lc**)h;
	}

	internal static ATL.ke* AssignKeFromGroup(ATL.ke* h, IAeccAlignmentSCSCSGroup* lp)
	{
		AssignUnknownPointer((NativeSlot067*)h, lp);
		return h;
	}

	internal static ATL.le* GetLdTarget(NativeSlot061* h)
	{
		return *(ATL.le**)h;
	}

	internal static ATL.kd* AssignKdFromGroup(ATL.kd* h, IAeccAlignmentCSSGroup* lp)
	{
		AssignUnknownPointer((NativeSlot061*)h, lp);
		return h;
	}

	internal static ATL.lg* GetLfTarget(NativeSlot070* h)
	{
		return *(ATL.lg**)h;
	}

	internal static ATL.kc* AssignKcFromGroup(ATL.kc* h, IAeccAlignmentSSCGroup* lp)
	{
		AssignUnknownPointer((NativeSlot070*)h, lp);
		return h;
	}

	internal static ATL.li* GetLhTarget(NativeSlot060* h)
	{
		return *(ATL.li**)h;
	}

	internal static ATL.kb* AssignKbFromGroup(ATL.kb* h, IAeccAlignmentCSGroup* lp)
	{
		AssignUnknownPointer((NativeSlot060*)h, lp);
		return h;
	}

	internal static ATL.lk* GetLjTarget(NativeSlot066* h)
	{
		return *(ATL.lk**)h;
	}

	internal static ATL.ka* AssignKaFromGroup(ATL.ka* h, IAeccAlignmentSCGroup* lp)
	{
		AssignUnknownPointer((NativeSlot066*)h, lp);
		return h;
	}

	internal static ATL.lm* GetLlTarget(NativeSlot075* h)
	{
		return *(ATL.lm**)h;
	}

	internal static NativeSlot001* AssignJzFromGroup(NativeSlot001* h, IAeccAlignmentTSGroup* lp)
	{
		AssignUnknownPointer((NativeSlot075*)h, lp);
		return h;
	}

	internal static ATL.lo* GetLnTarget(NativeSlot071* h)
	{
		return *(ATL.lo**)h;
	}

	internal static ATL.jy* AssignJyFromGroup(ATL.jy* h, IAeccAlignmentSTGroup* lp)
	{
		AssignUnknownPointer((NativeSlot071*)h, lp);
		return h;
	}

	internal static ATL.lr* GetLqTarget(NativeSlot072* h)
	{
		return *(ATL.lr**)h;
	}

	internal static ATL.jx* AssignJxFromGroup(ATL.jx* h, IAeccAlignmentSTSGroup* lp)
	{
		AssignUnknownPointer((NativeSlot072*)h, lp);
		return h;
	}

	internal static ATL.lt* GetLsTarget(NativeSlot068* h)
	{
		return *(ATL.lt**)h;
	}

	internal static ATL.jw* AssignJwFromGroup(ATL.jw* h, IAeccAlignmentSCSGroup* lp)
	{
		AssignUnknownPointer((NativeSlot068*)h, lp);
		return h;
	}

	internal static ATL.lv* GetLuTarget(NativeSlot063* h)
	{
		return *(ATL.lv**)h;
	}

	internal static IAeccAlignmentEntity** GetLuEntityAddress(NativeSlot063* h)
	{
		return (IAeccAlignmentEntity**)h;
	}

	internal static IAeccAlignmentEntity* GetLuEntity(NativeSlot063* h)
	{
		return *(IAeccAlignmentEntity**)h;
	}

	internal static ATL.jv* ResetJv(ATL.jv* h)
	{
		// The Reset methods pass the wrapper to a type-specific reset routine and return the same
		// pointer, so calls can be chained.
		ResetNativeRefHandle((NativeSlot063*)h);
		return h;
	}

	internal static ATL.lx* GetLwTarget(NativeSlot059* h)
	{
		return *(ATL.lx**)h;
	}

	internal static IAeccAlignmentArc** GetLwArcAddress(NativeSlot059* h)
	{
		return (IAeccAlignmentArc**)h;
	}

	internal static IAeccAlignmentArc* GetLwArc(NativeSlot059* h)
	{
		return *(IAeccAlignmentArc**)h;
	}

	internal static ATL.lz* GetLyTarget(NativeSlot076* h)
	{
		return *(ATL.lz**)h;
	}

	internal static IAeccAlignmentTangent** GetLyTangentAddress(NativeSlot076* h)
	{
		return (IAeccAlignmentTangent**)h;
	}

	internal static IAeccAlignmentTangent* GetLyTangent(NativeSlot076* h)
	{
		return *(IAeccAlignmentTangent**)h;
	}

	internal static double* GetMaDoubleAt(SafeArrayHandle* h, int nIndex)
	{
		// Reads the element at nIndex through the double safe-array view of the handle.
		return GetSafeArrayDoubleAt((ComWrappers.DoubleSafeArray*)h, nIndex);
	}

	internal static tagSAFEARRAY* GetMaSafeArray(SafeArrayHandle* h)
	{
		return *(tagSAFEARRAY**)h;
	}

	internal static void ResetMa(SafeArrayHandle* h)
	{
		// The result of releasing the array is stored but not acted on.
		int num = ReleaseSafeArray(h);
	}

	internal static ATL.mc* GetMbTarget(NativeSlot062* h)
	{
		return *(ATL.mc**)h;
	}

	internal static IAeccAlignmentEntities** GetMbEntitiesAddress(NativeSlot062* h)
	{
		return (IAeccAlignmentEntities**)h;
	}

	internal static ATL.js* ResetJs(ATL.js* h)
	{
		ResetNativeBufferHandle((NativeSlot062*)h);
		return h;
	}

	internal static ATL.me* GetMdTarget(NativeSlot057* h)
	{
		return *(ATL.me**)h;
	}

	internal static IAcadLWPolyline** GetMdPolylineAddress(NativeSlot057* h)
	{
		return (IAcadLWPolyline**)h;
	}

	internal static ATL.jr* ResetJr(ATL.jr* h)
	{
		ResetNativeStreamHandle((NativeSlot057*)h);
		return h;
	}

	internal static bool IsMuNotEqual(NativeSlot096* h, IAeccProfile* pT)
	{
		int result;
		// Inverts IsSameComPointer, so any pointer other than the one stored counts as not equal.
		if (!IsSameComPointer(h, pT))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}

		return result != 0;
	}

	internal static bool IsMuNull(NativeSlot096* h)
	{
		return *(long*)h == 0L;
	}

	internal static ATL.mv* GetMuTarget(NativeSlot096* h)
	{
		return *(ATL.mv**)h;
	}

	internal static IAeccProfile** GetMuProfileAddress(NativeSlot096* h)
	{
		return (IAeccProfile**)h;
	}

	internal static IAeccProfile* GetMuProfile(NativeSlot096* h)
	{
		return *(IAeccProfile**)h;
	}

	internal static ATL.jh* CopyAssignJh(ATL.jh* h, ATL.jh* lp)
	{
		// Reads the source's IAeccProfile pointer and assigns it through AssignUnknownPointer, the
		// same route the other CopyAssign methods for these wrappers take.
		AssignUnknownPointer((NativeSlot096*)h, *(IAeccProfile**)lp);
		return h;
	}

	internal static ATL.jh* ResetJh(ATL.jh* h)
	{
		ResetNativeListHandle((NativeSlot096*)h);
		return h;
	}

	internal static NativeSlot030* ResetJg(NativeSlot030* h)
	{
		ResetNativeSetHandle((NativeSlot108*)h);
		return h;
	}

	internal static NativeSlot004* ResetJf(NativeSlot004* h)
	{
		ResetNativeMapHandle((NativeSlot079*)h);
		return h;
	}

	internal static bool IsMyNotEqual(NativeSlot058* h, IAeccAlignment* pT)
	{
		int result;
		if (!IsSameComPointer(h, pT))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}

		return result != 0;
	}

	internal static bool IsMyNull(NativeSlot058* h)
	{
		return *(long*)h == 0L;
	}

	internal static ATL.mz* GetMyTarget(NativeSlot058* h)
	{
		return *(ATL.mz**)h;
	}

	internal static ATL.ju* CopyAssignJu(ATL.ju* h, ATL.ju* lp)
	{
		AssignUnknownPointer((NativeSlot059*)h, *(IAeccAlignmentArc**)lp);
		return h;
	}

	internal static ATL.ju* AssignJuFromArc(ATL.ju* h, IAeccAlignmentArc* lp)
	{
		AssignUnknownPointer((NativeSlot059*)h, lp);
		return h;
	}

	internal static ATL.ju* ResetJu(ATL.ju* h)
	{
		ResetNativeOwnerHandle((NativeSlot059*)h);
		return h;
	}

	internal static ATL.jt* CopyAssignJt(ATL.jt* h, ATL.jt* lp)
	{
		AssignUnknownPointer((NativeSlot076*)h, *(IAeccAlignmentTangent**)lp);
		return h;
	}

	internal static ATL.jt* AssignJtFromTangent(ATL.jt* h, IAeccAlignmentTangent* lp)
	{
		AssignUnknownPointer((NativeSlot076*)h, lp);
		return h;
	}

	internal static ATL.jt* ResetJt(ATL.jt* h)
	{
		ResetNativeLinkHandle((NativeSlot076*)h);
		return h;
	}

	internal static ATL.kj* ResetKj(ATL.kj* h)
	{
		ClearKt((NativeSlot064*)h);
		return h;
	}

	internal static ATL.kg* ResetKg(ATL.kg* h)
	{
		ResetNativeHandle((NativeSlot073*)h);
		return h;
	}

	internal static ATL.je* CopyAssignJe(ATL.je* h, ATL.je* lp)
	{
		AssignUnknownPointer((NativeSlot058*)h, *(IAeccAlignment**)lp);
		return h;
	}

	internal static ATL.je* ResetJe(ATL.je* h)
	{
		ResetAlignmentHandle((NativeSlot058*)h);
		return h;
	}

	internal static void DisposeNr(ContainerBase* h)
	{
		// Teardown passes the object down through its view and storage types until
		// ReleaseStringBuffer frees the buffer.
		DisposeNv((ContainerBaseView*)h);
	}

	internal static void DisposeNv(ContainerBaseView* h)
	{
		DisposeNz((StringStorage*)h);
	}

	internal static void DisposeNz(StringStorage* h)
	{
		ReleaseStringBuffer((std.StringStorage.StringBufferType*)h);
	}

	internal static NativeSlot106* ClearKp(NativeSlot106* h)
	{
		*(long*)h = 0L;
		return h;
	}

	internal static NativeSlot065* ClearKr(NativeSlot065* h)
	{
		*(long*)h = 0L;
		return h;
	}

	internal static void SwapKt(NativeSlot064* h, NativeSlot064* other)
	{
		// Swaps the two raw interface pointers without changing any reference count, so ownership
		// moves along with the values.
		IAeccAlignmentLabelStyleSet* num = *(IAeccAlignmentLabelStyleSet**)h;
		*(IAeccAlignmentLabelStyleSet**)h = *(IAeccAlignmentLabelStyleSet**)other;
		*(IAeccAlignmentLabelStyleSet**)other = num;
	}

	internal static NativeSlot064* ClearKt(NativeSlot064* h)
	{
		*(long*)h = 0L;
		return h;
	}

	internal static NativeSlot074* ClearKu(NativeSlot074* h)
	{
		*(long*)h = 0L;
		return h;
	}

	internal static void SwapKy(NativeSlot073* h, NativeSlot073* other)
	{
		// Same exchange as SwapKt, for alignment style pointers.
		IAeccAlignmentStyle* num = *(IAeccAlignmentStyle**)h;
		*(IAeccAlignmentStyle**)h = *(IAeccAlignmentStyle**)other;
		*(IAeccAlignmentStyle**)other = num;
	}
}
