/* Stand-in for the Windows libraries that the module imports (oleaut32, kernel32, ole32, the C and C++
 * runtimes, MFC): the functions its jobs reach, with the Windows layouts. Strings are UTF-16; a BSTR has
 * its byte length in the 4 bytes before it; a VARIANT is 24 bytes with its type in the first 2; a
 * SAFEARRAY keeps its element type in the 4 bytes before it and its bounds last dimension first.
 * Functions that never return on Windows print what they were given and abort. The C runtime's own
 * functions (memset, memcpy, strlen, sin, cos, ...) are the machine's: this library links them. */
#include <math.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef uint16_t WCHAR;
typedef int32_t HRESULT;
typedef uint16_t VARTYPE;

#define S_OK 0
#define E_UNEXPECTED ((HRESULT)0x8000FFFF)
#define E_OUTOFMEMORY ((HRESULT)0x8007000E)
#define E_INVALIDARG ((HRESULT)0x80070057)
#define DISP_E_TYPEMISMATCH ((HRESULT)0x80020005)
#define DISP_E_BADVARTYPE ((HRESULT)0x80020008)
#define DISP_E_OVERFLOW ((HRESULT)0x8002000A)
#define DISP_E_BADINDEX ((HRESULT)0x8002000B)
#define DISP_E_ARRAYISLOCKED ((HRESULT)0x8002000D)

enum { VT_EMPTY = 0, VT_NULL = 1, VT_I2 = 2, VT_I4 = 3, VT_R4 = 4, VT_R8 = 5, VT_CY = 6, VT_DATE = 7, VT_BSTR = 8,
	VT_DISPATCH = 9, VT_ERROR = 10, VT_BOOL = 11, VT_VARIANT = 12, VT_UNKNOWN = 13, VT_DECIMAL = 14, VT_I1 = 16,
	VT_UI1 = 17, VT_UI2 = 18, VT_UI4 = 19, VT_I8 = 20, VT_UI8 = 21, VT_INT = 22, VT_UINT = 23 };

static void never_returns(const char *what, long long value)
{
	fprintf(stderr, "%s(0x%llx)\n", what, value);
	fflush(stderr);
	abort();
}

/* The last error, per thread. */
static __thread uint32_t last_error;
uint32_t GetLastError(void) { return last_error; }

/* ---- UTF-16 strings ---- */
size_t wcslen16(const WCHAR *s) __asm__("wcslen");
size_t wcslen16(const WCHAR *s)
{
	size_t n = 0;
	while (s[n]) n++;
	return n;
}

WCHAR *wcscpy16(WCHAR *dst, const WCHAR *src) __asm__("wcscpy");
WCHAR *wcscpy16(WCHAR *dst, const WCHAR *src)
{
	size_t i = 0;
	do dst[i] = src[i]; while (src[i++]);
	return dst;
}

/* UTF-8 to UTF-16; with no destination, the count that would be written. */
size_t mbstowcs16(WCHAR *dst, const char *src, size_t n) __asm__("mbstowcs");
size_t mbstowcs16(WCHAR *dst, const char *src, size_t n)
{
	size_t out = 0;
	const unsigned char *s = (const unsigned char *)src;
	while (*s && (!dst || out < n)) {
		uint32_t c = *s++;
		int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
		c &= more == 3 ? 0x07 : more == 2 ? 0x0F : more == 1 ? 0x1F : 0x7F;
		while (more-- > 0 && (*s & 0xC0) == 0x80) c = (c << 6) | (*s++ & 0x3F);
		if (c >= 0x10000) {
			if (dst && out + 1 < n) { dst[out] = (WCHAR)(0xD800 + ((c - 0x10000) >> 10)); dst[out + 1] = (WCHAR)(0xDC00 + (c & 0x3FF)); }
			else if (dst) break;
			out += 2;
		} else {
			if (dst) dst[out] = (WCHAR)c;
			out++;
		}
	}
	if (dst && out < n) dst[out] = 0;
	return out;
}

