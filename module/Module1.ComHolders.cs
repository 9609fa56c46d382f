/*
 * Static helpers that let managed code work on native holder structs treated as raw memory. They
 * cover BSTR, VARIANT and SAFEARRAY holders, handle and COM-pointer holders, error_code and
 * error_condition helpers, and a few std string and allocator shims. Each holder is read and
 * written as one 64-bit slot at offset 0 through long casts. Pointer holders are zeroed by an Init
 * or Clear method, filled by Assign or Copy through AssignUnknownPointer, read by Get methods, and
 * released through ReleaseComPointerBase. A separate group of setters derives static double fields
 * from aux and apu.
 */
using ComWrappers;
using System;
using System.Runtime.InteropServices;
using MimeRo;

internal partial class Module1
{
    /// <summary>
    /// Returns _Where unchanged and ignores the size argument. It allocates nothing, so the caller
    /// must supply storage already large enough for the object.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong __unnamed000, void* _Where)
    {
        void* h = _Where;
        return h;
    }

    /// <summary>
    /// Does nothing, matching PlacementNew, which allocated nothing that would need freeing.
    /// </summary>
    internal static unsafe void delete(void* A_0, void* A_1)
    {
    }

    /// <summary>
    /// Throws on every call and does not test for success, so callers must pass only a failing
    /// value; ClearVariantChecked checks s &lt; 0 first. The value also raised by the BSTR copies
    /// on allocation failure goes to AfxThrowMemoryException. Every other value becomes an OLE
    /// exception carrying hr.
    /// </summary>
    internal static void ThrowOnHResult(int hr)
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

