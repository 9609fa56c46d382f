// Stand-in for the parts of the C++ standard library that the module links and that neither piece of the
// module holds: allocation, vector, basic_string, the red-black tree behind set and map, error categories.
// Layouts as the library has them on x64: vector { first, last, end }; string { buffer or pointer (16),
// size, capacity }; tree { head, size } with nodes { left, parent, right, color, isnil, value at 32 }.
using System;

internal unsafe partial class Module1
{
	// std::_Allocate: blocks of 4096 bytes and more are aligned to 32, the real start kept just before.
	internal static void* AllocateAlignedBytes(ulong _Bytes)
	{
		// Unlike the library, which throws bad_array_new_length when adding the 39 extra bytes to
		// _Bytes wraps around, this stub makes no such check before allocating.
		byte* raw = (byte*)AllocateMemory(_Bytes + 39uL);
		byte* aligned = (byte*)(((ulong)raw + 39uL) & ~31uL);
		((void**)aligned)[-1] = raw;
		return aligned;
	}

	internal static void DeallocateBytes(void* _Ptr, ulong _Count)
	{
		if (_Count >= 4096uL)
		{
			_Ptr = ((void**)_Ptr)[-1];
		}

		delete(_Ptr);
	}

	internal static ulong GetAllocationByteCount(ulong _Count) => _Count;

	// vector: grows by half its capacity (at least to one more element), moving what it holds.
	internal static long* VectorInsertGrowing(void* v, long* where, long value)
	{
		long** p = (long**)v;
		ulong size = (ulong)(p[1] - p[0]);
		ulong capacity = (ulong)(p[2] - p[0]);
		// Unlike the library, which throws length_error when the vector already holds max_size
		// elements, this stub grows with no such check.
		ulong newCapacity = Math.Max(size + 1uL, capacity + capacity / 2uL);
		long* items = (long*)AllocateBytes(newCapacity * 8uL);
		ulong before = (ulong)(where - p[0]);
		Buffer.MemoryCopy(p[0], items, before * 8uL, before * 8uL);
		items[before] = value;
		Buffer.MemoryCopy(where, items + before + 1, (size - before) * 8uL, (size - before) * 8uL);
		if (p[0] != null)
		{
			DeallocateBytes(p[0], capacity * 8uL);
		}

		p[0] = items;
		p[1] = items + size + 1;
		p[2] = items + newCapacity;
		return items + before;
	}

	internal static void VectorTidy(void* v)
	{
		long** p = (long**)v;
		if (p[0] != null)
		{
			DeallocateBytes(p[0], (ulong)(p[2] - p[0]) * 8uL);
		}

		p[0] = p[1] = p[2] = null;
	}

	internal static long** GetVectorHandle(std.DoubleListBase* h) => (long**)h;
	internal static long** GetVectorProxy(std.DoubleListBase* h) => (long**)h;
	internal static long** GetVectorLast(std.DoubleListBase* h) => (long**)h + 1;
	internal static long** GetVectorLastRef(std.DoubleListBase* h) => (long**)h + 1;
	internal static std.DoubleListBase* GetVectorBase(std.DoubleListBase* h) => h;
	internal static long* PassLongPointer(long* p) => p;
	internal static long* ForwardLongPointer(long* p) => p;
	internal static bool HasElements(std.DoubleListContainer* h) => ((long**)h)[1] != ((long**)h)[2];
	internal static void ConstructLongAt(std.DoubleListBase* al, long* where, long* val) => *where = *val;
	internal static void NoOpVectorInsert(std.DoubleListContainer* h, long* first, long* last) { }
	internal static long* ReallocateDoubleList(std.DoubleListContainer* h, long* where, long* val) => VectorInsertGrowing(h, where, *val);
	internal static void ConstructVector(std.DoubleListBase* h) => ((long**)h)[0] = ((long**)h)[1] = ((long**)h)[2] = null;
	internal static void ClearVector(std.DoubleListContainer* h) => VectorTidy(h);
	internal static void ReleaseVectorBody(std.VectorBody* h) => VectorTidy(h);

