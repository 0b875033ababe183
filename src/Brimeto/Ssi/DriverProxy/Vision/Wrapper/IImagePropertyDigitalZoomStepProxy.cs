/*
 * Wraps a native digital zoom step property and reads the current step as an int through
 * CaptureParameters.Native, rethrowing any pending native error. The wrapper keeps its own handle
 * alongside the upcast one passed to IImagingPropertyProxy.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {
using System;
using System.Runtime.InteropServices;

public class IImagePropertyDigitalZoomStepProxy : IImagingPropertyProxy {
  private HandleRef swigCPtr;

  public IImagePropertyDigitalZoomStepProxy(IntPtr cPtr, bool cMemoryOwn) : base(global::CaptureParameters.Native.ImagePropertyDigitalZoomStepUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(IImagePropertyDigitalZoomStepProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IImagePropertyDigitalZoomStepProxy() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          global::CaptureParameters.Native.DeleteImagePropertyDigitalZoomStep(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public override bool Equals(object obj) {
    return (obj is IImagePropertyDigitalZoomStepProxy o) && swigCPtr.Handle == o.swigCPtr.Handle;
  }

  public override int GetHashCode() {
    // Casting the handle to int drops its upper 32 bits, so distinct native objects can share a
    // hash while Equals still tells them apart by the full handle.
    return (int)swigCPtr.Handle.ToInt64();
  }

  public virtual int getZoomStep() {
    int ret = global::CaptureParameters.Native.ImagePropertyDigitalZoomStepGetZoomStep(swigCPtr);
    if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
    return ret;
  }

}

}
