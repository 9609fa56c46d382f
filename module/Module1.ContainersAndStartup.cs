internal partial class Module1
{
    /// <summary>
    /// Zeroes the first 8 bytes of the slot by viewing it as a NativeSlot094 and calling
    /// ZeroAixHandle, then returns the same pointer so a caller can chain the call into an
    /// initialiser. Any pointer held there before is overwritten without being released.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ATL.NativeSlot018* ClearAhqHandle(ATL.NativeSlot018* h)
    {
        // The cast changes only the static type, because ZeroAixHandle accepts only NativeSlot094.
        // Both types are treated as one 64-bit pointer slot at the same address.
        ATL.NativeSlot094* _Param_0 = (ATL.NativeSlot094*)h;
        ZeroAixHandle(_Param_0);
        return h;
    }
    /// <summary>
    /// Reads the 64-bit value stored at the start of the slot and returns it as an aja pointer.
    /// There is no null check, so a zeroed slot yields null and the caller must test before
    /// dereferencing.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ATL.aja* ReadAjaPointer(ATL.NativeSlot091* h)
    {
        ATL.aja* ptr = (ATL.aja*)*(long*)h;
        return ptr;
    }
    /// <summary>
    /// Returns the address of the slot itself, not the pointer stored in it. The double indirection
    /// lets a caller read or overwrite the stored interface pointer in place. This differs from
    /// ReadAjaPointer, which returns the content.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe IAeccPointGroupQueryBuilder** CastToPointGroupQueryBuilders(ATL.NativeSlot091* h)
    {
        IAeccPointGroupQueryBuilder** ptr = (IAeccPointGroupQueryBuilder**)h;
        return ptr;
    }
    /// <summary>
    /// Clears the slot through ZeroAizHandle after retyping it as NativeSlot091, then hands back
    /// the original pointer. The result is the same as writing 0L to the first 8 bytes.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ATL.NativeSlot015* ClearAhpHandle(ATL.NativeSlot015* h)
    {
        ZeroAizHandle((ATL.NativeSlot091*)h);
        return h;
    }
    /// <summary>
    /// Dereferences the slot's first 8 bytes and returns them typed as ajc*. A cleared slot returns
    /// null.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ATL.ajc* ReadAjcPointer(ATL.NativeSlot117* h)
    {
        ATL.ajc* ptr = (ATL.ajc*)*(long*)h;
        return ptr;
    }
    /// <summary>
    /// Gives the slot's own address as an interface-pointer-pointer, so code that expects to write
    /// an interface pointer into an out location can target this slot directly.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe IAeccSurfacePointGroups** CastToSurfacePointGroups(ATL.NativeSlot117* h)
    {
        IAeccSurfacePointGroups** ptr = (IAeccSurfacePointGroups**)h;
        return ptr;
    }
    /// <summary>
    /// Views the NativeSlot039 as a NativeSlot117 and zeroes it through ZeroAjbHandle. The same
    /// pointer comes back for chaining.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ATL.NativeSlot039* ClearAhoHandle(ATL.NativeSlot039* h)
    {
        ZeroAjbHandle((ATL.NativeSlot117*)h);
        return h;
    }
    /// <summary>
    /// Same read pattern as the other Read helpers: the first 64 bits are treated as an address and
    /// returned as aje*.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ATL.aje* ReadAjePointer(ATL.NativeSlot090* h)
    {
        ATL.aje* ptr = (ATL.aje*)*(long*)h;
        return ptr;
    }
    /// <summary>
    /// Address-of form for the point-group slot. Compare ReadPointGroupPointer below, which returns
    /// one level less indirection from the same slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe IAeccPointGroup** CastToPointGroupArray(ATL.NativeSlot090* h)
    {
        IAeccPointGroup** ptr = (IAeccPointGroup**)h;
        return ptr;
    }
    /// <summary>
    /// Returns the interface pointer held in the slot, read as a 64-bit value. For the same h, this
    /// equals *CastToPointGroupArray(h).
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe IAeccPointGroup* ReadPointGroupPointer(ATL.NativeSlot090* h)
    {
        IAeccPointGroup* ptr = (IAeccPointGroup*)*(long*)h;
        return ptr;
    }
    /// <summary>
    /// Clears the slot by delegating to ZeroAjdHandle on the NativeSlot090 view of the same memory.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ATL.NativeSlot014* ClearAhnHandle(ATL.NativeSlot014* h)
    {
        ZeroAjdHandle((ATL.NativeSlot090*)h);
        return h;
    }
    /// <summary>
    /// Reads the stored address as ajg*. A slot cleared by ZeroAjfHandle reads back as null.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ATL.ajg* ReadAjgPointer(ATL.NativeSlot092* h)
    {
        ATL.ajg* ptr = (ATL.ajg*)*(long*)h;
        return ptr;
    }
    /// <summary>
    /// Returns the slot address as a pointer to an interface pointer, allowing in-place assignment
    /// of the stored interface.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe IAeccPointGroups** CastToPointGroupsArray(ATL.NativeSlot092* h)
    {
        IAeccPointGroups** ptr = (IAeccPointGroups**)h;
        return ptr;
    }
    /// <summary>
    /// Zeroes the slot through ZeroAjfHandle and returns the caller's pointer unchanged.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ATL.NativeSlot016* ClearAhmHandle(ATL.NativeSlot016* h)
    {
        ZeroAjfHandle((ATL.NativeSlot092*)h);
        return h;
    }
    /// <summary>
    /// Builds a safe-array wrapper from an existing array. The slot must start empty, because
    /// CopySafeArrayFrom receives it already zeroed. A negative status from the copy is turned into
    /// an exception.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ATL.SafeArrayHandle* InitSafeArrayHandle(ATL.SafeArrayHandle* h, tagSAFEARRAY* psaSrc)
    {
        *(long*)h = 0L;
        // CopySafeArrayFrom fills the zeroed slot from psaSrc and reports a signed status. Zero or
        // positive means success, negative means failure.
        int num = CopySafeArrayFrom(h, psaSrc);
        // Only negative codes are failures here. A positive status such as 1 passes through
        // silently, and the wrapper is returned.
        if (num < 0)
        {
            // Raising on failure means the caller never receives a half-built wrapper. The slot
            // may still hold whatever CopySafeArrayFrom left there.
            ThrowIfFailedHResult(num);
        }

        ATL.SafeArrayHandle* result = h;
        return result;
    }
    /// <summary>
    /// Dereferences the first 8 bytes of the slot as an aji address. No validation is done.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ATL.aji* ReadAjiPointer(ATL.NativeSlot089* h)
    {
        ATL.aji* ptr = (ATL.aji*)*(long*)h;
        return ptr;
    }
    /// <summary>
    /// Returns the slot address as IAeccPoint**, so the stored point interface can be replaced
    /// through it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe IAeccPoint** CastToPointArray(ATL.NativeSlot089* h)
    {
        IAeccPoint** ptr = (IAeccPoint**)h;
        return ptr;
    }
    /// <summary>
    /// Returns the IAeccPoint interface pointer stored in the slot, which is the value
    /// CastToPointArray's result points at.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe IAeccPoint* ReadPointPointer(ATL.NativeSlot089* h)
    {
        IAeccPoint* ptr = (IAeccPoint*)*(long*)h;
        return ptr;
    }
    /// <summary>
    /// Clears the NativeSlot013 by treating it as a NativeSlot089 and zeroing it through
    /// ZeroAjhHandle.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ATL.NativeSlot013* ClearAhlHandle(ATL.NativeSlot013* h)
    {
        ZeroAjhHandle((ATL.NativeSlot089*)h);
        return h;
    }
    /// <summary>
    /// Reads the first 64 bits of the slot as an ajk pointer.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ATL.ajk* ReadAjkPointer(ATL.NativeSlot095* h)
    {
        ATL.ajk* ptr = (ATL.ajk*)*(long*)h;
        return ptr;
    }
    /// <summary>
    /// Gives the slot address as IAeccPoints**, so its stored interface pointer can be read or
    /// written in place.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe IAeccPoints** CastToPointsArray(ATL.NativeSlot095* h)
    {
        IAeccPoints** ptr = (IAeccPoints**)h;
        return ptr;
    }
    /// <summary>
    /// Zeroes the slot via ZeroAjjHandle on the NativeSlot095 view and returns the original
    /// pointer.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ATL.NativeSlot019* ClearAhkHandle(ATL.NativeSlot019* h)
    {
        ZeroAjjHandle((ATL.NativeSlot095*)h);
        return h;
    }
    /// <summary>
    /// Thin forwarder: element lookup by index is entirely done by GetSafeArrayPointerItem. Any
    /// range checking on nIndex happens there, not here.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ATL.NativeSlot047* GetSafeArrayElement(ATL.mq* h, int nIndex)
    {
        ATL.NativeSlot047* result = GetSafeArrayPointerItem(h, nIndex);
        return result;
    }
    /// <summary>
    /// The wrapper's first 8 bytes hold the raw SAFEARRAY pointer. This returns it without locking
    /// or copying, so it is null when the wrapper is empty.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe tagSAFEARRAY* ReadSafeArrayPointer(ATL.mq* h)
    {
        tagSAFEARRAY* ptr = (tagSAFEARRAY*)*(long*)h;
        return ptr;
    }
    /// <summary>
    /// Tears down the wrapped array and discards the status code. When unlock or destroy fails, the
    /// failure is not reported to the caller and the slot keeps its old pointer.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void DestroySafeArrayHandle(ATL.mq* h)
    {
        int num = DestroySafeArray(h);
    }
    /// <summary>
    /// True exactly when the stored 64-bit pointer is zero. Uninitialised memory will not read as
    /// null, so the slot must have been cleared first.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNullHandle(ATL.NativeSlot122* h)
    {
        bool result = *(long*)h == 0L;
        return result;
    }
    /// <summary>
    /// Returns the stored address typed as ajr*.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ATL.ajr* ReadAjrPointer(ATL.NativeSlot122* h)
    {
        ATL.ajr* result = (ATL.ajr*)*(long*)h;
        return result;
    }
    /// <summary>
    /// Returns the same stored address as ReadAjrPointer, typed as the TIN surface interface
    /// pointer.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe IAeccTinSurface* ReadTinSurfacePointer(ATL.NativeSlot122* h)
    {
        IAeccTinSurface* result = (IAeccTinSurface*)*(long*)h;
        return result;
    }
    /// <summary>
    /// The inverse of the null test, applied to an acy slot: any non-zero 64-bit value counts as
    /// present.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsNonNullHandle(acy* h)
    {
        bool result = *(long*)h != 0L;
        return result;
    }
    /// <summary>
    /// Release chain: nq is retyped to nu, then to ny, then passed to NoOpBxty. Since NoOpBxty has
    /// an empty body, the whole chain frees nothing and changes no memory.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void ReleaseStdNqHandle(std.nq* h)
    {
        std.nu* _Param_0 = (std.nu*)h;
        ReleaseStdNuHandle(_Param_0);
    }
    /// <summary>
    /// Middle step of the release chain. It reinterprets nu as ny and continues to
    /// ReleaseStdNyHandle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void ReleaseStdNuHandle(std.nu* h)
    {
        std.ny* h2 = (std.ny*)h;
        ReleaseStdNyHandle(h2);
    }
    /// <summary>
    /// Final step of the chain. It hands the string buffer union to NoOpBxty, which does nothing.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void ReleaseStdNyHandle(std.ny* h)
    {
        NoOpBxty((std.ny._Bxty*)h);
    }
    /// <summary>
    /// Writes 0L over the slot's first 8 bytes and returns the same pointer. This and the Zero*
    /// helpers that follow all share this exact body and differ only in the slot type.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ATL.NativeSlot115* ZeroAicHandle(ATL.NativeSlot115* h)
    {
        *(long*)h = 0L;
        return h;
    }
    /// <summary>
    /// Same zeroing pattern for NativeSlot116. A previously held pointer is dropped without any
    /// release call.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ATL.NativeSlot116* ZeroAieHandle(ATL.NativeSlot116* h)
    {
        *(long*)h = 0L;
        return h;
    }
    /// <summary>
    /// Compares the stored 64-bit values, that is, the node addresses two positions refer to. Two
    /// positions are equal only if they reference the same node; values are not compared.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    [System.Security.SecurityCritical]
    internal static unsafe bool AreHandlesEqual(std.ahe* h, std.ahe* _Right)
    {
        bool result = *(long*)h == *(long*)_Right;
        return result;
    }
    /// <summary>
    /// Resets the position by handing its akf view to ResetNodePointer and returns h for chaining.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.ahe* ResetStdAheHandle(std.ahe* h)
    {
        ResetNodePointer((std.akf*)h);
        std.ahe* result = h;
        return result;
    }
    /// <summary>
    /// Fills position h with node _Pnode and owning list _Plist via InitListNode, which stores the
    /// node pointer and then calls ReleaseIteratorBase with the list. No node is linked into any
    /// structure here.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.ahe* InsertNodeIntoList(std.ahe* h, std.aju* _Pnode, std.ajv* _Plist)
    {
        InitListNode((std.akf*)h, _Pnode, _Plist);
        return h;
    }
    /// <summary>
    /// Reads the pointer stored at the head object's start and returns it as aju**.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.aju** ReadListNodePointer(std.ajv* h)
    {
        std.aju** ptr = (std.aju**)*(long*)h;
        return ptr;
    }
    /// <summary>
    /// Every step is a pointer retyping (akd to ake to ajv), so the result is h itself under
    /// another type. The container head therefore sits at the container's own address.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.ajv* GetListHead(std.ajw* h)
    {
        std.ajv* result = CastToStdAjv(CastToStdAke((std.akd*)h));
        return result;
    }
    /// <summary>
    /// Same address as GetListHead, reached through the Alt cast helpers.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.ajv* GetListHeadAlt(std.ajw* h)
    {
        std.ajv* result = CastToStdAjvAlt(CastToStdAkeFromAkd((std.akd*)h));
        return result;
    }
    /// <summary>
    /// The comparer helper is reached by retyping the container pointer. The comparer lives at the
    /// very start of the container, sharing its address with the head structure.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe CPointLessThanByXYHelper* GetPointLessThanHelper(std.ajw* h)
    {
        CPointLessThanByXYHelper* result = CastToPointLessHelper((std.akd*)h);
        return result;
    }
    /// <summary>
    /// Reads the node pointer stored at the head (the first 8 bytes at GetListHeadAlt(h)) and
    /// passes it to ClearNodeList. ClearNodeList then hands it to FreeTreeNode with the node
    /// allocator view.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void ClearListNodes(std.ajw* h)
    {
        ClearNodeList(h, (std.aju*)*(long*)GetListHeadAlt(h));
    }
    /// <summary>
    /// Builds a position for _Keyval in three steps. FindPointNode locates a node using the
    /// container's comparer, InsertNodeIntoList stores that node and the container head into n, and
    /// n is returned. The container itself is not modified.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.ahe* InsertKeyValueNode(std.aig* h, std.ahe* n, CC3dPoint* _Keyval)
    {
        InsertNodeIntoList(n, FindPointNode(h, _Keyval), PassThroughAjv(GetListHeadAlt((std.ajw*)h)));
        std.ahe* result = n;
        return result;
    }
    /// <summary>
    /// Initialises the container through ConstructTree, passing the point comparer helper along,
    /// and returns h.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.aig* AssignComparerHelper(std.aig* h, CPointLessThanByXYHelper* _Parg)
    {
        ConstructTree((std.ajw*)h, _Parg);
        return h;
    }
    /// <summary>
    /// Zeroes a NativeSlot056 slot, following the same pattern as the other Zero* methods.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ATL.NativeSlot056* ZeroAihHandle(ATL.NativeSlot056* h)
    {
        *(long*)h = 0L;
        return h;
    }
    /// <summary>
    /// Zeroes a NativeSlot114 slot and returns it.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ATL.NativeSlot114* ZeroAijHandle(ATL.NativeSlot114* h)
    {
        *(long*)h = 0L;
        return h;
    }
    /// <summary>
    /// Zeroes a NativeSlot113 slot and returns it.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ATL.NativeSlot113* ZeroAilHandle(ATL.NativeSlot113* h)
    {
        *(long*)h = 0L;
        return h;
    }
    /// <summary>
    /// Zeroes a NativeSlot107 slot and returns it.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ATL.NativeSlot107* ZeroAinHandle(ATL.NativeSlot107* h)
    {
        *(long*)h = 0L;
        return h;
    }
    /// <summary>
    /// Zeroes a NativeSlot087 slot and returns it.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ATL.NativeSlot087* ZeroAipHandle(ATL.NativeSlot087* h)
    {
        *(long*)h = 0L;
        return h;
    }
    /// <summary>
    /// Zeroes a NativeSlot086 slot and returns it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ATL.NativeSlot086* ZeroAirHandle(ATL.NativeSlot086* h)
    {
        *(long*)h = 0L;
        return h;
    }
    /// <summary>
    /// Zeroes a NativeSlot088 slot and returns it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ATL.NativeSlot088* ZeroAitHandle(ATL.NativeSlot088* h)
    {
        *(long*)h = 0L;
        return h;
    }
    /// <summary>
    /// Zeroes a NativeSlot093 slot and returns it.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ATL.NativeSlot093* ZeroAivHandle(ATL.NativeSlot093* h)
    {
        *(long*)h = 0L;
        return h;
    }
    /// <summary>
    /// Target of ClearAhqHandle. It writes zero over the NativeSlot094 slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ATL.NativeSlot094* ZeroAixHandle(ATL.NativeSlot094* h)
    {
        *(long*)h = 0L;
        return h;
    }
    /// <summary>
    /// Target of ClearAhpHandle. It zeroes the NativeSlot091 slot.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ATL.NativeSlot091* ZeroAizHandle(ATL.NativeSlot091* h)
    {
        *(long*)h = 0L;
        return h;
    }
    /// <summary>
    /// Target of ClearAhoHandle. It zeroes the NativeSlot117 slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ATL.NativeSlot117* ZeroAjbHandle(ATL.NativeSlot117* h)
    {
        *(long*)h = 0L;
        return h;
    }
    /// <summary>
    /// Target of ClearAhnHandle. It zeroes the NativeSlot090 slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ATL.NativeSlot090* ZeroAjdHandle(ATL.NativeSlot090* h)
    {
        *(long*)h = 0L;
        return h;
    }
    /// <summary>
    /// Target of ClearAhmHandle. It zeroes the NativeSlot092 slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ATL.NativeSlot092* ZeroAjfHandle(ATL.NativeSlot092* h)
    {
        *(long*)h = 0L;
        return h;
    }
    /// <summary>
    /// Target of ClearAhlHandle. It zeroes the NativeSlot089 slot.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ATL.NativeSlot089* ZeroAjhHandle(ATL.NativeSlot089* h)
    {
        *(long*)h = 0L;
        return h;
    }
    /// <summary>
    /// Target of ClearAhkHandle. It zeroes the NativeSlot095 slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ATL.NativeSlot095* ZeroAjjHandle(ATL.NativeSlot095* h)
    {
        *(long*)h = 0L;
        return h;
    }
    /// <summary>
    /// Undoes CreateSafeArray in reverse order: unlock first, then destroy. It returns the first
    /// failing status, or 0 when the wrapper was already empty.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int DestroySafeArray(ATL.mq* h)
    {
        // An empty wrapper is not an error. It returns 0 with no Win32 calls, so calling this
        // twice in a row is harmless.
        int result = 0;
        if (*(long*)h != 0L)
        {
            // The array was locked when created, and SafeArrayDestroy refuses a locked array. The
            // unlock must therefore succeed before destroy is attempted.
            result = UnlockSafeArray(h);
            // If unlocking fails, destroy is skipped and the pointer stays in the slot. The array
            // remains alive and owned by this wrapper.
            if (result >= 0)
            {
                result = SafeArrayDestroy((tagSAFEARRAY*)(*(long*)h));
                // The slot is cleared only after a successful destroy. A failed destroy leaves the
                // pointer in place, so a later call can try again.
                if (result >= 0)
                {
                    *(long*)h = 0L;
                }
            }
        }

        return result;
    }
    /// <summary>
    /// Creates a new locked SAFEARRAY in an empty wrapper. uDims bounds are read from pBound, and
    /// the status follows HRESULT sign rules.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe int CreateSafeArray(ATL.mq* h, tagSAFEARRAYBOUND* pBound, uint uDims)
    {
        int result = 0;
        // Refuses to overwrite an existing array. A non-empty slot returns a negative code and
        // leaves the current array untouched and still owned.
        if (*(long*)h != 0L)
        {
            result = -2147467259;
        }
        else
        {
            int num;
            // A null bound table or zero dimensions is rejected before any allocation, with a
            // separate negative code.
            if (pBound == null || uDims == 0u)
            {
                num = -2147024809;
            }
            else
            {
                // The returned pointer is stored at once, even when it is null. A failed create
                // therefore leaves the slot at zero, which is the empty state.
                long num2 = (long)SafeArrayCreate(9, uDims, pBound);
                *(long*)h = num2;
                if (0L == num2)
                {
                    // A null result from SafeArrayCreate is reported with its own negative code,
                    // so callers can tell allocation failure apart from bad arguments.
                    num = -2147024882;
                }
                else
                {
                    // The new array is locked immediately. The wrapper's invariant is "non-null
                    // means locked", and DestroySafeArray relies on it by unlocking first.
                    num = LockSafeArray(h);
                }
            }

            result = num;
        }

        return result;
    }
    /// <summary>
    /// Intentionally empty. The release chain ending here performs no work.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void NoOpBxty(std.ny._Bxty* h)
    {
    }
    /// <summary>
    /// Returns where the characters live. When IsLargeWideString reports a heap buffer, the first 8
    /// bytes hold that buffer's address; otherwise the characters are stored inline starting at h
    /// itself.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe char* GetStringPointer(std.ny* h)
    {
        char* ptr = (char*)h;
        if (IsLargeWideString(h))
        {
            // In the large case, the stored 64-bit value is reinterpreted as the character
            // pointer. PassThroughChar returns it unchanged.
            ptr = PassThroughChar((char*)*(long*)h);
        }

        return ptr;
    }
    /// <summary>
    /// Ignores _Al and returns h. No allocator state is copied.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.oe* ReturnAllocator(std.oe* h, std.oe* _Al)
    {
        return h;
    }
    /// <summary>
    /// Pure retyping: the nq, nu and ny views all share one address, so the returned pointer equals
    /// h.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.ny* GetStdNyFromNq(std.nq* h)
    {
        std.nu* _Param_0 = (std.nu*)h;
        std.ny* ptr = CastStdNuToNy(_Param_0);
        return ptr;
    }
    /// <summary>
    /// Returns h under the oe type through the nu view. The allocator object shares the container's
    /// address.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.oe* GetStdOeFromNq(std.nq* h)
    {
        std.nu* _Param_0 = (std.nu*)h;
        std.oe* ptr = CastStdNuToOe(_Param_0);
        return ptr;
    }
    /// <summary>
    /// Initialises an empty string through ResetStdNuWithZero. The tag local carries no data and
    /// only selects that overload.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.nq* InitZeroThenVariadic(std.nq* h)
    {
        std._Zero_then_variadic_args_t _Wrapped_alloc_value_tag;
        std.nu* _Param_0 = (std.nu*)h;
        ResetStdNuWithZero(_Param_0, _Wrapped_alloc_value_tag);
        return h;
    }
    /// <summary>
    /// Measures _Ptr with wcslen, converts the length with ConvertSize and assigns that many
    /// characters. _Ptr must be non-null and null-terminated; the terminator is not counted. For
    /// example, a three-character string assigns 3.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.mi* AssignFromCString(std.mi* h, char* _Ptr)
    {
        std.mi* result = AssignWideChars(h, _Ptr, ConvertSize(GetWideStringLength(_Ptr)));
        return result;
    }
    /// <summary>
    /// Requests ComputeMaxCharCount(_Count) bytes, which is 2 bytes per character. For example, 10
    /// characters request 20 bytes, and an oversized count requests ulong.MaxValue instead of a
    /// wrapped-around small size.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe char* AllocateCharBuffer(std.oe* h, ulong _Count)
    {
        char* result = (char*)AllocateBytes(ComputeMaxCharCount(_Count));
        return result;
    }
    /// <summary>
    /// Frees with a byte size of _Count * 2. _Count must be the same character count used when the
    /// buffer was allocated.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeCharBuffer(std.oe* h, char* _Ptr, ulong _Count)
    {
        DeallocateBytes(_Ptr, _Count * 2uL);
    }
    /// <summary>
    /// Pointer retyping only. The ake view starts at the same address as akd.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe std.ake* CastToStdAke(std.akd* h)
    {
        std.ake* result = (std.ake*)h;
        return result;
    }
    /// <summary>
    /// Same retyping as CastToStdAke. It is kept as a separate entry point used by the Alt paths.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.ake* CastToStdAkeFromAkd(std.akd* h)
    {
        std.ake* result = (std.ake*)h;
        return result;
    }
    /// <summary>
    /// Reinterprets the container's start as the comparer helper, since the two share an address.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe CPointLessThanByXYHelper* CastToPointLessHelper(std.akd* h)
    {
        CPointLessThanByXYHelper* result = (CPointLessThanByXYHelper*)h;
        return result;
    }
    /// <summary>
    /// Retyping from ake to ajv with no offset.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.ajv* CastToStdAjv(std.ake* h)
    {
        std.ajv* result = (std.ajv*)h;
        return result;
    }
    /// <summary>
    /// Identical retyping to CastToStdAjv, used by GetListHeadAlt.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.ajv* CastToStdAjvAlt(std.ake* h)
    {
        std.ajv* result = (std.ajv*)h;
        return result;
    }
    /// <summary>
    /// Stores _Pnode as the position's first 8 bytes and then passes the position and _Plist to
    /// ReleaseIteratorBase. The node pointer is written before that call.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe std.akf* InitListNode(std.akf* h, std.aju* _Pnode, std.ajv* _Plist)
    {
        *(long*)h = (long)_Pnode;
        ReleaseIteratorBase((std._Iterator_base0*)h, _Plist);
        return h;
    }
    /// <summary>
    /// Frees _Pnode through FreeTreeNode, using the node allocator view at GetNodeHeadMarker(h).
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void ClearNodeList(std.ajw* h, std.aju* _Pnode)
    {
        FreeTreeNode(GetNodeHeadMarker(h), _Pnode);
    }
    /// <summary>
    /// The point value is its own key, so the key extractor returns _Val unchanged and ignores the
    /// container.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe CC3dPoint* GetCC3dPointValue(std.aig* h, CC3dPoint* _Val)
    {
        CC3dPoint* result = PassThroughCC3dPoint(_Val);
        return result;
    }
    /// <summary>
    /// Returns 5 for every wrapper. The argument is not read.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ushort GetConstantFive(ATL.SafeArrayHandle* h)
    {
        ushort result = 5;
        return result;
    }
    /// <summary>
    /// Calls SafeArrayUnlock on the stored pointer and returns its status. The slot is assumed
    /// non-null; DestroySafeArray checks that before calling.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int UnlockSafeArray(ATL.mq* h)
    {
        int result = SafeArrayUnlock((tagSAFEARRAY*)(*(long*)h));
        return result;
    }
    /// <summary>
    /// Calls SafeArrayLock on the stored pointer and returns the status. CreateSafeArray calls it
    /// only after a non-null create.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int LockSafeArray(ATL.mq* h)
    {
        int result = SafeArrayLock((tagSAFEARRAY*)(*(long*)h));
        return result;
    }
    /// <summary>
    /// Retyping from nu to ny, same address.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.ny* CastStdNuToNy(std.nu* h)
    {
        std.ny* result = (std.ny*)h;
        return result;
    }
    /// <summary>
    /// Retyping from nu to oe, same address.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe std.oe* CastStdNuToOe(std.nu* h)
    {
        std.oe* result = (std.oe*)h;
        return result;
    }
    /// <summary>
    /// Same logic as GetStringPointer: inline characters at h, or the stored heap pointer when
    /// IsLargeWideString is true.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe char* GetStringPointerAlt(std.ny* h)
    {
        char* ptr = (char*)h;
        if (IsLargeWideString(h))
        {
            ptr = PassThroughChar((char*)*(long*)h);
        }

        return ptr;
    }
    /// <summary>
    /// Retypes nq to ny through the Alt cast. The result equals h.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe std.ny* GetStdNyFromNqAlt(std.nq* h)
    {
        std.nu* _Param_0 = (std.nu*)h;
        std.ny* ptr = CastStdNuToNyAlt(_Param_0);
        return ptr;
    }
    /// <summary>
    /// Retypes nq to oe through the Alt cast. The result equals h.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.oe* GetStdOeFromNqAlt(std.nq* h)
    {
        std.nu* _Param_0 = (std.nu*)h;
        std.oe* ptr = CastStdNuToOeAlt(_Param_0);
        return ptr;
    }
    /// <summary>
    /// Passes the string's container-base view to OrphanAllIterators. That view is the same address
    /// as h.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void DestroyContainerBase(std.nq* h)
    {
        OrphanAllIterators((std._Container_base0*)GetStdNyFromNqAlt(h));
    }
    /// <summary>
    /// Returns h unchanged.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.oe* PassThroughOe(std.oe* h)
    {
        return h;
    }
    /// <summary>
    /// Copies one 16-bit character from _Right to _Left.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void CopyUshort(char* _Left, char* _Right)
    {
        *(ushort*)_Left = *(ushort*)_Right;
    }
    /// <summary>
    /// wmemmove copies _Count wide characters, not bytes, and tolerates overlapping ranges, so text
    /// can be shifted within one buffer.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe char* MoveWideChars(char* _First1, char* _First2, ulong _Count)
    {
        char* result = wmemmove(_First1, _First2, _Count);
        return result;
    }
    /// <summary>
    /// wcslen counts characters up to, but not including, the terminating zero. _First must not be
    /// null.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ulong GetWideStringLength(char* _First)
    {
        ulong result = wcslen(_First);
        return result;
    }
    /// <summary>
    /// Retypes the container to the node allocator view (akd to ake to akm) at the same address.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe std.akm* GetNodeHeadMarker(std.ajw* h)
    {
        std.akm* result = CastAkeToAkm(CastToStdAkeFromAkd((std.akd*)h));
        return result;
    }
    /// <summary>
    /// Allocates a head node with BuyTreeHead and stores its address into the first 8 bytes of the
    /// head structure. Any pointer previously stored there is overwritten.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void SetListHeadSize(std.ajw* h)
    {
        *(long*)GetListHeadAlt(h) = BuyTreeHead(h);
    }
    /// <summary>
    /// Returns _Val unchanged.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe CC3dPoint* PassThroughCC3dPoint(CC3dPoint* _Val)
    {
        CC3dPoint* result = _Val;
        return result;
    }
    /// <summary>
    /// Retyping from nu to ny.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe std.ny* CastStdNuToNyAlt(std.nu* h)
    {
        std.ny* result = (std.ny*)h;
        return result;
    }
    /// <summary>
    /// Retyping from nu to oe.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.oe* CastStdNuToOeAlt(std.nu* h)
    {
        std.oe* result = (std.oe*)h;
        return result;
    }
    /// <summary>
    /// Returns long.MaxValue. Measured in 2-byte characters, that count times 2 still fits in a
    /// ulong, which matches the cutoff in ComputeMaxCharCount.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ulong GetMaxSizeOe(std.oe* A_0)
    {
        ulong result = 9223372036854775807uL;
        return result;
    }
    /// <summary>
    /// Retyping from ake to akm.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.akm* CastAkeToAkm(std.ake* h)
    {
        std.akm* result = (std.akm*)h;
        return result;
    }
    /// <summary>
    /// Follows the head's stored node pointer and returns the address of the pointer field 16 bytes
    /// into that node. The head must already hold a valid node.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.aju** GetListNodeAt16(std.ajv* h)
    {
        std.aju** ptr = (std.aju**)(*(long*)h + 16);
        return ptr;
    }
    /// <summary>
    /// Returns the address of the pointer field 8 bytes into the node whose address is stored in h.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe std.aju** GetListNodeAt8(std.ajv* h)
    {
        std.aju** ptr = (std.aju**)(*(long*)h + 8);
        return ptr;
    }
    /// <summary>
    /// Allocates 64 bytes per node via ComputeMaxNodeCount. For example, 2 nodes request 128 bytes.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.aju* AllocateNodes(std.akm* h, ulong _Count)
    {
        std.aju* result = (std.aju*)AllocateBytes(ComputeMaxNodeCount(_Count));
        return result;
    }
    /// <summary>
    /// Releases _Count * 64 bytes, which matches AllocateNodes when given the same count.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeNodes(std.akm* h, std.aju* _Ptr, ulong _Count)
    {
        DeallocateBytes(_Ptr, _Count * 64uL);
    }
    /// <summary>
    /// Prepares the node holder n for a point value by calling InitTempTreeNode with a false flag,
    /// then returns n.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.aku* CreateCC3dNode(std.aig* h, std.aku* n, CC3dPoint* _Val)
    {
        CC3dPoint* _Arg = _Val;
        std._Not_a_node_tag _Wrapped_alloc_value_tag;
        InitTempTreeNode(h, n, false, PassThroughCC3dPointB(_Arg), _Wrapped_alloc_value_tag);
        std.aku* result = n;
        return result;
    }
    /// <summary>
    /// The iterator arguments are copied by value, and the whole count is done by CountTreeRange.
    /// The tag local only selects that overload.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static long CountRange(std.ahe _First, std.ahe _Last)
    {
        std.input_iterator_tag _Random_it_st;
        long result = CountTreeRange(_First, _Last, _Random_it_st);
        return result;
    }
    /// <summary>
    /// Same holder setup as CreateCC3dNode, for the container of 64-bit keys.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.akv* CreateUlongNode(std.aar* h, std.akv* n, ulong* _Val)
    {
        ulong* _Arg = _Val;
        std._Not_a_node_tag _Wrapped_alloc_value_tag;
        InitTempTreeNode(h, n, false, PassThroughUlongPtr(_Arg), _Wrapped_alloc_value_tag);
        std.akv* result = n;
        return result;
    }
    /// <summary>
    /// Returns _Val unchanged.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.ajv* PassThroughAjv(std.ajv* _Val)
    {
        std.ajv* result = _Val;
        return result;
    }
    /// <summary>
    /// Builds the string object from the allocator argument through ConstructOneThenVariadicAlt,
    /// which ignores the allocator's contents and initialises an empty string.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.nq* ConstructOneThenVariadic(std.nq* h, std.oe* _Al)
    {
        std._One_then_variadic_args_t _Wrapped_alloc_value_tag;
        std.oe* _Val = _Al;
        std.nu* _Param_0 = (std.nu*)h;
        ConstructOneThenVariadicAlt(_Param_0, _Wrapped_alloc_value_tag, PassThroughOeAlt(_Val));
        return h;
    }
    /// <summary>
    /// Returns _Ptr unchanged.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe char* PassThroughChar(char* _Ptr)
    {
        char* result = _Ptr;
        return result;
    }
    /// <summary>
    /// The PassThroughOe result is discarded, so only InitWideString has an effect: it sets the
    /// string to its empty state.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.nu* ResetStdNuWithZero(std.nu* h, std._Zero_then_variadic_args_t A_0)
    {
        PassThroughOe((std.oe*)h);
        InitWideString((std.ny*)h);
        return h;
    }
    /// <summary>
    /// Returns _Val unchanged.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe char** PassThroughCharPtr(char** _Val)
    {
        char** result = _Val;
        return result;
    }
    /// <summary>
    /// Empty: destroying a stored character pointer needs no work.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void NoOpOe(std.oe* __unnamed000, char** _Ptr)
    {
    }
    /// <summary>
    /// Constructs an 8-byte slot at _Ptr and copies the pointer value held at _Val into it, copying
    /// the address only, not the characters.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void CopyCharPointer(std.oe* __unnamed000, char** _Ptr, char** _Val)
    {
        char** _Arg = _Val;
        *(long*)PlacementNew(8uL, _Ptr) = *(long*)PassThroughCharPtrPtr(_Arg);
    }
    /// <summary>
    /// Doubles the count to get bytes. Any count above long.MaxValue maps to ulong.MaxValue so the
    /// product cannot wrap. For example, 3 gives 6, while long.MaxValue + 1 gives ulong.MaxValue.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static ulong ComputeMaxCharCount(ulong _Count)
    {
        ulong result = ((9223372036854775807uL < _Count) ? ulong.MaxValue : (_Count * 2uL));
        return result;
    }
    /// <summary>
    /// The comparer argument is only passed through and not stored. The head part is reset by
    /// ResetAkeHandle, which receives the dereferenced zero tag.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.akd* ConstructListHead(std.akd* h, std._One_then_variadic_args_t __unnamed000, CPointLessThanByXYHelper* _Val1, std._Zero_then_variadic_args_t* _Wrapped_alloc_value_tag)
    {
        PassThroughPointLessHelper(_Val1);
        ResetAkeHandle((std.ake*)h, *ForwardZeroTag(_Wrapped_alloc_value_tag));
        return h;
    }
    /// <summary>
    /// Returns _Val unchanged.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe CC3dPoint* PassThroughCC3dPointAlt(CC3dPoint* _Val)
    {
        CC3dPoint* result = _Val;
        return result;
    }
    /// <summary>
    /// Returns _Val unchanged.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.aju** PassThroughAjuPointer(std.aju** _Val)
    {
        std.aju** result = _Val;
        return result;
    }
    /// <summary>
    /// Constructs an 8-byte slot at _Ptr and copies the node pointer held at _Val into it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void CopyAjuPointer(std.akm* __unnamed000, std.aju** _Ptr, std.aju** _Val)
    {
        std.aju** _Arg = _Val;
        *(long*)PlacementNew(8uL, _Ptr) = *(long*)PassThroughAjuPointerAlt(_Arg);
    }
    /// <summary>
    /// Uses 64 bytes per node. 288230376151711743 equals ulong.MaxValue / 64, so any larger count
    /// returns ulong.MaxValue instead of an overflowed product. For example, 4 nodes give 256
    /// bytes.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static ulong ComputeMaxNodeCount(ulong _Count)
    {
        ulong result = ((288230376151711743uL < _Count) ? ulong.MaxValue : (_Count * 64uL));
        return result;
    }
    /// <summary>
    /// Same size rule as FreeNodes: 64 bytes per node.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeNodeBuffer(std.akm* __unnamed000, std.aju* _Ptr, ulong _Count)
    {
        DeallocateBytes(_Ptr, _Count * 64uL);
    }
    /// <summary>
    /// Ordering test for the point container. It fetches the comparer stored at the container's
    /// start and asks IsPointLessByXY whether _Left sorts before _Right.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CompareCC3dPoints(std.aig* h, CC3dPoint* _Left, CC3dPoint* _Right)
    {
        bool result = IsPointLessByXY(GetPointLessHelperFromAjw((std.ajw*)h), _Left, _Right);
        return result;
    }
    /// <summary>
    /// Retypes the container to its comparer helper at the same address.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe CPointLessThanByXYHelper* GetPointLessHelperFromAjw(std.ajw* h)
    {
        CPointLessThanByXYHelper* result = CastToPointLessHelperAlt((std.akd*)h);
        return result;
    }
    /// <summary>
    /// Returns h unchanged.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.ny._Bxty* PassThroughBxty(std.ny._Bxty* h)
    {
        return h;
    }
    /// <summary>
    /// Same retyping as CastToPointLessHelper.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe CPointLessThanByXYHelper* CastToPointLessHelperAlt(std.akd* h)
    {
        CPointLessThanByXYHelper* result = (CPointLessThanByXYHelper*)h;
        return result;
    }
    /// <summary>
    /// Returns _Arg unchanged.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe CC3dPoint* PassThroughCC3dPointB(CC3dPoint* _Arg)
    {
        CC3dPoint* result = _Arg;
        return result;
    }
    /// <summary>
    /// Returns _Arg unchanged.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ulong* PassThroughUlongPtr(ulong* _Arg)
    {
        ulong* result = _Arg;
        return result;
    }
    /// <summary>
    /// Returns _Arg unchanged.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe std.oe* PassThroughOeAlt(std.oe* _Arg)
    {
        std.oe* result = _Arg;
        return result;
    }
    /// <summary>
    /// The allocator argument is passed through and not used. The string is simply initialised
    /// empty by InitWideString.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.nu* ConstructOneThenVariadicAlt(std.nu* h, std._One_then_variadic_args_t __unnamed000, std.oe* _Val1)
    {
        PassThroughOeAlt(_Val1);
        InitWideString((std.ny*)h);
        return h;
    }
    /// <summary>
    /// Returns _Arg unchanged.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe char** PassThroughCharPtrPtr(char** _Arg)
    {
        char** result = _Arg;
        return result;
    }
    /// <summary>
    /// Empty: destroying a stored node pointer needs no work.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void NoOpAkmNode(std.akm* __unnamed000, std.aju** _Ptr)
    {
    }
    /// <summary>
    /// Returns _Arg unchanged.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe CPointLessThanByXYHelper* PassThroughPointLessHelper(CPointLessThanByXYHelper* _Arg)
    {
        CPointLessThanByXYHelper* result = _Arg;
        return result;
    }
    /// <summary>
    /// The PassThroughAkm call has no effect. The real work is ResetTreeValue on the ajv view at
    /// the same address.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.ake* ResetAkeHandle(std.ake* h, std._Zero_then_variadic_args_t A_0)
    {
        PassThroughAkm((std.akm*)h);
        ResetTreeValue((std.ajv*)h);
        return h;
    }
    /// <summary>
    /// Returns _Arg unchanged.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe std.aju** PassThroughAjuPointerAlt(std.aju** _Arg)
    {
        std.aju** result = _Arg;
        return result;
    }
    /// <summary>
    /// Same body as ResetStdAheHandle: resets the position through ResetNodePointer.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.ahe* ClearStdAheAlt(std.ahe* h)
    {
        ResetNodePointer((std.akf*)h);
        std.ahe* result = h;
        return result;
    }
    /// <summary>
    /// Returns h unchanged.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe std.akm* PassThroughAkm(std.akm* h)
    {
        return h;
    }
    /// <summary>
    /// Empty.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void NoOpNotANode(std.aig* h, std._Not_a_node_tag A_0)
    {
    }
    /// <summary>
    /// Resets the container through ResetTreeValue on its adq view and returns h.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.aaq* ClearStdAap(std.aaq* h)
    {
        ResetTreeValue((std.adq*)h);
        std.aaq* result = h;
        return result;
    }
    /// <summary>
    /// Retypes adg to adh through the adm view at the same address.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.adh* GetAdhFromAdg(std.adg* h)
    {
        std.adh* result = CastAdmToAdh((std.adm*)h);
        return result;
    }
    /// <summary>
    /// The 64-bit value is its own key, so _Val is returned unchanged.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ulong* GetUlongPtrFromAar(std.aar* h, ulong* _Val)
    {
        ulong* result = PassThroughUlong(_Val);
        return result;
    }
    /// <summary>
    /// Empty.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void NoOpAarNotNode(std.aar* h, std._Not_a_node_tag A_0)
    {
    }
    /// <summary>
    /// Reads both values as signed 64-bit and compares them as unsigned. For example,
    /// 0x8000000000000000 sorts after 1, which a signed compare would not do.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsLessUlong(std.adh* h, ulong* _Left, ulong* _Right)
    {
        bool result = (ulong)(*(long*)_Left) < (ulong)(*(long*)_Right);
        return result;
    }
    /// <summary>
    /// Retyping from adm to adh.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.adh* CastAdmToAdh(std.adm* h)
    {
        std.adh* result = (std.adh*)h;
        return result;
    }
    /// <summary>
    /// Returns _Val unchanged.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ulong* PassThroughUlong(ulong* _Val)
    {
        ulong* result = _Val;
        return result;
    }
    /// <summary>
    /// Returns _Arg unchanged.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe CC3dPoint* PassThroughCC3dPointC(CC3dPoint* _Arg)
    {
        CC3dPoint* result = _Arg;
        return result;
    }
    /// <summary>
    /// Returns _Arg unchanged.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ulong* PassThroughUlongAlt(ulong* _Arg)
    {
        ulong* result = _Arg;
        return result;
    }
    /// <summary>
    /// The maximum element count for the point container comes from ReturnMaxNodeCount, which
    /// ignores its argument and returns ulong.MaxValue / 64.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ulong GetMaxSizeAig(std.aig* h)
    {
        ulong result = ReturnMaxNodeCount(GetAkmFromAjw((std.ajw*)h));
        return result;
    }
    /// <summary>
    /// The maximum count for the 64-bit-key container comes from ReturnMaxNodeCountAlt, a different
    /// constant from the point container's.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe ulong GetMaxSizeAar(std.aar* h)
    {
        ulong result = ReturnMaxNodeCountAlt(GetNodeAllocator((std.adg*)h));
        return result;
    }
    /// <summary>
    /// Constant ulong.MaxValue / 64, which agrees with the 64-byte node size in
    /// ComputeMaxNodeCount.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ulong ReturnMaxNodeCount(std.akm* A_0)
    {
        ulong result = 288230376151711743uL;
        return result;
    }
    /// <summary>
    /// Retypes the container to its node allocator view: akd to ake to akm.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe std.akm* GetAkmFromAjw(std.ajw* h)
    {
        std.akm* result = CastAkeToAkmAlt(CastToStdAke((std.akd*)h));
        return result;
    }
    /// <summary>
    /// Constant equal to ulong.MaxValue / 40, rounded down. The argument is not read.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ulong ReturnMaxNodeCountAlt(std.adf* A_0)
    {
        ulong result = 461168601842738790uL;
        return result;
    }
    /// <summary>
    /// Retyping from ake to akm.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.akm* CastAkeToAkmAlt(std.ake* h)
    {
        std.akm* result = (std.akm*)h;
        return result;
    }
    /// <summary>
    /// Allocates and fills a node holding a copy of the point through BuyTreeNode, and returns that
    /// node.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe std.aju* CreateNodeFromCC3dPoint(std.aig* h, std._Not_a_node_tag __unnamed000, CC3dPoint* _Val)
    {
        CC3dPoint* _Arg = _Val;
        std.aju* result = BuyTreeNode((std.ajw*)h, PassThroughCC3dPointC(_Arg));
        return result;
    }
    /// <summary>
    /// Returns _Arg unchanged.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.ahe* PassThroughAhe(std.ahe* _Arg)
    {
        std.ahe* result = _Arg;
        return result;
    }
    /// <summary>
    /// Returns _Arg unchanged.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe bool* PassThroughBoolPtr(bool* _Arg)
    {
        bool* result = _Arg;
        return result;
    }
    /// <summary>
    /// Returns _Arg unchanged.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe std.ahe* PassThroughAheAlt(std.ahe* _Arg)
    {
        std.ahe* result = _Arg;
        return result;
    }
    /// <summary>
    /// Allocates and fills a node for the 64-bit key via BuyTreeNode on the adg view.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe std.adp* CreateUlongNodeFromAar(std.aar* h, std._Not_a_node_tag __unnamed000, ulong* _Val)
    {
        ulong* _Arg = _Val;
        std.adp* result = BuyTreeNode((std.adg*)h, PassThroughUlongAlt(_Arg));
        return result;
    }
    /// <summary>
    /// Returns _Arg unchanged.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.aaq* PassThroughAaq(std.aaq* _Arg)
    {
        std.aaq* result = _Arg;
        return result;
    }
    /// <summary>
    /// Returns _Arg unchanged.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe std.aaq* PassThroughAaqAlt(std.aaq* _Arg)
    {
        std.aaq* result = _Arg;
        return result;
    }
    /// <summary>
    /// Makes the same FreeTreeNode call as ClearNodeList, on the node allocator view of h.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void InsertNodeAlt(std.ajw* h, std.aju* _Pnode)
    {
        FreeTreeNode(GetNodeHeadMarker(h), _Pnode);
    }
    /// <summary>
    /// Constructs a 32-byte point at _Ptr, then fills it from _Val through CopyPointMembers.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void ConstructCC3dNode(std.akm* __unnamed000, CC3dPoint* _Ptr, CC3dPoint* _Val)
    {
        CC3dPoint* _Arg = _Val;
        CopyPointMembers((CC3dPoint*)PlacementNew(32uL, _Ptr), PassThroughCC3dPointC(_Arg));
    }
    /// <summary>
    /// Constructs an 8-byte slot at _Ptr and copies the 64-bit value from _Val into it.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void ConstructUlongNode(std.adf* __unnamed000, ulong* _Ptr, ulong* _Val)
    {
        ulong* _Arg = _Val;
        *(long*)PlacementNew(8uL, _Ptr) = *(long*)PassThroughUlongAlt(_Arg);
    }
    /// <summary>
    /// Stores a freshly allocated GC handle, with no target yet, in the wrapper's first 8 bytes. A
    /// managed object is attached later through SetCorridorNet.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe CorridorNetWrapperPrivate* ResetCorridorNetWrapper(CorridorNetWrapperPrivate* h)
    {
        AllocGcHandle((amd*)h);
        return h;
    }
    /// <summary>
    /// Frees the GC handle first. Then, only when bit 0 of A_0 is set, frees the wrapper memory
    /// itself. The returned pointer must not be used after a call with that bit set.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void* DisposeCorridorWrapper(CorridorNetWrapperPrivate* h, uint A_0)
    {
        // The handle must be freed before the memory is deleted, because its value lives inside
        // the memory being released.
        ReleaseCorridorWrapper(h);
        if ((A_0 & 1) != 0)
        {
            delete(h);
        }

        void* result = h;
        return result;
    }
    /// <summary>
    /// Frees the handle stored in the wrapper and zeroes the slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void ReleaseCorridorWrapper(CorridorNetWrapperPrivate* h)
    {
        FreeGcHandle((amd*)h);
    }
    /// <summary>
    /// Rebuilds the GCHandle from the stored value and returns its target as a CorridorNet. A
    /// handle with no target gives null. A zero slot makes GCHandle.FromIntPtr throw, and a target
    /// of another type makes the cast throw.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe MimeRo.CorridorNet GetCorridorNet(amd* h)
    {
        MimeRo.CorridorNet result;
        nint _Val = new System.IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle gCHandle = System.Runtime.InteropServices.GCHandle.FromIntPtr(_Val);
        result = (MimeRo.CorridorNet)gCHandle.Target;
        return result;
    }
    /// <summary>
    /// Replaces the handle's target in place. The slot keeps the same handle value, and the
    /// previous target is no longer referenced by it.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe amd* SetCorridorNet(amd* h, MimeRo.CorridorNet t)
    {
        amd* result;
        nint _Val = new System.IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle gCHandle = System.Runtime.InteropServices.GCHandle.FromIntPtr(_Val);
        gCHandle.Target = t;
        result = h;
        return result;
    }
    /// <summary>
    /// After Free, the slot is set to zero so that a later GetCorridorNet or FreeGcHandle fails
    /// inside FromIntPtr instead of using a released handle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeGcHandle(amd* h)
    {
        nint _Val = new System.IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle gCHandle = System.Runtime.InteropServices.GCHandle.FromIntPtr(_Val);
        gCHandle.Free();
        *(long*)h = 0L;
    }
    /// <summary>
    /// Allocates a normal-strength handle with a null target and stores its raw value in the slot.
    /// The slot's old content is overwritten.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe amd* AllocGcHandle(amd* h)
    {
        System.IntPtr value = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)h = (long)value.ToPointer();
        return h;
    }
    /// <summary>
    /// Returns the constant 3.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static int GetVersionNumber()
    {
        int result = 3;
        return result;
    }
    /// <summary>
    /// Forwards to GetVersionNumber.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static int GetInterfaceVersion()
    {
        int num = GetVersionNumber();
        return num;
    }
    /// <summary>
    /// Always returns null.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe CShallowElementCallbackFactory* GetNullCallbackFactory()
    {
        CShallowElementCallbackFactory* result = null;
        return result;
    }
    /// <summary>
    /// Widens the int count to ulong and forwards to the destructor-array overload that takes
    /// ulong.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void __ehvec_dtor(void* ptr, ulong size, int count, delegate*<void*, void> destructor)
    {
        __ehvec_dtor(ptr, size, (ulong)count, destructor);
    }
    /// <summary>
    /// Widens the count and forwards to the ulong overload, passing the constructor and destructor
    /// callbacks along.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void __ehvec_ctor(void* ptr, ulong size, int count, delegate*<void*, void> constructor, delegate*<void*, void> destructor)
    {
        __ehvec_ctor(ptr, size, (ulong)count, constructor, destructor);
    }
    /// <summary>
    /// Returns the stored lock handle as a boxed GCHandle when LockObjectHandle is set, otherwise
    /// null.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe System.ValueType GetStoredHandleValue()
    {
        if (LockObjectHandle != null)
        {
            nint _Val = new System.IntPtr(LockObjectHandle);
            return (System.ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(_Val);
        }

        return null;
    }
    /// <summary>
    /// Clears LockObjectHandle before SetLockObject installs the new object, so the stale value is
    /// never reused.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void SetStoredHandleValue(object value)
    {
        LockObjectHandle = null;
        SetLockObject(value);
    }
    /// <summary>
    /// The lock counts as ready whenever GetLockObject returns a non-null object.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static bool IsLockInitialized()
    {
        return GetLockObject() != null;
    }
    /// <summary>
    /// The first call creates the lock object and resets LockDepth to 0 before incrementing. A
    /// first call therefore leaves depth 1, and a second call leaves 2.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void IncrementLockDepth()
    {
        if (!IsLockInitialized())
        {
            SetStoredHandleValue(new object());
            LockDepth = 0;
        }

        LockDepth = LockDepth + 1;
    }
    /// <summary>
    /// When the depth reaches zero the lock object is freed, so increments and decrements must be
    /// paired. The next IncrementLockDepth creates a new object.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void DecrementLockDepth()
    {
        LockDepth = LockDepth - 1;
        if (LockDepth == 0)
        {
            FreeLockObject();
        }
    }
    /// <summary>
    /// Enters the monitor on the current lock object. The caller must ensure the object exists,
    /// because Monitor.Enter throws on null.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void EnterMonitorLock()
    {
        System.Threading.Monitor.Enter(GetLockObject());
    }
    /// <summary>
    /// Exits the monitor. The calling thread must hold the lock on the same object.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void ExitMonitorLock()
    {
        System.Threading.Monitor.Exit(GetLockObject());
    }
    /// <summary>
    /// Enters the monitor only when the lock object exists and reports whether it did. Only a true
    /// result should be paired with an exit.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static bool TryEnterLock()
    {
        bool result = false;
        if (IsLockInitialized())
        {
            EnterMonitorLock();
            result = true;
        }

        return result;
    }
    /// <summary>
    /// Exits the monitor only when the lock object exists. It returns true when it exited.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    [System.Security.SecurityCritical]
    internal static bool TryExitLock()
    {
        bool result = false;
        if (IsLockInitialized())
        {
            ExitMonitorLock();
            result = true;
        }

        return result;
    }
    /// <summary>
    /// Raises the depth, creating the lock object if needed, then confirms the object is present.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static bool EnsureLockAndIncrement()
    {
        IncrementLockDepth();
        return IsLockInitialized();
    }
    /// <summary>
    /// Undoes one EnsureLockAndIncrement.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void ReleaseLockDepth()
    {
        DecrementLockDepth();
    }
    /// <summary>
    /// Sets up the exit-callback table. It allocates 256 bytes of unmanaged memory, enough for 32
    /// entries of 8 bytes, and stores the encoded start pointer. Returns 1 on success and 0 when
    /// the lock could not be ensured.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe int _initatexit_m()
    {
        int result = 0;
        if (EnsureLockAndIncrement())
        {
            System.IntPtr p = System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
            __onexitbegin_m = (delegate*<void>*)EncodePointer(p.ToPointer());
            // Setting the end equal to the start marks the table as empty.
            __onexitend_m = __onexitbegin_m;
            // 32 entries × 8 bytes per pointer = 256 bytes, matching the allocation above.
            __exit_list_size = 32uL;
            result = 1;
        }

        return result;
    }
    /// <summary>
    /// Same table setup as _initatexit_m, using the app-domain fields. It returns 1 whether or not
    /// the setup ran.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        int result = 1;
        if (EnsureLockAndIncrement())
        {
            // Allocates room for 32 function-pointer entries and stores the start pointer in
            // encoded form, with the end equal to the start so the list starts empty.
            System.IntPtr p = System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(p.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32uL;
        }

        return result;
    }
}
