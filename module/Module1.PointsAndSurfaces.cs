/*
 * Gives the rest of the class low-level helpers for COM interface handles, point trees,
 * wide-character buffers, SAFEARRAYs, overflow-checked arithmetic and a few derived constants.
 * Most COM handle types hold one interface pointer in their first field. Reset* functions null
 * that field, Get* and As* read it or reinterpret its address, and Clear* pass the handle to
 * ReleaseComPointerBase. The tree helpers wrap a head node and move iterators along left, right
 * and parent links, and NormalizeTreeNode steps an iterator to the next node in order. A safe
 * array created here stays locked until DestroySafeArrayHandle unlocks and destroys it.
 */
using System.Runtime.InteropServices;

#pragma warning disable

internal unsafe partial class Module1
{
    /// <summary>
    /// Returns a default-constructed tag and reads neither pointer, so the result depends only on
    /// the argument types.
    /// </summary>
    internal static std._Nonscalar_ptr_iterator_tag IteratorTagOf(CC3dProfilePoint* A_0, CC3dProfilePoint* A_1)
    {
        std._Nonscalar_ptr_iterator_tag unnamed = default;
        return unnamed;
    }

    /// <summary>
    /// Copies [_First, _Last) into uninitialized storage at _Dest through
    /// UninitializedCopyProfilePoints, passing a null pointer and an iterator tag as extra selector
    /// arguments.
    /// </summary>
    internal static CC3dProfilePoint* UninitializedCopyProfile(CC3dProfilePoint* _First, CC3dProfilePoint* _Last, CC3dProfilePoint* _Dest, std.adl* _Al)
        => UninitializedCopyProfilePoints(_First, _Last, _Dest, _Al, NullProfilePointer(_First), IteratorTagOf(_First, _Dest));

    /// <summary>
    /// The release path is DeallocateBlock → DeallocateNode → ReleaseStorage → FreeProfilePoint
    /// with flag 0, so the allocator argument is only cast along the way and never read.
    /// </summary>
    internal static void DeallocateBlock(std.adl* _Al, CC3dProfilePoint* _Ptr) => DeallocateNode((std.adj*)_Al, _Ptr);

    /// <summary>
    /// Ignores its argument and always returns null.
    /// </summary>
    internal static CC3dProfilePoint* NullProfilePointer(CC3dProfilePoint* A_0)
    {
        return null;
    }

    internal static void DeallocateNode(std.adj* _Al, CC3dProfilePoint* _Ptr) => ReleaseStorage(_Al, _Ptr);

    /// <summary>
    /// Both forward helpers return their argument unchanged, so CopyConstructProfilePoint receives
    /// the same source pointer _V0 that was passed in here.
    /// </summary>
    internal static void ConstructProfilePoint(std.adl* _Al, CC3dProfilePoint* _Ptr, CC3dProfilePoint* _V0) => ConstructAtForwarded((std.adj*)_Al, _Ptr, ForwardProfilePoint2(_V0));

    internal static void ReleaseStorage(std.adj* _Al, CC3dProfilePoint* _Ptr) => FreeProfilePoint(_Ptr, 0u);

    internal static CC3dProfilePoint* ForwardProfilePoint2(CC3dProfilePoint* _Arg)
    {
        return _Arg;
    }

    internal static void ConstructAtForwarded(std.adj* _Al, CC3dProfilePoint* _Ptr, CC3dProfilePoint* _V0) => CopyConstructProfilePoint(_Al, _Ptr, ForwardProfilePoint2(_V0));

    /// <summary>
    /// Bit 0 of A_0 decides whether the storage is deleted after ReleaseProfilePoint runs. With A_0
    /// = 1 it releases and then deletes; with A_0 = 0, which ReleaseStorage passes, it only
    /// releases. The same pointer is returned either way, so it must not be dereferenced after a
    /// deleting call.
    /// </summary>
    internal static void* FreeProfilePoint(CC3dProfilePoint* _Ptr, uint A_0)
    {
        ReleaseProfilePoint(_Ptr);
        if (0 != (A_0 & (1u << 0)))
        {
            delete(_Ptr);
        }

        return _Ptr;
    }

    /// <summary>
    /// _N counts 2-byte chars, so the byte count is doubled: copying 5 chars moves 10 bytes. memcpy
    /// makes no promise for overlapping ranges, so use wmemmove when source and destination may
    /// overlap.
    /// </summary>
    internal static char* CopyWideChars(char* _S1, char* _S2, ulong _N)
    {
        return (char*)memcpy(_S1, _S2, _N * 2ul);
    }

    /// <summary>
    /// Uses the same char-to-byte scaling as CopyWideChars, but memmove copies overlapping ranges
    /// correctly.
    /// </summary>
    internal static char* wmemmove(char* _S1, char* _S2, ulong _N)
    {
        return (char*)memmove(_S1, _S2, _N * 2ul);
    }

    /// <summary>
    /// Stores lp through AssignUnknownPointer on the base view of the handle, then returns the same
    /// handle so calls can be chained.
    /// </summary>
    internal static ComWrappers.NativeCppRecord034* AttachDispatch(ComWrappers.NativeCppRecord034* h, IDispatch* lp)
    {
        AssignUnknownPointer((ComWrappers.NativeCppRecord113*)h, lp);
        return h;
    }

    /// <summary>
    /// Releases through the base record type, just as the Clear* functions below do for their
    /// handle kinds.
    /// </summary>
    internal static void ReleaseDispatchHandle(ComWrappers.NativeCppRecord034* h) => ReleaseComPointerBase((ComWrappers.NativeCppRecord113*)h);

    /// <summary>
    /// Exchanges the first pointer-sized field of two handles in place. No AddRef or Release is
    /// called, so each reference simply changes owner.
    /// </summary>
    internal static void SwapDispatch(ComWrappers.NativeCppRecord113* h, ComWrappers.NativeCppRecord113* other)
    {
        IDispatch* previous = *(IDispatch**)h;
        *(IDispatch**)h = *(IDispatch**)other;
        *(IDispatch**)other = previous;
    }

    internal static IDispatch* GetDispatch(ComWrappers.NativeCppRecord113* h)
    {
        return *(IDispatch**)h;
    }

    /// <summary>
    /// True only when the handle does not hold pT; this is the negation of IsSameComPointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNotDispatch(ComWrappers.NativeCppRecord113* h, IDispatch* pT)
    {
        bool unnamed;
        if (!IsSameComPointer(h, pT))
        {
            unnamed = true;
        }
        else
        {
            unnamed = false;
        }

        return unnamed;
    }

