/*
 * Wraps a native panorama-state event that holds one state value. The wrapper frees the native
 * event on Dispose or finalization only when it owns it.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {
using System;
using System.Runtime.InteropServices;
using CaptureParameters;

public class PanoramaStateUpdateEventProxy : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public PanoramaStateUpdateEventProxy(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(PanoramaStateUpdateEventProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PanoramaStateUpdateEventProxy() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Ownership is cleared before deleting, so a repeated Dispose cannot delete the native
          // event twice.
          Native.delete_PanoramaStateUpdateEventProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public override bool Equals(object obj) {
    PanoramaStateUpdateEventProxy that = obj as PanoramaStateUpdateEventProxy;
    if (that == null) return false;
    return this.swigCPtr.Handle.ToInt64() == that.swigCPtr.Handle.ToInt64();
  }

  public override int GetHashCode() {
    Int64 pointerVal = (Int64)swigCPtr.Handle;
    return (int)pointerVal;
  }

/// <summary>
/// The state crosses to native code as its integer value, and the wrapper owns the new event.
/// </summary>
public PanoramaStateUpdateEventProxy(PanoramaStateProxy panoramaState) : this(Native.new_PanoramaStateUpdateEventProxy((int)panoramaState), true) {
  if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
}

  public PanoramaStateProxy getState() {
    // Casting the returned integer back to the enum never fails, even for a value with no named
    // member.
    PanoramaStateProxy ret = (PanoramaStateProxy)Native.PanoramaStateUpdateEventProxy_getState(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

}

}
