// Stand-in for the SDK's native half, which can't be had: the native types and functions that the
// managed code names, kept under the names it uses, over unmanaged memory and GC handles. The
// video server these talk to is NvrServer.cs beside this file.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Selriren
{
	// The native helpers' namespace; the managed files import it and use none of its types.
}

namespace Galrarel
{
	/// <summary>
	/// The native error code; its values are AvgError's.
	/// </summary>
	internal enum AvgError_t
	{
	}

	internal static class IQuery
	{
		internal enum QueryState_t
		{
		}
	}

	/// <summary>
	/// A native event, alarm, query result, response and frame: each holds a GC handle to the
	/// fields the server reported, keyed by member name. The stand-in server makes none of them.
	/// </summary>
	internal struct db
	{
		internal int m_fields;

		internal static unsafe void Free(db* pEvent)
		{
			((GCHandle)new IntPtr(pEvent->m_fields)).Free();
			Marshal.FreeHGlobal((IntPtr)pEvent);
		}
	}

	internal struct cv
	{
		internal int m_fields;
	}

	internal struct cx
	{
	}

	internal struct dk
	{
	}

	internal struct dl
	{
	}

	/// <summary>
	/// A native entity: a GC handle to the server's entity.
	/// </summary>
	internal struct fi
	{
		internal int m_entity;

		internal NvrEntity Entity
		{
			get { return (NvrEntity)((GCHandle)new IntPtr(this.m_entity)).Target; }
		}
	}

	[StructLayout(LayoutKind.Explicit, Size = 32)]
	internal struct PtzPreset
	{
		[FieldOffset(0)]
		internal byte m_index;

		[FieldOffset(4)]
		internal std.NativeString m_name;
	}
}

namespace Owl
{
	/// <summary>
	/// The native mutexes: the managed code locks the object itself, and there is nothing native
	/// to free.
	/// </summary>
	internal class ky : IDisposable
	{
		public void Dispose()
		{
		}
	}

	internal class ku : ky
	{
	}

	/// <summary>
	/// A native text transaction as the server reported it.
	/// </summary>
	internal class rt : IDisposable
	{
		internal string TextSourceId;
		internal string TextSourceName;
		internal DateTime Start;
		internal DateTime End;
		internal List<TorreVio.ITransactionLine> Lines = new List<TorreVio.ITransactionLine>();

		public void Dispose()
		{
			this.Lines.Clear();
		}
	}

	/// <summary>
	/// A native image; the stand-in holds no recorded frames, so there is nothing to free.
	/// </summary>
	internal class vg : IDisposable
	{
		public void Dispose()
		{
		}
	}

	/// <summary>
	/// Frees a native event handed out by the native side.
	/// </summary>
	internal struct IAutoNativePtrDeleter
	{
		internal unsafe void Delete(Galrarel.db* pNative)
		{
			Galrarel.db.Free(pNative);
		}
	}

	internal partial class AutoNativeEventPtr
	{
		public unsafe AutoNativeEventPtr(Galrarel.db* pNative, IAutoNativePtrDeleter* pDeleter)
		{
			this.pNative = pNative;
			this.m_pDeleter = pDeleter;
		}

		public unsafe void Clear()
		{
			if (this.pNative != null)
			{
				this.m_pDeleter->Delete(this.pNative);
				this.pNative = null;
			}
		}
	}
}

namespace Utils
{
	/// <summary>
	/// Reads of a native event's fields.
	/// </summary>
	internal static class NativeMethods
	{
		internal static unsafe int aar__object_event__get_category(Galrarel.db* pEvent)
		{
			return aar__object_event__get_field<int>(pEvent, "Category");
		}

		internal static unsafe int aar__object_event__get_link_mode(Galrarel.db* pEvent)
		{
			return aar__object_event__get_field<int>(pEvent, "LinkMode");
		}

		internal static unsafe T aar__object_event__get_field<T>(Galrarel.db* pEvent, string name)
		{
			Dictionary<string, object> fields = (Dictionary<string, object>)((GCHandle)new IntPtr(pEvent->m_fields)).Target;
			object value;
			return fields.TryGetValue(name, out value) ? (T)value : default(T);
		}
	}
}

