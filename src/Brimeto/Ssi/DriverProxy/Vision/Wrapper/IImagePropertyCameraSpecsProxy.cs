/*
 * Wraps a native camera specs property and offers a static lookup of its related contract camera
 * property, a wrapper type from Brimeto.ContractsProxy.Wrapper. Dispose deletes the native object
 * only when this wrapper owns it, and then continues into the base class's Dispose.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {
using System;
using System.Runtime.InteropServices;
using Brimeto.ContractsProxy.Wrapper;

public class IImagePropertyCameraSpecsProxy : IImagingPropertyProxy {
  private HandleRef swigCPtr;

  public IImagePropertyCameraSpecsProxy(IntPtr cPtr, bool cMemoryOwn) : base(global::CaptureParameters.Native.ImagePropertyCameraSpecsUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(IImagePropertyCameraSpecsProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IImagePropertyCameraSpecsProxy() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          global::CaptureParameters.Native.DeleteImagePropertyCameraSpecs(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public override bool Equals(object obj) {
    return (obj is IImagePropertyCameraSpecsProxy o) && swigCPtr.Handle == o.swigCPtr.Handle;
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  /// <summary>
  /// Because the method is static, it accepts a null iObj and passes it on as a zero handle. A zero
  /// result pointer yields null, and a non-zero result is wrapped without ownership. A pending
  /// native error is thrown after that wrapper is built.
  /// </summary>
  public static ICameraPropertyProxy getContractProperty(IImagePropertyCameraSpecsProxy iObj) {
    IntPtr cPtr = global::CaptureParameters.Native.ImagePropertyCameraSpecsGetContractProperty(IImagePropertyCameraSpecsProxy.getCPtr(iObj));
    ICameraPropertyProxy ret = (cPtr == IntPtr.Zero) ? null : new ICameraPropertyProxy(cPtr, false);
    if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
    return ret;
  }

}

}