	// vector of interface holders: a move hands the pointer on, a copy takes a reference of its own.
	internal static long** GetElementsHandle(std.ObjectListBase* h) => (long**)h;
	internal static long** GetElementsFirst(std.ObjectListBase* h) => (long**)h;
	internal static long** GetElementsLast(std.ObjectListBase* h) => (long**)h + 1;
	internal static ATL.ObjectItemHandle** GetElementsLastRef(std.ObjectListBase* h) => (ATL.ObjectItemHandle**)h + 1;
	internal static std.ObjectListBase* GetElementsBase(std.ObjectListBase* h) => h;
	internal static ATL.ObjectItemHandle* PassDlPointer(ATL.ObjectItemHandle* p) => p;
	internal static ATL.ObjectItemHandle* PassDlCopy(ATL.ObjectItemHandle* p) => p;
	internal static ATL.ObjectItemHandle* ForwardDlPointer(ATL.ObjectItemHandle* p) => p;
	internal static ATL.ObjectItemHandle* ForwardDlPointerCopy(ATL.ObjectItemHandle* p) => p;
	internal static bool HasElementNodes(std.ObjectListContainer* h) => ((long**)h)[1] != ((long**)h)[2];
	internal static void NoOpElementsInsert(std.ObjectListContainer* h, ATL.ObjectItemHandle* first, ATL.ObjectItemHandle* last) { }

	internal static void ConstructDlAt(std.ObjectListBase* al, ATL.ObjectItemHandle* where, ATL.ObjectItemHandle* val)
	{
		*(long*)where = *(long*)val;
		*(long*)val = 0L;
	}

	internal static void ConstructDlCopyAt(std.ObjectListBase* al, ATL.ObjectItemHandle* where, ATL.ObjectItemHandle* val)
	{
		*(long*)where = *(long*)val;
		AddRefEv(where);
	}

	internal static ATL.ObjectItemHandle* ReallocateObjectList(std.ObjectListContainer* h, ATL.ObjectItemHandle* where, ATL.ObjectItemHandle* val)
	{
		ATL.ObjectItemHandle* item = (ATL.ObjectItemHandle*)VectorInsertGrowing(h, (long*)where, *(long*)val);
		*(long*)val = 0L;
		return item;
	}

	internal static ATL.ObjectItemHandle* ReallocateObjectListCopy(std.ObjectListContainer* h, ATL.ObjectItemHandle* where, ATL.ObjectItemHandle* val)
	{
		ATL.ObjectItemHandle* item = (ATL.ObjectItemHandle*)VectorInsertGrowing(h, (long*)where, *(long*)val);
		AddRefEv(item);
		return item;
	}

	internal static void ConstructElements(std.ObjectListBase* h) => ((long**)h)[0] = ((long**)h)[1] = ((long**)h)[2] = null;

	internal static void ClearElements(std.ObjectListContainer* h)
	{
		for (long* item = ((long**)h)[0]; item < ((long**)h)[1]; item++)
		{
			ReleaseComPointerBase(item);
		}

		VectorTidy(h);
	}

	// vector<CString> and vector of pointers.
	internal static void TidyStringVector(std.Deque* deque)
	{
		for (long* item = ((long**)deque)[0]; item < ((long**)deque)[1]; item++)
		{
			ReleaseComponent((ComWrappers.StringRef*)item);
		}

		VectorTidy(deque);
	}

	internal static void TidyPointerVector(std.PointerVector* vector) => VectorTidy(vector);

	// basic_string: the characters stay in the object up to 15 bytes, else in a block of their own.
	internal static bool IsLargeStringOf(void* s, int charSize) => *(ulong*)((byte*)s + 24) > (ulong)(16 / charSize - 1);

	internal static byte* StringChars(void* s, int charSize) => IsLargeStringOf(s, charSize) ? *(byte**)s : (byte*)s;

	internal static void StringInit(void* s, int charSize)
	{
		*(ulong*)((byte*)s + 16) = 0uL;
		*(ulong*)((byte*)s + 24) = (ulong)(16 / charSize - 1);
		*(ushort*)s = 0;
	}