/* UTF-16 to UTF-8 (every code page is taken as UTF-8); cchWide -1 includes the terminator. */
int WideCharToMultiByte(uint32_t codePage, uint32_t flags, const WCHAR *wide, int cchWide, char *out, int cbOut,
	const char *defaultChar, int *usedDefault)
{
	if (usedDefault) *usedDefault = 0;
	size_t n = cchWide < 0 ? wcslen16(wide) + 1 : (size_t)cchWide;
	int written = 0;
	for (size_t i = 0; i < n; i++) {
		uint32_t c = wide[i];
		if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && wide[i + 1] >= 0xDC00 && wide[i + 1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (wide[++i] - 0xDC00);
		char buf[4];
		int len = 0;
		if (c < 0x80) buf[len++] = (char)c;
		else if (c < 0x800) { buf[len++] = (char)(0xC0 | (c >> 6)); buf[len++] = (char)(0x80 | (c & 0x3F)); }
		else if (c < 0x10000) { buf[len++] = (char)(0xE0 | (c >> 12)); buf[len++] = (char)(0x80 | ((c >> 6) & 0x3F)); buf[len++] = (char)(0x80 | (c & 0x3F)); }
		else { buf[len++] = (char)(0xF0 | (c >> 18)); buf[len++] = (char)(0x80 | ((c >> 12) & 0x3F)); buf[len++] = (char)(0x80 | ((c >> 6) & 0x3F)); buf[len++] = (char)(0x80 | (c & 0x3F)); }
		if (cbOut > 0) {
			if (written + len > cbOut) { last_error = 122; return 0; } /* ERROR_INSUFFICIENT_BUFFER */
			memcpy(out + written, buf, len);
		}
		written += len;
	}
	return written;
}

/* ---- memory ---- */
void *AllocateMemory(size_t size)
{
	void *p = malloc(size ? size : 1);
	if (!p) never_returns("operator new", (long long)size);
	return p;
}

void delete(void *p) { free(p); }
void *LocalFree(void *p) { free(p); return NULL; }
void Sleep(uint32_t ms) { usleep(ms * 1000u); }

int memcpy_s(void *dst, size_t dstSize, const void *src, size_t count)
{
	if (count == 0) return 0;
	if (!dst) return 22; /* EINVAL */
	if (!src || dstSize < count) { memset(dst, 0, dstSize); return src ? 34 : 22; } /* ERANGE, EINVAL */
	memcpy(dst, src, count);
	return 0;
}

/* ---- pointer encoding: a per-process secret mixed in ---- */
static uintptr_t pointer_secret(void)
{
	static uintptr_t secret;
	if (!secret) secret = ((uintptr_t)&secret * 0x9E3779B97F4A7C15u) | 1u;
	return secret;
}

void *EncodePointer(void *p) { return (void *)((uintptr_t)p ^ pointer_secret()); }
void *DecodePointer(void *p) { return (void *)((uintptr_t)p ^ pointer_secret()); }

/* ---- critical sections: the 40-byte structure holds a recursive mutex of its own ---- */
int InitializeCriticalSectionEx(void *cs, uint32_t spinCount, uint32_t flags)
{
	pthread_mutex_t *m = malloc(sizeof *m);
	pthread_mutexattr_t attr;
	if (!m) { last_error = 8; return 0; } /* ERROR_NOT_ENOUGH_MEMORY */
	pthread_mutexattr_init(&attr);
	pthread_mutexattr_settype(&attr, PTHREAD_MUTEX_RECURSIVE);
	pthread_mutex_init(m, &attr);
	pthread_mutexattr_destroy(&attr);
	memset(cs, 0, 40);
	*(pthread_mutex_t **)cs = m;
	((int32_t *)cs)[2] = -1; /* LockCount */
	*(uint64_t *)((char *)cs + 32) = spinCount;
	return 1;
}

void DeleteCriticalSection(void *cs)
{
	pthread_mutex_t *m = *(pthread_mutex_t **)cs;
	if (m) { pthread_mutex_destroy(m); free(m); }
	memset(cs, 0, 40);
}

/* ---- BSTR ---- */
static WCHAR *bstr_alloc(uint32_t bytes)
{
	char *block = malloc(4 + (size_t)bytes + 2);
	if (!block) return NULL;
	*(uint32_t *)block = bytes;
	memset(block + 4 + bytes, 0, 2);
	return (WCHAR *)(block + 4);
}

WCHAR *SysAllocStringByteLen(const char *psz, uint32_t len)
{
	WCHAR *b = bstr_alloc(len);
	if (b) { if (psz) memcpy(b, psz, len); else memset(b, 0, len); }
	return b;
}

WCHAR *SysAllocString(const WCHAR *s) { return s ? SysAllocStringByteLen((const char *)s, (uint32_t)(wcslen16(s) * 2)) : NULL; }
void SysFreeString(WCHAR *b) { if (b) free((char *)b - 4); }
uint32_t SysStringByteLen(const WCHAR *b) { return b ? *(const uint32_t *)((const char *)b - 4) : 0; }
uint32_t SysStringLen(const WCHAR *b) { return SysStringByteLen(b) / 2; }

/* ---- COM objects: IUnknown's AddRef and Release through the vtable ---- */
typedef struct { void **vtbl; } IUnknown;
static void com_addref(IUnknown *p) { if (p) ((uint32_t (*)(IUnknown *))p->vtbl[1])(p); }
static void com_release(IUnknown *p) { if (p) ((uint32_t (*)(IUnknown *))p->vtbl[2])(p); }

/* ---- SAFEARRAY ---- */
typedef struct { uint32_t cElements; int32_t lLbound; } SAFEARRAYBOUND;
typedef struct {
	uint16_t cDims, fFeatures;
	uint32_t cbElements, cLocks;
	void *pvData;
	SAFEARRAYBOUND rgsabound[1];
} SAFEARRAY;

typedef struct { VARTYPE vt; uint16_t reserved[3]; union { int64_t llVal; double dblVal; float fltVal; int32_t lVal; int16_t iVal; WCHAR *bstrVal; IUnknown *punkVal; SAFEARRAY *parray; } u; void *extra; } VARIANT;

HRESULT VariantClear(VARIANT *v);
HRESULT VariantCopy(VARIANT *dst, const VARIANT *src);

static uint32_t element_size(VARTYPE vt)
{
	switch (vt) {
	case VT_I1: case VT_UI1: return 1;
	case VT_I2: case VT_UI2: case VT_BOOL: return 2;
	case VT_I4: case VT_UI4: case VT_R4: case VT_INT: case VT_UINT: case VT_ERROR: return 4;
	case VT_R8: case VT_CY: case VT_DATE: case VT_I8: case VT_UI8: case VT_BSTR: case VT_DISPATCH: case VT_UNKNOWN: return 8;
	case VT_DECIMAL: return 16;
	case VT_VARIANT: return sizeof(VARIANT);
	default: return 0;
	}
}

static uint64_t element_count(const SAFEARRAY *psa)
{
	uint64_t n = 1;
	for (int i = 0; i < psa->cDims; i++) n *= psa->rgsabound[i].cElements;
	return n;
}

SAFEARRAY *SafeArrayCreate(VARTYPE vt, uint32_t cDims, const SAFEARRAYBOUND *bounds)
{
	uint32_t size = element_size(vt);
	if (!size || !cDims || !bounds) return NULL;
	char *block = calloc(1, 16 + sizeof(SAFEARRAY) + (cDims - 1) * sizeof(SAFEARRAYBOUND));
	if (!block) return NULL;
	SAFEARRAY *psa = (SAFEARRAY *)(block + 16);
	*(uint32_t *)(block + 12) = vt;
	psa->cDims = (uint16_t)cDims;
	psa->cbElements = size;
	psa->fFeatures = 0x80 | (vt == VT_BSTR ? 0x100 : vt == VT_UNKNOWN ? 0x200 : vt == VT_DISPATCH ? 0x400 : vt == VT_VARIANT ? 0x800 : 0);
	for (uint32_t i = 0; i < cDims; i++) psa->rgsabound[cDims - 1 - i] = bounds[i];
	psa->pvData = calloc(element_count(psa) ? element_count(psa) : 1, size);
	if (!psa->pvData) { free(block); return NULL; }
	return psa;
}

HRESULT SafeArrayGetVartype(SAFEARRAY *psa, VARTYPE *pvt)
{
	if (!psa || !pvt) return E_INVALIDARG;
	*pvt = (VARTYPE)*(uint32_t *)((char *)psa - 4);
	return S_OK;
}

HRESULT SafeArrayLock(SAFEARRAY *psa)
{
	if (!psa) return E_INVALIDARG;
	if (psa->cLocks == 0xFFFF) return E_UNEXPECTED;
	psa->cLocks++;
	return S_OK;
}

HRESULT SafeArrayUnlock(SAFEARRAY *psa)
{
	if (!psa) return E_INVALIDARG;
	if (psa->cLocks == 0) return E_UNEXPECTED;
	psa->cLocks--;
	return S_OK;
}

static HRESULT get_bound(SAFEARRAY *psa, uint32_t nDim, const SAFEARRAYBOUND **b)
{
	if (!psa) return E_INVALIDARG;
	if (nDim < 1 || nDim > psa->cDims) return DISP_E_BADINDEX;
	*b = &psa->rgsabound[psa->cDims - nDim];
	return S_OK;
}

HRESULT SafeArrayGetLBound(SAFEARRAY *psa, uint32_t nDim, int32_t *lb)
{
	const SAFEARRAYBOUND *b;
	HRESULT hr = get_bound(psa, nDim, &b);
	if (hr == S_OK) *lb = b->lLbound;
	return hr;
}

HRESULT SafeArrayGetUBound(SAFEARRAY *psa, uint32_t nDim, int32_t *ub)
{
	const SAFEARRAYBOUND *b;
	HRESULT hr = get_bound(psa, nDim, &b);
	if (hr == S_OK) *ub = b->lLbound + (int32_t)b->cElements - 1;
	return hr;
}

HRESULT SafeArrayDestroy(SAFEARRAY *psa)
{
	if (!psa) return S_OK;
	if (psa->cLocks) return DISP_E_ARRAYISLOCKED;
	uint64_t n = element_count(psa);
	for (uint64_t i = 0; i < n; i++) {
		char *e = (char *)psa->pvData + i * psa->cbElements;
		if (psa->fFeatures & 0x100) SysFreeString(*(WCHAR **)e);
		else if (psa->fFeatures & 0x600) com_release(*(IUnknown **)e);
		else if (psa->fFeatures & 0x800) VariantClear((VARIANT *)e);
	}
	free(psa->pvData);
	free((char *)psa - 16);
	return S_OK;
}

HRESULT SafeArrayCopy(SAFEARRAY *psa, SAFEARRAY **out)
{
	VARTYPE vt;
	SAFEARRAYBOUND bounds[64];
	*out = NULL;
	if (!psa) return S_OK;
	SafeArrayGetVartype(psa, &vt);
	for (int i = 0; i < psa->cDims && i < 64; i++) bounds[i] = psa->rgsabound[psa->cDims - 1 - i];
	SAFEARRAY *copy = SafeArrayCreate(vt, psa->cDims, bounds);
	if (!copy) return E_OUTOFMEMORY;
	uint64_t n = element_count(psa);
	for (uint64_t i = 0; i < n; i++) {
		char *from = (char *)psa->pvData + i * psa->cbElements, *to = (char *)copy->pvData + i * psa->cbElements;
		if (psa->fFeatures & 0x100) *(WCHAR **)to = *(WCHAR **)from ? SysAllocStringByteLen(*(char **)from, SysStringByteLen(*(WCHAR **)from)) : NULL;
		else if (psa->fFeatures & 0x800) VariantCopy((VARIANT *)to, (VARIANT *)from);
		else {
			memcpy(to, from, psa->cbElements);
			if (psa->fFeatures & 0x600) com_addref(*(IUnknown **)to);
		}
	}
	*out = copy;
	return S_OK;
}

/* ---- VARIANT ---- */
void VariantInit(VARIANT *v) { v->vt = VT_EMPTY; }

static int known_type(VARTYPE vt) { return vt <= VT_UINT && vt != 15; }

HRESULT VariantClear(VARIANT *v)
{
	if (v->vt & 0x4000) { v->vt = VT_EMPTY; return S_OK; } /* VT_BYREF: owns nothing */
	if (v->vt & 0x2000) { HRESULT hr = SafeArrayDestroy(v->u.parray); if (hr) return hr; }
	else if (!known_type(v->vt)) return DISP_E_BADVARTYPE;
	else if (v->vt == VT_BSTR) SysFreeString(v->u.bstrVal);
	else if (v->vt == VT_DISPATCH || v->vt == VT_UNKNOWN) com_release(v->u.punkVal);
	v->vt = VT_EMPTY;
	return S_OK;
}

HRESULT VariantCopy(VARIANT *dst, const VARIANT *src)
{
	if (dst == src) return S_OK;
	if (!(src->vt & 0x6000) && !known_type(src->vt)) return DISP_E_BADVARTYPE;
	HRESULT hr = VariantClear(dst);
	if (hr) return hr;
	if (src->vt & 0x4000) { *dst = *src; return S_OK; }
	if (src->vt & 0x2000) {
		hr = SafeArrayCopy(src->u.parray, &dst->u.parray);
		if (hr == S_OK) dst->vt = src->vt;
		return hr;
	}
	*dst = *src;
	if (src->vt == VT_BSTR && src->u.bstrVal) {
		dst->u.bstrVal = SysAllocStringByteLen((const char *)src->u.bstrVal, SysStringByteLen(src->u.bstrVal));
		if (!dst->u.bstrVal) { dst->vt = VT_EMPTY; return E_OUTOFMEMORY; }
	} else if (src->vt == VT_DISPATCH || src->vt == VT_UNKNOWN) com_addref(src->u.punkVal);
	return S_OK;
}

/* The numeric value of a variant, for a change of type. */
static HRESULT to_double(const VARIANT *v, double *d)
{
	switch (v->vt) {
	case VT_EMPTY: *d = 0; return S_OK;
	case VT_I1: *d = (int8_t)v->u.llVal; return S_OK;
	case VT_UI1: *d = (uint8_t)v->u.llVal; return S_OK;
	case VT_I2: case VT_BOOL: *d = v->u.iVal; return S_OK;
	case VT_UI2: *d = (uint16_t)v->u.iVal; return S_OK;
	case VT_I4: case VT_INT: *d = v->u.lVal; return S_OK;
	case VT_UI4: case VT_UINT: *d = (uint32_t)v->u.lVal; return S_OK;
	case VT_I8: *d = (double)v->u.llVal; return S_OK;
	case VT_UI8: *d = (double)(uint64_t)v->u.llVal; return S_OK;
	case VT_R4: *d = v->u.fltVal; return S_OK;
	case VT_R8: case VT_DATE: *d = v->u.dblVal; return S_OK;
	case VT_BSTR: {
		char text[128];
		int n = v->u.bstrVal ? WideCharToMultiByte(0, 0, v->u.bstrVal, (int)SysStringLen(v->u.bstrVal), text, sizeof text - 1, NULL, NULL) : 0;
		char *end;
		text[n] = 0;
		*d = strtod(text, &end);
		return n && *end == 0 ? S_OK : DISP_E_TYPEMISMATCH;
	}
	default: return DISP_E_TYPEMISMATCH;
	}
}

HRESULT VariantChangeType(VARIANT *dst, const VARIANT *src, uint16_t flags, VARTYPE vt)
{
	VARIANT result;
	double d;
	if (vt == src->vt) return VariantCopy(dst, src);
	memset(&result, 0, sizeof result);
	result.vt = vt;
	if (vt == VT_BSTR) {
		char text[64];
		WCHAR wide[64];
		HRESULT hr = to_double(src, &d);
		if (hr) return hr;
		if (src->vt == VT_BOOL) snprintf(text, sizeof text, "%s", d ? "True" : "False");
		else snprintf(text, sizeof text, "%.15g", d);
		mbstowcs16(wide, text, 64);
		result.u.bstrVal = SysAllocString(wide);
	} else {
		HRESULT hr = to_double(src, &d);
		if (hr) return hr;
		/* integer types take the nearest integer, a half to the even one */
		if (vt != VT_R4 && vt != VT_R8 && vt != VT_DATE && vt != VT_BOOL) d = nearbyint(d);
		switch (vt) {
		case VT_I1: if (d < -128 || d > 127) return DISP_E_OVERFLOW; result.u.llVal = (int8_t)d; break;
		case VT_UI1: if (d < 0 || d > 255) return DISP_E_OVERFLOW; result.u.llVal = (uint8_t)d; break;
		case VT_I2: if (d < -32768 || d > 32767) return DISP_E_OVERFLOW; result.u.iVal = (int16_t)d; break;
		case VT_UI2: if (d < 0 || d > 65535) return DISP_E_OVERFLOW; result.u.iVal = (int16_t)(uint16_t)d; break;
		case VT_I4: case VT_INT: if (d < -2147483648.0 || d > 2147483647.0) return DISP_E_OVERFLOW; result.u.lVal = (int32_t)d; break;
		case VT_UI4: case VT_UINT: if (d < 0 || d > 4294967295.0) return DISP_E_OVERFLOW; result.u.lVal = (int32_t)(uint32_t)d; break;
		case VT_I8: result.u.llVal = (int64_t)d; break;
		case VT_UI8: if (d < 0) return DISP_E_OVERFLOW; result.u.llVal = (int64_t)(uint64_t)d; break;
		case VT_R4: result.u.fltVal = (float)d; break;
		case VT_R8: case VT_DATE: result.u.dblVal = d; break;
		case VT_BOOL: result.u.iVal = d != 0 ? -1 : 0; break;
		default: return DISP_E_TYPEMISMATCH;
		}
	}
	HRESULT hr = VariantClear(dst);
	if (hr) { if (vt == VT_BSTR) SysFreeString(result.u.bstrVal); return hr; }
	*dst = result;
	return S_OK;
}

/* ---- functions that never return on Windows ---- */
void AfxThrowOleException(HRESULT sc) { never_returns("AfxThrowOleException", (uint32_t)sc); }
void AfxThrowMemoryException(void) { never_returns("AfxThrowMemoryException", 0); }
void _com_issue_error(HRESULT hr) { never_returns("_com_issue_error", (uint32_t)hr); }
void _CxxThrowException(void *object, void *throwInfo) { never_returns("_CxxThrowException", (long long)(uintptr_t)object); }
void _Xbad_alloc(void) { never_returns("_Xbad_alloc", 0); }
void terminate(void) { never_returns("terminate", 0); }
void RaiseException(uint32_t code, uint32_t flags, uint32_t count, const uintptr_t *args) { never_returns("RaiseException", code); }
