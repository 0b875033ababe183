/*
 * Wraps a native aperture property and exposes its focal number as a double read through
 * CaptureParameters.Native; any pending native error is rethrown after the call.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {
using System;
using System.Runtime.InteropServices;

public class IImagePropertyApertureProxy : IImagingPropertyProxy {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer returned by the upcast call, while this class keeps cPtr.
  /// Aperture calls and base calls may therefore each use a different handle.
  /// </summary>
  public IImagePropertyApertureProxy(IntPtr cPtr, bool cMemoryOwn) : base(global::CaptureParameters.Native.ImagePropertyApertureUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(IImagePropertyApertureProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IImagePropertyApertureProxy() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          // Ownership is cleared before the delete and the handle is zeroed after it, so a second
          // Dispose or the finalizer does nothing at this level.
          swigCMemOwn = false;
          global::CaptureParameters.Native.DeleteImagePropertyAperture(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public override bool Equals(object obj) {
    return (obj is IImagePropertyApertureProxy o) && swigCPtr.Handle == o.swigCPtr.Handle;
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  public virtual double getFocalNumber() {
    double ret = global::CaptureParameters.Native.ImagePropertyApertureGetFocalNumber(swigCPtr);
    if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
    return ret;
  }

}

}