    /// <summary>
    /// Returns 0 for an empty string without calling wcslen; otherwise wcslen counts chars up to
    /// the terminator. _First must not be null, because its first char is read.
    /// </summary>
    internal static ulong WideStringLength(char* _First)
    {
        ulong unnamed;
        if (_First[0] == 0)
        {
            unnamed = 0;
        }
        else
        {
            unnamed = wcslen(_First);
        }

        return unnamed;
    }

    /// <summary>
    /// A zero count returns _First1 without touching memory, so the pointers are not read in that
    /// case.
    /// </summary>
    internal static char* CopyWideCharsOrSelf(char* _First1, char* _First2, ulong _Count)
    {
        char* unnamed;
        if (_Count == 0)
        {
            unnamed = _First1;
        }
        else
        {
            unnamed = CopyWideChars(_First1, _First2, _Count);
        }

        return unnamed;
    }

    /// <summary>
    /// Overlap-safe counterpart of CopyWideCharsOrSelf, with the same zero-count shortcut.
    /// </summary>
    internal static char* MoveWideCharsOrSelf(char* _First1, char* _First2, ulong _Count)
    {
        char* unnamed;
        if (_Count == 0)
        {
            unnamed = _First1;
        }
        else
        {
            unnamed = wmemmove(_First1, _First2, _Count);
        }

        return unnamed;
    }

    internal static void CopyWideChar(char* _Left, char* _Right)
    {
        _Left[0] = _Right[0];
    }

    /// <summary>
    /// These setters copy values derived from ddd at the moment they run. They must be called after
    /// ddd is assigned, and again after any change to it. For example, ddd = 2 gives dcw = 8, dca ≈
    /// 0.0111, dco = 0.5, dcy = 1, dcf = 1.5, dbz = 2 and dcn = 3.
    /// </summary>
    internal static void SetQuadrupleBase() => dcw = ddd * 4d;

    internal static void SetDegreeScale() => dca = ddd / 180d;

    internal static void SetQuarterBase() => dco = ddd * 0.25;

    internal static void SetHalfBase() => dcy = ddd * 0.5;

    internal static void SetThreeQuarterBase() => dcf = ddd * 0.75;

    internal static void SetUnitBase() => dbz = ddd;

    internal static void SetOneAndHalfBase() => dcn = ddd * 1.5;

    /// <summary>
    /// Copies dce as it is now; later changes to dce are not reflected in dcu.
    /// </summary>
    internal static void AssignAlternateCircle() => dcu = dce;

    /// <summary>
    /// With dce = 90 this gives dci = 4. A zero dce yields infinity under IEEE double division
    /// rather than throwing.
    /// </summary>
    internal static void SetInverseCircle() => dci = 360d / dce;

    /// <summary>
    /// Unsigned addition wraps, so a sum smaller than an operand signals overflow. For example,
    /// 0xFFFFFFFF + 2 wraps to 1, which is less than 2, so the negative code is returned and
    /// *puResult is left unwritten. Otherwise the sum is stored and 0 is returned.
    /// </summary>
    internal static int AddUintChecked(uint uAugend, uint uAddend, uint* puResult)
    {
        int unnamed;
        if (uAugend + uAddend < uAddend)
        {
            unnamed = -2147024362;
        }
        else
        {
            puResult[0] = uAugend + uAddend;
            unnamed = 0;
        }

        return unnamed;
    }

    /// <summary>
    /// Multiplies in 64 bits so the full product is kept, then accepts it only if it fits in 32
    /// bits. 65535 × 65537 = 4294967295 fits; 65536 × 65536 = 4294967296 returns the negative code
    /// and leaves *puResult untouched.
    /// </summary>
    internal static int MultiplyUintChecked(uint uMultiplicand, uint uMultiplier, uint* puResult)
    {
        int unnamed;
        ulong product = (ulong)uMultiplicand * (ulong)uMultiplier;
        if (product <= 4294967295)
        {
            puResult[0] = (uint)product;
            unnamed = 0;
        }
        else
        {
            unnamed = -2147024362;
        }

        return unnamed;
    }

    /// <summary>
    /// Returns 0 when the wrapper holds no data block. Otherwise GetBstrDataLength checks the
    /// block's string pointer in turn, so a null at either level gives length 0.
    /// </summary>
    internal static uint GetBstrLength(_bstr_t* h)
    {
        uint unnamed;
        if (*(void**)h != null)
        {
            unnamed = GetBstrDataLength(*(_bstr_t.Data_t**)h);
        }
        else
        {
            unnamed = 0;
        }

        return unnamed;
    }

    /// <summary>
    /// SysStringLen reports the length in characters, not bytes, and is only reached for a non-null
    /// string.
    /// </summary>
    internal static uint GetBstrDataLength(_bstr_t.Data_t* h)
    {
        uint unnamed;
        if (*(void**)h != null)
        {
            unnamed = SysStringLen(*(char**)h);
        }
        else
        {
            unnamed = 0;
        }

        return unnamed;
    }

    /// <summary>
    /// VariantInit must run first because VariantCopy clears the destination before copying, and
    /// clearing uninitialized memory would misread it. A failing HRESULT from the copy becomes an
    /// exception through ThrowIfFailed.
    /// </summary>
    internal static _variant_t* CopyVariant(_variant_t* h, tagVARIANT* varSrc)
    {
        VariantInit((tagVARIANT*)h);
        ThrowIfFailed(VariantCopy((tagVARIANT*)h, varSrc));
        return h;
    }

    /// <summary>
    /// Each Clear* function casts its handle to the matching base record and lets
    /// ReleaseComPointerBase drop whatever interface the handle holds.
    /// </summary>
    internal static void ClearPointCollection(ComWrappers.NativeCppRecord006* h) => ReleaseComPointerBase((ComWrappers.NativeCppRecord082*)h);

    internal static void ClearPoint(ComWrappers.aey* h) => ReleaseComPointerBase((ComWrappers.NativeCppRecord076*)h);

    internal static void ClearPointGroups(ComWrappers.NativeCppRecord003* h) => ReleaseComPointerBase((ComWrappers.NativeCppRecord079*)h);

