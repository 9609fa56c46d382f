// Stand-in for the parts of ATL and the compiler's COM support (comutil) that the module links and that
// neither piece of the module holds: CComPtrBase over one interface pointer, _bstr_t's shared data,
// CComVariant's copy, CComSafeArray's copy and element access. They do for the module what the library does.
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
	// IUnknown is the first three entries of every COM vtable: QueryInterface, AddRef, Release.
	internal static uint ComAddRef(void* p) => ((delegate* unmanaged[Stdcall]<void*, uint>)(*(void***)p)[1])(p);

	internal static uint ComRelease(void* p) => ((delegate* unmanaged[Stdcall]<void*, uint>)(*(void***)p)[2])(p);

	// CComPtrBase(): holds nothing.
	internal static void ClearComPointer(void* h)
	{
		*(void**)h = null;
	}

	// ~CComPtrBase(): lets go of the held interface, if any.
	internal static void ReleaseComPointerBase(void* h)
	{
		void* p = *(void**)h;
		if (p != null)
		{
			ComRelease(p);
		}
	}

	// A copy of a holder takes its own reference on the interface it now shares.
	internal static void AddRefEv(void* h)
	{
		void* p = *(void**)h;
		if (p != null)
		{
			ComAddRef(p);
		}
	}

	// AtlComPtrAssign: a reference is taken on the new pointer before the old one is let go.
	internal static void* AssignUnknownPointer(void* h, void* lp)
	{
		if (lp != null)
		{
			ComAddRef(lp);
		}

		void* old = *(void**)h;
		*(void**)h = lp;
		if (old != null)
		{
			ComRelease(old);
		}

		return lp;
	}

	internal static void* AssignUnknownPointer(void* h, long lp) => AssignUnknownPointer(h, (void*)lp);

	// CComPtrBase::operator==: the same interface pointer.
	internal static bool IsSameComPointer(void* h, void* pT) => *(void**)h == pT;

	// _bstr_t::Data_t is { wchar_t* m_wstr; char* m_str; unsigned long m_RefCount; }.
	internal static uint AddRefBstrData(_bstr_t.Data_t* h)
	{
		return ++*(uint*)((byte*)h + 16);
	}

	internal static uint ReleaseBstrReference(_bstr_t.Data_t* h)
	{
		uint count = --*(uint*)((byte*)h + 16);
		if (count == 0)
		{
			DeleteBstrData(h, 1u);
		}

		return count;
	}

	// _bstr_t::Data_t::_Free: frees both forms of the string.
	internal static void FreeBstrData(_bstr_t.Data_t* h)
	{
		if (*(char**)h != null)
		{
			SysFreeString(*(char**)h);
			*(char**)h = null;
		}

		if (*(sbyte**)((byte*)h + 8) != null)
		{
			delete(*(sbyte**)((byte*)h + 8));
			*(sbyte**)((byte*)h + 8) = null;
		}
	}

	// CComVariant::InternalCopy: a failed copy leaves VT_ERROR holding the HRESULT.
	internal static void CopyVariantInternal(void* h, tagVARIANT* varSrc)
	{
		int hr = VariantCopy((tagVARIANT*)h, varSrc);
		if (hr < 0)
		{
			*(ushort*)h = 10;
			*(int*)((byte*)h + 8) = hr;
		}
	}

	// CComSafeArray::CopyFrom: any array held is destroyed, then the copy is made and locked.
	internal static int CopySafeArrayFrom(ATL.SafeArrayHandle* h, tagSAFEARRAY* psaSrc)
	{
		if (psaSrc == null)
		{
			return -2147024809;
		}

		int hr = 0;
		if (*(long*)h != 0L)
		{
			hr = ReleaseSafeArray(h);
			if (hr < 0)
			{
				return hr;
			}
		}

		hr = SafeArrayCopy(psaSrc, (tagSAFEARRAY**)h);
		if (hr >= 0 && *(long*)h != 0L)
		{
			hr = LockSafeArray(h);
		}

		return hr;
	}

	// CComSafeArray::GetAt: the element at nIndex counted from the lower bound; pvData is at offset 16.
	internal static void* GetSafeArrayItem(void* h, int nIndex, int size)
	{
		tagSAFEARRAY* psa = *(tagSAFEARRAY**)h;
		int lowerBound;
		SafeArrayGetLBound(psa, 1u, &lowerBound);
		return *(byte**)((byte*)psa + 16) + (long)(nIndex - lowerBound) * size;
	}

	internal static double* GetSafeArrayDouble(ComWrappers.DoubleSafeArray* h, int nIndex) => (double*)GetSafeArrayItem(h, nIndex, 8);

	internal static ATL.NativeSlot047* GetSafeArrayPointerItem(ATL.mq* h, int nIndex) => (ATL.NativeSlot047*)GetSafeArrayItem(h, nIndex, 8);

	// CAtlStringMgrStaticInitializer: the default string manager needs no set-up here.
	internal static void InitializeDefaultStringMgr()
	{
	}

	// The holder owns nothing that outlives it.
	internal static void DestroyFsData(ATL.fs* h)
	{
	}
}
