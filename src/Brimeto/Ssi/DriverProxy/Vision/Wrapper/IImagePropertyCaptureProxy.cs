/*
 * Wraps a native capture property on top of ICaptureProxy. It has no finalizer and no native
 * delete call, so it never frees the native object itself.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {
using System;
using System.Runtime.InteropServices;

public class IImagePropertyCaptureProxy : ICaptureProxy {
  private HandleRef swigCPtr;

  public IImagePropertyCaptureProxy(IntPtr cPtr, bool cMemoryOwn) : base(global::CaptureParameters.Native.ImagePropertyCaptureUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(IImagePropertyCaptureProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          // An owning wrapper cannot release its native object here. Dispose throws after clearing
          // the flag and skips the handle reset and base.Dispose; a later Dispose call finds the
          // flag cleared and proceeds normally.
          throw new MethodAccessException("C++ destructor does not have public access");
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public override bool Equals(object obj) {
    return (obj is IImagePropertyCaptureProxy o) && swigCPtr.Handle == o.swigCPtr.Handle;
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

}

}