    internal static void ClearPointGroup(ComWrappers.NativeCppRecord001* h) => ReleaseComPointerBase((ComWrappers.NativeCppRecord077*)h);

    internal static void ClearSurfacePointGroups(ComWrappers.NativeCppRecord026* h) => ReleaseComPointerBase((ComWrappers.NativeCppRecord104*)h);

    internal static void ClearPointGroupQueryBuilder(ComWrappers.NativeCppRecord002* h) => ReleaseComPointerBase((ComWrappers.NativeCppRecord078*)h);

    internal static void ClearPointStyles(ComWrappers.NativeCppRecord005* h) => ReleaseComPointerBase((ComWrappers.NativeCppRecord081*)h);

    internal static void ClearPointStyle(ComWrappers.NativeCppRecord004* h) => ReleaseComPointerBase((ComWrappers.NativeCppRecord080*)h);

    internal static void ClearLabelStyles(ComWrappers.aff* h) => ReleaseComPointerBase((ComWrappers.NativeCppRecord075*)h);

    internal static void ClearLabelStyle(ComWrappers.afg* h) => ReleaseComPointerBase((ComWrappers.NativeCppRecord073*)h);

    internal static void ClearLabelStyleProperties(ComWrappers.afh* h) => ReleaseComPointerBase((ComWrappers.NativeCppRecord074*)h);

    internal static void ClearPropertyBoolean(ComWrappers.NativeCppRecord016* h) => ReleaseComPointerBase((ComWrappers.NativeCppRecord094*)h);

    internal static void ClearSurfaceBoundaries(ComWrappers.SurfaceBoundariesHandle* h) => ReleaseComPointerBase((ComWrappers.SurfaceBoundariesHandleBase*)h);

    internal static void ClearSurfaceBoundary(ComWrappers.SurfaceBoundaryHandle* h) => ReleaseComPointerBase((ComWrappers.SurfaceBoundaryHandleBase*)h);

    internal static void ClearAcadEntity(ComWrappers.AcadEntityHandle* h) => ReleaseComPointerBase((ComWrappers.AcadEntityHandleBase*)h);

    /// <summary>
    /// Forwards to TidyTree on the tree view of the same memory.
    /// </summary>
    internal static void ClearTreeHandle(std.afm* h) => TidyTree((std.ahd*)h);

    /// <summary>
    /// Adds num curves from aBoundary under the constant BOUNDARY_NAME. Compared with
    /// AddNamedBoundary, the two boolean arguments are swapped: false and true here, true and false
    /// there.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AddDefaultBoundary(CCivil3dSurface* h, CC3dCurve* aBoundary, int num)
    {
        return AddSurfaceBoundary(h, aBoundary, num, false, BOUNDARY_NAME, true);
    }

    /// <summary>
    /// Uses the caller-supplied strName instead of BOUNDARY_NAME, with the opposite boolean pair to
    /// AddDefaultBoundary.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AddNamedBoundary(CCivil3dSurface* h, char* strName, CC3dCurve* aBoundary, int num)
    {
        return AddSurfaceBoundary(h, aBoundary, num, true, strName, false);
    }

    internal static void ClearSurfaceBreaklines(ComWrappers.NativeCppRecord025* h) => ReleaseComPointerBase((ComWrappers.NativeCppRecord103*)h);

    internal static void ClearSurfaceBreakline(ComWrappers.NativeCppRecord024* h) => ReleaseComPointerBase((ComWrappers.NativeCppRecord102*)h);

    /// <summary>
    /// Calls TidyWideString with true and a zero argument.
    /// </summary>
    internal static void ResetStringBuffer(std.gn* h) => TidyWideString(h, true, 0u);

    /// <summary>
    /// Reads the interface pointer stored in the handle's first field. No reference is added, so
    /// the handle still owns it.
    /// </summary>
    internal static IAeccTinSurface* GetTinSurface(ComWrappers.TinSurfaceHandleBase* h)
    {
        return *(IAeccTinSurface**)h;
    }

    internal static ComWrappers.afq* GetSurfaceHandle(ComWrappers.TinSurfaceHandleBase* h)
    {
        return *(ComWrappers.afq**)h;
    }

    /// <summary>
    /// Same test as every other IsNull* helper in this class: true only when the first
    /// pointer-sized field is null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNullHandle(ComWrappers.TinSurfaceHandleBase* h)
    {
        bool unnamed;
        if (*(void**)h == null)
        {
            unnamed = true;
        }
        else
        {
            unnamed = false;
        }

        return unnamed;
    }

    /// <summary>
    /// DestroySafeArrayHandle nulls the handle only when both unlock and destroy succeed; otherwise
    /// the array pointer stays in the handle.
    /// </summary>
    internal static void DestroySafeArray(ComWrappers.NativeCppRecord122* h)
    {
        int hr = DestroySafeArrayHandle(h);
    }

    internal static tagSAFEARRAY* GetSafeArray(ComWrappers.NativeCppRecord122* h)
    {
        return *(tagSAFEARRAY**)h;
    }

    /// <summary>
    /// Delegates the lookup to GetSafeArrayPointerItem; nIndex is passed through without a range
    /// check here.
    /// </summary>
    internal static ComWrappers.NativeCppRecord034* GetSafeArrayElement(ComWrappers.NativeCppRecord122* h, int nIndex)
    {
        return (ComWrappers.NativeCppRecord034*)GetSafeArrayPointerItem((ATL.mq*)h, nIndex);
    }

    /// <summary>
    /// The Reset* helpers only overwrite the stored pointer with null and release nothing. A handle
    /// that still holds a reference must go through its Clear* function first, or that reference is
    /// never dropped by this code.
    /// </summary>
    internal static ComWrappers.NativeCppRecord006* ResetPointsHandle(ComWrappers.NativeCppRecord006* h)
    {
        NullPointsHandle((ComWrappers.NativeCppRecord082*)h);
        return h;
    }

    /// <summary>
    /// The As*Pointer helpers return the handle's own address typed as an interface slot, so a COM
    /// out-parameter written there lands directly in the handle.
    /// </summary>
    internal static IAeccPoints** AsPointsPointer(ComWrappers.NativeCppRecord082* h)
    {
        return (IAeccPoints**)h;
    }

    /// <summary>
    /// The Get*Object helpers read the same first field as Get*, typed as the wrapper's object
    /// record instead of the raw interface.
    /// </summary>
    internal static ComWrappers.afz* GetPointsObject(ComWrappers.NativeCppRecord082* h)
    {
        return *(ComWrappers.afz**)h;
    }