	internal static void StringTidy(void* s, int charSize)
	{
		if (IsLargeStringOf(s, charSize))
		{
			DeallocateBytes(*(byte**)s, (*(ulong*)((byte*)s + 24) + 1uL) * (ulong)charSize);
		}

		StringInit(s, charSize);
	}

	internal static void StringReserve(void* s, ulong count, int charSize)
	{
		ulong capacity = *(ulong*)((byte*)s + 24);
		if (count <= capacity)
		{
			return;
		}

		ulong size = *(ulong*)((byte*)s + 16);
		// The new capacity is exactly count here, unlike the library, which rounds a larger
		// request up (count | 15 for char, count | 7 for wchar_t) and grows to at least one and a
		// half times the old capacity.
		byte* chars = (byte*)AllocateBytes((count + 1uL) * (ulong)charSize);
		Buffer.MemoryCopy(StringChars(s, charSize), chars, (size + 1uL) * (ulong)charSize, (size + 1uL) * (ulong)charSize);
		if (IsLargeStringOf(s, charSize))
		{
			DeallocateBytes(*(byte**)s, (capacity + 1uL) * (ulong)charSize);
		}

		*(byte**)s = chars;
		*(ulong*)((byte*)s + 24) = count;
	}

	internal static void* StringAssign(void* s, void* src, ulong count, int charSize)
	{
		StringReserve(s, count, charSize);
		byte* chars = StringChars(s, charSize);
		Buffer.MemoryCopy(src, chars, count * (ulong)charSize, count * (ulong)charSize);
		*(ulong*)((byte*)s + 16) = count;
		if (charSize == 1) chars[count] = 0; else ((char*)chars)[count] = '\0';
		return s;
	}

	internal static void InitStringStorage(std.StringStorage* h) => StringInit(h, 1);
	internal static bool IsLargeString(std.StringStorage* h) => IsLargeStringOf(h, 1);
	internal static std.Vector* AssignNarrowChars(std.Vector* h, sbyte* _Ptr, ulong _Count) => (std.Vector*)StringAssign(h, _Ptr, _Count, 1);
	internal static void TidyNarrowString(std.Vector* h, bool _Built, ulong _Newsize) => StringTidy(h, 1);
	internal static sbyte* NarrowStringChars(std.VectorProxy* h) => (sbyte*)StringChars(h, 1);
	internal static void InitNarrowString(std.VectorProxy* h) => StringInit(h, 1);

	internal static void ResizeNarrowString(std.Vector* h, ulong _Newsize, sbyte _Ch)
	{
		ulong size = *(ulong*)((byte*)h + 16);
		StringReserve(h, _Newsize, 1);
		sbyte* chars = (sbyte*)StringChars(h, 1);
		for (ulong i = size; i < _Newsize; i++)
		{
			chars[i] = _Ch;
		}

		chars[_Newsize] = 0;
		*(ulong*)((byte*)h + 16) = _Newsize;
	}

	internal static bool IsLargeWideString(std.ny* h) => IsLargeStringOf(h, 2);
	internal static void InitWideString(std.ny* h) => StringInit(h, 2);
	internal static ulong ConvertSize(ulong _Len) => _Len;
	internal static std.mi* AssignWideChars(std.mi* h, char* _Ptr, ulong _Count) => (std.mi*)StringAssign(h, _Ptr, _Count, 2);
	internal static std.gn* AssignWideChars(std.gn* h, char* _Ptr, ulong _Count) => (std.gn*)StringAssign(h, _Ptr, _Count, 2);
	internal static void TidyWideString(std.gn* h, bool _Built, uint _Newsize) => StringTidy(h, 2);
	internal static void InitWideString(std.lf* h) => StringInit(h, 2);
	internal static ulong MaxWideStringSize(std.la* h) => 0x7FFFFFFFFFFFFFFEuL;
	internal static void CopyAssignAllocator(std.la* h, std.la* _Right) { }

	// _Container_base0 keeps no iterators, so there is nothing to orphan.
	internal static void OrphanAllIterators(std._Container_base0* h) { }

	// Allocator-aware construction of one element in place.
	internal static void ConstructCharPointer(std.Allocator* _Al, sbyte** _Ptr, sbyte** _V0) => *_Ptr = *_V0;

