/*
 * Wraps a native panorama update event that pairs a capture object with an image index. The
 * constructor takes ownership of the new native event, and getCapture returns a wrapper that does
 * not own the native capture.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {
using System;
using System.Runtime.InteropServices;
using CaptureParameters;

public class PanoramaUpdateEventProxy : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public PanoramaUpdateEventProxy(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(PanoramaUpdateEventProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~PanoramaUpdateEventProxy() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.delete_PanoramaUpdateEventProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public override bool Equals(object obj) {
    PanoramaUpdateEventProxy that = obj as PanoramaUpdateEventProxy;
    if (that == null) return false;
    return this.swigCPtr.Handle.ToInt64() == that.swigCPtr.Handle.ToInt64();
  }

  public override int GetHashCode() {
    Int64 pointerVal = (Int64)swigCPtr.Handle;
    return (int)pointerVal;
  }

/// <summary>
/// The capture is passed by address, and a null capture becomes a zero pointer.
/// </summary>
public PanoramaUpdateEventProxy(ICaptureProxy capture, int index) : this(Native.new_PanoramaUpdateEventProxy(ICaptureProxy.getCPtr(capture), index), true) {
  if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
}

  public int getImageIndex() {
    // Returns the index given at construction as native code stores it, with no range check on
    // either side.
    int ret = Native.PanoramaUpdateEventProxy_getImageIndex(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public ICaptureProxy getCapture() {
    // Each call builds a new wrapper, and wrappers over the same capture compare equal by address.
    ICaptureProxy ret = new ICaptureProxy(Native.PanoramaUpdateEventProxy_getCapture(swigCPtr), false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

}

}
