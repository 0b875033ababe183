/*
 * Wraps a native video-streaming listener by its address and lets a managed subclass that
 * overrides videoStreamigUpdate receive calls from native code. The parameterless constructor
 * creates the native object, checks for a pending native error, then connects. Connecting pins
 * this object with a GCHandle, records it in a static table keyed by native address when the
 * override exists, and hands native code one shared static delegate. When native code calls back,
 * the delegate looks up the listener by address and forwards a non-owning event wrapper. Disposing
 * an owning instance removes the table entry and frees the handle before the native object is
 * deleted.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using CaptureParameters;

public class IVideoStreamingUpdateListenerProxy : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  /// <summary>
  /// Keeps this object reachable from the callback table until SwigDirectorDisconnect frees it.
  /// </summary>
  GCHandle gch;
  public IVideoStreamingUpdateListenerProxy(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(IVideoStreamingUpdateListenerProxy obj) {
    // A null listener becomes a zero address, so native code receives a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IVideoStreamingUpdateListenerProxy() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      // A zero address marks an already disposed wrapper, so a second Dispose or a later finalizer
      // only suppresses finalization.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Runs only when this object owned the native memory, so the table entry stays in place
          // for non-owning wrappers. It leaves the table before the native address is freed.
          SwigDirectorDisconnect();
          Native.delete_IVideoStreamingUpdateListenerProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public override bool Equals(object obj) {
    IVideoStreamingUpdateListenerProxy that = obj as IVideoStreamingUpdateListenerProxy;
    if (that == null) return false;
    // Wrappers compare by native address, so two wrappers over one native object are equal, and so
    // are any two disposed ones.
    return this.swigCPtr.Handle.ToInt64() == that.swigCPtr.Handle.ToInt64();
  }

  public override int GetHashCode() {
    Int64 pointerVal = (Int64)swigCPtr.Handle;
    // Keeps only the low 32 bits, so 0x100000010 hashes to 0x10.
    return (int)pointerVal;
  }

  public virtual void videoStreamigUpdate(VideoStreamingUpdateEventProxy arg0) {
    Native.IVideoStreamingUpdateListenerProxy_videoStreamigUpdate(swigCPtr, VideoStreamingUpdateEventProxy.getCPtr(arg0));
    // Native failures are stored in shared error state rather than thrown, so each call checks and
    // rethrows here.
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

public IVideoStreamingUpdateListenerProxy() : this(Native.new_IVideoStreamingUpdateListenerProxy(), true) {
  // Checked before connecting, so a failed native construction never enters the callback table.
  if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  SwigDirectorConnect();
}

  private void SwigDirectorConnect() {
    this.gch = GCHandle.Alloc(this);
    // Only registered when a subclass overrides the callback; the dispatcher drops a callback
    // that finds no entry.
    if(SwigIsMethodOverridden("videoStreamigUpdate", swigMethodTypes0))
    {
      lock (swigVideoStreamigUpdateReferences)
      {
        swigVideoStreamigUpdateReferences.Add(swigCPtr.Handle, this.gch);
      }
    }
    // The delegate is a static field, which keeps it reachable for as long as native code may call
    // it.
    Native.IVideoStreamingUpdateListenerProxy_director_connect(swigCPtr, swigVideoStreamigUpdateDelegate);
  }

  private void SwigDirectorDisconnect() {
    lock (swigVideoStreamigUpdateReferences)
    {
      swigVideoStreamigUpdateReferences.Remove(swigCPtr.Handle);
    }
    if (gch.IsAllocated) gch.Free();
  }

  public delegate void UpdateDispatchDelegate(IntPtr arg0, IntPtr arg1);

  /// <summary>
  /// Native code passes the listener's own address as cPtr. The lock covers only the lookup, so the
  /// override runs outside it.
  /// </summary>
  private static void SwigDirectorVideoStreamigUpdate(IntPtr cPtr, IntPtr arg0) {
    IVideoStreamingUpdateListenerProxy listener;
    lock (swigVideoStreamigUpdateReferences)
    {
      GCHandle gch;
      if (!swigVideoStreamigUpdateReferences.TryGetValue(cPtr, out gch)) return;
      listener = (IVideoStreamingUpdateListenerProxy)gch.Target;
    }
    // The event wrapper does not own its memory, so disposing it leaves the native event alive.
    listener.videoStreamigUpdate(new VideoStreamingUpdateEventProxy(arg0, false));
  }

  private bool SwigIsMethodOverridden(string methodName, Type[] methodTypes) {
    System.Reflection.MethodInfo methodInfo = null;
    // Without DeclaredOnly this list includes inherited methods, but an overridden method appears
    // once, carrying the subclass as its declaring type.
    System.Reflection.MethodInfo[] methodInfos = GetType().GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
    for (int i = 0; i < methodInfos.Length; i++)
    {
      methodInfo = methodInfos[i];
      if (methodInfo.Name == methodName)
      {
        System.Reflection.ParameterInfo[] parameters = methodInfo.GetParameters();
        if (parameters != null && parameters.Length == methodTypes.Length)
        {
          bool same = true;
          for (int j = 0; j < parameters.Length; j++)
          {
            if (parameters[j].ParameterType != methodTypes[j])
              { same = false; break; }
          }
          if (same == true)
          {
            break;
          }
        }
      }
      methodInfo = null;
    }
    // True only when a method with this name and parameter types exists and is declared on a
    // subclass.
    return methodInfo != null && methodInfo.DeclaringType.IsSubclassOf(typeof(IVideoStreamingUpdateListenerProxy));
  }

  static Type[] swigMethodTypes0 = new Type[] { typeof(VideoStreamingUpdateEventProxy) };
  static UpdateDispatchDelegate swigVideoStreamigUpdateDelegate = new UpdateDispatchDelegate(SwigDirectorVideoStreamigUpdate);
  static Dictionary<IntPtr, GCHandle> swigVideoStreamigUpdateReferences = new Dictionary<IntPtr, GCHandle>();

}

}
