using System;
using System.Runtime.InteropServices;
using CaptureParameters;

namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

/// <summary>
/// Video digital zoom parameter. The base gets the upcast pointer; this class keeps the raw one for
/// its zoom calls.
/// </summary>
public class ICaptureParameterVideoDigitalZoomProxy : IVideoCaptureParameterProxy {
  private HandleRef swigCPtr;

  public ICaptureParameterVideoDigitalZoomProxy(IntPtr cPtr, bool cMemoryOwn) : base(Native.ICaptureParameterVideoDigitalZoomProxy_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ICaptureParameterVideoDigitalZoomProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ICaptureParameterVideoDigitalZoomProxy() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // swigCMemOwn is shared with the bases; clearing it here keeps them from deleting the same
        // object again.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.delete_ICaptureParameterVideoDigitalZoomProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public override bool Equals(System.Object obj) {
    if (!(obj is ICaptureParameterVideoDigitalZoomProxy)) {
      return false;
    }
    return ((ICaptureParameterVideoDigitalZoomProxy)obj).swigCPtr.Handle.ToInt64() == this.swigCPtr.Handle.ToInt64();
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  public virtual int getNumberOfSteps() {
    int ret = Native.ICaptureParameterVideoDigitalZoomProxy_getNumberOfSteps(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual int getZoomStep() {
    int ret = Native.ICaptureParameterVideoDigitalZoomProxy_getZoomStep(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  /// <summary>
  /// The range check happens natively and surfaces as a thrown error.
  /// </summary>
  public virtual void setZoomStep(int step) {
    Native.ICaptureParameterVideoDigitalZoomProxy_setZoomStep(swigCPtr, step);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

  public virtual double getMagnification(int zoomStep) {
    double ret = Native.ICaptureParameterVideoDigitalZoomProxy_getMagnification(swigCPtr, zoomStep);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

}

}