    /// <summary>
    /// Deletes the critical section through the holder reinterpreted as the system structure. It
    /// returns 0 whatever happens, so the result carries no status.
    /// </summary>
    internal static unsafe int DestroyCriticalSection(CComCriticalSection* h)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)h);
        int s = 0;
        return s;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe NativeCppRecord034* AssignFromLongHandle(NativeCppRecord034* h, NativeCppRecord034* lp)
    {
        // Reads the raw pointer out of lp's slot and hands it to AssignUnknownPointer, which
        // decides how the old and new pointers are handled. Returning h allows chained assignment.
        AssignUnknownPointer((NativeCppRecord113*)h, *(long*)lp);
        return h;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe NativeCppRecord121* AssignFromLongHandleBz(NativeCppRecord121* h, NativeCppRecord121* lp)
    {
        // Same pattern as AssignFromLongHandle, but it goes through AdviseUnknown, which itself
        // forwards to AssignUnknownPointer on the slot.
        AdviseUnknown((NativeCppRecord040*)h, (IUnknown*)(*(long*)lp));
        return h;
    }

    internal static unsafe void ReleaseCaHandle(NativeCppRecord040* h)
    {
        ReleaseComPointerBase((NativeCppRecord120*)h);
    }

    /// <summary>
    /// A zero slot is the empty state: IsBstrNull reports it as null, and it is what FreeBstr
    /// passes to SysFreeString.
    /// </summary>
    internal static unsafe CComBSTR* InitBstr(CComBSTR* h)
    {
        *((long*)(h)) = 0L;
        return h;
    }

    internal static unsafe CComBSTR* InitBstrFromChars(CComBSTR* h, char* pSrc)
    {
        // A null pSrc leaves the holder null without allocating. An empty but non-null string
        // still gets a zero-length BSTR, not null.
        if (pSrc == null)
        {
            *((long*)(h)) = (long)0L;
        }
        else
        {
            *((long*)(h)) = (long)SysAllocString(pSrc);
            // A zero result after SysAllocString means allocation failed, and it is raised so the
            // holder never ends up null when text was supplied.
            if (IsBstrNull(h))
            {
                ThrowOnHResult(-2147024882);
            }
        }
        CComBSTR* s = h;
        return s;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe CComBSTR* CopyBstr(CComBSTR* h, CComBSTR* src)
    {
        *((long*)(h)) = (long)CopyBstrValue(src);
        // Failure is judged only when the source had a value. A null source yields a null
        // destination, and nothing is thrown.
        if (!IsBstrNull(src) && IsBstrNull(h))
        {
            ThrowOnHResult(-2147024882);
        }
        CComBSTR* s = h;
        return s;
    }

    /// <summary>
    /// Returns the stored BSTR without copying it. The holder keeps ownership, so the caller must
    /// not free this pointer.
    /// </summary>
    internal static unsafe char* GetBstrValue(CComBSTR* h)
    {
        char* s = (char*)(*((long*)(h)));
        return s;
    }

    /// <summary>
    /// Gives the address of the slot for APIs that write a BSTR out. Writing through it overwrites
    /// the stored pointer without freeing the old one, so the holder should be empty first.
    /// </summary>
    internal static unsafe char** GetBstrAddress(CComBSTR* h)
    {
        char** s = (char**)(h);
        return s;
    }

    /// <summary>
    /// Returns a new BSTR owned by the caller, or null when the holder is null.
    /// </summary>
    internal static unsafe char* CopyBstrValue(CComBSTR* h)
    {
        char* s;
        if (IsBstrNull(h))
        {
            s = (char*)(0L);
        }
        else if (*((long*)(h)) != 0L)
        {
            // Copies by the byte length from SysStringByteLen rather than up to the first null
            // character. Embedded nulls and odd byte counts therefore survive the copy.
            s = SysAllocStringByteLen((sbyte*)(*((long*)(h))), SysStringByteLen((char*)(*((long*)(h)))));
        }
        else
        {
            s = SysAllocStringByteLen((sbyte*)(0L), 0u);
        }
        return s;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsBstrNull(CComBSTR* h)
    {
        int t;
        // True exactly when the slot is zero; any other value counts as present.
        if (*((long*)(h)) == 0L)
        {
            t = 1;
        }
        else
        {
            t = 0;
        }
        bool s = t != 0;
        return s;
    }

    internal static unsafe void FreeBstr(CComBSTR* h)
    {
        // Frees the string but leaves the old value in the slot. The holder must be reinitialised
        // before it is read or freed again.
        SysFreeString((char*)(*((long*)(h))));
    }

    internal static unsafe CComVariant* InitVariant(CComVariant* h)
    {
        // Zeroes all 24 bytes before VariantInit, so the fields VariantInit does not set also
        // start as known zeros.
        memset((void*)(h), 0, 24ul);
        VariantInit((tagVARIANT*)(h));
        return h;
    }

    internal static unsafe void DiscardVariant(CComVariant* h)
    {
        // The HRESULT is discarded here. Use ClearVariantChecked when a failed clear must raise.
        int s = ClearVariant(h);
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe CComVariant* CopyVariant(CComVariant* h, CComVariant* varSrc)
    {
        *((short*)(h)) = (short)0;
        // The leading 16-bit type field is set to 0 first. The destination therefore reads as an
        // empty variant before CopyVariantInternal writes to it, whatever bytes were there.
        CopyVariantInternal(h, (tagVARIANT*)(varSrc));
        return h;
    }

    internal static unsafe int ClearVariant(CComVariant* h)
    {
        int s = VariantClear((tagVARIANT*)(h));
        return s;
    }

    internal static unsafe int CopyVariantFrom(CComVariant* h, tagVARIANT* pSrc)
    {
        int s = VariantCopy((tagVARIANT*)(h), pSrc);
        return s;
    }

    internal static unsafe int ChangeVariantType(CComVariant* h, ushort vtNew, tagVARIANT* pSrc)
    {
        tagVARIANT* s = pSrc;
        // A null pSrc makes h both source and destination, so the conversion happens in place.
        if (s == null)
        {
            s = (tagVARIANT*)(h);
        }
        // Passes flags 0 and returns the HRESULT to the caller instead of throwing.
        int t = VariantChangeType((tagVARIANT*)(h), s, (ushort)0, vtNew);
        return t;
    }

    internal static unsafe void ClearVariantChecked(CComVariant* h)
    {
        int s = ClearVariant(h);
        // Only negative results raise; zero and positive success codes return quietly.
        if (s < 0)
        {
            ThrowOnHResult(s);
        }
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe CFileTimeSpan* CopyFileTimeSpan(CFileTimeSpan* h, CFileTimeSpan* span)
    {
        *((long*)(h)) = *((long*)(span));
        return h;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe CDumpContext* CopyDumpContext(CDumpContext* h, CDumpContext* dcSrc)
    {
        // Copies no fields and only returns the destination.
        return h;
    }

    /// <summary>
    /// Moves ownership; note that s is the destination and h the source. The destination is zeroed,
    /// then filled with the handle taken from h, and h is left zero. Only one holder owns the
    /// handle afterwards.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe CHandle* TransferHandle(CHandle* s, CHandle* h)
    {
        *((long*)(s)) = 0L;
        SetHandleValue(s, DetachHandle(h));
        return s;
    }

    internal static unsafe void SetHandleValue(CHandle* s, void* h)
    {
        *((long*)(s)) = (long)h;
    }

    internal static unsafe void* DetachHandle(CHandle* h)
    {
        void* s;
        // Reads the value, then zeroes the slot, so the caller becomes the only owner of the
        // returned handle.
        void* t = (void*)(*((long*)(h)));
        *((long*)(h)) = (long)0L;
        s = t;
        return s;
    }

    internal static unsafe CAtlReleaseManagedClassFactories* AsReleaseFactories(CAtlReleaseManagedClassFactories* h)
    {
        return h;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe dk* CopyConnectionPoint(dk* h, dk* cp)
    {
        // Reinterprets both holders as es and lets CopyAdviseSink do the copy.
        CopyAdviseSink((es*)(h), (es*)(cp));
        return h;
    }

    internal static unsafe NativeCppRecord040* AdviseUnknown(NativeCppRecord040* h, IUnknown* lp)
    {
        // Forwards the raw interface pointer to AssignUnknownPointer on the same slot viewed as a
        // different record type.
        AssignUnknownPointer((NativeCppRecord120*)(h), lp);
        return h;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe es* CopyAdviseSink(es* h, es* cp)
    {
        *((long*)(h)) = *((long*)(cp));
        AddRefEv(h);
        return h;
    }

    internal static unsafe void ReleaseAdviseSink(es* h)
    {
        ReleaseComPointerBase(h);
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe std.exception_ptr* CopyExceptionPtr(std.exception_ptr* h, std.exception_ptr* _Rhs)
    {
        // Delegates the copy to __ExceptionPtrCopy and returns the destination.
        __ExceptionPtrCopy((void*)(h), (void*)(_Rhs));
        return h;
    }

    internal static unsafe ulong CStringLength(sbyte* _First)
    {
        long s;
        // An empty string, whose first byte is zero, returns 0 without calling strlen. _First must
        // not be null, since its first byte is always read; "abc" yields 3.
        if (*(_First) == (sbyte)0x0)
        {
            s = 0L;
        }
        else
        {
            s = (long)strlen(_First);
        }
        ulong h = (ulong)s;
        return h;
    }

    internal static unsafe sbyte* CopyMemoryBlock(sbyte* _First1, sbyte* _First2, ulong _Count)
    {
        sbyte* s;
        // A zero count returns _First1 without calling memcpy. The ranges must not overlap, as
        // memcpy does not handle overlap; use MoveMemoryBlock for that.
        if (_Count == 0ul)
        {
            s = _First1;
        }
        else
        {
            s = (sbyte*)memcpy((void*)(_First1), (void*)(_First2), _Count);
        }
        sbyte* h = s;
        return h;
    }

    /// <summary>
    /// Same as CopyMemoryBlock but uses memmove, which is correct when the ranges overlap, such as
    /// shifting "abcd" one byte right inside the same buffer.
    /// </summary>
    internal static unsafe sbyte* MoveMemoryBlock(sbyte* _First1, sbyte* _First2, ulong _Count)
    {
        sbyte* s;
        if (_Count == 0ul)
        {
            s = _First1;
        }
        else
        {
            s = (sbyte*)memmove((void*)(_First1), (void*)(_First2), _Count);
        }
        sbyte* h = s;
        return h;
    }

    internal static unsafe void AssignChar(sbyte* _Left, sbyte* _Right)
    {
        *(_Left) = *(_Right);
    }

    internal static unsafe void ClearIteratorBase(std._Iterator_base12* h)
    {
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe std.fx* CopyStdFx(std.fx* h, std.fx* A_0)
    {
        return h;
    }

    internal static unsafe void DestroyRuntimeError(std.runtime_error* h)
    {
        // A runtime_error is torn down as its exception base. DestroySystemError and
        // DestroyIosFailure both end up here.
        DestroyException((std.exception*)(h));
    }

    internal static void ThrowIfFailed(int hr)
    {
        // Unlike ThrowOnHResult, this one checks first. Every non-negative value passes, including
        // positive success codes; only negative values reach _com_issue_error.
        if (hr < 0)
        {
            _com_issue_error(hr);
        }
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe _bstr_t* CopyBstrWrapper(_bstr_t* h, _bstr_t* s)
    {
        *((long*)(h)) = *((long*)(s));
        ReleaseBstrWrapper(h);
        return h;
    }

    internal static unsafe void ReleaseBstrWrapper(_bstr_t* h)
    {
        // An empty wrapper, with a zero slot, is a no-op. The slot is not cleared after the
        // release.
        if (*((long*)(h)) != 0)
        {
            ReleaseBstrReference(*((_bstr_t.Data_t**)(h)));
        }
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe _variant_t* CopyVariantWrapper(_variant_t* h, _variant_t* varSrc)
    {
        // VariantInit runs first so VariantCopy sees a valid empty destination instead of
        // uninitialised bytes. A failed copy throws through ThrowIfFailed.
        VariantInit((tagVARIANT*)(h));
        ThrowIfFailed(VariantCopy((tagVARIANT*)(h), (tagVARIANT*)(varSrc)));
        return h;
    }

    internal static unsafe void ClearVariantWrapper(_variant_t* h)
    {
        // The VariantClear result is ignored, so a failure here does not raise.
        VariantClear((tagVARIANT*)(h));
    }

    internal static unsafe void ReleaseFzHandle(fz* h)
    {
        ReleaseComPointerBase((NativeCppRecord045*)(h));
    }

    internal static unsafe void DisposeProfilePoint(CC3dProfilePoint* h)
    {
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe CC3dProfilePoint* CopyProfilePoint(CC3dProfilePoint* h, CC3dProfilePoint* other)
    {
        // Member copying is left entirely to CopyProfilePointMembers.
        CopyProfilePointMembers(h, other);
        return h;
    }

    /// <summary>
    /// Each Release…Handle method here and below casts its holder to the record type that
    /// ReleaseComPointerBase takes for that interface and forwards it. They differ only in the
    /// record type used.
    /// </summary>
    internal static unsafe void ReleaseGaHandle(ApplicationHolder* h)
    {
        ReleaseComPointerBase((NativeCppRecord066*)(h));
    }

    internal static unsafe void ReleaseGbHandle(NativeCppRecord017* h)
    {
        ReleaseComPointerBase((NativeCppRecord095*)(h));
    }

    internal static unsafe void ReleaseGcHandle(gc* h)
    {
        ReleaseComPointerBase((NativeCppRecord083*)(h));
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CategoriesEqual(std.error_category* h, std.error_category* _Right)
    {
        int t;
        // Categories are compared by address only: two categories are equal exactly when they are
        // the same object.
        if ((nint)(h) == (nint)(_Right))
        {
            t = 1;
        }
        else
        {
            t = 0;
        }
        bool s = t != 0;
        return s;
    }

    internal static unsafe int GetErrorCodeValue(std.error_code* h)
    {
        // The error value is the first int in the structure.
        int s = *((int*)(h));
        return s;
    }

    internal static unsafe int GetConditionValue(std.error_condition* h)
    {
        int s = *((int*)(h));
        return s;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ConditionsEqual(std.error_condition* h, std.error_condition* _Right)
    {
        int s;
        // Both the category object and the value must match. Two conditions with value 2 but
        // different categories compare unequal.
        if (CategoriesEqual(ConditionCategory(h), ConditionCategory(_Right)) && GetConditionValue(h) == GetConditionValue(_Right))
        {
            s = 1;
        }
        else
        {
            s = 0;
        }
        bool t = s != 0;
        return t;
    }

    internal static unsafe std.error_condition* MakeErrorCondition(std.error_category* h, std.error_condition* s, int _Errval)
    {
        // Fills the caller-provided s with _Errval and category h, then returns s; nothing is
        // allocated.
        InitErrorCondition(s, _Errval, h);
        std.error_condition* t = s;
        return t;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ErrorCodeEquals(std.error_category* h, std.error_code* _Code, int _Errval)
    {
        int s;
        // h is the category tested against the code's own category. The code's value must also
        // equal _Errval.
        if (CategoriesEqual(h, ErrorCodeCategory(_Code)) && GetErrorCodeValue(_Code) == _Errval)
        {
            s = 1;
        }
        else
        {
            s = 0;
        }
        bool t = s != 0;
        return t;
    }

    internal static unsafe void DestroySystemError(std.system_error* h)
    {
        // Chains through DestroyRuntimeError down to the exception base.
        DestroyRuntimeError((std.runtime_error*)(h));
    }

    internal static unsafe void DestroyGenericCategory(std._Generic_error_category* h)
    {
        DestroyErrorCategory((std.error_category*)(h));
    }

    internal static unsafe void DestroyIostreamCategory(std._Iostream_error_category* h)
    {
        // The iostream category tears down as the generic category, which tears down as the base
        // error_category.
        DestroyGenericCategory((std._Generic_error_category*)(h));
    }

    internal static unsafe std.error_condition* MakeSystemCondition(std._System_error_category* h, std.error_condition* s, int _Errval)
    {
        std.error_condition* t;
        // The category is chosen by whether AllocateNarrowString returns non-null for _Errval.
        // Non-null gives generic_category and null gives system_category; the value is stored
        // unchanged either way.
        if ((void*)(AllocateNarrowString(_Errval)) != null)
        {
            InitErrorCondition(s, _Errval, generic_category());
            t = s;
        }
        else
        {
            InitErrorCondition(s, _Errval, system_category());
            t = s;
        }
        return t;
    }

    internal static unsafe void DestroySystemCategory(std._System_error_category* h)
    {
        // The system category shares the generic category's teardown path.
        DestroyGenericCategory((std._Generic_error_category*)(h));
    }

    internal static unsafe void DestroyIosFailure(std.ios_base.failure* h)
    {
        DestroySystemError((std.system_error*)(h));
    }

    internal static void ScaleAuxToAsv()
    {
        // asv is four times aux; aux 2.5 gives asv 10.
        asv = aux * 4.0;
    }

    internal static void ConvertAuxToDegrees()
    {
        // aob is aux divided by 180 with no other factor; aux 90 gives aob 0.5.
        aob = aux / 180.0;
    }

    internal static void ScaleAuxToQuarter()
    {
        // arq is a quarter of aux; aux 8 gives arq 2.
        arq = aux * 0.25;
    }

    internal static void ScaleAuxToHalf()
    {
        // atn is half of aux; aux 8 gives atn 4.
        atn = aux * 0.5;
    }

    internal static void ScaleAuxToThreeQuarters()
    {
        // apw is three quarters of aux; aux 8 gives apw 6.
        apw = aux * 0.75;
    }

    internal static void CopyAuxToAoa()
    {
        aoa = aux;
    }

    internal static void ScaleAuxByOneAndHalf()
    {
        // aqr is one and a half times aux; aux 8 gives aqr 12.
        aqr = aux * 1.5;
    }

    internal static void CopyApuToAst()
    {
        ast = apu;
    }

    internal static void ComputeAqjFromApu()
    {
        // aqj is 360 divided by apu; apu 8 gives 45. This is double division, so apu 0 gives an
        // infinity instead of throwing.
        aqj = 360.0 / apu;
    }

    internal static unsafe void ReleaseGpHandle(gp* h)
    {
        ReleaseComPointerBase((NativeCppRecord044*)(h));
    }

    internal static unsafe void ReleaseGqHandle(gq* h)
    {
        ReleaseComPointerBase((NativeCppRecord049*)(h));
    }

    internal static unsafe void ReleaseGrHandle(gr* h)
    {
        ReleaseComPointerBase((NativeCppRecord063*)(h));
    }

    internal static unsafe void ReleaseGsHandle(gs* h)
    {
        ReleaseComPointerBase((NativeCppRecord046*)(h));
    }

    internal static unsafe void ReleaseGtHandle(gt* h)
    {
        ReleaseComPointerBase((NativeCppRecord050*)(h));
    }

    internal static unsafe void ReleaseGuHandle(gu* h)
    {
        ReleaseComPointerBase((NativeCppRecord055*)(h));
    }

    internal static unsafe void ReleaseGvHandle(gv* h)
    {
        ReleaseComPointerBase((NativeCppRecord059*)(h));
    }

    internal static unsafe void ReleaseGwHandle(gw* h)
    {
        ReleaseComPointerBase((NativeCppRecord058*)(h));
    }

    internal static unsafe void ReleaseGxHandle(gx* h)
    {
        ReleaseComPointerBase((NativeCppRecord062*)(h));
    }

    internal static unsafe void ReleaseGyHandle(gy* h)
    {
        ReleaseComPointerBase((NativeCppRecord053*)(h));
    }

    internal static unsafe void ReleaseGzHandle(gz* h)
    {
        ReleaseComPointerBase((NativeCppRecord047*)(h));
    }

    internal static unsafe void ReleaseHaHandle(ha* h)
    {
        ReleaseComPointerBase((NativeCppRecord057*)(h));
    }

    internal static unsafe void ReleaseHbHandle(hb* h)
    {
        ReleaseComPointerBase((NativeCppRecord048*)(h));
    }

    internal static unsafe void ReleaseHcHandle(hc* h)
    {
        ReleaseComPointerBase((NativeCppRecord054*)(h));
    }

    internal static unsafe void ReleaseHdHandle(hd* h)
    {
        ReleaseComPointerBase((NativeCppRecord056*)(h));
    }

    internal static unsafe void ReleaseHeHandle(he* h)
    {
        ReleaseComPointerBase((NativeCppRecord060*)(h));
    }

    internal static unsafe void ReleaseHfHandle(DocumentHandle* h)
    {
        ReleaseComPointerBase((NativeCppRecord072*)(h));
    }

    internal static unsafe void ReleaseHgHandle(hg* h)
    {
        ReleaseComPointerBase((NativeCppRecord061*)(h));
    }

    internal static unsafe void ReleaseHhHandle(hh* h)
    {
        ReleaseComPointerBase((NativeCppRecord051*)(h));
    }

    internal static unsafe void ReleaseHiHandle(hi* h)
    {
        ReleaseComPointerBase((NativeCppRecord052*)(h));
    }

    internal static unsafe void ReleaseHjHandle(NativeCppRecord015* h)
    {
        ReleaseComPointerBase((NativeCppRecord093*)(h));
    }

    internal static unsafe void ReleaseHkHandle(NativeCppRecord013* h)
    {
        ReleaseComPointerBase((NativeCppRecord091*)(h));
    }

    internal static unsafe void ResetStdString(std.Vector* h)
    {
        // Calls TidyNarrowString with true and a size of 0 to return the string to its empty
        // state.
        TidyNarrowString(h, true, 0ul);
    }

    internal static unsafe fz* InitHpHandle(fz* h)
    {
        // Zeroes the slot without releasing anything. It is only for fresh storage, since any
        // pointer already held would be lost.
        ClearHpHandle((NativeCppRecord045*)(h));
        return h;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe fz* CopyHpHandle(fz* h, fz* lp)
    {
        // Takes the raw pointer from lp's slot and lets AssignUnknownPointer replace the current
        // one.
        AssignUnknownPointer((NativeCppRecord045*)(h), *((long*)(lp)));
        return h;
    }

    internal static unsafe hq* GetHpPointer(NativeCppRecord045* h)
    {
        // Reads the slot as hq and does not change ownership.
        hq* s = (hq*)(*((long*)(h)));
        return s;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsHpNull(NativeCppRecord045* h)
    {
        int t;
        if (*((long*)(h)) == 0L)
        {
            t = 1;
        }
        else
        {
            t = 0;
        }
        bool s = t != 0;
        return s;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsHpNotEqual(NativeCppRecord045* h, IAeccAlignment* pT)
    {
        int t;
        // True when IsSameComPointer reports that the slot and pT differ.
        if (!IsSameComPointer(h, pT))
        {
            t = 1;
        }
        else
        {
            t = 0;
        }
        bool s = t != 0;
        return s;
    }

    /// <summary>
    /// Each Init…Handle method zeroes its holder through the matching Clear method and returns it.
    /// Like InitHpHandle, it releases nothing that was held before.
    /// </summary>
    internal static unsafe ApplicationHolder* InitGaHandle(ApplicationHolder* h)
    {
        ClearGaHandleValue((NativeCppRecord066*)(h));
        return h;
    }

    internal static unsafe NativeCppRecord017* InitGbHandle(NativeCppRecord017* h)
    {
        ClearGbHandleValue((NativeCppRecord095*)(h));
        return h;
    }

    internal static unsafe gc* InitGcHandle(gc* h)
    {
        ClearGcHandleValue((NativeCppRecord083*)(h));
        return h;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe gc* CopyGcHandle(gc* h, gc* lp)
    {
        // Copy assignment from another holder: the raw pointer goes through AssignUnknownPointer.
        AssignUnknownPointer((NativeCppRecord083*)(h), *((long*)(lp)));
        return h;
    }

    internal static unsafe IAeccProfile* GetProfilePointer(NativeCppRecord083* h)
    {
        // Returns the stored interface pointer without changing ownership.
        IAeccProfile* s = (IAeccProfile*)(*((long*)(h)));
        return s;
    }

    internal static unsafe IAeccProfile** GetProfileAddress(NativeCppRecord083* h)
    {
        // Gives the slot address for out-parameter calls. Writing through it overwrites the
        // pointer without releasing the old one.
        IAeccProfile** s = (IAeccProfile**)(h);
        return s;
    }

    internal static unsafe hv* GetHvPointer(NativeCppRecord083* h)
    {
        hv* s = (hv*)(*((long*)(h)));
        return s;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsProfileNull(NativeCppRecord083* h)
    {
        int t;
        // True exactly when no profile pointer is stored.
        if (*((long*)(h)) == 0L)
        {
            t = 1;
        }
        else
        {
            t = 0;
        }
        bool s = t != 0;
        return s;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsProfileNotEqual(NativeCppRecord083* h, IAeccProfile* pT)
    {
        int t;
        // True when IsSameComPointer reports that the slot and pT differ.
        if (!IsSameComPointer(h, pT))
        {
            t = 1;
        }
        else
        {
            t = 0;
        }
        bool s = t != 0;
        return s;
    }

    internal static unsafe gp* InitJbHandle(gp* h)
    {
        ClearJbHandle((NativeCppRecord044*)(h));
        return h;
    }

    internal static unsafe IAcadLWPolyline** GetLwPolylineAddress(NativeCppRecord044* h)
    {
        // Gives the slot address. A pointer written here replaces the current one without a
        // release.
        IAcadLWPolyline** s = (IAcadLWPolyline**)(h);
        return s;
    }

    internal static unsafe jc* GetJcPointer(NativeCppRecord044* h)
    {
        jc* s = (jc*)(*((long*)(h)));
        return s;
    }

    internal static unsafe gq* InitJdHandle(gq* h)
    {
        ClearJdHandle((NativeCppRecord049*)(h));
        return h;
    }

    internal static unsafe IAeccAlignmentEntities** GetEntitiesAddress(NativeCppRecord049* h)
    {
        // Gives the slot address, with the same overwrite rule as the other Get…Address methods.
        IAeccAlignmentEntities** s = (IAeccAlignmentEntities**)(h);
        return s;
    }

    internal static unsafe je* GetJePointer(NativeCppRecord049* h)
    {
        je* s = (je*)(*((long*)(h)));
        return s;
    }

    internal static unsafe void DiscardSafeArray(DoubleSafeArray* h)
    {
        // The HRESULT is dropped. If unlocking or destroying fails, the holder keeps its pointer.
        int s = DestroySafeArray(h);
    }

    internal static unsafe tagSAFEARRAY* GetSafeArrayPointer(DoubleSafeArray* h)
    {
        // Returns the SAFEARRAY pointer held in the slot, which is zero when nothing was created.
        tagSAFEARRAY* s = (tagSAFEARRAY*)(*((long*)(h)));
        return s;
    }

    internal static unsafe double* GetSafeArrayDoubleAt(DoubleSafeArray* h, int nIndex)
    {
        // nIndex is passed to GetSafeArrayDouble without any range check here.
        double* s = GetSafeArrayDouble(h, nIndex);
        return s;
    }

    internal static unsafe gr* InitTangentHandle(gr* h)
    {
        ClearTangentHandle((NativeCppRecord063*)(h));
        return h;
    }

    internal static unsafe gr* AssignTangent(gr* h, IAeccAlignmentTangent* lp)
    {
        // Assigns from a raw interface pointer instead of from another holder. AssignTangent and
        // the Assign…Group methods below all follow this pattern.
        AssignUnknownPointer((NativeCppRecord063*)(h), lp);
        return h;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe gr* CopyTangentHandle(gr* h, gr* lp)
    {
        // Copies from another tangent holder by passing its raw slot value to
        // AssignUnknownPointer.
        AssignUnknownPointer((NativeCppRecord063*)(h), *((long*)(lp)));
        return h;
    }

    internal static unsafe IAeccAlignmentTangent* GetTangentPointer(NativeCppRecord063* h)
    {
        IAeccAlignmentTangent* s = (IAeccAlignmentTangent*)(*((long*)(h)));
        return s;
    }

    internal static unsafe IAeccAlignmentTangent** GetTangentAddress(NativeCppRecord063* h)
    {
        IAeccAlignmentTangent** s = (IAeccAlignmentTangent**)(h);
        return s;
    }

    internal static unsafe jh* GetJhPointer(NativeCppRecord063* h)
    {
        jh* s = (jh*)(*((long*)(h)));
        return s;
    }

    internal static unsafe gs* InitArcHandle(gs* h)
    {
        ClearArcHandle((NativeCppRecord046*)(h));
        return h;
    }

    internal static unsafe gs* AssignArc(gs* h, IAeccAlignmentArc* lp)
    {
        AssignUnknownPointer((NativeCppRecord046*)(h), lp);
        return h;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe gs* CopyArcHandle(gs* h, gs* lp)
    {
        // Copies from another arc holder by passing its raw slot value to AssignUnknownPointer.
        AssignUnknownPointer((NativeCppRecord046*)(h), *((long*)(lp)));
        return h;
    }

    internal static unsafe IAeccAlignmentArc* GetArcPointer(NativeCppRecord046* h)
    {
        IAeccAlignmentArc* s = (IAeccAlignmentArc*)(*((long*)(h)));
        return s;
    }

    internal static unsafe IAeccAlignmentArc** GetArcAddress(NativeCppRecord046* h)
    {
        IAeccAlignmentArc** s = (IAeccAlignmentArc**)(h);
        return s;
    }

    internal static unsafe jj* GetJjPointer(NativeCppRecord046* h)
    {
        jj* s = (jj*)(*((long*)(h)));
        return s;
    }

    internal static unsafe gt* InitEntityHandle(gt* h)
    {
        ClearEntityHandle((NativeCppRecord050*)(h));
        return h;
    }

    internal static unsafe IAeccAlignmentEntity* GetEntityPointer(NativeCppRecord050* h)
    {
        IAeccAlignmentEntity* s = (IAeccAlignmentEntity*)(*((long*)(h)));
        return s;
    }

    internal static unsafe IAeccAlignmentEntity** GetEntityAddress(NativeCppRecord050* h)
    {
        IAeccAlignmentEntity** s = (IAeccAlignmentEntity**)(h);
        return s;
    }

    internal static unsafe jl* GetJlPointer(NativeCppRecord050* h)
    {
        jl* s = (jl*)(*((long*)(h)));
        return s;
    }

    /// <summary>
    /// Each Assign…Group method hands lp to AssignUnknownPointer on its own record type. The
    /// matching Get…GroupPointer method reads the slot back unchanged.
    /// </summary>
    internal static unsafe gu* AssignScsGroup(gu* h, IAeccAlignmentSCSGroup* lp)
    {
        AssignUnknownPointer((NativeCppRecord055*)(h), lp);
        return h;
    }

    internal static unsafe jn* GetScsGroupPointer(NativeCppRecord055* h)
    {
        jn* s = (jn*)(*((long*)(h)));
        return s;
    }

    internal static unsafe gv* AssignStsGroup(gv* h, IAeccAlignmentSTSGroup* lp)
    {
        AssignUnknownPointer((NativeCppRecord059*)(h), lp);
        return h;
    }

    internal static unsafe jp* GetStsGroupPointer(NativeCppRecord059* h)
    {
        jp* s = (jp*)(*((long*)(h)));
        return s;
    }

    internal static unsafe gw* AssignStGroup(gw* h, IAeccAlignmentSTGroup* lp)
    {
        AssignUnknownPointer((NativeCppRecord058*)(h), lp);
        return h;
    }

    internal static unsafe jr* GetStGroupPointer(NativeCppRecord058* h)
    {
        jr* s = (jr*)(*((long*)(h)));
        return s;
    }

    internal static unsafe gx* AssignTsGroup(gx* h, IAeccAlignmentTSGroup* lp)
    {
        AssignUnknownPointer((NativeCppRecord062*)(h), lp);
        return h;
    }

    internal static unsafe jt* GetTsGroupPointer(NativeCppRecord062* h)
    {
        jt* s = (jt*)(*((long*)(h)));
        return s;
    }

    internal static unsafe gy* AssignScGroup(gy* h, IAeccAlignmentSCGroup* lp)
    {
        AssignUnknownPointer((NativeCppRecord053*)(h), lp);
        return h;
    }

    internal static unsafe jv* GetScGroupPointer(NativeCppRecord053* h)
    {
        jv* s = (jv*)(*((long*)(h)));
        return s;
    }

    internal static unsafe gz* AssignCsGroup(gz* h, IAeccAlignmentCSGroup* lp)
    {
        AssignUnknownPointer((NativeCppRecord047*)(h), lp);
        return h;
    }

    internal static unsafe jx* GetCsGroupPointer(NativeCppRecord047* h)
    {
        jx* s = (jx*)(*((long*)(h)));
        return s;
    }

    internal static unsafe ha* AssignSscGroup(ha* h, IAeccAlignmentSSCGroup* lp)
    {
        AssignUnknownPointer((NativeCppRecord057*)(h), lp);
        return h;
    }

    internal static unsafe jz* GetSscGroupPointer(NativeCppRecord057* h)
    {
        jz* s = (jz*)(*((long*)(h)));
        return s;
    }

    internal static unsafe hb* AssignCssGroup(hb* h, IAeccAlignmentCSSGroup* lp)
    {
        AssignUnknownPointer((NativeCppRecord048*)(h), lp);
        return h;
    }

    internal static unsafe kb* GetCssGroupPointer(NativeCppRecord048* h)
    {
        kb* s = (kb*)(*((long*)(h)));
        return s;
    }

    internal static unsafe hc* AssignScscsGroup(hc* h, IAeccAlignmentSCSCSGroup* lp)
    {
        AssignUnknownPointer((NativeCppRecord054*)(h), lp);
        return h;
    }

    internal static unsafe kd* GetScscsGroupPointer(NativeCppRecord054* h)
    {
        kd* s = (kd*)(*((long*)(h)));
        return s;
    }

    internal static unsafe hd* AssignScssCsGroup(hd* h, IAeccAlignmentSCSSCSGroup* lp)
    {
        AssignUnknownPointer((NativeCppRecord056*)(h), lp);
        return h;
    }

    internal static unsafe kf* GetScssCsGroupPointer(NativeCppRecord056* h)
    {
        kf* s = (kf*)(*((long*)(h)));
        return s;
    }

    internal static unsafe he* InitStyleHandle(he* h)
    {
        // Zeroes the style holder without release; only use it on fresh storage.
        ClearStyleHandle((NativeCppRecord060*)(h));
        return h;
    }

    internal static unsafe IAeccAlignmentStyle** GetStyleAddress(NativeCppRecord060* h)
    {
        IAeccAlignmentStyle** s = (IAeccAlignmentStyle**)(h);
        return s;
    }

    internal static unsafe ki* GetKiPointer(NativeCppRecord072* h)
    {
        ki* s = (ki*)(*((long*)(h)));
        return s;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsKhNull(NativeCppRecord072* h)
    {
        int t;
        // True exactly when the slot is zero.
        if (*((long*)(h)) == 0L)
        {
            t = 1;
        }
        else
        {
            t = 0;
        }
        bool s = t != 0;
        return s;
    }

    internal static unsafe hg* InitStylesHandle(hg* h)
    {
        // Zeroes the styles holder without releasing anything it held.
        ClearStylesHandle((NativeCppRecord061*)(h));
        return h;
    }

    internal static unsafe IAeccAlignmentStyles** GetStylesAddress(NativeCppRecord061* h)
    {
        IAeccAlignmentStyles** s = (IAeccAlignmentStyles**)(h);
        return s;
    }

    internal static unsafe kk* GetKkPointer(NativeCppRecord061* h)
    {
        kk* s = (kk*)(*((long*)(h)));
        return s;
    }

    internal static unsafe hh* InitLabelStyleSetHandle(hh* h)
    {
        // Zeroes the label style set holder without releasing anything it held.
        ClearLabelStyleSetHandle((NativeCppRecord051*)(h));
        return h;
    }

    internal static unsafe IAeccAlignmentLabelStyleSet** GetLabelStyleSetAddress(NativeCppRecord051* h)
    {
        IAeccAlignmentLabelStyleSet** s = (IAeccAlignmentLabelStyleSet**)(h);
        return s;
    }

    internal static unsafe hi* InitLabelStyleSetsHandle(hi* h)
    {
        // Zeroes the label style sets holder without releasing anything it held.
        ClearLabelStyleSetsHandle((NativeCppRecord052*)(h));
        return h;
    }

    internal static unsafe IAeccAlignmentLabelStyleSets** GetLabelStyleSetsAddress(NativeCppRecord052* h)
    {
        IAeccAlignmentLabelStyleSets** s = (IAeccAlignmentLabelStyleSets**)(h);
        return s;
    }

    internal static unsafe kn* GetKnPointer(NativeCppRecord052* h)
    {
        kn* s = (kn*)(*((long*)(h)));
        return s;
    }

    internal static unsafe NativeCppRecord015* InitProfilesHandle(NativeCppRecord015* h)
    {
        // Zeroes the profiles holder without releasing anything it held.
        ClearProfilesHandle((NativeCppRecord093*)(h));
        return h;
    }

    internal static unsafe IAeccProfiles** GetProfilesAddress(NativeCppRecord093* h)
    {
        IAeccProfiles** s = (IAeccProfiles**)(h);
        return s;
    }

    internal static unsafe kp* GetKpPointer(NativeCppRecord093* h)
    {
        kp* s = (kp*)(*((long*)(h)));
        return s;
    }

    internal static unsafe IAeccProfileStyle* GetProfileStyleInterface(NativeCppRecord091* h)
    {
        IAeccProfileStyle* s = (IAeccProfileStyle*)(*((long*)(h)));
        return s;
    }

    internal static unsafe kr* GetKrPointer(NativeCppRecord091* h)
    {
        kr* s = (kr*)(*((long*)(h)));
        return s;
    }

    internal static unsafe std.Vector* AssignStdStringFromChars(std.Vector* h, sbyte* _Ptr)
    {
        // The length comes from CStringLength, so _Ptr must be non-null and null-terminated. The
        // string result of AssignNarrowChars is returned.
        std.Vector* s = AssignNarrowChars(h, _Ptr, CStringLength(_Ptr));
        return s;
    }

    internal static unsafe std.Allocator* InitStdAllocator(std.Allocator* h)
    {
        // The allocator keeps no state, so construction only returns h.
        return h;
    }

    internal static unsafe std.kt* AssignStdAllocatorBase(std.kt* h, std.Allocator* A_0)
    {
        // A_0 is unused; only the string storage of h is initialised.
        InitNarrowString((std.VectorProxy*)(h));
        return h;
    }

    internal static unsafe std.AllocatorRef* CopyStdStringWrapper(std.kt* h, std.AllocatorRef* s)
    {
        // Only s is reset and returned; h is not touched.
        ResetStdStringState(s);
        std.AllocatorRef* t = s;
        return t;
    }

    /// <summary>
    /// Each Clear… method zeroes the slot without any release and returns the holder. The Init
    /// methods rely on these.
    /// </summary>
    internal static unsafe NativeCppRecord045* ClearHpHandle(NativeCppRecord045* h)
    {
        *((long*)(h)) = 0L;
        return h;
    }

    internal static unsafe NativeCppRecord066* ClearGaHandleValue(NativeCppRecord066* h)
    {
        *((long*)(h)) = 0L;
        return h;
    }

    internal static unsafe NativeCppRecord095* ClearGbHandleValue(NativeCppRecord095* h)
    {
        *((long*)(h)) = 0L;
        return h;
    }

    internal static unsafe NativeCppRecord083* ClearGcHandleValue(NativeCppRecord083* h)
    {
        *((long*)(h)) = 0L;
        return h;
    }

    internal static unsafe NativeCppRecord044* ClearJbHandle(NativeCppRecord044* h)
    {
        *((long*)(h)) = 0L;
        return h;
    }

    internal static unsafe NativeCppRecord049* ClearJdHandle(NativeCppRecord049* h)
    {
        *((long*)(h)) = 0L;
        return h;
    }

    /// <summary>
    /// Creates the array into an empty holder and returns an HRESULT instead of throwing.
    /// </summary>
    internal static unsafe int CreateSafeArray(DoubleSafeArray* h, tagSAFEARRAYBOUND* pBound, uint uDims)
    {
        int s, t;
        // A holder that already has an array is refused with a failure code and left untouched, so
        // a live array is never overwritten.
        if (*((long*)(h)) != 0L)
        {
            t = -2147467259;
        }
        else if (pBound == null || uDims == 0u)
        {
            // A null bounds pointer or zero dimensions returns a different failure code before any
            // allocation.
            t = -2147024809;
        }
        else
        {
            s = (int)0;
            *((long*)(h)) = (long)SafeArrayCreate((ushort)5, uDims, pBound);
            // A zero result from SafeArrayCreate returns the same value ThrowOnHResult maps to a
            // memory exception.
            if (0L == *((long*)(h)))
            {
                s = -2147024882;
            }
            else
            {
                // The new array is locked at once, and the lock result becomes the return value.
                // If locking fails, the array stays stored in the holder.
                s = LockSafeArray(h);
            }
            t = s;
        }
        return t;
    }

    /// <summary>
    /// Returns 0 for an empty holder.
    /// </summary>
    internal static unsafe int DestroySafeArray(DoubleSafeArray* h)
    {
        int s = (int)0;
        if (*((long*)(h)) != 0L)
        {
            // Unlocks first and destroys only if that succeeds, which pairs with the lock taken in
            // CreateSafeArray.
            s = UnlockSafeArray(h);
            if (s >= 0)
            {
                s = SafeArrayDestroy((tagSAFEARRAY*)(*((long*)(h))));
                // The slot is cleared only after both steps succeed, so a failed destroy leaves
                // the pointer in place.
                if (s >= 0)
                {
                    *((long*)(h)) = (long)0L;
                }
            }
        }
        int t = s;
        return t;
    }

    internal static unsafe NativeCppRecord063* ClearTangentHandle(NativeCppRecord063* h)
    {
        *((long*)(h)) = 0L;
        return h;
    }

    internal static unsafe NativeCppRecord046* ClearArcHandle(NativeCppRecord046* h)
    {
        *((long*)(h)) = 0L;
        return h;
    }

    internal static unsafe NativeCppRecord050* ClearEntityHandle(NativeCppRecord050* h)
    {
        *((long*)(h)) = 0L;
        return h;
    }

    internal static unsafe NativeCppRecord060* ClearStyleHandle(NativeCppRecord060* h)
    {
        *((long*)(h)) = 0L;
        return h;
    }

    internal static unsafe void SwapStyleHandles(NativeCppRecord060* h, NativeCppRecord060* other)
    {
        // Exchanges the raw pointers with no reference count calls, so each holder takes over the
        // other's ownership.
        IAeccAlignmentStyle* s = (IAeccAlignmentStyle*)(*((long*)(h)));
        *((long*)(h)) = *((long*)(other));
        *((long*)(other)) = (long)s;
    }

    internal static unsafe NativeCppRecord061* ClearStylesHandle(NativeCppRecord061* h)
    {
        *((long*)(h)) = 0L;
        return h;
    }

    internal static unsafe NativeCppRecord051* ClearLabelStyleSetHandle(NativeCppRecord051* h)
    {
        *((long*)(h)) = 0L;
        return h;
    }

    internal static unsafe void SwapLabelStyleSetHandles(NativeCppRecord051* h, NativeCppRecord051* other)
    {
        // Swaps the raw pointers the same way as SwapStyleHandles.
        IAeccAlignmentLabelStyleSet* s = (IAeccAlignmentLabelStyleSet*)(*((long*)(h)));
        *((long*)(h)) = *((long*)(other));
        *((long*)(other)) = (long)s;
    }

    internal static unsafe NativeCppRecord052* ClearLabelStyleSetsHandle(NativeCppRecord052* h)
    {
        *((long*)(h)) = 0L;
        return h;
    }

    internal static unsafe NativeCppRecord093* ClearProfilesHandle(NativeCppRecord093* h)
    {
        *((long*)(h)) = 0L;
        return h;
    }

    internal static unsafe std.AllocatorRef* ResetStdStringState(std.AllocatorRef* h)
    {
        // Resets by treating the holder as an allocator and running its no-op initialiser.
        InitStdAllocator((std.Allocator*)(h));
        return h;
    }

    internal static unsafe void AssignStdStringChars(std.AllocatorRef* h, sbyte* _Ptr, ulong _Count)
    {
        // Hands _Ptr to FreeStdBuffer, which releases it with delete; _Count is not used there.
        FreeStdBuffer((std.Allocator*)(h), _Ptr, _Count);
    }

    internal static unsafe int LockSafeArray(DoubleSafeArray* h)
    {
        // Locks the array held in the slot and returns the HRESULT.
        int s = SafeArrayLock((tagSAFEARRAY*)(*((long*)(h))));
        return s;
    }

    internal static unsafe int UnlockSafeArray(DoubleSafeArray* h)
    {
        // Unlocks the array held in the slot and returns the HRESULT.
        int s = SafeArrayUnlock((tagSAFEARRAY*)(*((long*)(h))));
        return s;
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe std.Allocator* CopyStdAllocator(std.Allocator* h, std.Allocator* A_0)
    {
        return h;
    }

    internal static unsafe void FreeStdBuffer(std.Allocator* h, sbyte* _Ptr, ulong __unnamed001)
    {
        // The size argument is ignored; only the pointer is released.
        delete((void*)(_Ptr));
    }

    [System.Runtime.CompilerServices.SpecialName()]
    internal static unsafe std.la* CopyStdLocaleRef(std.la* h, std.la* A_0)
    {
        return h;
    }

    internal static unsafe sbyte* AllocateStdChars(std.AllocatorRef* h, ulong _Count)
    {
        // Forwards to AllocateStdBuffer on the holder viewed as an allocator.
        sbyte* s = AllocateStdBuffer((std.Allocator*)(h), _Count);
        return s;
    }

    internal static unsafe ulong GetStdStringSize(std.AllocatorRef* h)
    {
        // Returns the allocator's maximum size from GetAllocatorMaxSize.
        ulong s = GetAllocatorMaxSize((std.Allocator*)(h));
        return s;
    }

    internal static unsafe sbyte* AllocateStdBuffer(std.Allocator* h, ulong _Count)
    {
        // Passes a null hint, so only _Count affects the allocation.
        sbyte* s = AllocateBytes(_Count, (sbyte*)(0L));
        return s;
    }
}