	internal static void CopyConstructProfilePoint(std.adj* _Al, CC3dProfilePoint* _Ptr, CC3dProfilePoint* _V0) => CopyProfilePointMembers(_Ptr, _V0);

	internal static CC3dProfilePoint* UninitializedCopyProfilePoints(CC3dProfilePoint* _First, CC3dProfilePoint* _Last, CC3dProfilePoint* _Dest, std.adl* _Al, CC3dProfilePoint* _Null, std._Nonscalar_ptr_iterator_tag _Tag)
	{
		// Unlike the library, which destroys the elements already built and rethrows when one copy
		// throws, this stub leaves those elements constructed.
		for (; _First != _Last; _First++, _Dest++)
		{
			ConstructProfilePoint(_Al, _Dest, _First);
		}

		return _Dest;
	}

	internal static std._Zero_then_variadic_args_t* ForwardZeroTag(std._Zero_then_variadic_args_t* p) => p;

	// The red-black tree: the head node's parent is the root; its isnil flag marks the end.
	internal static byte* TreeBuyNode(byte* head, void* value, int size)
	{
		byte* node = (byte*)AllocateMemory((ulong)(32 + size));
		Buffer.MemoryCopy(value, node + 32, size, size);
		*(byte**)node = *(byte**)(node + 8) = *(byte**)(node + 16) = head;
		node[24] = 0;
		node[25] = 0;
		return node;
	}

	internal static void TreeInit(void* tree)
	{
		byte* head = (byte*)AllocateMemory(64uL);
		*(byte**)head = *(byte**)(head + 8) = *(byte**)(head + 16) = head;
		head[24] = 1;
		head[25] = 1;
		*(byte**)tree = head;
		*(ulong*)((byte*)tree + 8) = 0uL;
	}

	internal static void TreeEraseNodes(byte* node)
	{
		while (node[25] == 0)
		{
			TreeEraseNodes(*(byte**)(node + 16));
			byte* left = *(byte**)node;
			delete(node);
			node = left;
		}
	}

	internal static void TreeEraseHead(byte* head)
	{
		if (head != null)
		{
			TreeEraseNodes(*(byte**)(head + 8));
			delete(head);
		}
	}

	internal static byte* TreeNext(byte* node)
	{
		if (node[25] != 0)
		{
			return node;
		}

		byte* right = *(byte**)(node + 16);
		if (right[25] == 0)
		{
			while ((*(byte**)right)[25] == 0)
			{
				right = *(byte**)right;
			}

			return right;
		}

		byte* parent;
		while ((parent = *(byte**)(node + 8))[25] == 0 && node == *(byte**)(parent + 16))
		{
			node = parent;
		}

		return parent;
	}

	// find: the lower bound of the key, or the head when no node holds an equal key.
	internal static byte* TreeFindPoint(void* tree, CC3dPoint* key)
	{
		byte* head = *(byte**)tree;
		byte* bound = head;
		for (byte* node = *(byte**)(head + 8); node[25] == 0;)
		{
			if (IsPointLessByXY((CPointLessThanByXYHelper*)tree, (CC3dPoint*)(node + 32), key))
			{
				node = *(byte**)(node + 16);
			}
			else
			{
				bound = node;
				node = *(byte**)node;
			}
		}

		return bound != head && !IsPointLessByXY((CPointLessThanByXYHelper*)tree, key, (CC3dPoint*)(bound + 32)) ? bound : head;
	}

	internal static std.aju* FindPointNode(std.aig* h, CC3dPoint* _Keyval) => (std.aju*)TreeFindPoint(h, _Keyval);
	internal static std.ahr* FindPointNode(std.ahd* h, CC3dPoint* _Keyval) => (std.ahr*)TreeFindPoint(h, _Keyval);
	internal static std.aju* BuyTreeNode(std.ajw* h, CC3dPoint* _Val) => (std.aju*)TreeBuyNode(*(byte**)h, _Val, 32);
	internal static std.adp* BuyTreeNode(std.adg* h, ulong* _Val) => (std.adp*)TreeBuyNode(*(byte**)h, _Val, 8);

