/*
 * Static helpers that manage raw native handles stored as 64-bit slots, where a slot holding zero
 * means empty. Most helpers zero a slot, read its stored pointer back as a typed interface, or
 * pass the slot to a release routine. SafeArray handles pair creation with an immediate lock and
 * release with an unlock before destroy. Managed objects reach native code through GCHandles kept
 * as integers in a slot, and their allocate, retarget and free calls must run in that order. Other
 * groups back growable lists of 8-byte elements, reference-counted BSTR wrappers, short string
 * storage and raw byte allocation, plus an assembly-resolve callback that loads one library from a
 * fixed location.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using MimeRo;

internal partial class Module1
{
    /// <summary>
    /// Writes a zero pointer into the slot so it reads as empty and returns the same slot so the
    /// call can be used inside an expression. The other zeroing Reset helpers below follow this
    /// pattern and release nothing, so they are meant only for fresh or already released slots.
    /// </summary>
    internal unsafe static ATL.NativeSlot073* ResetNativeHandle(ATL.NativeSlot073* h)
    {
        *(long*)h = 0L;
        return h;
    }

    internal unsafe static ATL.NativeSlot063* ResetNativeRefHandle(ATL.NativeSlot063* h)
    {
        *(long*)h = 0L;
        return h;
    }

    internal unsafe static ATL.NativeSlot059* ResetNativeOwnerHandle(ATL.NativeSlot059* h)
    {
        *(long*)h = 0L;
        return h;
    }

    internal unsafe static ATL.NativeSlot076* ResetNativeLinkHandle(ATL.NativeSlot076* h)
    {
        *(long*)h = 0L;
        return h;
    }

    /// <summary>
    /// Unlocks and then destroys the array, and clears the slot only when both calls succeed. An
    /// empty slot returns 0 and nothing happens. If either call fails, its negative code is
    /// returned and the slot still holds the array, so a caller can tell that nothing was freed.
    /// </summary>
    internal unsafe static int ReleaseSafeArray(ATL.SafeArrayHandle* h)
    {
        int num = 0;
        if (*(long*)h != 0L)
        {
            // Unlocking must come first because CreateSafeArray leaves the array locked, and
            // SafeArrayDestroy refuses an array whose lock count is not zero.
            num = UnlockSafeArray(h);
            if (num >= 0)
            {
                num = SafeArrayDestroy((tagSAFEARRAY*)(*(long*)h));
                if (num >= 0)
                {
                    *(long*)h = 0L;
                }
            }
        }
        return num;
    }

    /// <summary>
    /// Creates a new array in an empty slot and locks it at once, so every successful create leaves
    /// one lock that ReleaseSafeArray later removes. Three distinct negative codes separate the
    /// failures: the slot already holds an array, the create call returned null, or the arguments
    /// are unusable. For example, uDims = 0 skips creation and returns the third code with the slot
    /// left at zero.
    /// </summary>
    internal unsafe static int CreateSafeArray(ATL.SafeArrayHandle* h, tagSAFEARRAYBOUND* pBound, uint uDims)
    {
        int num;
        if (*(long*)h != 0L)
        {
            // An occupied slot is refused instead of overwritten, so an array already held there
            // is never replaced by this call.
            num = -2147467259;
        }
        else
        {
            if (pBound != null && uDims != 0u)
            {
                num = 0;
                *(long*)h = (long)SafeArrayCreate(5, uDims, pBound);
                // The slot now holds whatever SafeArrayCreate returned. Zero means creation
                // failed, and the slot is then correctly left empty.
                if (0 == *(long*)h)
                {
                    num = -2147024882;
                }
                else
                {
                    // Locking here makes the data pointer inside the array descriptor valid for
                    // direct access until ReleaseSafeArray unlocks it.
                    num = LockSafeArray(h);
                }
                return num;
            }
            num = -2147024809;
        }
        return num;
    }

    internal unsafe static ATL.NativeSlot062* ResetNativeBufferHandle(ATL.NativeSlot062* h)
    {
        *(long*)h = 0L;
        return h;
    }

    internal unsafe static ATL.NativeSlot057* ResetNativeStreamHandle(ATL.NativeSlot057* h)
    {
        *(long*)h = 0L;
        return h;
    }

    internal unsafe static ATL.NativeSlot096* ResetNativeListHandle(ATL.NativeSlot096* h)
    {
        *(long*)h = 0L;
        return h;
    }

    internal unsafe static ATL.NativeSlot108* ResetNativeSetHandle(ATL.NativeSlot108* h)
    {
        *(long*)h = 0L;
        return h;
    }

    internal unsafe static ATL.NativeSlot079* ResetNativeMapHandle(ATL.NativeSlot079* h)
    {
        *(long*)h = 0L;
        return h;
    }

    internal unsafe static ATL.NativeSlot058* ResetAlignmentHandle(ATL.NativeSlot058* h)
    {
        *(long*)h = 0L;
        return h;
    }

    internal unsafe static void ReleaseStringBuffer(std.StringStorage.StringBufferType* h)
    {
    }

    /// <summary>
    /// A short string lives inline at the start of the storage, so that address is returned as is.
    /// When IsLargeString is true, the same first 8 bytes hold a heap pointer instead, and that
    /// pointer is returned.
    /// </summary>
    internal unsafe static sbyte* GetStringPointer(std.StringStorage* h)
    {
        sbyte* result = (sbyte*)h;
        if (IsLargeString(h))
        {
            result = GetBytePointer(*(sbyte**)h);
        }
        return result;
    }

    internal unsafe static std.Allocator* GetAllocator(std.Allocator* h, std.Allocator* _Al)
    {
        return h;
    }

    /// <summary>
    /// Both casts treat the container's start address as the string storage, so they depend on the
    /// storage sitting at offset zero in the container.
    /// </summary>
    internal unsafe static std.StringStorage* GetStringStorage(std.ContainerBase* h)
    {
        return CastToStringStorage((std.ContainerBaseView*)h);
    }

    internal unsafe static std.StringStorage* GetStringStorageFromContainer(std.ContainerBase* h)
    {
        return CastToStringStorageView((std.ContainerBaseView*)h);
    }

    internal unsafe static std.Allocator* GetAllocatorFromContainer(std.ContainerBase* h)
    {
        return CastToAllocator((std.ContainerBaseView*)h);
    }

    internal unsafe static std.Allocator* GetAllocatorFromContainerView(std.ContainerBase* h)
    {
        return CastToAllocatorView((std.ContainerBaseView*)h);
    }

    /// <summary>
    /// Orphans iterators through the storage's container-base view. No memory is freed and the
    /// string contents are untouched.
    /// </summary>
    internal unsafe static void ClearContainerStorage(std.ContainerBase* h)
    {
        OrphanAllIterators((std._Container_base0*)GetStringStorageFromContainer(h));
    }

    /// <summary>
    /// Compares the values the pointers refer to and returns the pointer itself, not the value. On
    /// a tie the left pointer wins, so *L = 5 and *R = 5 returns L.
    /// </summary>
    internal unsafe static ulong* LargerPointer(ulong* _Left, ulong* _Right)
    {
        ulong* result = ((*_Left >= *_Right) ? _Left : _Right);
        return result;
    }

    /// <summary>
    /// Converts the element count to a byte count before allocating, so the zero and large-block
    /// rules in AllocateBytes apply to that byte count.
    /// </summary>
    internal unsafe static sbyte* AllocateStringBlock(std.Allocator* h, ulong _Count)
    {
        return (sbyte*)AllocateBytes(GetAllocationByteCount(_Count));
    }

    internal unsafe static void FreeStringBlock(std.Allocator* h, sbyte* _Ptr, ulong _Count)
    {
        DeallocateBytes(_Ptr, _Count);
    }

    internal unsafe static int UnlockSafeArray(ATL.SafeArrayHandle* h)
    {
        int result = SafeArrayUnlock((tagSAFEARRAY*)(*(long*)h));
        return result;
    }

    internal unsafe static int LockSafeArray(ATL.SafeArrayHandle* h)
    {
        int result = SafeArrayLock((tagSAFEARRAY*)(*(long*)h));
        return result;
    }

    internal unsafe static std.StringStorage* CastToStringStorage(std.ContainerBaseView* h)
    {
        return (std.StringStorage*)h;
    }

    internal unsafe static std.StringStorage* CastToStringStorageView(std.ContainerBaseView* h)
    {
        return (std.StringStorage*)h;
    }

    internal unsafe static std.Allocator* CastToAllocator(std.ContainerBaseView* h)
    {
        return (std.Allocator*)h;
    }

    internal unsafe static std.Allocator* CastToAllocatorView(std.ContainerBaseView* h)
    {
        return (std.Allocator*)h;
    }

    /// <summary>
    /// Reports the full ulong range as the limit, so no count is rejected by this size check.
    /// </summary>
    internal unsafe static ulong GetMaxAllocationSize(std.Allocator* A_0)
    {
        return ulong.MaxValue;
    }

    /// <summary>
    /// The test is *_Right &gt;= *_Left, so a tie also returns the left pointer. For example, *L =
    /// 3 and *R = 7 returns L, while *L = 7 and *R = 3 returns R.
    /// </summary>
    internal unsafe static ulong* SmallerPointer(ulong* _Left, ulong* _Right)
    {
        ulong* result = ((*_Right >= *_Left) ? _Left : _Right);
        return result;
    }

    internal unsafe static sbyte* GetBytePointer(sbyte* _Ptr)
    {
        return _Ptr;
    }

    /// <summary>
    /// Builds string storage in place over the container's memory. The allocator argument is passed
    /// along but never stored.
    /// </summary>
    internal unsafe static std.ContainerBase* ConstructContainer(std.ContainerBase* h, std.Allocator* _Al)
    {
        ConstructStringWithAllocator((std.ContainerBaseView*)h, default(std._One_then_variadic_args_t), GetAllocatorArg(_Al));
        return h;
    }

    internal unsafe static sbyte** GetBytePointerRef(sbyte** _Val)
    {
        return _Val;
    }

    internal unsafe static void DestroyPointerSlot(std.Allocator* __unnamed000, sbyte** _Ptr)
    {
    }

    /// <summary>
    /// Copies the 8-byte pointer value held at h into the slot at _Ptr through placement
    /// construction. Nothing is allocated, and whatever the slot held before is overwritten without
    /// being released.
    /// </summary>
    internal unsafe static void AssignPointer(std.Allocator* __unnamed000, sbyte** _Ptr, sbyte** h)
    {
        *(long*)PlacementNew(8uL, _Ptr) = *(long*)GetBytePointerArg(h);
    }

    /// <summary>
    /// Requests of 4096 bytes or more go to the aligned allocator, smaller non-zero requests go to
    /// plain allocation, and zero returns null without allocating. For example, 4096 takes the
    /// aligned path and 4095 takes the plain one.
    /// </summary>
    internal unsafe static void* AllocateBytes(ulong _Bytes)
    {
        void* result = ((_Bytes >= 4096) ? AllocateAlignedBytes(_Bytes) : ((_Bytes != 0) ? AllocateMemory(_Bytes) : null));
        return result;
    }

    internal unsafe static std.StringStorage.StringBufferType* GetStringBufferRef(std.StringStorage.StringBufferType* h)
    {
        return h;
    }

    internal unsafe static std.Allocator* GetAllocatorArg(std.Allocator* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The allocator value is fetched and discarded, so only the storage initialisation has any
    /// effect.
    /// </summary>
    internal unsafe static std.ContainerBaseView* ConstructStringWithAllocator(std.ContainerBaseView* h, std._One_then_variadic_args_t _, std.Allocator* _Val1)
    {
        GetAllocatorArg(_Val1);
        InitStringStorage((std.StringStorage*)h);
        return h;
    }

    internal unsafe static sbyte** GetBytePointerArg(sbyte** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Unlike the zeroing helpers, these Reset helpers hand the slot to a release routine, so they
    /// are the ones to use on a slot that may still own a reference.
    /// </summary>
    internal unsafe static void ResetCorridorHandle(ATL.CorridorListHandle* h)
    {
        ReleaseComPointerBase((ATL.NativeSlot082*)h);
    }

    internal unsafe static void ResetAlignmentListHandle(ATL.NativeSlot006* h)
    {
        ReleaseComPointerBase((ATL.NativeSlot081*)h);
    }

    internal unsafe static void ResetSiteListHandle(ATL.NativeSlot005* h)
    {
        ReleaseSiteHandle((ComWrappers.NativeCppRecord019*)h);
    }

    /// <summary>
    /// Returns the slot's own address, which serves as an out-parameter that receives a pointer.
    /// GetAlignmentHandle instead reads the pointer stored in the slot. The paired Ref and Handle
    /// helpers below split the same way.
    /// </summary>
    internal unsafe static IAeccAlignment** GetAlignmentHandleRef(ATL.NativeSlot058* h)
    {
        return (IAeccAlignment**)h;
    }

    internal unsafe static IAeccAlignment* GetAlignmentHandle(ATL.NativeSlot058* h)
    {
        return (IAeccAlignment*)(*(long*)h);
    }

    /// <summary>
    /// Reinterprets the stored pointer as another handle type. Nothing is called on the object, and
    /// the slot is not changed.
    /// </summary>
    internal unsafe static ATL.SiteRefHandle* GetSiteRefHandle(ATL.NativeSlot080* h)
    {
        return (ATL.SiteRefHandle*)(*(long*)h);
    }

    internal unsafe static IAeccBaseline** GetSiteHandleRef(ATL.NativeSlot080* h)
    {
        return (IAeccBaseline**)h;
    }

    internal unsafe static IAeccBaseline* GetSiteHandle(ATL.NativeSlot080* h)
    {
        return (IAeccBaseline*)(*(long*)h);
    }

    /// <summary>
    /// Zeroes the slot through the base slot type, so a new list handle starts empty without
    /// releasing anything.
    /// </summary>
    internal unsafe static ATL.NativeSlot005* InitSiteListHandle(ATL.NativeSlot005* h)
    {
        ResetSiteHandle((ATL.NativeSlot080*)h);
        return h;
    }

    internal unsafe static ATL.BaselineListRef* GetBaselineListRef(ATL.NativeSlot081* h)
    {
        return (ATL.BaselineListRef*)(*(long*)h);
    }

    internal unsafe static IAeccBaselines** GetBaselineListRefView(ATL.NativeSlot081* h)
    {
        return (IAeccBaselines**)h;
    }

    internal unsafe static IAeccBaselines* GetBaselineListHandle(ATL.NativeSlot081* h)
    {
        return (IAeccBaselines*)(*(long*)h);
    }

    internal unsafe static ATL.NativeSlot006* InitAlignmentListHandle(ATL.NativeSlot006* h)
    {
        ResetAlignmentHandleList((ATL.NativeSlot081*)h);
        return h;
    }

    /// <summary>
    /// These Is...Null checks test only the stored 8-byte value and never call into the object.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsCorridorHandleNull(ATL.NativeSlot082* h)
    {
        return *(long*)h == 0L;
    }

    internal unsafe static ATL.BaselineRef* GetCorridorRef(ATL.NativeSlot082* h)
    {
        return (ATL.BaselineRef*)(*(long*)h);
    }

    [SpecialName]
    internal unsafe static ATL.CorridorListHandle* AssignCorridorListHandle(ATL.CorridorListHandle* h, ATL.CorridorListHandle* lp)
    {
        // Reads the raw pointer out of lp and passes it to AssignUnknownPointer with h as the
        // target. The lp slot is left unchanged.
        AssignUnknownPointer((ATL.NativeSlot082*)h, *(long*)lp);
        return h;
    }

    internal unsafe static ATL.CorridorListHandle* InitCorridorListHandle(ATL.CorridorListHandle* h)
    {
        ResetCorridorHandleBody((ATL.NativeSlot082*)h);
        return h;
    }

    internal unsafe static ATL.NativeSlot080* ResetSiteHandle(ATL.NativeSlot080* h)
    {
        *(long*)h = 0L;
        return h;
    }

    internal unsafe static ATL.NativeSlot081* ResetAlignmentHandleList(ATL.NativeSlot081* h)
    {
        *(long*)h = 0L;
        return h;
    }

    internal unsafe static ATL.NativeSlot082* ResetCorridorHandleBody(ATL.NativeSlot082* h)
    {
        *(long*)h = 0L;
        return h;
    }

    /// <summary>
    /// Allocates a GCHandle with no target into the wrapper's leading slot. SetEngineHandleTarget
    /// must run before GetEngineFromHandle can return an engine, and FreeEngineHandle must release
    /// the handle at the end.
    /// </summary>
    internal unsafe static Civil3dNetEngineWrapperPrivate* AllocateEngineWrapper(Civil3dNetEngineWrapperPrivate* h)
    {
        AllocEngineHandle((EngineGCHandle*)h);
        return h;
    }

    [SecuritySafeCritical]
    internal unsafe static Civil3dNetEngine GetEngineFromHandle(EngineGCHandle* h)
    {
        // Rebuilds the GCHandle from the stored integer. Casting a zero IntPtr to GCHandle throws,
        // so this must not run after FreeEngineHandle. Before a target is set, it returns null.
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)h);
        return (Civil3dNetEngine)gCHandle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static EngineGCHandle* SetEngineHandleTarget(EngineGCHandle* h, Civil3dNetEngine t)
    {
        // Changes the target of the existing handle instead of allocating a new one, so the slot
        // value stays the same. The normal handle keeps the engine reachable until it is freed.
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)h);
        gCHandle.Target = t;
        return h;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeEngineHandle(EngineGCHandle* h)
    {
        // Frees the handle and zeroes the slot, so the slot can no longer be used to free the same
        // handle twice.
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)h);
        gCHandle.Free();
        *(long*)h = 0L;
    }

    /// <summary>
    /// Allocates a normal handle with a null target and stores its integer value in the slot. The
    /// real target is attached later by SetEngineHandleTarget.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal unsafe static EngineGCHandle* AllocEngineHandle(EngineGCHandle* h)
    {
        *(long*)h = (long)((IntPtr)GCHandle.Alloc((object)null)).ToPointer();
        return h;
    }

    /// <summary>
    /// Sets _Count bytes starting at _First to _Ch and returns _First, as memset does.
    /// </summary>
    internal unsafe static sbyte* FillBytes(sbyte* _First, ulong _Count, sbyte _Ch)
    {
        sbyte* result = (sbyte*)memset(_First, _Ch, _Count);
        return result;
    }

    internal unsafe static void ReleaseIteratorBase(std._Iterator_base0* h, void* A_0)
    {
    }

    /// <summary>
    /// An empty wrapper yields null. Otherwise the first field of the shared data block is read as
    /// the character pointer, so this depends on that field being stored first.
    /// </summary>
    internal unsafe static char* GetBstrPointer(_bstr_t* h)
    {
        long num;
        if (*(long*)h != 0L)
        {
            num = *(long*)GetBstrDataPointer(*(_bstr_t.Data_t**)h);
        }
        else
        {
            num = 0L;
        }
        return (char*)num;
    }

    /// <summary>
    /// Drops this wrapper's reference to the shared data block and clears the slot. The block can
    /// outlive the call while other wrappers still refer to it.
    /// </summary>
    internal unsafe static void FreeBstr(_bstr_t* h)
    {
        if (*(long*)h != 0L)
        {
            ReleaseBstrReference(*(_bstr_t.Data_t**)h);
            *(long*)h = 0L;
        }
    }

    internal unsafe static char** GetBstrDataPointer(_bstr_t.Data_t* h)
    {
        return (char**)h;
    }

    internal unsafe static void* AllocateRawBlock(ulong sz)
    {
        return AllocateMemory(sz);
    }

    internal unsafe static void ReleaseAavContainer(std.VectorHolder* h)
    {
        ReleaseVectorBody((std.VectorBody*)h);
    }

    /// <summary>
    /// Each of these Reset helpers forwards the slot, viewed as its interface's wrapper type, to
    /// the matching release routine.
    /// </summary>
    internal unsafe static void ResetAcuHandle(ATL.TinSurfaceHandle* h)
    {
        ReleaseTinSurfaceHandle((ComWrappers.TinSurfaceHandle*)h);
    }

    internal unsafe static void ResetAcqHandle(ATL.NativeSlot008* h)
    {
        ReleaseComPointerBase((ATL.NativeSlot084*)h);
    }

    internal unsafe static void ResetAcoHandle(ATL.NativeSlot003* h)
    {
        ReleaseComPointerBase((ATL.NativeSlot078*)h);
    }

    internal unsafe static void ResetAcmHandle(ATL.NativeSlot033* h)
    {
        ReleaseSitesHandle((ComWrappers.NativeCppRecord020*)h);
    }

    internal unsafe static void ResetAckHandle(ATL.NativeSlot032* h)
    {
        ReleaseComPointerBase((ATL.NativeSlot110*)h);
    }

    internal unsafe static void ResetAciHandle(ATL.NativeSlot002* h)
    {
        ReleaseAlignmentsHandle((ComWrappers.AlignmentsHandle*)h);
    }

    internal unsafe static void ResetAccHandle(ATL.NativeSlot034* h)
    {
        ReleaseSurfaceHandle((ComWrappers.NativeCppRecord021*)h);
    }

    internal unsafe static void ResetAcaHandle(ATL.NativeSlot042* h)
    {
        ReleaseSurfacesHandle((ComWrappers.NativeCppRecord029*)h);
    }

    internal unsafe static void ResetAbyHandle(ATL.NativeSlot043* h)
    {
        ReleaseTinCreationHandle((ComWrappers.NativeCppRecord030*)h);
    }

    internal unsafe static void ResetAbwHandle(ATL.NativeSlot041* h)
    {
        ReleaseSurfaceStylesHandle((ComWrappers.NativeCppRecord028*)h);
    }

    internal unsafe static void ResetAbuHandle(ATL.NativeSlot040* h)
    {
        ReleaseSurfaceStyleHandle((ComWrappers.NativeCppRecord027*)h);
    }

    internal unsafe static void ResetAbsHandle(ATL.NativeSlot031* h)
    {
        ReleaseRoadwayDocumentHandle((ComWrappers.NativeCppRecord018*)h);
    }

    internal unsafe static void ResetAbqHandle(ATL.NativeSlot007* h)
    {
        ReleaseCorridorsHandle((ComWrappers.CorridorsHandle*)h);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsCivilObjectValid(CCivil3dObject* h)
    {
        return true;
    }

    /// <summary>
    /// Deletes the buffer the caller's pointer refers to and then zeroes that pointer, so the
    /// caller's variable no longer points at freed memory.
    /// </summary>
    internal unsafe static void ReleaseCivilStringHandle(CCivil3dObject* h, char** @string)
    {
        void* ptr = *@string;
        delete(ptr);
        *(long*)@string = 0L;
    }

    /// <summary>
    /// Deletes only when the pointer is non-null and always clears it afterwards, so a second call
    /// finds zero and skips the delete.
    /// </summary>
    internal unsafe static void ReleaseSessionIds(CCivil3dObject* h, long** sessionIds)
    {
        if (*(long*)sessionIds != 0L)
        {
            delete(*sessionIds);
        }
        *(long*)sessionIds = 0L;
    }

    /// <summary>
    /// The pointer is checked both as a raw 64-bit value and as a typed pointer, and both checks
    /// guard the same null case. The slot is cleared whether or not anything was deleted.
    /// </summary>
    internal unsafe static void ReleaseProfilePoints(CCivil3dObject* h, CC3dProfilePoint** points)
    {
        if (*(long*)points != 0L)
        {
            CC3dProfilePoint* ptr = *points;
            if (ptr != null)
            {
                _ = DeleteProfilePoints(ptr, 3u);
            }
        }
        *(long*)points = 0L;
    }

    internal unsafe static void ReleaseAbjHandle(ATL.AcadDocumentHandle* h)
    {
        ReleaseComPointerBase((ATL.NativeSlot055*)h);
    }

    internal unsafe static void ReleaseAbkHandle(ATL.AcadDatabaseHandle* h)
    {
        ReleaseDatabaseHandle((ComWrappers.DatabaseHandle*)h);
    }

    /// <summary>
    /// Handles assembly resolution failures by loading one specific library from a fixed install
    /// path. It returns null for every other request, which leaves the runtime to report the
    /// failure as usual.
    /// </summary>
    internal static Assembly ResolveCivil3dAssembly(object sender, ResolveEventArgs args)
    {
        Assembly assembly = null;
        Assembly executingAssembly = null;
        AssemblyName[] referencedAssemblies = null;
        AssemblyName assemblyName = null;
        string path = null;
        // The requested name is cut at the first comma to drop the culture, version and key parts,
        // and a name with no comma is used whole. For example, "Lib, Culture=neutral" becomes
        // "Lib".
        int comma = args.Name.IndexOf(",");
        string name = (comma >= 0) ? args.Name.Substring(0, comma) : args.Name;
        assembly = null;
        executingAssembly = null;
        executingAssembly = Assembly.GetExecutingAssembly();
        referencedAssemblies = executingAssembly.GetReferencedAssemblies();
        for (int i = 0; i < referencedAssemblies.Length; i++)
        {
            assemblyName = referencedAssemblies[i];
            // A match also requires that the name appear among this assembly's references. Each
            // reference's full name is cut at its first comma in the same way before it is
            // compared.
            if (name == "MimeRo" && name == assemblyName.FullName.Substring(0, assemblyName.FullName.IndexOf(",")))
            {
                path = "C:\\program files\\common files\\Evvavio Solutions\\TsCivil3d\\3.0\\MimeRo.dll";
                break;
            }
        }
        Assembly result;
        // When nothing matched, path is still null, and File.Exists(null) returns false. The
        // method then returns null without throwing.
        if (!System.IO.File.Exists(path))
        {
            result = null;
        }
        else
        {
            // LoadFrom loads the file at that path, whichever copy the runtime failed to find on
            // its own.
            assembly = Assembly.LoadFrom(path);
            result = assembly;
        }
        return result;
    }

    /// <summary>
    /// AppDomain handles follow the engine-handle pattern: the integer in the slot is turned back
    /// into a GCHandle, and its target is cast to the expected type.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static AppDomain GetAppDomainFromHandle(AppDomainGCHandle* h)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)h);
        return (AppDomain)gCHandle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeAppDomainHandle(AppDomainGCHandle* h)
    {
        GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)h);
        gCHandle.Free();
        *(long*)h = 0L;
    }

    /// <summary>
    /// Unlike AllocEngineHandle, the target is supplied at allocation, so no separate set step is
    /// needed. FreeAppDomainHandle must still release the handle.
    /// </summary>
    internal unsafe static AppDomainGCHandle* AllocAppDomainHandle(AppDomainGCHandle* h, AppDomain t)
    {
        *(long*)h = (long)((IntPtr)GCHandle.Alloc(t)).ToPointer();
        return h;
    }

    internal unsafe static ATL.AcadDatabaseRef* GetAbnRef(ATL.NativeSlot054* h)
    {
        return (ATL.AcadDatabaseRef*)(*(long*)h);
    }

    internal unsafe static IAcadDatabase** GetDatabaseHandleRef(ATL.NativeSlot054* h)
    {
        return (IAcadDatabase**)h;
    }

    /// <summary>
    /// Clears the pointer through the database slot type. The Init...Handle helpers below do the
    /// same for their own interface slots.
    /// </summary>
    internal unsafe static ATL.AcadDatabaseHandle* InitDatabaseHandle(ATL.AcadDatabaseHandle* h)
    {
        ClearComPointer((ATL.NativeSlot054*)h);
        return h;
    }

    internal unsafe static ATL.AcadDocumentRef* GetAbpRef(ATL.NativeSlot055* h)
    {
        return (ATL.AcadDocumentRef*)(*(long*)h);
    }

    internal unsafe static IAcadDocument** GetDocumentHandleRef(ATL.NativeSlot055* h)
    {
        return (IAcadDocument**)h;
    }

    internal unsafe static ATL.AcadDocumentHandle* InitDocumentHandle(ATL.AcadDocumentHandle* h)
    {
        ClearComPointer((ATL.NativeSlot055*)h);
        return h;
    }

    internal unsafe static ATL.CorridorsRef* GetAbrRef(ATL.NativeSlot083* h)
    {
        return (ATL.CorridorsRef*)(*(long*)h);
    }

    internal unsafe static IAeccCorridors** GetCorridorsHandleRef(ATL.NativeSlot083* h)
    {
        return (IAeccCorridors**)h;
    }

    /// <summary>
    /// Unlike most Init helpers, this one goes through ResetAbqHandle and therefore through the
    /// corridors release routine rather than ClearComPointer.
    /// </summary>
    internal unsafe static ATL.NativeSlot007* InitCorridorsHandle(ATL.NativeSlot007* h)
    {
        ResetAbqHandle((ATL.NativeSlot007*)h);
        return h;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsRoadwayDocumentNull(ATL.NativeSlot109* h)
    {
        return *(long*)h == 0L;
    }

    internal unsafe static ATL.RoadwayDocumentRef* GetAbtRef(ATL.NativeSlot109* h)
    {
        return (ATL.RoadwayDocumentRef*)(*(long*)h);
    }

    internal unsafe static IAeccRoadwayDocument** GetRoadwayDocumentRef(ATL.NativeSlot109* h)
    {
        return (IAeccRoadwayDocument**)h;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsSurfaceStyleNull(ATL.NativeSlot118* h)
    {
        return *(long*)h == 0L;
    }

    internal unsafe static ATL.SurfaceStyleRef* GetAbvRef(ATL.NativeSlot118* h)
    {
        return (ATL.SurfaceStyleRef*)(*(long*)h);
    }

    internal unsafe static IAeccSurfaceStyle** GetSurfaceStyleRef(ATL.NativeSlot118* h)
    {
        return (IAeccSurfaceStyle**)h;
    }

    internal unsafe static ATL.NativeSlot040* InitSurfaceStyleHandle(ATL.NativeSlot040* h)
    {
        ClearComPointer((ATL.NativeSlot118*)h);
        return h;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsSurfaceStylesNull(ATL.NativeSlot119* h)
    {
        return *(long*)h == 0L;
    }

    internal unsafe static ATL.SurfaceStylesRef* GetAbxRef(ATL.NativeSlot119* h)
    {
        return (ATL.SurfaceStylesRef*)(*(long*)h);
    }

    internal unsafe static IAeccSurfaceStyles** GetSurfaceStylesRef(ATL.NativeSlot119* h)
    {
        return (IAeccSurfaceStyles**)h;
    }

    internal unsafe static ATL.NativeSlot041* InitSurfaceStylesHandle(ATL.NativeSlot041* h)
    {
        ClearComPointer((ATL.NativeSlot119*)h);
        return h;
    }

    internal unsafe static ATL.TinCreationDataRef* GetAbzRef(ATL.NativeSlot121* h)
    {
        return (ATL.TinCreationDataRef*)(*(long*)h);
    }

    /// <summary>
    /// Despite the Ref suffix, this reads the stored pointer instead of returning the slot's
    /// address.
    /// </summary>
    internal unsafe static IAeccTinCreationData* GetTinCreationDataRef(ATL.NativeSlot121* h)
    {
        return (IAeccTinCreationData*)(*(long*)h);
    }

    internal unsafe static ATL.NativeSlot043* InitTinCreationHandle(ATL.NativeSlot043* h)
    {
        ClearComPointer((ATL.NativeSlot121*)h);
        return h;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsSurfacesNull(ATL.NativeSlot120* h)
    {
        return *(long*)h == 0L;
    }

    internal unsafe static ATL.SurfacesRef* GetAcbRef(ATL.NativeSlot120* h)
    {
        return (ATL.SurfacesRef*)(*(long*)h);
    }

    internal unsafe static IAeccSurfaces** GetSurfacesRef(ATL.NativeSlot120* h)
    {
        return (IAeccSurfaces**)h;
    }

    internal unsafe static ATL.NativeSlot042* InitSurfacesHandle(ATL.NativeSlot042* h)
    {
        ClearComPointer((ATL.NativeSlot120*)h);
        return h;
    }

    internal unsafe static ATL.SurfaceRef* GetAcdRef(ATL.NativeSlot112* h)
    {
        return (ATL.SurfaceRef*)(*(long*)h);
    }

    internal unsafe static IAeccSurface** GetSurfaceRef(ATL.NativeSlot112* h)
    {
        return (IAeccSurface**)h;
    }

    internal unsafe static IAeccSurface* GetSurfaceHandle(ATL.NativeSlot112* h)
    {
        return (IAeccSurface*)(*(long*)h);
    }

    internal unsafe static ATL.NativeSlot034* InitSurfaceHandle(ATL.NativeSlot034* h)
    {
        ClearComPointer((ATL.NativeSlot112*)h);
        return h;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsSurfaceListNull(ATL.NativeSlot064* h)
    {
        return *(long*)h == 0L;
    }

    internal unsafe static ATL.SurfaceListRef* GetAceRef(ATL.NativeSlot064* h)
    {
        return (ATL.SurfaceListRef*)(*(long*)h);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsObjectRefNull(ATL.NativeSlot065* h)
    {
        return *(long*)h == 0L;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsObjectHandleNull(ATL.NativeSlot073* h)
    {
        return *(long*)h == 0L;
    }

    internal unsafe static ATL.ObjectHandleRef* GetAcfRef(ATL.NativeSlot073* h)
    {
        return (ATL.ObjectHandleRef*)(*(long*)h);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsObjectPointerNull(ATL.NativeSlot074* h)
    {
        return *(long*)h == 0L;
    }

    /// <summary>
    /// Indexes from the first-element pointer at 8 bytes per element, so position 2 is the address
    /// 16 bytes past the start. The caller must keep _Pos below GetDoubleListCount.
    /// </summary>
    internal unsafe static long* GetDoubleListItem(std.DoubleListContainer* h, ulong _Pos)
    {
        return (long*)(*(long*)GetVectorHandle((std.DoubleListBase*)h) + (long)(_Pos * 8));
    }

    internal unsafe static ulong GetDoubleListCount(std.DoubleListContainer* h)
    {
        // The count is the byte distance from the first element to the end, divided by 8 through
        // the shift. For example, a start of 1000 and an end of 1024 gives 3.
        return (ulong)(*(long*)GetVectorLast((std.DoubleListBase*)h) - *(long*)GetVectorProxy((std.DoubleListBase*)h) >> 3);
    }

    internal unsafe static void AddDoubleListItem(std.DoubleListContainer* h, long* _Val)
    {
        AppendDoubleListItem(h, _Val);
    }

    /// <summary>
    /// When HasElements returns true, the value is constructed in place at the current end.
    /// Otherwise the reallocating path receives the end position and the value, and it grows the
    /// storage.
    /// </summary>
    internal unsafe static void AppendDoubleListItem(std.DoubleListContainer* h, long* n)
    {
        if (HasElements(h))
        {
            InsertDoubleListItem(h, ForwardLongPointer(n));
            return;
        }
        _ = ReallocateDoubleList(h, *GetVectorLastRef((std.DoubleListBase*)h), ForwardLongPointer(n));
    }

    internal unsafe static void InsertDoubleListItem(std.DoubleListContainer* h, long* n)
    {
        // The value is written at the old end before the end pointer moves 8 bytes, so the count
        // grows by one only after construction has finished.
        ConstructLongAt(GetVectorBase((std.DoubleListBase*)h), PassLongPointer(*GetVectorLastRef((std.DoubleListBase*)h)), ForwardLongPointer(n));
        NoOpVectorInsert(h, *GetVectorLastRef((std.DoubleListBase*)h), *GetVectorLastRef((std.DoubleListBase*)h));
        *(long*)GetVectorLastRef((std.DoubleListBase*)h) += 8L;
    }

    internal unsafe static void ClearDoubleList(std.DoubleListContainer* h)
    {
        ClearVector(h);
    }

    internal unsafe static std.DoubleListContainer* InitDoubleList(std.DoubleListContainer* h)
    {
        ConstructVector((std.DoubleListBase*)h);
        return h;
    }

    /// <summary>
    /// Uses the same 8-byte stride as the double list, with the elements pointer as the base, so
    /// _Pos must stay below GetObjectListCount.
    /// </summary>
    internal unsafe static ATL.ObjectItemHandle* GetObjectListItem(std.ObjectListContainer* h, ulong _Pos)
    {
        return (ATL.ObjectItemHandle*)(*(long*)GetElementsHandle((std.ObjectListBase*)h) + (long)(_Pos * 8));
    }

    /// <summary>
    /// Same computation as GetDoubleListCount, applied to the object list's first and last
    /// pointers.
    /// </summary>
    internal unsafe static ulong GetObjectListCount(std.ObjectListContainer* h)
    {
        return (ulong)(*(long*)GetElementsLast((std.ObjectListBase*)h) - *(long*)GetElementsFirst((std.ObjectListBase*)h) >> 3);
    }

    internal unsafe static void AddObjectListItem(std.ObjectListContainer* h, ATL.ObjectItemHandle* _Val)
    {
        AppendObjectListItem(h, ForwardDlPointer(_Val));
    }

    /// <summary>
    /// Uses the same growth decision as AppendDoubleListItem, with the element forwarded into the
    /// construction call.
    /// </summary>
    internal unsafe static void AppendObjectListItem(std.ObjectListContainer* h, ATL.ObjectItemHandle* n)
    {
        if (HasElementNodes(h))
        {
            InsertObjectListItem(h, ForwardDlPointerCopy(n));
            return;
        }
        _ = ReallocateObjectList(h, *GetElementsLastRef((std.ObjectListBase*)h), ForwardDlPointerCopy(n));
    }

    /// <summary>
    /// Constructs at the old end and then moves the end pointer 8 bytes, which keeps the count
    /// consistent with the stored elements.
    /// </summary>
    internal unsafe static void InsertObjectListItem(std.ObjectListContainer* h, ATL.ObjectItemHandle* n)
    {
        ConstructDlAt(GetElementsBase((std.ObjectListBase*)h), PassDlPointer(*GetElementsLastRef((std.ObjectListBase*)h)), ForwardDlPointerCopy(n));
        NoOpElementsInsert(h, *GetElementsLastRef((std.ObjectListBase*)h), *GetElementsLastRef((std.ObjectListBase*)h));
        *(long*)GetElementsLastRef((std.ObjectListBase*)h) += 8L;
    }

    internal unsafe static void AddObjectListValue(std.ObjectListContainer* h, ATL.ObjectItemHandle* _Val)
    {
        AppendObjectListValue(h, _Val);
    }

    /// <summary>
    /// Follows the same grow-or-construct logic as AppendObjectListItem, but takes the copying
    /// path, ConstructDlCopyAt, for the new element.
    /// </summary>
    internal unsafe static void AppendObjectListValue(std.ObjectListContainer* h, ATL.ObjectItemHandle* n)
    {
        if (HasElementNodes(h))
        {
            InsertObjectListValue(h, PassDlCopy(n));
            return;
        }
        _ = ReallocateObjectListCopy(h, *GetElementsLastRef((std.ObjectListBase*)h), PassDlCopy(n));
    }

    internal unsafe static void InsertObjectListValue(std.ObjectListContainer* h, ATL.ObjectItemHandle* n)
    {
        ConstructDlCopyAt(GetElementsBase((std.ObjectListBase*)h), PassDlPointer(*GetElementsLastRef((std.ObjectListBase*)h)), PassDlCopy(n));
        NoOpElementsInsert(h, *GetElementsLastRef((std.ObjectListBase*)h), *GetElementsLastRef((std.ObjectListBase*)h));
        *(long*)GetElementsLastRef((std.ObjectListBase*)h) += 8L;
    }

    internal unsafe static void ClearObjectList(std.ObjectListContainer* h)
    {
        ClearElements(h);
    }

    internal unsafe static std.ObjectListContainer* InitObjectList(std.ObjectListContainer* h)
    {
        ConstructElements((std.ObjectListBase*)h);
        return h;
    }

    internal unsafe static ATL.AlignmentsRef* GetAcjRef(ATL.NativeSlot077* h)
    {
        return (ATL.AlignmentsRef*)(*(long*)h);
    }

    internal unsafe static IAeccAlignments** GetAlignmentsRef(ATL.NativeSlot077* h)
    {
        return (IAeccAlignments**)h;
    }

    internal unsafe static ATL.NativeSlot002* InitAlignmentsHandle(ATL.NativeSlot002* h)
    {
        ClearComPointer((ATL.NativeSlot077*)h);
        return h;
    }

    internal unsafe static ATL.SiteRef* GetAclRef(ATL.NativeSlot110* h)
    {
        return (ATL.SiteRef*)(*(long*)h);
    }

    internal unsafe static IAeccSite** GetSiteRef(ATL.NativeSlot110* h)
    {
        return (IAeccSite**)h;
    }

    internal unsafe static ATL.NativeSlot032* InitSiteHandleRef(ATL.NativeSlot032* h)
    {
        ClearComPointer((ATL.NativeSlot110*)h);
        return h;
    }

    internal unsafe static ATL.SitesRef* GetAcnRef(ATL.NativeSlot111* h)
    {
        return (ATL.SitesRef*)(*(long*)h);
    }

    internal unsafe static IAeccSites** GetSitesRef(ATL.NativeSlot111* h)
    {
        return (IAeccSites**)h;
    }

    internal unsafe static IAeccSites* GetSitesHandle(ATL.NativeSlot111* h)
    {
        return (IAeccSites*)(*(long*)h);
    }

    /// <summary>
    /// Initialises through ResetSitesRef on a record view of the slot instead of ClearComPointer.
    /// The siteless alignments handle below is handled the same way.
    /// </summary>
    internal unsafe static ATL.NativeSlot033* InitSitesHandle(ATL.NativeSlot033* h)
    {
        ResetSitesRef((ComWrappers.NativeCppRecord098*)h);
        return h;
    }

    internal unsafe static ATL.AlignmentsSitelessRef* GetAcpRef(ATL.NativeSlot078* h)
    {
        return (ATL.AlignmentsSitelessRef*)(*(long*)h);
    }

    internal unsafe static IAeccAlignmentsSiteless** GetAlignmentsSitelessRef(ATL.NativeSlot078* h)
    {
        return (IAeccAlignmentsSiteless**)h;
    }

    internal unsafe static ATL.NativeSlot003* InitAlignmentsSitelessHandle(ATL.NativeSlot003* h)
    {
        ResetSitelessAlignmentsRef((ComWrappers.NativeCppRecord065*)h);
        return h;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsDatabaseRefNull(ATL.NativeSlot084* h)
    {
        return *(long*)h == 0L;
    }

    internal unsafe static ATL.CivilDatabaseRef* GetAcrRef(ATL.NativeSlot084* h)
    {
        return (ATL.CivilDatabaseRef*)(*(long*)h);
    }

    internal unsafe static IAeccDatabase** GetDatabaseRef(ATL.NativeSlot084* h)
    {
        return (IAeccDatabase**)h;
    }

    internal unsafe static IAeccDocument** GetDocumentRef(ATL.NativeSlot085* h)
    {
        return (IAeccDocument**)h;
    }

    /// <summary>
    /// Hands ownership to the caller by returning the pointer and zeroing the holder. From then on
    /// the holder no longer refers to the buffer, and the caller is responsible for freeing it.
    /// </summary>
    internal unsafe static sbyte* TakeManagedStringPointer(msclr.interop.details.ManagedStringHolder* h)
    {
        sbyte* result = *(sbyte**)h;
        *(long*)h = 0L;
        return result;
    }

    /// <summary>
    /// Reads the pointer without taking ownership, so the holder remains responsible for the
    /// buffer.
    /// </summary>
    internal unsafe static sbyte* GetManagedStringPointer(msclr.interop.details.ManagedStringHolder* h)
    {
        sbyte* result = *(sbyte**)h;
        return result;
    }

    /// <summary>
    /// Deletes the held buffer without zeroing the holder, so this is meant as the holder's final
    /// release.
    /// </summary>
    internal unsafe static void FreeManagedString(msclr.interop.details.ManagedStringHolder* h)
    {
        delete(*(void**)h);
    }

    /// <summary>
    /// Allocates _size raw bytes and stores the pointer in the holder, overwriting whatever pointer
    /// it held before.
    /// </summary>
    internal unsafe static msclr.interop.details.ManagedStringHolder* AllocManagedString(msclr.interop.details.ManagedStringHolder* h, ulong _size)
    {
        sbyte* val = (sbyte*)AllocateMemory(_size);
        *(sbyte**)h = val;
        return h;
    }

    internal unsafe static void ReleaseMtHandle(ATL.SafeArrayHolder* h)
    {
        int num = DestroySafeArray((ATL.mq*)h);
    }

    /// <summary>
    /// Zeroes the holder without releasing anything, so using it on a holder that still owns an
    /// array would lose track of that array.
    /// </summary>
    internal unsafe static ATL.SafeArrayHolder* InitMtHandle(ATL.SafeArrayHolder* h)
    {
        *(long*)h = 0L;
        return h;
    }

    internal unsafe static IAeccCorridor** GetCorridorRefView(ATL.NativeSlot082* h)
    {
        return (IAeccCorridor**)h;
    }

    /// <summary>
    /// Reads the corridor pointer stored in the slot, while GetCorridorRefView returns the slot's
    /// address for use as an out-parameter.
    /// </summary>
    internal unsafe static IAeccCorridor* GetCorridorHandleView(ATL.NativeSlot082* h)
    {
        return (IAeccCorridor*)(*(long*)h);
    }

    /// <summary>
    /// Returns the slot's address so a call can write a surface pointer into it.
    /// </summary>
    internal unsafe static IAeccTinSurface** GetTinSurfaceRef(ATL.NativeSlot122* h)
    {
        return (IAeccTinSurface**)h;
    }
}
