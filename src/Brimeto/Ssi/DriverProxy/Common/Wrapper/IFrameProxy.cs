/*
 * Wraps a native frame pointer, either owning it or borrowing it. The cMemoryOwn flag decides
 * whether Dispose or the finalizer deletes the native object. The frame type and clone calls check
 * the shared native error state afterward and throw any pending error.
 */
using System;
using System.Runtime.InteropServices;
using CaptureParameters;

namespace Brimeto.Ssi.DriverProxy.Common.Wrapper {

/// <summary>
/// Wraps a native capture frame (the part of the field of view a capture covers).
/// </summary>
public class IFrameProxy : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public IFrameProxy(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(IFrameProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IFrameProxy() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Ownership is cleared before the delete, so a second Dispose, from the finalizer or a
          // caller, never deletes twice.
          Native.delete_IFrameProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public override bool Equals(System.Object obj) {
    if (!(obj is IFrameProxy)) {
      return false;
    }
    // Equality is by native address, so a clone never equals its source.
    return ((IFrameProxy)obj).swigCPtr.Handle.ToInt64() == this.swigCPtr.Handle.ToInt64();
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  public virtual FrameTypeProxy getFrameType() {
    // The native int is cast to FrameTypeProxy, whose values follow declaration order starting at
    // zero.
    FrameTypeProxy ret = (FrameTypeProxy)Native.IFrameProxy_getFrameType(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual IFrameProxy clone() {
    IntPtr cPtr = Native.IFrameProxy_clone(swigCPtr);
    // The clone is a new native object owned by the returned wrapper.
    IFrameProxy ret = (cPtr == IntPtr.Zero) ? null : new IFrameProxy(cPtr, true);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

}

}
