/*
 * Wraps a native exposure compensation property and reads its exposure value as a double. Dispose
 * deletes the native object when owned, zeroes the handle so repeated calls do nothing at this
 * level, suppresses finalization and then runs the base Dispose.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {
using System;
using System.Runtime.InteropServices;

public class IImagePropertyExposureCompensationProxy : IImagingPropertyProxy {
  private HandleRef swigCPtr;

  public IImagePropertyExposureCompensationProxy(IntPtr cPtr, bool cMemoryOwn) : base(global::CaptureParameters.Native.ImagePropertyExposureCompensationUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(IImagePropertyExposureCompensationProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IImagePropertyExposureCompensationProxy() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          global::CaptureParameters.Native.DeleteImagePropertyExposureCompensation(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public override bool Equals(object obj) {
    // Only another exposure compensation wrapper with the same handle compares equal. Ownership is
    // ignored, so an owning and a non-owning wrapper of one object are equal.
    return (obj is IImagePropertyExposureCompensationProxy o) && swigCPtr.Handle == o.swigCPtr.Handle;
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  /// <summary>
  /// The value is read from native code on each call and not cached; if a native error is pending,
  /// it is thrown instead of returning the value.
  /// </summary>
  public virtual double getExposureValue() {
    double ret = global::CaptureParameters.Native.ImagePropertyExposureCompensationGetExposureValue(swigCPtr);
    if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
    return ret;
  }

}

}
