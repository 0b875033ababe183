/*
 * Wraps a native panorama-status event that carries an estimate object. A wrapper built here owns
 * the native event, while the estimate handed out by getEstimate does not own its memory.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {
using System;
using System.Runtime.InteropServices;
using CaptureParameters;

public class PanoramaStatusUpdateEventProxy : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public PanoramaStatusUpdateEventProxy(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(PanoramaStatusUpdateEventProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PanoramaStatusUpdateEventProxy() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.delete_PanoramaStatusUpdateEventProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public override bool Equals(object obj) {
    PanoramaStatusUpdateEventProxy that = obj as PanoramaStatusUpdateEventProxy;
    if (that == null) return false;
    return this.swigCPtr.Handle.ToInt64() == that.swigCPtr.Handle.ToInt64();
  }

  public override int GetHashCode() {
    Int64 pointerVal = (Int64)swigCPtr.Handle;
    return (int)pointerVal;
  }

/// <summary>
/// The estimate is passed by address, so a null estimate reaches native code as a zero pointer.
/// </summary>
public PanoramaStatusUpdateEventProxy(IPanoramaEstimateProxy estimate) : this(Native.new_PanoramaStatusUpdateEventProxy(IPanoramaEstimateProxy.getCPtr(estimate)), true) {
  if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
}

  public IPanoramaEstimateProxy getEstimate() {
    // The returned wrapper does not own the native estimate, so disposing it frees nothing.
    IPanoramaEstimateProxy ret = new IPanoramaEstimateProxy(Native.PanoramaStatusUpdateEventProxy_getEstimate(swigCPtr), false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

}

}