    internal static ComWrappers.aey* ResetPointHandle(ComWrappers.aey* h)
    {
        NullPointHandle((ComWrappers.NativeCppRecord076*)h);
        return h;
    }

    internal static IAeccPoint* GetPoint(ComWrappers.NativeCppRecord076* h)
    {
        return *(IAeccPoint**)h;
    }

    internal static IAeccPoint** AsPointPointer(ComWrappers.NativeCppRecord076* h)
    {
        return (IAeccPoint**)h;
    }

    internal static ComWrappers.agb* GetPointHandleObject(ComWrappers.NativeCppRecord076* h)
    {
        return *(ComWrappers.agb**)h;
    }

    /// <summary>
    /// Nulls the field first so CopySafeArrayFrom starts from an empty handle. A negative HRESULT
    /// from the copy is passed to ThrowIfFailedHResult; success returns h.
    /// </summary>
    internal static ComWrappers.DoubleSafeArray* InitSafeArrayFrom(ComWrappers.DoubleSafeArray* h, tagSAFEARRAY* psaSrc)
    {
        *(void**)h = null;
        int hr = CopySafeArrayFrom((ATL.SafeArrayHandle*)h, psaSrc);
        if (hr < 0)
        {
            ThrowIfFailedHResult(hr);
        }

        return h;
    }

    internal static ComWrappers.NativeCppRecord003* ResetPointGroupsHandle(ComWrappers.NativeCppRecord003* h)
    {
        NullPointGroupsHandle((ComWrappers.NativeCppRecord079*)h);
        return h;
    }

    internal static IAeccPointGroups** AsPointGroupsPointer(ComWrappers.NativeCppRecord079* h)
    {
        return (IAeccPointGroups**)h;
    }

    internal static ComWrappers.agd* GetPointGroupsObject(ComWrappers.NativeCppRecord079* h)
    {
        return *(ComWrappers.agd**)h;
    }

    internal static ComWrappers.NativeCppRecord001* ResetPointGroupHandle(ComWrappers.NativeCppRecord001* h)
    {
        NullPointGroupHandle((ComWrappers.NativeCppRecord077*)h);
        return h;
    }

    internal static IAeccPointGroup* GetPointGroup(ComWrappers.NativeCppRecord077* h)
    {
        return *(IAeccPointGroup**)h;
    }

    internal static IAeccPointGroup** AsPointGroupPointer(ComWrappers.NativeCppRecord077* h)
    {
        return (IAeccPointGroup**)h;
    }

    internal static ComWrappers.agf* GetPointGroupObject(ComWrappers.NativeCppRecord077* h)
    {
        return *(ComWrappers.agf**)h;
    }

    internal static ComWrappers.NativeCppRecord026* ResetSurfacePointGroupsHandle(ComWrappers.NativeCppRecord026* h)
    {
        NullSurfacePointGroupsHandle((ComWrappers.NativeCppRecord104*)h);
        return h;
    }

    internal static IAeccSurfacePointGroups** AsSurfacePointGroupsPointer(ComWrappers.NativeCppRecord104* h)
    {
        return (IAeccSurfacePointGroups**)h;
    }

    internal static ComWrappers.agh* GetSurfacePointGroupsObject(ComWrappers.NativeCppRecord104* h)
    {
        return *(ComWrappers.agh**)h;
    }

    internal static ComWrappers.NativeCppRecord002* ResetQueryBuilderHandle(ComWrappers.NativeCppRecord002* h)
    {
        NullQueryBuilderHandle((ComWrappers.NativeCppRecord078*)h);
        return h;
    }

    internal static IAeccPointGroupQueryBuilder** AsQueryBuilderPointer(ComWrappers.NativeCppRecord078* h)
    {
        return (IAeccPointGroupQueryBuilder**)h;
    }

    internal static ComWrappers.agj* GetQueryBuilderObject(ComWrappers.NativeCppRecord078* h)
    {
        return *(ComWrappers.agj**)h;
    }

    internal static ComWrappers.NativeCppRecord005* ResetPointStylesHandle(ComWrappers.NativeCppRecord005* h)
    {
        NullPointStylesHandle((ComWrappers.NativeCppRecord081*)h);
        return h;
    }

    internal static IAeccPointStyles* GetPointStyles(ComWrappers.NativeCppRecord081* h)
    {
        return *(IAeccPointStyles**)h;
    }

    internal static IAeccPointStyles** AsPointStylesPointer(ComWrappers.NativeCppRecord081* h)
    {
        return (IAeccPointStyles**)h;
    }

    internal static ComWrappers.agl* GetPointStylesObject(ComWrappers.NativeCppRecord081* h)
    {
        return *(ComWrappers.agl**)h;
    }

    internal static ComWrappers.NativeCppRecord004* ResetPointStyleHandle(ComWrappers.NativeCppRecord004* h)
    {
        NullPointStyleHandle((ComWrappers.NativeCppRecord080*)h);
        return h;
    }

    internal static IAeccPointStyle** AsPointStylePointer(ComWrappers.NativeCppRecord080* h)
    {
        return (IAeccPointStyle**)h;
    }

    internal static ComWrappers.agn* GetPointStyleObject(ComWrappers.NativeCppRecord080* h)
    {
        return *(ComWrappers.agn**)h;
    }

    /// <summary>
    /// Same null test as IsNullHandle, applied to the point-style base record.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNullPointStyle(ComWrappers.NativeCppRecord080* h)
    {
        bool unnamed;
        if (*(void**)h == null)
        {
            unnamed = true;
        }
        else
        {
            unnamed = false;
        }

        return unnamed;
    }

    internal static ComWrappers.aff* ResetLabelStylesHandle(ComWrappers.aff* h)
    {
        NullLabelStylesHandle((ComWrappers.NativeCppRecord075*)h);
        return h;
    }

    internal static IAeccLabelStyles* GetLabelStyles(ComWrappers.NativeCppRecord075* h)
    {
        return *(IAeccLabelStyles**)h;
    }

    internal static IAeccLabelStyles** AsLabelStylesPointer(ComWrappers.NativeCppRecord075* h)
    {
        return (IAeccLabelStyles**)h;
    }

    internal static ComWrappers.agp* GetLabelStylesObject(ComWrappers.NativeCppRecord075* h)
    {
        return *(ComWrappers.agp**)h;
    }