namespace TorreVio
{
	/// <summary>
	/// The native halves of the wrappers: the callback handles they register, at the offsets
	/// Module1 clears.
	/// </summary>
	internal struct DeviceNativeImpl
	{
		internal wv m_infoChange;
		internal ww m_entityListAdd;
	}

	[StructLayout(LayoutKind.Explicit, Size = 28)]
	internal struct EntityNativeImpl
	{
		[FieldOffset(24)]
		internal wx m_infoChange;
	}

	[StructLayout(LayoutKind.Explicit, Size = 64)]
	internal struct EntityCameraNativeImpl
	{
		[FieldOffset(0)]
		internal EntityNativeImpl m_entity;

		[FieldOffset(48)]
		internal wy m_manualRecordStateChange;

		[FieldOffset(56)]
		internal wz m_manualRecordError;
	}

	[StructLayout(LayoutKind.Explicit, Size = 8)]
	internal struct AlarmNativeImpl
	{
		[FieldOffset(4)]
		internal Galrarel.cv m_alarm;
	}

	/// <summary>
	/// Native strings hold a pointer to a UTF-16 copy of their text at offset 0.
	/// </summary>
	internal static class StringOps
	{
		public static unsafe string StdStringToSystemString(std.NativeString* value)
		{
			return Marshal.PtrToStringUni(*(IntPtr*)value);
		}

		public static unsafe std.NativeString* SystemStringToStdString(string value)
		{
			std.NativeString* result = (std.NativeString*)Marshal.AllocHGlobal(sizeof(std.NativeString));
			*(IntPtr*)result = Marshal.StringToHGlobalUni(value);
			return result;
		}

		public static unsafe void DeleteStdString(std.NativeString* value)
		{
			std.NativeString.Destroy(value);
			Marshal.FreeHGlobal((IntPtr)value);
		}
	}
}

// The handles through which the native side calls a managed delegate: each holds a GC handle.
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct wf { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct wj { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct wk { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct wm { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct wn { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct wr { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct wv { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ww { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct wx { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct wy { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct wz { }

internal struct HICON__
{
}

internal partial class Module1
{
	internal static unsafe void dkx(std.NativeString* destination, std.NativeString* source)
	{
		IntPtr text = *(IntPtr*)source;
		*(IntPtr*)destination = text == IntPtr.Zero ? IntPtr.Zero : Marshal.StringToHGlobalUni(Marshal.PtrToStringUni(text));
	}

	internal static unsafe void dky(std.NativeString* value)
	{
		Marshal.FreeHGlobal(*(IntPtr*)value);
		*(IntPtr*)value = IntPtr.Zero;
	}

	public static unsafe std.NativeString* AssignNativeString(std.NativeString* target, std.NativeString* source)
	{
		if (target != source)
		{
			Module1.dky(target);
			Module1.dkx(target, source);
		}
		return target;
	}

	internal static unsafe void cri(std.NativeObject* destination, std.NativeObject* source)
	{
		*destination = *source;
	}

	/// <summary>
	/// The native alarm's fields, which dlr and dls mark assigned or unassigned.
	/// </summary>
	internal static unsafe Dictionary<string, object> dnj(Galrarel.cv* alarm)
	{
		return (Dictionary<string, object>)((GCHandle)new IntPtr(alarm->m_fields)).Target;
	}

	internal static void dlr(Dictionary<string, object> alarm)
	{
		alarm["Assigned"] = true;
	}

	internal static void dls(Dictionary<string, object> alarm)
	{
		alarm["Assigned"] = false;
	}

	/// <summary>
	/// Icons from Bitmap.GetHicon belong to System.Drawing here; there is no native icon to free.
	/// </summary>
	internal static unsafe int DestroyIcon(HICON__* icon)
	{
		return 1;
	}

	/// <summary>
	/// The delegate behind a handle, or null when none is registered.
	/// </summary>
	internal static unsafe T HandleTarget<T>(void* handle) where T : class
	{
		int value = handle == null ? 0 : *(int*)handle;
		return value == 0 ? null : (T)((GCHandle)new IntPtr(value)).Target;
	}
}
