/*
 * Wraps a native optical-zoom capture parameter: it reads the number of zoom steps, reads and sets
 * the current step, and looks up the magnification for a given step. It has no base wrapper, so it
 * holds the ownership flag itself, and Dispose releases only its own handle. Each native call is
 * followed by a check of Native.NativeErrorState that throws any pending error.
 */
using System;
using System.Runtime.InteropServices;
using CaptureParameters;

namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

public class ICaptureParameterOpticalZoomProxy : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Tells Dispose whether to delete the native object; it is protected so derived wrappers can
  /// read and clear it.
  /// </summary>
  protected bool swigCMemOwn;

  public ICaptureParameterOpticalZoomProxy(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ICaptureParameterOpticalZoomProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ICaptureParameterOpticalZoomProxy() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.delete_ICaptureParameterOpticalZoomProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Finalization is suppressed even when the handle was already zero, so the finalizer never
      // runs after any Dispose.
      GC.SuppressFinalize(this);
    }
  }

  public override bool Equals(System.Object obj) {
    if (!(obj is ICaptureParameterOpticalZoomProxy)) {
      return false;
    }
    return ((ICaptureParameterOpticalZoomProxy)obj).swigCPtr.Handle.ToInt64() == this.swigCPtr.Handle.ToInt64();
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  public virtual int getNumberOfSteps() {
    int ret = Native.ICaptureParameterOpticalZoomProxy_getNumberOfSteps(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual int getZoomStep() {
    int ret = Native.ICaptureParameterOpticalZoomProxy_getZoomStep(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual void setZoomStep(int step) {
    // The step is passed on unchanged; it is not checked against getNumberOfSteps here.
    Native.ICaptureParameterOpticalZoomProxy_setZoomStep(swigCPtr, step);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

  public virtual double getMagnification(int zoomStep) {
    // Any step number may be asked for, not only the current one.
    double ret = Native.ICaptureParameterOpticalZoomProxy_getMagnification(swigCPtr, zoomStep);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

}

}