    internal static ComWrappers.afg* ResetLabelStyleHandle(ComWrappers.afg* h)
    {
        NullLabelStyleHandle((ComWrappers.NativeCppRecord073*)h);
        return h;
    }

    internal static IAeccLabelStyle** AsLabelStylePointer(ComWrappers.NativeCppRecord073* h)
    {
        return (IAeccLabelStyle**)h;
    }

    internal static ComWrappers.agr* GetLabelStyleObject(ComWrappers.NativeCppRecord073* h)
    {
        return *(ComWrappers.agr**)h;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNullLabelStyle(ComWrappers.NativeCppRecord073* h)
    {
        bool unnamed;
        if (*(void**)h == null)
        {
            unnamed = true;
        }
        else
        {
            unnamed = false;
        }

        return unnamed;
    }

    internal static ComWrappers.afh* ResetLabelStylePropertiesHandle(ComWrappers.afh* h)
    {
        NullLabelStylePropertiesHandle((ComWrappers.NativeCppRecord074*)h);
        return h;
    }

    internal static IAeccLabelStyleProperties* GetLabelStyleProperties(ComWrappers.NativeCppRecord074* h)
    {
        return *(IAeccLabelStyleProperties**)h;
    }

    internal static IAeccLabelStyleProperties** AsLabelStylePropertiesPointer(ComWrappers.NativeCppRecord074* h)
    {
        return (IAeccLabelStyleProperties**)h;
    }

    internal static ComWrappers.agt* GetLabelStylePropertiesObject(ComWrappers.NativeCppRecord074* h)
    {
        return *(ComWrappers.agt**)h;
    }

    internal static ComWrappers.NativeCppRecord016* ResetPropertyBooleanHandle(ComWrappers.NativeCppRecord016* h)
    {
        NullPropertyBooleanHandle((ComWrappers.NativeCppRecord094*)h);
        return h;
    }

    internal static IAeccPropertyBoolean** AsPropertyBooleanPointer(ComWrappers.NativeCppRecord094* h)
    {
        return (IAeccPropertyBoolean**)h;
    }

    internal static ComWrappers.agv* GetPropertyBooleanObject(ComWrappers.NativeCppRecord094* h)
    {
        return *(ComWrappers.agv**)h;
    }

    internal static ComWrappers.SurfaceBoundariesHandle* ResetSurfaceBoundariesHandle(ComWrappers.SurfaceBoundariesHandle* h)
    {
        NullSurfaceBoundariesHandle((ComWrappers.SurfaceBoundariesHandleBase*)h);
        return h;
    }

    internal static IAeccSurfaceBoundaries** AsSurfaceBoundariesPointer(ComWrappers.SurfaceBoundariesHandleBase* h)
    {
        return (IAeccSurfaceBoundaries**)h;
    }

    internal static ComWrappers.agx* GetSurfaceBoundariesObject(ComWrappers.SurfaceBoundariesHandleBase* h)
    {
        return *(ComWrappers.agx**)h;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNullSurfaceBoundaries(ComWrappers.SurfaceBoundariesHandleBase* h)
    {
        bool unnamed;
        if (*(void**)h == null)
        {
            unnamed = true;
        }
        else
        {
            unnamed = false;
        }

        return unnamed;
    }

    internal static ComWrappers.SurfaceBoundaryHandle* ResetSurfaceBoundaryHandle(ComWrappers.SurfaceBoundaryHandle* h)
    {
        NullSurfaceBoundaryHandle((ComWrappers.SurfaceBoundaryHandleBase*)h);
        return h;
    }

    internal static IAeccSurfaceBoundary* GetSurfaceBoundary(ComWrappers.SurfaceBoundaryHandleBase* h)
    {
        return *(IAeccSurfaceBoundary**)h;
    }

    internal static IAeccSurfaceBoundary** AsSurfaceBoundaryPointer(ComWrappers.SurfaceBoundaryHandleBase* h)
    {
        return (IAeccSurfaceBoundary**)h;
    }

    internal static ComWrappers.agz* GetSurfaceBoundaryObject(ComWrappers.SurfaceBoundaryHandleBase* h)
    {
        return *(ComWrappers.agz**)h;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNullSurfaceBoundary(ComWrappers.SurfaceBoundaryHandleBase* h)
    {
        bool unnamed;
        if (*(void**)h == null)
        {
            unnamed = true;
        }
        else
        {
            unnamed = false;
        }

        return unnamed;
    }

    internal static ComWrappers.AcadEntityHandle* ResetAcadEntityHandle(ComWrappers.AcadEntityHandle* h)
    {
        NullAcadEntityHandle((ComWrappers.AcadEntityHandleBase*)h);
        return h;
    }

    internal static IAcadEntity* GetAcadEntity(ComWrappers.AcadEntityHandleBase* h)
    {
        return *(IAcadEntity**)h;
    }

    internal static IAcadEntity** AsAcadEntityPointer(ComWrappers.AcadEntityHandleBase* h)
    {
        return (IAcadEntity**)h;
    }

    internal static ComWrappers.ahb* GetAcadEntityObject(ComWrappers.AcadEntityHandleBase* h)
    {
        return *(ComWrappers.ahb**)h;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNullAcadEntity(ComWrappers.AcadEntityHandleBase* h)
    {
        bool unnamed;
        if (*(void**)h == null)
        {
            unnamed = true;
        }
        else
        {
            unnamed = false;
        }

        return unnamed;
    }

    /// <summary>
    /// Takes the head node's first link, the same link LeftmostTreeNode follows, so the iterator
    /// starts at the first node in the order NormalizeTreeNode walks.
    /// </summary>
    internal static std.aes* GetTreeBegin(std.ahd* _This, std.aes* _Pdest)
    {
        AttachTreeNode(_Pdest, GetTreeRootPointer(_This)[0], (std.aht*)_This);
        return _Pdest;
    }

    /// <summary>
    /// Wraps the head node itself. NormalizeTreeNode climbs back to it after the last element, so
    /// it works as the end position.
    /// </summary>
    internal static std.aes* GetTreeHead(std.ahd* _This, std.aes* _Pdest)
    {
        AttachTreeNode(_Pdest, *(std.ahr**)_This, (std.aht*)_This);
        return _Pdest;
    }

    /// <summary>
    /// Returns the value stored in the node the iterator currently holds.
    /// </summary>
    internal static CC3dPoint* GetPointValue(std.aes* _This)
    {
        return TreeNodeValue(*(std.ahr**)_This);
    }

    /// <summary>
    /// Two iterators differ only when their node pointers differ; IsSameIterator does not compare
    /// the lists they were attached to.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNotEqualIterator(std.aes* _This, std.aes* _Right)
    {
        bool unnamed;
        if (IsSameIterator(_This, _Right))
        {
            unnamed = false;
        }
        else
        {
            unnamed = true;
        }

        return unnamed;
    }

    /// <summary>
    /// True when the handle's first field holds a non-null pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasHandleValue(DispatchHandle* h)
    {
        bool unnamed;
        if (*(void**)h != null)
        {
            unnamed = true;
        }
        else
        {
            unnamed = false;
        }

        return unnamed;
    }

    internal static ComWrappers.NativeCppRecord025* ResetSurfaceBreaklinesHandle(ComWrappers.NativeCppRecord025* h)
    {
        NullBreaklinesHandle((ComWrappers.NativeCppRecord103*)h);
        return h;
    }

    internal static IAeccSurfaceBreaklines** AsSurfaceBreaklinesPointer(ComWrappers.NativeCppRecord103* h)
    {
        return (IAeccSurfaceBreaklines**)h;
    }

    internal static ComWrappers.ahf* GetSurfaceBreaklinesObject(ComWrappers.NativeCppRecord103* h)
    {
        return *(ComWrappers.ahf**)h;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNullSurfaceBreaklines(ComWrappers.NativeCppRecord103* h)
    {
        bool unnamed;
        if (*(void**)h == null)
        {
            unnamed = true;
        }
        else
        {
            unnamed = false;
        }

        return unnamed;
    }

    internal static ComWrappers.NativeCppRecord024* ResetSurfaceBreaklineHandle(ComWrappers.NativeCppRecord024* h)
    {
        NullBreaklineHandle((ComWrappers.NativeCppRecord102*)h);
        return h;
    }

    internal static IAeccSurfaceBreakline* GetSurfaceBreakline(ComWrappers.NativeCppRecord102* h)
    {
        return *(IAeccSurfaceBreakline**)h;
    }

    internal static IAeccSurfaceBreakline** AsSurfaceBreaklinePointer(ComWrappers.NativeCppRecord102* h)
    {
        return (IAeccSurfaceBreakline**)h;
    }

    internal static ComWrappers.ahh* GetSurfaceBreaklineObject(ComWrappers.NativeCppRecord102* h)
    {
        return *(ComWrappers.ahh**)h;
    }

    /// <summary>
    /// Clearing passes down ClearTreeNodes → ClearTreeBase → ClearTreeStorage, which hands the head
    /// node to EraseTreeHead.
    /// </summary>
    internal static void ClearTreeNodes(std.ahi* h) => ClearTreeBase((std.ahj*)h);

    internal static void ClearTreeBase(std.ahj* h) => ClearTreeStorage((std.ahs*)h);

    /// <summary>
    /// The length comes from WideStringLength, so an empty source skips wcslen. _Ptr must be
    /// non-null.
    /// </summary>
    internal static std.gn* AssignStringFromPointer(std.gn* this_, char* _Ptr) => AssignWideChars(this_, _Ptr, WideStringLength(_Ptr));

    internal static std.la* ReturnSameAllocator(std.la* h) => h;

    /// <summary>
    /// The count argument is not used; the whole buffer is deleted.
    /// </summary>
    internal static void FreeStringBuffer(std.la* h, char* _Ptr, ulong count) => delete(_Ptr);

    /// <summary>
    /// _Count is in chars and is doubled into bytes: 10 chars request 20 bytes.
    /// </summary>
    internal static char* AllocateStringBuffer(std.la* h, ulong _Count)
    {
        return (char*)AllocateBytes(_Count * 2ul, (sbyte*)0);
    }

    /// <summary>
    /// Only h is initialized through InitWideString; A_0 is not used.
    /// </summary>
    internal static std.lb* ResetStringAllocator(std.lb* h, std.la* A_0)
    {
        InitWideString((std.lf*)h);
        return h;
    }

    internal static std.lc* CopyAllocatorHandle(std.lb* h, std.lc* s)
    {
        return ClearStringBuffer(s);
    }

    /// <summary>
    /// Creates a dispatch-pointer safe array with uDims bounds and locks it. It returns 0 on
    /// success or a negative code for each of three failure cases, all without throwing.
    /// </summary>
    internal static int CreateSafeArray(ComWrappers.NativeCppRecord122* h, tagSAFEARRAYBOUND* pBound, uint uDims)
    {
        int unnamed;
        if (*(void**)h != null)
        {
            // The handle already holds an array, so creation is refused rather than overwriting
            // the pointer.
            unnamed = unchecked((int)0x80004005);
        }
        else if (pBound == null || uDims == 0)
        {
            // Bounds are required: a null pBound or a zero uDims is rejected before
            // SafeArrayCreate is called.
            unnamed = unchecked((int)0x80070057);
        }
        else
        {
            // The result of SafeArrayCreate goes straight into the handle's first field.
            int hr = 0;
            *(tagSAFEARRAY**)h = SafeArrayCreate((ushort)VarEnum.VT_DISPATCH, uDims, pBound);
            // Creation failed, so the handle stays null and a negative code is returned.
            if (*(tagSAFEARRAY**)h == null)
            {
                hr = unchecked((int)0x8007000E);
            }
            else
            {
                // The lock taken here stays held until DestroySafeArrayHandle unlocks the array.
                hr = LockSafeArray(h);
            }

            unnamed = hr;
        }

        return unnamed;
    }

    /// <summary>
    /// An empty handle returns 0 with no work. The array is unlocked before it is destroyed because
    /// SafeArrayDestroy refuses a locked array. The handle is nulled only after both steps succeed,
    /// so a failure leaves the pointer in place.
    /// </summary>
    internal static int DestroySafeArrayHandle(ComWrappers.NativeCppRecord122* h)
    {
        int hr = 0;
        if (*(void**)h != null)
        {
            hr = UnlockSafeArray(h);
            if (hr >= 0)
            {
                hr = SafeArrayDestroy(*(tagSAFEARRAY**)h);
                if (hr >= 0)
                {
                    *(void**)h = null;
                }
            }
        }

        return hr;
    }

    /// <summary>
    /// The Null* helpers write null into the first field and return the same pointer; the Reset*
    /// helpers above rely on them.
    /// </summary>
    internal static ComWrappers.NativeCppRecord082* NullPointsHandle(ComWrappers.NativeCppRecord082* h)
    {
        *(void**)h = null;
        return h;
    }

    internal static ComWrappers.NativeCppRecord076* NullPointHandle(ComWrappers.NativeCppRecord076* h)
    {
        *(void**)h = null;
        return h;
    }

    internal static ComWrappers.NativeCppRecord079* NullPointGroupsHandle(ComWrappers.NativeCppRecord079* h)
    {
        *(void**)h = null;
        return h;
    }

    internal static ComWrappers.NativeCppRecord077* NullPointGroupHandle(ComWrappers.NativeCppRecord077* h)
    {
        *(void**)h = null;
        return h;
    }

    internal static ComWrappers.NativeCppRecord104* NullSurfacePointGroupsHandle(ComWrappers.NativeCppRecord104* h)
    {
        *(void**)h = null;
        return h;
    }

    internal static ComWrappers.NativeCppRecord078* NullQueryBuilderHandle(ComWrappers.NativeCppRecord078* h)
    {
        *(void**)h = null;
        return h;
    }

    internal static ComWrappers.NativeCppRecord081* NullPointStylesHandle(ComWrappers.NativeCppRecord081* h)
    {
        *(void**)h = null;
        return h;
    }

    internal static ComWrappers.NativeCppRecord080* NullPointStyleHandle(ComWrappers.NativeCppRecord080* h)
    {
        *(void**)h = null;
        return h;
    }

    internal static ComWrappers.NativeCppRecord075* NullLabelStylesHandle(ComWrappers.NativeCppRecord075* h)
    {
        *(void**)h = null;
        return h;
    }

    internal static ComWrappers.NativeCppRecord073* NullLabelStyleHandle(ComWrappers.NativeCppRecord073* h)
    {
        *(void**)h = null;
        return h;
    }

    internal static ComWrappers.NativeCppRecord074* NullLabelStylePropertiesHandle(ComWrappers.NativeCppRecord074* h)
    {
        *(void**)h = null;
        return h;
    }

    internal static ComWrappers.NativeCppRecord094* NullPropertyBooleanHandle(ComWrappers.NativeCppRecord094* h)
    {
        *(void**)h = null;
        return h;
    }

    internal static ComWrappers.SurfaceBoundariesHandleBase* NullSurfaceBoundariesHandle(ComWrappers.SurfaceBoundariesHandleBase* h)
    {
        *(void**)h = null;
        return h;
    }

    internal static ComWrappers.SurfaceBoundaryHandleBase* NullSurfaceBoundaryHandle(ComWrappers.SurfaceBoundaryHandleBase* h)
    {
        *(void**)h = null;
        return h;
    }

    internal static ComWrappers.AcadEntityHandleBase* NullAcadEntityHandle(ComWrappers.AcadEntityHandleBase* h)
    {
        *(void**)h = null;
        return h;
    }

    /// <summary>
    /// Initialization passes down InitTreeHelper → InitTreeNodeList → ConstructTree. Only the
    /// allocator reaches ConstructTree; the comparer is not passed on by InitTreeHelper.
    /// </summary>
    internal static std.ahd* InitTree(std.ahd* this_, CPointLessThanByXYHelper* _Parg, std.ahq* _Al)
    {
        InitTreeHelper((std.ahi*)this_, _Parg, _Al);
        return this_;
    }

    /// <summary>
    /// Wraps whatever node FindPointNode returns for _Keyval in the destination iterator, attached
    /// to this tree.
    /// </summary>
    internal static std.aes* FindTreeValue(std.ahd* h, std.aes* _Pdest, CC3dPoint* _Keyval)
    {
        AttachTreeNode(_Pdest, FindPointNode(h, _Keyval), (std.aht*)h);
        return _Pdest;
    }

    /// <summary>
    /// TreeNodeToPointer reinterprets the head node as a pointer to its own first link, so [0] on
    /// the result reads that link.
    /// </summary>
    internal static std.ahr** GetTreeRootPointer(std.ahd* h)
    {
        return TreeNodeToPointer(*(std.ahr**)h);
    }

    /// <summary>
    /// PassThroughPoint returns the pointer unchanged, so no copy is made and the result aliases
    /// the value stored in the node.
    /// </summary>
    internal static CC3dPoint* GetTreeNodeValue(std.ahd* h, std.ahr* _Pnode)
    {
        return GetTreeValueCopy(h, TreeNodeValue(_Pnode));
    }

    internal static CPointLessThanByXYHelper* ReturnComparer(std.ahi* h, CPointLessThanByXYHelper* _Right)
    {
        return _Right;
    }

    internal static std.ahq* ReturnAllocatorRef(std.ahq* h) => h;

    /// <summary>
    /// Erasure starts from the head node stored in the first field.
    /// </summary>
    internal static void ClearTreeStorage(std.ahs* h) => EraseTreeHead(h, *(std.ahr**)h);

    /// <summary>
    /// Fills the iterator with the node and the owning list, then returns it for chaining.
    /// </summary>
    internal static std.aes* AttachTreeNode(std.aes* this_, std.ahr* _Pnode, std.aht* _Plist)
    {
        SetTreeNodeAndList((std.ahu*)this_, _Pnode, _Plist);
        return this_;
    }

    internal static std.aes* NormalizeTreeIterator(std.aes* h)
    {
        NormalizeTreeNode((std.ahu*)h);
        return h;
    }

    /// <summary>
    /// Compares only the stored node pointers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSameIterator(std.aes* h, std.aes* _Right)
    {
        bool unnamed;
        if (*(std.ahr**)h == *(std.ahr**)_Right)
        {
            unnamed = true;
        }
        else
        {
            unnamed = false;
        }

        return unnamed;
    }

    internal static std.ahr* GetTreeNodeHandle(std.ahu* h)
    {
        return *(std.ahr**)h;
    }

    internal static ComWrappers.NativeCppRecord103* NullBreaklinesHandle(ComWrappers.NativeCppRecord103* h)
    {
        *(void**)h = null;
        return h;
    }

    internal static ComWrappers.NativeCppRecord102* NullBreaklineHandle(ComWrappers.NativeCppRecord102* h)
    {
        *(void**)h = null;
        return h;
    }

    internal static std.lc* ClearStringBuffer(std.lc* this_)
    {
        ReturnSameAllocator((std.la*)this_);
        return this_;
    }

    internal static std.lc* AssignStringBuffer(std.lc* this_, std.la* _Right)
    {
        CopyAssignAllocator((std.la*)this_, _Right);
        return this_;
    }

    /// <summary>
    /// The count is not used; FreeStringBuffer deletes the whole buffer.
    /// </summary>
    internal static void FreeStringRange(std.lc* h, char* _Ptr, ulong _Count) => FreeStringBuffer((std.la*)h, _Ptr, _Count);

    /// <summary>
    /// The arguments are swapped twice on the way down. CopyStringAllocator(h, _Al) calls
    /// CopyAllocatorTo(_Al, h), which calls CopyAssignAllocator(h, _Al), so the net effect is
    /// assigning from _Al into h.
    /// </summary>
    internal static std.la* CopyStringAllocator(std.la* h, std.la* _Al)
    {
        CopyAllocatorTo(_Al, h);
        return h;
    }

    internal static int LockSafeArray(ComWrappers.NativeCppRecord122* h)
    {
        return SafeArrayLock(*(tagSAFEARRAY**)h);
    }

    internal static int UnlockSafeArray(ComWrappers.NativeCppRecord122* h)
    {
        return SafeArrayUnlock(*(tagSAFEARRAY**)h);
    }

    /// <summary>
    /// Always reports VT_R8 whatever h holds.
    /// </summary>
    internal static ushort GetSafeArrayVariantType(ComWrappers.DoubleSafeArray* h)
    {
        return (ushort)VarEnum.VT_R8;
    }

    internal static CC3dPoint* GetTreeValueCopy(std.ahd* h, CC3dPoint* _Val)
    {
        return PassThroughPoint(_Val);
    }

    internal static std.ahi* InitTreeHelper(std.ahi* this_, CPointLessThanByXYHelper* comparer, std.ahq* _Al)
    {
        InitTreeNodeList((std.ahj*)this_, _Al);
        return this_;
    }

    internal static std.ahr** TreeNodeToPointer(std.ahr* _Pnode)
    {
        return (std.ahr**)_Pnode;
    }

    /// <summary>
    /// The node is written into the first field before the base call receives the list pointer.
    /// </summary>
    internal static std.ahu* SetTreeNodeAndList(std.ahu* this_, std.ahr* _Pnode, std.aht* _Plist)
    {
        *(std.ahr**)this_ = _Pnode;
        DestroyIteratorBase((std._Iterator_base0*)this_, (void*)_Plist);
        return this_;
    }

    /// <summary>
    /// Steps the iterator to the in-order successor; a nil node is left unchanged. Take a tree with
    /// root 2 and children 1 and 3. From 1, which has no right child, the parent 2 is reached with
    /// 1 as its left child, so the result is 2. From 3, it climbs to 2 because 3 is 2's right
    /// child, then reaches the nil head, so the result is the head, the end position.
    /// </summary>
    internal static std.ahu* NormalizeTreeNode(std.ahu* this_)
    {
        std.ahr** node = (std.ahr**)this_;
        if (TreeNodeNilFlag(*node)[0] == 0)
        {
            // A real right subtree exists, so the successor is the leftmost node in it.
            if (TreeNodeNilFlag(*TreeNodeRight(*node))[0] == 0)
            {
                *node = LeftmostTreeNode(*TreeNodeRight(*node));
            }
            else
            {
                std.ahr* parent;
                // Climbs while the current node is its parent's right child; the first parent
                // reached from the left side, or the nil head, is the successor.
                while (true)
                {
                    parent = *TreeNodeParent(*node);
                    if (TreeNodeNilFlag(parent)[0] != 0 || *node != *TreeNodeRight(parent))
                    {
                        break;
                    }

                    *node = parent;
                }

                *node = parent;
            }
        }

        return this_;
    }

    internal static std.la* CopyAllocatorTo(std.la* h, std.la* _Right)
    {
        CopyAssignAllocator(_Right, h);
        return _Right;
    }

    /// <summary>
    /// Returns the head node's parent link.
    /// </summary>
    internal static std.ahr** GetTreeNodeHandlePointer(std.ahd* h)
    {
        return TreeNodeParent(*(std.ahr**)h);
    }

    internal static CC3dPoint* PassThroughPoint(CC3dPoint* _Val)
    {
        return _Val;
    }

    internal static std.ahj* InitTreeNodeList(std.ahj* this_, std.ahq* _Al)
    {
        ConstructTree((std.ahs*)this_, _Al);
        return this_;
    }

    /// <summary>
    /// Initializes and returns _Result; h is not read.
    /// </summary>
    internal static std.aie* GetTreeNodeAllocator(std.ahs* h, std.aie* _Result)
    {
        InitNodeAllocator(_Result);
        return _Result;
    }

    /// <summary>
    /// Assumes 64 bytes per node: freeing 3 nodes releases 192 bytes.
    /// </summary>
    internal static void FreeTreeNodes(std.aie* h, std.ahr* _Ptr, ulong _Count) => DeallocateBytes(_Ptr, _Count * 64ul);

    /// <summary>
    /// Follows first links while the next node is not nil, stopping at the node whose first link
    /// leads to a nil node.
    /// </summary>
    internal static std.ahr* LeftmostTreeNode(std.ahr* _Pnode)
    {
        while (TreeNodeNilFlag(TreeNodeToPointer(_Pnode)[0])[0] == 0)
        {
            _Pnode = TreeNodeToPointer(_Pnode)[0];
        }

        return _Pnode;
    }

    /// <summary>
    /// _Count is in chars, with the same doubling as AllocateStringBuffer.
    /// </summary>
    internal static char* AllocateStringRange(std.lc* h, ulong _Count)
    {
        return AllocateStringBuffer((std.la*)h, _Count);
    }

    /// <summary>
    /// Returns the value of MaxWideStringSize for the same memory viewed through the other type.
    /// </summary>
    internal static ulong GetStringLength(std.lc* h)
    {
        return MaxWideStringSize((std.la*)h);
    }

    /// <summary>
    /// Returns the head node's right link, reached through TreeNodeRight.
    /// </summary>
    internal static std.ahr** GetTreeRootHandle(std.ahd* h)
    {
        return TreeNodeRight(*(std.ahr**)h);
    }
}
