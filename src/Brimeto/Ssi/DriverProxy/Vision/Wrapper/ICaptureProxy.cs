/*
 * Wraps a native capture object, reporting its capture type and producing independent copies of
 * it. The wrapper keeps a handle plus an ownership flag; Dispose, also reached from the finalizer,
 * deletes the native object only when that flag is set. Every native call checks
 * Native.NativeErrorState afterwards and throws any pending error.
 */
using System;
using System.Runtime.InteropServices;
using CaptureParameters;

namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

public class ICaptureProxy : global::System.IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Protected so subclasses can read or clear ownership during their own disposal.
  /// </summary>
  protected bool swigCMemOwn;

  public ICaptureProxy(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ICaptureProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ICaptureProxy() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.delete_ICaptureProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public override bool Equals(object obj) {
    ICaptureProxy o = obj as ICaptureProxy;
    // Any two wrappers holding the same native address are equal, whether or not either owns it.
    return (o != null && (swigCPtr.Handle.ToInt64() == o.swigCPtr.Handle.ToInt64()));
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  public virtual CaptureTypeProxy getCaptureType() {
    CaptureTypeProxy ret = (CaptureTypeProxy)Native.ICaptureProxy_getCaptureType(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual ICaptureProxy clone() {
    global::System.IntPtr cPtr = Native.ICaptureProxy_clone(swigCPtr);
    // A zero pointer gives null; otherwise the copy is owned by the new wrapper, which is always
    // of this class whatever the source was.
    ICaptureProxy ret = (cPtr == global::System.IntPtr.Zero) ? null : new ICaptureProxy(cPtr, true);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

}

}
