/*
 * Gives the module's static helpers for raw handle slots, most of them one 8-byte field holding a
 * COM interface pointer, a GCHandle, a BSTR data block or a buffer pointer. Reset and Clear
 * helpers zero a slot, Get helpers read the stored pointer, PointerRef helpers return the slot's
 * own address so a call can write an out pointer into it, and Release helpers hand the slot to
 * ReleaseComPointerBase. Engine and AppDomain slots hold a GCHandle: InitEngineWrapper must run
 * before SetEngineHandleTarget and GetEngineHandleTarget, and DeleteEngineWrapper comes last. The
 * Update group recomputes static doubles from cdf and cbw.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;

partial class Module1
{
    /// <summary>
    /// Delegates to GetMaxSize, which reports ulong.MaxValue, so the allocator itself places no cap
    /// on a requested element count.
    /// </summary>
    internal static unsafe ulong GetAllocatorMaxSize(std.Allocator* _Al)
    {
        ulong result = GetMaxSize(_Al);
        return result;
    }

    internal static unsafe ulong GetMaxSize(std.Allocator* allocator)
    {
        ulong result = ulong.MaxValue;
        return result;
    }

    /// <summary>
    /// Writes the pointer found at _V0 into the element at _Ptr through ConstructPointerAt and
    /// ConstructCharPointer; CopyPointerRef returns its argument unchanged, so the same address
    /// travels down the chain.
    /// </summary>
    internal static unsafe void ConstructAt(std.AllocatorRef* allocator, sbyte** _Ptr, sbyte** _V0)
    {
        ConstructPointerAt((std.Allocator*)allocator, _Ptr, CopyPointerRef(_V0));
    }

    /// <summary>
    /// Ends in NoOpDestroy, which does nothing: a char pointer element needs no teardown, and the
    /// text it points to is not freed here.
    /// </summary>
    internal static unsafe void DestroyAt(std.AllocatorRef* allocator, sbyte** _Ptr)
    {
        DestroyPointerAt((std.Allocator*)allocator, _Ptr);
    }

    internal static unsafe sbyte* CopyPointer(sbyte* _Val)
    {
        sbyte* result = _Val;
        return result;
    }

    /// <summary>
    /// A zero count returns null without allocating anything. Any nonzero count goes to
    /// AllocateMemory, and a null result from it calls _Xbad_alloc instead of being returned.
    /// </summary>
    internal static unsafe sbyte* AllocateBytes(ulong count, sbyte* unused)
    {
        void* result = null;
        if (count != 0)
        {
            if (count <= ulong.MaxValue)
            {
                result = AllocateMemory(count);
            }

            if (result == null)
            {
                _Xbad_alloc();
            }
        }

        return (sbyte*)result;
    }

    internal static unsafe sbyte** CopyPointerRef(sbyte** _Arg)
    {
        sbyte** result = _Arg;
        return result;
    }

    internal static unsafe void ConstructPointerAt(std.Allocator* _Al, sbyte** _Ptr, sbyte** _V0)
    {
        ConstructCharPointer(_Al, _Ptr, CopyPointerRef(_V0));
    }

    internal static unsafe void DestroyPointerAt(std.Allocator* _Al, sbyte** _Ptr)
    {
        NoOpDestroy(_Al, _Ptr);
    }

    internal static unsafe void NoOpDestroy(std.Allocator* allocator, sbyte** _Ptr)
    {
    }

    /// <summary>
    /// Each Release helper casts its handle to the matching base record and passes it to the shared
    /// ReleaseComPointerBase, which releases whatever interface that slot holds.
    /// </summary>
    internal static unsafe void ReleaseObjectHandle(ComWrappers.ObjectHandle* handle)
    {
        ReleaseComPointerBase((ComWrappers.NativeCppRecord069*)handle);
    }

    internal static unsafe void ReleaseListHandle(ComWrappers.ListHandle* handle)
    {
        ReleaseComPointerBase((ComWrappers.NativeCppRecord068*)handle);
    }

    internal static unsafe void ReleaseNodeHandle(ComWrappers.NodeHandle* handle)
    {
        ReleaseComPointerBase((ComWrappers.NativeCppRecord067*)handle);
    }

    /// <summary>
    /// Only zeroes the slot through ClearCorridorHandle; no Release is called on the previous
    /// pointer, so a slot that owns a reference must be released before this.
    /// </summary>
    internal static unsafe ComWrappers.ObjectHandle* ResetObjectHandle(ComWrappers.ObjectHandle* handle)
    {
        ClearCorridorHandle((ComWrappers.NativeCppRecord069*)handle);
        return handle;
    }

    /// <summary>
    /// Copies the corridor pointer stored in lp's slot into this handle through
    /// AssignUnknownPointer; lp itself is left as it was.
    /// </summary>
    internal static unsafe ComWrappers.ObjectHandle* ResetObjectHandle(ComWrappers.ObjectHandle* handle, ComWrappers.ObjectHandle* lp)
    {
        AssignUnknownPointer((ComWrappers.NativeCppRecord069*)handle, *(IAeccCorridor**)lp);
        return handle;
    }

    internal static unsafe ComWrappers.CorridorPointer* GetCorridorPointer(ComWrappers.NativeCppRecord069* handle)
    {
        ComWrappers.CorridorPointer* result = *(ComWrappers.CorridorPointer**)handle;
        return result;
    }

    /// <summary>
    /// True when the slot reads zero, as it does after ClearCorridorHandle or ResetObjectHandle.
    /// </summary>
    internal static unsafe bool IsCorridorNull(ComWrappers.NativeCppRecord069* handle)
    {
        bool result = *(long*)handle == 0;
        return result;
    }

    internal static unsafe ComWrappers.ListHandle* ResetListHandle(ComWrappers.ListHandle* handle)
    {
        ClearAlignmentHandle((ComWrappers.NativeCppRecord068*)handle);
        return handle;
    }

    /// <summary>
    /// Returns the stored interface pointer, whereas GetAlignmentPointerRef returns the slot's
    /// address so an out-parameter call can fill it. An old value in the slot is overwritten, not
    /// released, by such a call.
    /// </summary>
    internal static unsafe IAeccBaselines* GetAlignmentPointer(ComWrappers.NativeCppRecord068* handle)
    {
        IAeccBaselines* result = *(IAeccBaselines**)handle;
        return result;
    }

    internal static unsafe IAeccBaselines** GetAlignmentPointerRef(ComWrappers.NativeCppRecord068* handle)
    {
        IAeccBaselines** result = (IAeccBaselines**)handle;
        return result;
    }

    /// <summary>
    /// Reads the same 8 bytes as GetAlignmentPointer but types them as a ProfileHandle pointer;
    /// both views share one slot.
    /// </summary>
    internal static unsafe ComWrappers.ProfileHandle* GetProfilePointer(ComWrappers.NativeCppRecord068* handle)
    {
        ComWrappers.ProfileHandle* result = *(ComWrappers.ProfileHandle**)handle;
        return result;
    }

    internal static unsafe ComWrappers.NodeHandle* ResetNodeHandle(ComWrappers.NodeHandle* handle)
    {
        ClearBaselineHandle((ComWrappers.NativeCppRecord067*)handle);
        return handle;
    }

    internal static unsafe IAeccBaseline* GetBaselinePointer(ComWrappers.NativeCppRecord067* handle)
    {
        IAeccBaseline* result = *(IAeccBaseline**)handle;
        return result;
    }

    internal static unsafe IAeccBaseline** GetBaselinePointerRef(ComWrappers.NativeCppRecord067* handle)
    {
        IAeccBaseline** result = (IAeccBaseline**)handle;
        return result;
    }

    /// <summary>
    /// Same slot as GetBaselinePointer, viewed as a BaselineListHandle pointer.
    /// </summary>
    internal static unsafe ComWrappers.BaselineListHandle* GetBaselineListPointer(ComWrappers.NativeCppRecord067* handle)
    {
        ComWrappers.BaselineListHandle* result = *(ComWrappers.BaselineListHandle**)handle;
        return result;
    }

    internal static unsafe IAeccAlignment* GetAlignmentItemPointer(ComWrappers.NativeCppRecord045* handle)
    {
        IAeccAlignment* result = *(IAeccAlignment**)handle;
        return result;
    }

    internal static unsafe IAeccAlignment** GetAlignmentItemPointerRef(ComWrappers.NativeCppRecord045* handle)
    {
        IAeccAlignment** result = (IAeccAlignment**)handle;
        return result;
    }

    /// <summary>
    /// Writes zero over the first 8 bytes and returns the same handle so calls can be chained; this
    /// and the two Clear helpers below behave the same.
    /// </summary>
    internal static unsafe ComWrappers.NativeCppRecord069* ClearCorridorHandle(ComWrappers.NativeCppRecord069* handle)
    {
        *(long*)handle = 0;
        return handle;
    }

    internal static unsafe ComWrappers.NativeCppRecord068* ClearAlignmentHandle(ComWrappers.NativeCppRecord068* handle)
    {
        *(long*)handle = 0;
        return handle;
    }

    internal static unsafe ComWrappers.NativeCppRecord067* ClearBaselineHandle(ComWrappers.NativeCppRecord067* handle)
    {
        *(long*)handle = 0;
        return handle;
    }

    /// <summary>
    /// Frees the GCHandle, then deletes the wrapper's memory only when bit 0 of flags is set (the
    /// example host passes 1). With flags 1 the returned pointer refers to freed memory and must
    /// not be used; with flags 0 the memory stays and InitEngineWrapper may set it up again.
    /// </summary>
    internal static unsafe void* DeleteEngineWrapper(Civil3dNetEngineWrapperPrivate* wrapper, uint flags)
    {
        ReleaseEngineWrapper(wrapper);
        if ((flags & 1u) != 0)
        {
            delete((void*)wrapper);
        }

        return (void*)wrapper;
    }

    /// <summary>
    /// The wrapper and its EngineHandle start at the same address, so the cast reaches the GCHandle
    /// slot directly.
    /// </summary>
    internal static unsafe void ReleaseEngineWrapper(Civil3dNetEngineWrapperPrivate* wrapper)
    {
        FreeEngineHandle((EngineHandle*)wrapper);
    }

    /// <summary>
    /// Must run before SetEngineHandleTarget or GetEngineHandleTarget, since both read a GCHandle
    /// from this slot.
    /// </summary>
    internal static unsafe Civil3dNetEngineWrapperPrivate* InitEngineWrapper(Civil3dNetEngineWrapperPrivate* wrapper)
    {
        AllocEngineHandle((EngineHandle*)wrapper);
        return wrapper;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe EngineHandle* AllocEngineHandle(EngineHandle* handle)
    {
        // A normal GCHandle with no target is created first; SetEngineHandleTarget fills in the
        // target later.
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
        *(void**)handle = intPtr.ToPointer();
        return handle;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeEngineHandle(EngineHandle* handle)
    {
        // Turns the slot back into a GCHandle and frees it. A zero slot makes the conversion throw
        // InvalidOperationException. Zeroing afterwards means a second call throws rather than
        // freeing a stale handle.
        IntPtr pointer = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)pointer;
        gCHandle.Free();
        *(long*)handle = 0;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe EngineHandle* SetEngineHandleTarget(EngineHandle* handle, MimeRo.Civil3dNetEngine engine)
    {
        // A normal GCHandle is strong, so once the engine is its target the garbage collector
        // keeps the engine alive for as long as the handle is allocated.
        IntPtr pointer = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)pointer;
        gCHandle.Target = engine;
        return handle;
    }

    [SecuritySafeCritical]
    internal static unsafe MimeRo.Civil3dNetEngine GetEngineHandleTarget(EngineHandle* handle)
    {
        // Yields null if no target was ever set. A target of another type makes the cast throw
        // InvalidCastException.
        IntPtr pointer = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)pointer;
        return (MimeRo.Civil3dNetEngine)gCHandle.Target;
    }

    internal static unsafe sbyte* FillMemory(sbyte* _First, ulong _Count, sbyte _Ch)
    {
        // Writes _Ch into _Count bytes starting at _First and returns _First as memset does; a
        // zero count writes nothing.
        sbyte* result = (sbyte*)memset(_First, _Ch, _Count);
        return result;
    }

    internal static unsafe void DestroyIteratorBase(std._Iterator_base0* iterator, void* flags)
    {
    }

    /// <summary>
    /// An empty slot gives null. Otherwise GetBstrDataChars treats the data block's first field as
    /// the wide-character pointer and reads it.
    /// </summary>
    internal static unsafe char* GetBstrChars(_bstr_t* bstr)
    {
        char* result = *(long*)bstr != 0
            ? *GetBstrDataChars(*(_bstr_t.Data_t**)bstr)
            : null;
        return result;
    }

    /// <summary>
    /// Drops the reference through ReleaseBstrReference and zeroes the slot, so a second call finds
    /// zero and does nothing.
    /// </summary>
    internal static unsafe void ReleaseBstr(_bstr_t* bstr)
    {
        if (*(long*)bstr != 0)
        {
            ReleaseBstrReference(*(_bstr_t.Data_t**)bstr);
            *(long*)bstr = 0;
        }
    }

    internal static unsafe char** GetBstrDataChars(_bstr_t.Data_t* data)
    {
        char** result = (char**)data;
        return result;
    }

    internal static unsafe void* AllocateRaw(ulong size)
    {
        void* result = AllocateMemory(size);
        return result;
    }

    internal static unsafe void ReleaseBstrData(_bstr_t.Data_t* data)
    {
        FreeBstrData(data);
    }

    /// <summary>
    /// Same flag rule as DeleteEngineWrapper: the data is released first, and its memory is deleted
    /// only when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DeleteBstrData(_bstr_t.Data_t* data, uint flags)
    {
        ReleaseBstrData(data);
        if ((flags & 1u) != 0)
        {
            delete((void*)data);
        }

        return (void*)data;
    }

    /// <summary>
    /// Each Update helper recomputes one static double from the current cdf or cbw, so it must run
    /// again after those change. For example, cdf = 2 gives ccr 8, cbo about 0.0111, cch 0.5, ccv
    /// 1, cbx 1.5, cbn 2 and cce 3.
    /// </summary>
    internal static void UpdateFourTimesBase()
    {
        ccr = cdf * 4.0;
    }

    internal static void UpdateDegreeFactor()
    {
        cbo = cdf / 180.0;
    }

    internal static void UpdateQuarterBase()
    {
        cch = cdf * 0.25;
    }

    internal static void UpdateHalfBase()
    {
        ccv = cdf * 0.5;
    }

    internal static void UpdateThreeQuarterBase()
    {
        cbx = cdf * 0.75;
    }

    internal static void UpdateBaseValue()
    {
        cbn = cdf;
    }

    internal static void UpdateOneAndHalfBase()
    {
        cce = cdf * 1.5;
    }

    /// <summary>
    /// Copies cbw into cco as it stands; a later change to cbw is not followed until this runs
    /// again.
    /// </summary>
    internal static void UpdateCopyBase()
    {
        cco = cbw;
    }

    /// <summary>
    /// Worked example: cbw = 90 gives cca = 4. Because this is double division, cbw = 0 gives
    /// positive infinity rather than an exception.
    /// </summary>
    internal static void UpdateFullTurnRatio()
    {
        cca = 360.0 / cbw;
    }

    /// <summary>
    /// Tears the container down through TidyTree, viewing it as a VectorBase.
    /// </summary>
    internal static unsafe void ClearContainer(std.Container* container)
    {
        TidyTree((std.VectorBase*)container);
    }

    /// <summary>
    /// Same pattern as ReleaseObjectHandle: each of these helpers up to ReleaseCorridorsHandle
    /// releases through its own base record type.
    /// </summary>
    internal static unsafe void ReleaseTinSurfaceHandle(ComWrappers.TinSurfaceHandle* handle)
    {
        ReleaseComPointerBase((ComWrappers.TinSurfaceHandleBase*)handle);
    }

    internal static unsafe void ReleaseDatabaseHandle(ComWrappers.DatabaseHandle* handle)
    {
        ReleaseComPointerBase((ComWrappers.NativeCppRecord071*)handle);
    }

    internal static unsafe void ReleaseSitelessAlignmentsHandle(ComWrappers.SitelessAlignmentsHandle* handle)
    {
        ReleaseComPointerBase((ComWrappers.NativeCppRecord065*)handle);
    }

    internal static unsafe void ReleaseSitesHandle(ComWrappers.NativeCppRecord020* handle)
    {
        ReleaseComPointerBase((ComWrappers.NativeCppRecord098*)handle);
    }

    internal static unsafe void ReleaseSiteHandle(ComWrappers.NativeCppRecord019* handle)
    {
        ReleaseComPointerBase((ComWrappers.NativeCppRecord097*)handle);
    }

    internal static unsafe void ReleaseAlignmentsHandle(ComWrappers.AlignmentsHandle* handle)
    {
        ReleaseComPointerBase((ComWrappers.NativeCppRecord064*)handle);
    }

    internal static unsafe void ReleaseSurfaceHandle(ComWrappers.NativeCppRecord021* handle)
    {
        ReleaseComPointerBase((ComWrappers.NativeCppRecord099*)handle);
    }

    internal static unsafe void ReleaseSurfacesHandle(ComWrappers.NativeCppRecord029* handle)
    {
        ReleaseComPointerBase((ComWrappers.NativeCppRecord107*)handle);
    }

    internal static unsafe void ReleaseTinCreationHandle(ComWrappers.NativeCppRecord030* handle)
    {
        ReleaseComPointerBase((ComWrappers.NativeCppRecord108*)handle);
    }

    internal static unsafe void ReleaseSurfaceStylesHandle(ComWrappers.NativeCppRecord028* handle)
    {
        ReleaseComPointerBase((ComWrappers.NativeCppRecord106*)handle);
    }

    internal static unsafe void ReleaseSurfaceStyleHandle(ComWrappers.NativeCppRecord027* handle)
    {
        ReleaseComPointerBase((ComWrappers.NativeCppRecord105*)handle);
    }

    internal static unsafe void ReleaseRoadwayDocumentHandle(ComWrappers.NativeCppRecord018* handle)
    {
        ReleaseComPointerBase((ComWrappers.NativeCppRecord096*)handle);
    }

    internal static unsafe void ReleaseCorridorsHandle(ComWrappers.CorridorsHandle* handle)
    {
        ReleaseComPointerBase((ComWrappers.NativeCppRecord070*)handle);
    }

    /// <summary>
    /// Deletes the string buffer and zeroes the slot so the holder no longer refers to it;
    /// civilObject is not read.
    /// </summary>
    internal static unsafe void FreeCivilString(CCivil3dObject* civilObject, char** text)
    {
        char* value = *text;
        delete(value);
        *(long*)text = 0;
    }

    /// <summary>
    /// Deletes the id array only when the slot is nonzero; the slot is zeroed in both cases.
    /// </summary>
    internal static unsafe void FreeSessionIds(CCivil3dObject* civilObject, long** sessionIds)
    {
        if (*(long*)sessionIds != 0)
        {
            delete(*sessionIds);
        }

        *(long*)sessionIds = 0;
    }

    /// <summary>
    /// Profile points are deleted through DeleteProfilePoints with flags 3 only when the slot is
    /// nonzero; the slot is zeroed either way.
    /// </summary>
    internal static unsafe void FreeProfilePoints(CCivil3dObject* civilObject, CC3dProfilePoint** points)
    {
        if (*(long*)points != 0)
        {
            CC3dProfilePoint* ptr = *points;
            if (ptr != null)
            {
                DeleteProfilePoints(ptr, 3u);
            }
        }

        *(long*)points = 0;
    }

    internal static unsafe void ReleaseAcadDocumentHandle(ComWrappers.AcadDocumentHandle* handle)
    {
        ReleaseComPointerBase((ComWrappers.NativeCppRecord042*)handle);
    }

    internal static unsafe void ReleaseAcadDatabaseHandle(ComWrappers.AcadDatabaseHandle* handle)
    {
        ReleaseComPointerBase((ComWrappers.AcadDatabaseHandleBase*)handle);
    }

    /// <summary>
    /// CompareComponentName returns zero on a match; note that it takes the arguments in the
    /// reverse order from this method.
    /// </summary>
    internal static unsafe bool IsStringEqual(char* psz1, ComWrappers.StringRef* str2)
    {
        bool result = CompareComponentName(str2, psz1) == 0;
        return result;
    }

    /// <summary>
    /// Views the vector as a narrow string and returns its character buffer.
    /// </summary>
    internal static unsafe sbyte* GetVectorData(std.Vector* vector)
    {
        sbyte* result = NarrowStringChars((std.VectorProxy*)vector);
        return result;
    }

    /// <summary>
    /// Resizes it as a narrow string; any bytes added past the old length are filled with zero.
    /// </summary>
    internal static unsafe void ResizeVector(std.Vector* vector, ulong _Newsize)
    {
        ResizeNarrowString(vector, _Newsize, (sbyte)0);
    }

    /// <summary>
    /// Assigns lp into the holder through AssignUnknownPointer and returns the holder for chaining.
    /// </summary>
    internal static unsafe ComWrappers.ApplicationHolder* SetApplicationHandle(ComWrappers.ApplicationHolder* holder, IAeccApplication* lp)
    {
        AssignUnknownPointer((ComWrappers.NativeCppRecord066*)holder, lp);
        return holder;
    }

    internal static unsafe IAeccApplication** GetApplicationPointerRef(ComWrappers.NativeCppRecord066* handle)
    {
        IAeccApplication** result = (IAeccApplication**)handle;
        return result;
    }

    internal static unsafe ComWrappers.ApplicationValue* GetApplicationHandle(ComWrappers.NativeCppRecord066* handle)
    {
        ComWrappers.ApplicationValue* result = *(ComWrappers.ApplicationValue**)handle;
        return result;
    }

    /// <summary>
    /// The negation of IsSameComPointer, so passing the pointer already held gives false.
    /// </summary>
    internal static unsafe bool IsApplicationDifferent(ComWrappers.NativeCppRecord066* handle, IAeccApplication* pT)
    {
        bool result = !IsSameComPointer(handle, pT);
        return result;
    }

    internal static unsafe ComWrappers.NativeCppRecord017* SetRoadwayApplicationHandle(ComWrappers.NativeCppRecord017* holder, IAeccRoadwayApplication* lp)
    {
        AssignUnknownPointer((ComWrappers.NativeCppRecord095*)holder, lp);
        return holder;
    }

    internal static unsafe IAeccRoadwayApplication** GetRoadwayApplicationPointerRef(ComWrappers.NativeCppRecord095* handle)
    {
        IAeccRoadwayApplication** result = (IAeccRoadwayApplication**)handle;
        return result;
    }

    internal static unsafe ComWrappers.RoadwayApplicationValue* GetRoadwayApplicationHandle(ComWrappers.NativeCppRecord095* handle)
    {
        ComWrappers.RoadwayApplicationValue* result = *(ComWrappers.RoadwayApplicationValue**)handle;
        return result;
    }

    internal static unsafe bool IsRoadwayApplicationDifferent(ComWrappers.NativeCppRecord095* handle, IAeccRoadwayApplication* pT)
    {
        bool result = !IsSameComPointer(handle, pT);
        return result;
    }

    /// <summary>
    /// All three overloads with this name write to the slot: this one zeroes it through
    /// ResetTinSurfaceRef without a release, the next assigns a raw pointer, and the third assigns
    /// the pointer held by another handle.
    /// </summary>
    internal static unsafe ComWrappers.TinSurfaceHandle* ClearTinSurfaceHandle(ComWrappers.TinSurfaceHandle* handle)
    {
        ResetTinSurfaceRef((ComWrappers.TinSurfaceHandleBase*)handle);
        return handle;
    }

    internal static unsafe ComWrappers.TinSurfaceHandle* ClearTinSurfaceHandle(ComWrappers.TinSurfaceHandle* handle, IAeccTinSurface* lp)
    {
        AssignUnknownPointer((ComWrappers.TinSurfaceHandleBase*)handle, lp);
        return handle;
    }

    internal static unsafe ComWrappers.TinSurfaceHandle* ClearTinSurfaceHandle(ComWrappers.TinSurfaceHandle* handle, ComWrappers.TinSurfaceHandle* lp)
    {
        AssignUnknownPointer((ComWrappers.TinSurfaceHandleBase*)handle, *(IAeccTinSurface**)lp);
        return handle;
    }

    internal static unsafe IAeccTinSurface** GetTinSurfacePointerRef(ComWrappers.TinSurfaceHandleBase* handle)
    {
        IAeccTinSurface** result = (IAeccTinSurface**)handle;
        return result;
    }

    internal static unsafe IAeccCorridor* GetCorridorHandle(ComWrappers.NativeCppRecord069* handle)
    {
        IAeccCorridor* result = *(IAeccCorridor**)handle;
        return result;
    }

    internal static unsafe IAeccCorridor** GetCorridorPointerRef(ComWrappers.NativeCppRecord069* handle)
    {
        IAeccCorridor** result = (IAeccCorridor**)handle;
        return result;
    }

    /// <summary>
    /// Zeroes the slot without destroying the array; use DestroySafeArray when the array must be
    /// freed.
    /// </summary>
    internal static unsafe ComWrappers.NativeCppRecord126* ResetSafeArrayHandle(ComWrappers.NativeCppRecord126* handle)
    {
        *(long*)handle = 0;
        return handle;
    }

    internal static unsafe void DestroySafeArray(ComWrappers.NativeCppRecord126* handle)
    {
        DestroySafeArrayHandle(handle);
    }

    /// <summary>
    /// Stores AllocateMemory's result in the slot as returned, null included.
    /// </summary>
    internal static unsafe msclr.interop.details.ManagedBufferHandle* AllocateManagedBuffer(msclr.interop.details.ManagedBufferHandle* handle, ulong size)
    {
        sbyte* ptr = (sbyte*)AllocateMemory(size);
        *(sbyte**)handle = ptr;
        return handle;
    }

    /// <summary>
    /// Deletes the buffer but leaves the old address in the slot; ReleaseManagedBuffer is the way
    /// to hand the pointer on instead.
    /// </summary>
    internal static unsafe void FreeManagedBuffer(msclr.interop.details.ManagedBufferHandle* handle)
    {
        delete(*(sbyte**)handle);
    }

    internal static unsafe sbyte* GetManagedBuffer(msclr.interop.details.ManagedBufferHandle* handle)
    {
        sbyte* result = *(sbyte**)handle;
        return result;
    }

    /// <summary>
    /// Hands ownership to the caller: the pointer is returned and the slot is zeroed, so the handle
    /// no longer refers to the buffer.
    /// </summary>
    internal static unsafe sbyte* ReleaseManagedBuffer(msclr.interop.details.ManagedBufferHandle* handle)
    {
        sbyte* result = *(sbyte**)handle;
        *(long*)handle = 0;
        return result;
    }

    internal static unsafe AcadApplicationHandle* ResetAcadApplicationHandle(AcadApplicationHandle* handle)
    {
        *(long*)handle = 0;
        return handle;
    }

    internal static unsafe void ReleaseAcadApplicationHandle(AcadApplicationHandle* handle)
    {
        ReleaseComPointerBase(handle);
    }

    internal static unsafe IAcadApplication* GetAcadApplication(AcadApplicationHandle* handle)
    {
        IAcadApplication* result = *(IAcadApplication**)handle;
        return result;
    }

    /// <summary>
    /// Releases the current interface, zeroes the slot, then returns its address so an
    /// out-parameter call can store a new reference there.
    /// </summary>
    internal static unsafe IAcadApplication** DetachAcadApplicationPointer(AcadApplicationHandle* handle)
    {
        ReleaseComPointerBase(handle);
        *(long*)handle = 0;
        return (IAcadApplication**)handle;
    }

    /// <summary>
    /// An empty slot raises a COM error through _com_issue_error with a fixed code before any
    /// pointer is read.
    /// </summary>
    internal static unsafe IAcadApplication* GetAcadApplicationChecked(AcadApplicationHandle* handle)
    {
        if (*(long*)handle == 0)
        {
            _com_issue_error(-2147467261);
        }

        IAcadApplication* result = *(IAcadApplication**)handle;
        return result;
    }

    /// <summary>
    /// The slot is zeroed first, so it holds a defined value even when a nonzero isNull then raises
    /// the COM error.
    /// </summary>
    internal static unsafe DispatchHandle* InitDispatchHandle(DispatchHandle* handle, int isNull)
    {
        *(long*)handle = 0;
        if (isNull != 0)
        {
            _com_issue_error(-2147467261);
        }

        DispatchHandle* result = handle;
        return result;
    }

    internal static unsafe void ReleaseDispatchHandle(DispatchHandle* handle)
    {
        ReleaseComPointerBase(handle);
    }

    internal static unsafe IDispatch** DetachDispatchPointer(DispatchHandle* handle)
    {
        ReleaseComPointerBase(handle);
        *(long*)handle = 0;
        return (IDispatch**)handle;
    }

    internal static unsafe IDispatch* GetDispatchChecked(DispatchHandle* handle)
    {
        if (*(long*)handle == 0)
        {
            _com_issue_error(-2147467261);
        }

        IDispatch* result = *(IDispatch**)handle;
        return result;
    }

    /// <summary>
    /// True when the slot holds a pointer; a nonzero isNull raises the error inside
    /// IsDispatchNullChecked before the slot is tested.
    /// </summary>
    internal static unsafe bool IsDispatchValid(DispatchHandle* handle, int isNull)
    {
        bool result = !IsDispatchNullChecked(handle, isNull);
        return result;
    }

    /// <summary>
    /// Zeroes the document slot through ResetDocumentRef with no release; the database and
    /// siteless-alignment resets below follow the same route.
    /// </summary>
    internal static unsafe ComWrappers.DocumentHandle* ResetDocumentHandle(ComWrappers.DocumentHandle* handle)
    {
        ResetDocumentRef((ComWrappers.NativeCppRecord072*)handle);
        return handle;
    }

    internal static unsafe IAeccDocument** GetDocumentPointerRef(ComWrappers.NativeCppRecord072* handle)
    {
        IAeccDocument** result = (IAeccDocument**)handle;
        return result;
    }

    internal static unsafe ComWrappers.DatabaseHandle* ResetDatabaseHandle(ComWrappers.DatabaseHandle* handle)
    {
        ResetDatabaseRef((ComWrappers.NativeCppRecord071*)handle);
        return handle;
    }

    internal static unsafe IAeccDatabase** GetDatabasePointerRef(ComWrappers.NativeCppRecord071* handle)
    {
        IAeccDatabase** result = (IAeccDatabase**)handle;
        return result;
    }

    internal static unsafe ComWrappers.DatabaseValue* GetDatabaseHandle(ComWrappers.NativeCppRecord071* handle)
    {
        ComWrappers.DatabaseValue* result = *(ComWrappers.DatabaseValue**)handle;
        return result;
    }

    internal static unsafe bool IsDatabaseNull(ComWrappers.NativeCppRecord071* handle)
    {
        bool result = *(long*)handle == 0;
        return result;
    }

    internal static unsafe ComWrappers.SitelessAlignmentsHandle* ResetSitelessAlignmentsHandle(ComWrappers.SitelessAlignmentsHandle* handle)
    {
        ResetSitelessAlignmentsRef((ComWrappers.NativeCppRecord065*)handle);
        return handle;
    }

    internal static unsafe IAeccAlignmentsSiteless** GetSitelessAlignmentsPointerRef(ComWrappers.NativeCppRecord065* handle)
    {
        IAeccAlignmentsSiteless** result = (IAeccAlignmentsSiteless**)handle;
        return result;
    }

    internal static unsafe ComWrappers.SitelessAlignmentsValue* GetSitelessAlignmentsHandle(ComWrappers.NativeCppRecord065* handle)
    {
        ComWrappers.SitelessAlignmentsValue* result = *(ComWrappers.SitelessAlignmentsValue**)handle;
        return result;
    }

    internal static unsafe ComWrappers.NativeCppRecord020* ResetSitesHandle(ComWrappers.NativeCppRecord020* handle)
    {
        ResetSitesRef((ComWrappers.NativeCppRecord098*)handle);
        return handle;
    }

    internal static unsafe IAeccSites* GetSitesHandle(ComWrappers.NativeCppRecord098* handle)
    {
        IAeccSites* result = *(IAeccSites**)handle;
        return result;
    }

    internal static unsafe IAeccSites** GetSitesPointerRef(ComWrappers.NativeCppRecord098* handle)
    {
        IAeccSites** result = (IAeccSites**)handle;
        return result;
    }

    internal static unsafe ComWrappers.SitesValue* GetSitesItemHandle(ComWrappers.NativeCppRecord098* handle)
    {
        ComWrappers.SitesValue* result = *(ComWrappers.SitesValue**)handle;
        return result;
    }

    /// <summary>
    /// This and the other ClearComPointer-based resets down to ResetAcadDatabaseHandle hand the
    /// base record to ClearComPointer rather than writing zero here.
    /// </summary>
    internal static unsafe ComWrappers.NativeCppRecord019* ResetSiteHandle(ComWrappers.NativeCppRecord019* handle)
    {
        ClearComPointer((ComWrappers.NativeCppRecord097*)handle);
        return handle;
    }

    internal static unsafe IAeccSite** GetSitePointerRef(ComWrappers.NativeCppRecord097* handle)
    {
        IAeccSite** result = (IAeccSite**)handle;
        return result;
    }

    internal static unsafe ComWrappers.SiteValue* GetSiteHandle(ComWrappers.NativeCppRecord097* handle)
    {
        ComWrappers.SiteValue* result = *(ComWrappers.SiteValue**)handle;
        return result;
    }

    internal static unsafe ComWrappers.AlignmentsHandle* ResetAlignmentsHandle(ComWrappers.AlignmentsHandle* handle)
    {
        ClearComPointer((ComWrappers.NativeCppRecord064*)handle);
        return handle;
    }

    internal static unsafe IAeccAlignments** GetAlignmentsPointerRef(ComWrappers.NativeCppRecord064* handle)
    {
        IAeccAlignments** result = (IAeccAlignments**)handle;
        return result;
    }

    internal static unsafe ComWrappers.AlignmentsValue* GetAlignmentsHandle(ComWrappers.NativeCppRecord064* handle)
    {
        ComWrappers.AlignmentsValue* result = *(ComWrappers.AlignmentsValue**)handle;
        return result;
    }

    internal static unsafe void ClearDeque(std.Deque* deque)
    {
        TidyStringVector(deque);
    }

    /// <summary>
    /// Address = base pointer in the first 8 bytes + _Pos * 8. For example, _Pos 3 gives base + 24.
    /// No bound is tested, so the caller must keep _Pos below the element count.
    /// </summary>
    internal static unsafe ComWrappers.StringRef* GetDequeItemAt(std.Deque* deque, ulong _Pos)
    {
        ComWrappers.StringRef* result = (ComWrappers.StringRef*)(*(long*)deque + (long)(_Pos * 8));
        return result;
    }

    internal static unsafe void ClearPointerVector(std.PointerVector* vector)
    {
        TidyPointerVector(vector);
    }

    /// <summary>
    /// Pointer arithmetic on long* scales by 8, so _Pos 3 lands 24 bytes past the first element; as
    /// above, no bound is tested.
    /// </summary>
    internal static unsafe long* GetPointerVectorItemAt(std.PointerVector* vector, ulong _Pos)
    {
        long* result = *(long**)vector + _Pos;
        return result;
    }

    /// <summary>
    /// These Is…Null tests all read the slot's first 8 bytes and report zero as null.
    /// </summary>
    internal static unsafe bool IsValueHandleANull(ComWrappers.NativeCppRecord061* handle)
    {
        bool result = *(long*)handle == 0;
        return result;
    }

    internal static unsafe ComWrappers.ValueA* GetValueHandleB(ComWrappers.NativeCppRecord060* handle)
    {
        ComWrappers.ValueA* result = *(ComWrappers.ValueA**)handle;
        return result;
    }

    internal static unsafe bool IsValueHandleBNull(ComWrappers.NativeCppRecord060* handle)
    {
        bool result = *(long*)handle == 0;
        return result;
    }

    internal static unsafe bool IsValueHandleCNull(ComWrappers.NativeCppRecord052* handle)
    {
        bool result = *(long*)handle == 0;
        return result;
    }

    internal static unsafe ComWrappers.ValueB* GetValueHandleD(ComWrappers.NativeCppRecord051* handle)
    {
        ComWrappers.ValueB* result = *(ComWrappers.ValueB**)handle;
        return result;
    }

    internal static unsafe bool IsValueHandleDNull(ComWrappers.NativeCppRecord051* handle)
    {
        bool result = *(long*)handle == 0;
        return result;
    }

    internal static unsafe ComWrappers.NativeCppRecord021* ResetSurfaceHandle(ComWrappers.NativeCppRecord021* handle)
    {
        ClearComPointer((ComWrappers.NativeCppRecord099*)handle);
        return handle;
    }

    internal static unsafe IAeccSurface* GetSurfaceHandle(ComWrappers.NativeCppRecord099* handle)
    {
        IAeccSurface* result = *(IAeccSurface**)handle;
        return result;
    }

    internal static unsafe IAeccSurface** GetSurfacePointerRef(ComWrappers.NativeCppRecord099* handle)
    {
        IAeccSurface** result = (IAeccSurface**)handle;
        return result;
    }

    internal static unsafe ComWrappers.SurfaceValue* GetSurfaceItemHandle(ComWrappers.NativeCppRecord099* handle)
    {
        ComWrappers.SurfaceValue* result = *(ComWrappers.SurfaceValue**)handle;
        return result;
    }

    internal static unsafe ComWrappers.NativeCppRecord029* ResetSurfacesHandle(ComWrappers.NativeCppRecord029* handle)
    {
        ClearComPointer((ComWrappers.NativeCppRecord107*)handle);
        return handle;
    }

    internal static unsafe IAeccSurfaces** GetSurfacesPointerRef(ComWrappers.NativeCppRecord107* handle)
    {
        IAeccSurfaces** result = (IAeccSurfaces**)handle;
        return result;
    }

    internal static unsafe ComWrappers.SurfacesValue* GetSurfacesHandle(ComWrappers.NativeCppRecord107* handle)
    {
        ComWrappers.SurfacesValue* result = *(ComWrappers.SurfacesValue**)handle;
        return result;
    }

    internal static unsafe bool IsSurfacesNull(ComWrappers.NativeCppRecord107* handle)
    {
        bool result = *(long*)handle == 0;
        return result;
    }

    internal static unsafe ComWrappers.NativeCppRecord030* ResetTinCreationHandle(ComWrappers.NativeCppRecord030* handle)
    {
        ClearComPointer((ComWrappers.NativeCppRecord108*)handle);
        return handle;
    }

    internal static unsafe IAeccTinCreationData* GetTinCreationHandle(ComWrappers.NativeCppRecord108* handle)
    {
        IAeccTinCreationData* result = *(IAeccTinCreationData**)handle;
        return result;
    }

    internal static unsafe ComWrappers.TinCreationValue* GetTinCreationItemHandle(ComWrappers.NativeCppRecord108* handle)
    {
        ComWrappers.TinCreationValue* result = *(ComWrappers.TinCreationValue**)handle;
        return result;
    }

    internal static unsafe ComWrappers.NativeCppRecord028* ResetSurfaceStylesHandle(ComWrappers.NativeCppRecord028* handle)
    {
        ClearComPointer((ComWrappers.NativeCppRecord106*)handle);
        return handle;
    }

    internal static unsafe IAeccSurfaceStyles** GetSurfaceStylesPointerRef(ComWrappers.NativeCppRecord106* handle)
    {
        IAeccSurfaceStyles** result = (IAeccSurfaceStyles**)handle;
        return result;
    }

    internal static unsafe ComWrappers.SurfaceStylesValue* GetSurfaceStylesHandle(ComWrappers.NativeCppRecord106* handle)
    {
        ComWrappers.SurfaceStylesValue* result = *(ComWrappers.SurfaceStylesValue**)handle;
        return result;
    }

    internal static unsafe bool IsSurfaceStylesNull(ComWrappers.NativeCppRecord106* handle)
    {
        bool result = *(long*)handle == 0;
        return result;
    }

    internal static unsafe ComWrappers.NativeCppRecord027* ResetSurfaceStyleHandle(ComWrappers.NativeCppRecord027* handle)
    {
        ClearComPointer((ComWrappers.NativeCppRecord105*)handle);
        return handle;
    }

    internal static unsafe IAeccSurfaceStyle** GetSurfaceStylePointerRef(ComWrappers.NativeCppRecord105* handle)
    {
        IAeccSurfaceStyle** result = (IAeccSurfaceStyle**)handle;
        return result;
    }

    internal static unsafe ComWrappers.SurfaceStyleValue* GetSurfaceStyleHandle(ComWrappers.NativeCppRecord105* handle)
    {
        ComWrappers.SurfaceStyleValue* result = *(ComWrappers.SurfaceStyleValue**)handle;
        return result;
    }

    internal static unsafe bool IsSurfaceStyleNull(ComWrappers.NativeCppRecord105* handle)
    {
        bool result = *(long*)handle == 0;
        return result;
    }

    internal static unsafe ComWrappers.NativeCppRecord018* ResetRoadwayDocumentHandle(ComWrappers.NativeCppRecord018* handle)
    {
        ClearComPointer((ComWrappers.NativeCppRecord096*)handle);
        return handle;
    }

    internal static unsafe IAeccRoadwayDocument** GetRoadwayDocumentPointerRef(ComWrappers.NativeCppRecord096* handle)
    {
        IAeccRoadwayDocument** result = (IAeccRoadwayDocument**)handle;
        return result;
    }

    internal static unsafe ComWrappers.RoadwayDocumentValue* GetRoadwayDocumentHandle(ComWrappers.NativeCppRecord096* handle)
    {
        ComWrappers.RoadwayDocumentValue* result = *(ComWrappers.RoadwayDocumentValue**)handle;
        return result;
    }

    internal static unsafe bool IsRoadwayDocumentNull(ComWrappers.NativeCppRecord096* handle)
    {
        bool result = *(long*)handle == 0;
        return result;
    }

    internal static unsafe ComWrappers.CorridorsHandle* ResetCorridorsHandle(ComWrappers.CorridorsHandle* handle)
    {
        ClearComPointer((ComWrappers.NativeCppRecord070*)handle);
        return handle;
    }

    internal static unsafe IAeccCorridors** GetCorridorsPointerRef(ComWrappers.NativeCppRecord070* handle)
    {
        IAeccCorridors** result = (IAeccCorridors**)handle;
        return result;
    }

    internal static unsafe ComWrappers.CorridorsValue* GetCorridorsHandle(ComWrappers.NativeCppRecord070* handle)
    {
        ComWrappers.CorridorsValue* result = *(ComWrappers.CorridorsValue**)handle;
        return result;
    }

    internal static unsafe ComWrappers.AcadDocumentHandle* ResetAcadDocumentHandle(ComWrappers.AcadDocumentHandle* handle)
    {
        ClearComPointer((ComWrappers.NativeCppRecord042*)handle);
        return handle;
    }

    internal static unsafe IAcadDocument** GetAcadDocumentPointerRef(ComWrappers.NativeCppRecord042* handle)
    {
        IAcadDocument** result = (IAcadDocument**)handle;
        return result;
    }

    internal static unsafe ComWrappers.AcadDocumentValue* GetAcadDocumentHandle(ComWrappers.NativeCppRecord042* handle)
    {
        ComWrappers.AcadDocumentValue* result = *(ComWrappers.AcadDocumentValue**)handle;
        return result;
    }

    internal static unsafe ComWrappers.AcadDatabaseHandle* ResetAcadDatabaseHandle(ComWrappers.AcadDatabaseHandle* handle)
    {
        ClearComPointer((ComWrappers.AcadDatabaseHandleBase*)handle);
        return handle;
    }

    internal static unsafe IAcadDatabase** GetAcadDatabasePointerRef(ComWrappers.AcadDatabaseHandleBase* handle)
    {
        IAcadDatabase** result = (IAcadDatabase**)handle;
        return result;
    }

    internal static unsafe ComWrappers.AcadDatabaseValue* GetAcadDatabaseHandle(ComWrappers.AcadDatabaseHandleBase* handle)
    {
        ComWrappers.AcadDatabaseValue* result = *(ComWrappers.AcadDatabaseValue**)handle;
        return result;
    }

    /// <summary>
    /// A normal GCHandle keeps the domain reachable while the slot exists; FreeAppDomainHandle and
    /// GetAppDomain follow the same rules as the engine handle helpers.
    /// </summary>
    internal static unsafe AppDomainHandle* AllocateAppDomainHandle(AppDomainHandle* handle, AppDomain domain)
    {
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(domain);
        *(void**)handle = intPtr.ToPointer();
        return handle;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeAppDomainHandle(AppDomainHandle* handle)
    {
        // A zero slot makes the conversion throw; zeroing after Free turns a second call into that
        // exception rather than a double free.
        IntPtr pointer = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)pointer;
        gCHandle.Free();
        *(long*)handle = 0;
    }

    [SecuritySafeCritical]
    internal static unsafe AppDomain GetAppDomain(AppDomainHandle* handle)
    {
        IntPtr pointer = new IntPtr(*(long*)handle);
        GCHandle gCHandle = (GCHandle)pointer;
        // The cast to AppDomain throws if the handle's target is another type, and gives null if
        // the target is null.
        return (AppDomain)gCHandle.Target;
    }

    /// <summary>
    /// Teardown runs ContainerBase, then ContainerImpl, then AllocatorBase, which erases the tree
    /// through EraseTreeHead starting from the head pointer in the first 8 bytes.
    /// </summary>
    internal static unsafe void DestroyContainerBase(std.ContainerBase* container)
    {
        DestroyContainerImpl((std.ContainerImpl*)container);
    }

    internal static unsafe void DestroyContainerImpl(std.ContainerImpl* container)
    {
        DestroyAllocatorBase((std.AllocatorBase*)container);
    }

    internal static unsafe ComWrappers.TinSurfaceHandleBase* ResetTinSurfaceRef(ComWrappers.TinSurfaceHandleBase* handle)
    {
        *(long*)handle = 0;
        return handle;
    }

    /// <summary>
    /// Builds the vector base by initialising its node tree from _Parg and _Al, then returns the
    /// same pointer.
    /// </summary>
    internal static unsafe std.VectorBase* ConstructVectorBase(std.VectorBase* vector, std.ParentArgument* _Parg, std.AllocatorHolder* _Al)
    {
        InitNodeTree((std.ContainerBase*)vector, _Parg, _Al);
        return vector;
    }

    internal static unsafe std.AllocatorHolder* GetAllocatorHolderRef(std.AllocatorHolder* holder)
    {
        return holder;
    }

    internal static unsafe void DestroyAllocatorBase(std.AllocatorBase* allocator)
    {
        EraseTreeHead(allocator, *(long*)allocator);
    }

    /// <summary>
    /// The allocator argument is not read; only value is reset through ResetTree and then returned.
    /// </summary>
    internal static unsafe std.AllocatorValue* AssignAllocatorPointer(std.AllocatorBase* allocator, std.AllocatorValue* value)
    {
        ResetTree(value);
        std.AllocatorValue* result = value;
        return result;
    }

    /// <summary>
    /// Reports 8 for any array; the handle is not read.
    /// </summary>
    internal static unsafe ushort GetSafeArrayElementSize(ComWrappers.NativeCppRecord126* handle)
    {
        ushort result = 8;
        return result;
    }

    /// <summary>
    /// An empty slot returns 0 at once. Otherwise the array is unlocked first, because
    /// SafeArrayDestroy refuses a locked array, and then destroyed. The slot is zeroed only when
    /// both calls return a non-negative HRESULT; on a failure it keeps its pointer and the failing
    /// code is returned.
    /// </summary>
    internal static unsafe int DestroySafeArrayHandle(ComWrappers.NativeCppRecord126* handle)
    {
        int result = 0;
        if (*(long*)handle != 0)
        {
            result = UnlockSafeArray((ATL.SafeArrayHandle*)handle);
            if (result >= 0)
            {
                result = SafeArrayDestroy((tagSAFEARRAY*)(*(long*)handle));
                if (result >= 0)
                {
                    *(long*)handle = 0;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Adds to the array's lock count; DestroySafeArrayHandle removes one lock before destroying,
    /// so a lock here should be paired with that call.
    /// </summary>
    internal static unsafe int LockSafeArray(ComWrappers.NativeCppRecord126* handle)
    {
        int result = SafeArrayLock((tagSAFEARRAY*)(*(long*)handle));
        return result;
    }

    /// <summary>
    /// A nonzero isNull raises the COM error before the slot is read; otherwise the result is true
    /// for an empty slot.
    /// </summary>
    internal static unsafe bool IsDispatchNullChecked(DispatchHandle* handle, int isNull)
    {
        if (isNull != 0)
        {
            _com_issue_error(-2147467261);
        }

        bool result = *(long*)handle == 0;
        return result;
    }

    internal static unsafe ComWrappers.NativeCppRecord072* ResetDocumentRef(ComWrappers.NativeCppRecord072* handle)
    {
        *(long*)handle = 0;
        return handle;
    }

    /// <summary>
    /// Exchanges the two raw slots with no reference-count change: if handle holds p and other
    /// holds q, afterwards handle holds q and other holds p.
    /// </summary>
    internal static unsafe void SwapDocumentHandles(ComWrappers.NativeCppRecord072* handle, ComWrappers.NativeCppRecord072* other)
    {
        IAeccDocument* pointer = *(IAeccDocument**)handle;
        *(long*)handle = *(long*)other;
        *(IAeccDocument**)other = pointer;
    }

    internal static unsafe ComWrappers.NativeCppRecord071* ResetDatabaseRef(ComWrappers.NativeCppRecord071* handle)
    {
        *(long*)handle = 0;
        return handle;
    }

    /// <summary>
    /// Same exchange as SwapDocumentHandles for database slots; ownership of each reference moves
    /// with it.
    /// </summary>
    internal static unsafe void SwapDatabaseHandles(ComWrappers.NativeCppRecord071* handle, ComWrappers.NativeCppRecord071* other)
    {
        IAeccDatabase* pointer = *(IAeccDatabase**)handle;
        *(long*)handle = *(long*)other;
        *(IAeccDatabase**)other = pointer;
    }

    internal static unsafe ComWrappers.NativeCppRecord065* ResetSitelessAlignmentsRef(ComWrappers.NativeCppRecord065* handle)
    {
        *(long*)handle = 0;
        return handle;
    }

    /// <summary>
    /// Zeroes the sites slot directly, without a release.
    /// </summary>
    internal static unsafe ComWrappers.NativeCppRecord098* ResetSitesRef(ComWrappers.NativeCppRecord098* handle)
    {
        *(long*)handle = 0;
        return handle;
    }
}