	internal static void InitTempTreeNode(std.aig* h, std.aku* n, bool _Moved, CC3dPoint* _Val, std._Not_a_node_tag _Tag)
	{
		*(void**)n = h;
		((void**)n)[1] = TreeBuyNode(*(byte**)h, _Val, 32);
	}

	internal static void InitTempTreeNode(std.aar* h, std.akv* n, bool _Moved, ulong* _Val, std._Not_a_node_tag _Tag)
	{
		*(void**)n = h;
		((void**)n)[1] = TreeBuyNode(*(byte**)h, _Val, 8);
	}

	internal static void FreeTreeNode(std.akm* _Al, std.aju* _Pnode) => delete(_Pnode);

	internal static long BuyTreeHead(std.ajw* h)
	{
		TreeInit(h);
		return *(long*)h;
	}

	internal static void ConstructTree(std.ajw* h, CPointLessThanByXYHelper* _Parg) => TreeInit(h);
	internal static void ConstructTree(std.ahs* h, std.ahq* _Al) => TreeInit(h);
	internal static void InitNodeTree(std.ContainerBase* h, std.ParentArgument* _Parg, std.AllocatorHolder* _Al) => TreeInit(h);

	internal static void ResetTreeValue(void* h)
	{
		*(void**)h = null;
		*(ulong*)((byte*)h + 8) = 0uL;
	}

	internal static void ResetTree(std.AllocatorValue* h) => ResetTreeValue(h);
	internal static void ResetNodePointer(std.akf* h) => *(void**)h = null;
	internal static void EraseTreeHead(std.ahs* h, std.ahr* _Head) => TreeEraseHead((byte*)_Head);
	internal static void EraseTreeHead(std.AllocatorBase* h, long _Head) => TreeEraseHead((byte*)_Head);
	internal static void TidyTree(std.ahd* h) => TreeEraseHead(*(byte**)h);
	internal static void TidyTree(std.VectorBase* h) => TreeEraseHead(*(byte**)h);
	internal static void InitNodeAllocator(std.aie* _Result) { }
	internal static sbyte* TreeNodeNilFlag(std.ahr* _Pnode) => (sbyte*)_Pnode + 25;
	internal static std.ahr** TreeNodeParent(std.ahr* _Pnode) => (std.ahr**)((byte*)_Pnode + 8);
	internal static std.ahr** TreeNodeRight(std.ahr* _Pnode) => (std.ahr**)((byte*)_Pnode + 16);
	internal static CC3dPoint* TreeNodeValue(std.ahr* _Pnode) => (CC3dPoint*)((byte*)_Pnode + 32);
	internal static std.adf* GetNodeAllocator(std.adg* h) => (std.adf*)h;

	internal static long CountTreeRange(std.ahe _First, std.ahe _Last, std.input_iterator_tag _Tag)
	{
		long count = 0L;
		for (byte* node = *(byte**)&_First; node != *(byte**)&_Last; node = TreeNext(node))
		{
			count++;
		}

		return count;
	}

	// error_code and error_condition are { int value; const error_category* category; }.
	static readonly IntPtr GenericCategory = System.Runtime.InteropServices.Marshal.AllocHGlobal(16);
	/// <summary>
	/// Both categories are 16-byte blocks that nothing writes, unlike the library's category
	/// objects, which carry a vtable so that name, message and the equivalence members can be
	/// called.
	/// </summary>
	static readonly IntPtr SystemCategory = System.Runtime.InteropServices.Marshal.AllocHGlobal(16);

	internal static void DestroyErrorCategory(std.error_category* h) { }
	internal static std.error_category* ErrorCodeCategory(std.error_code* _Code) => *(std.error_category**)((byte*)_Code + 8);
	internal static std.error_category* ConditionCategory(std.error_condition* h) => *(std.error_category**)((byte*)h + 8);
	internal static std.error_category* generic_category() => (std.error_category*)GenericCategory;
	internal static std.error_category* system_category() => (std.error_category*)SystemCategory;

	internal static std.error_condition* InitErrorCondition(std.error_condition* h, int _Val, std.error_category* _Cat)
	{
		*(int*)h = _Val;
		*(std.error_category**)((byte*)h + 8) = _Cat;
		return h;
	}
}
