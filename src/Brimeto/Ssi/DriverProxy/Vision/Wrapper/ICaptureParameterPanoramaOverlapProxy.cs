/*
 * Wraps a native panorama-overlap capture parameter and exposes get and set for an integer
 * overlap. It builds on the panoramic parameter base by passing it an upcast pointer. Dispose
 * frees this type's native object before letting the base release its own handle. Errors raised by
 * either native call surface as exceptions through Native.NativeErrorState.
 */
using System;
using System.Runtime.InteropServices;
using CaptureParameters;

namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

public class ICaptureParameterPanoramaOverlapProxy : IPanoramicCaptureParameterProxy {
  private HandleRef swigCPtr;

  public ICaptureParameterPanoramaOverlapProxy(IntPtr cPtr, bool cMemoryOwn) : base(Native.ICaptureParameterPanoramaOverlapProxy_SWIGUpcast(cPtr), cMemoryOwn) {
    this.swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ICaptureParameterPanoramaOverlapProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ICaptureParameterPanoramaOverlapProxy() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (this.swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.delete_ICaptureParameterPanoramaOverlapProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Runs inside the lock after the handle is cleared, so the base still releases even when
      // this layer had nothing to free.
      base.Dispose();
    }
  }

  public override bool Equals(System.Object obj) {
    if (!(obj is ICaptureParameterPanoramaOverlapProxy)) {
      return false;
    }
    return ((ICaptureParameterPanoramaOverlapProxy)obj).swigCPtr.Handle.ToInt64() == this.swigCPtr.Handle.ToInt64();
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  public virtual int getOverlap() {
    int ret = Native.ICaptureParameterPanoramaOverlapProxy_getOverlap(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual void setOverlap(int overlap) {
    // The overlap value is passed unchanged, with no range check on the managed side.
    Native.ICaptureParameterPanoramaOverlapProxy_setOverlap(swigCPtr, overlap);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

}

}
