/*
 * Wraps a native optical-zoom-step image property as a managed imaging property, holding the
 * derived pointer while the base class holds the upcast one. Dispose deletes the native object
 * only when this wrapper owns it, then clears the handle and lets the base release its part. The
 * zoom-step getter raises any error the native layer recorded.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

  public class IImagePropertyOpticalZoomStepProxy : IImagingPropertyProxy {
    private HandleRef swigCPtr;

    public IImagePropertyOpticalZoomStepProxy(IntPtr cPtr, bool cMemoryOwn) : base(global::CaptureParameters.Native.IImagePropertyOpticalZoomStepProxy_SWIGUpcast(cPtr), cMemoryOwn) {
      swigCPtr = new HandleRef(this, cPtr);
    }

    public static HandleRef getCPtr(IImagePropertyOpticalZoomStepProxy obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~IImagePropertyOpticalZoomStepProxy() {
      Dispose();
    }

    public override void Dispose() {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            global::CaptureParameters.Native.delete_IImagePropertyOpticalZoomStepProxy(swigCPtr);
          }
          // The handle is zeroed whether or not this wrapper owned the object, so a non-owning
          // wrapper also stops referring to it after Dispose.
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        System.GC.SuppressFinalize(this);
        base.Dispose();
      }
    }

    public override bool Equals(Object obj) {
      bool ret = false;
      if (!(obj is IImagePropertyOpticalZoomStepProxy))
        ret = false;
      else {
        IImagePropertyOpticalZoomStepProxy i = (IImagePropertyOpticalZoomStepProxy)obj;
        if (swigCPtr.Handle != i.swigCPtr.Handle)
          ret = false;
        else
          ret = true;
      }
      return ret;
    }

    public override int GetHashCode() {
      // The hash is the pointer cut to 32 bits. Wrappers that are equal by pointer therefore
      // always produce the same hash.
      return ((int)swigCPtr.Handle.ToInt64());
    }

    public virtual int getZoomStep() {
      int ret = global::CaptureParameters.Native.IImagePropertyOpticalZoomStepProxy_getZoomStep(swigCPtr);
      if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
      return ret;
    }
  }

}
