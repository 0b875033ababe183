/*
 * Wraps a native JPEG-settings image property as a managed imaging property, keeping the derived
 * pointer here and an upcast pointer in the base class. Dispose deletes the native object only
 * when it is owned, zeroes the handle and then disposes the base. The quality getter reads through
 * the same handle.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

  public class IImagePropertyJpegSettingsProxy : IImagingPropertyProxy {
    private HandleRef swigCPtr;

    public IImagePropertyJpegSettingsProxy(IntPtr cPtr, bool cMemoryOwn) : base(global::CaptureParameters.Native.IImagePropertyJpegSettingsProxy_SWIGUpcast(cPtr), cMemoryOwn) {
      swigCPtr = new HandleRef(this, cPtr);
    }

    public static HandleRef getCPtr(IImagePropertyJpegSettingsProxy obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~IImagePropertyJpegSettingsProxy() {
      Dispose();
    }

    public override void Dispose() {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            global::CaptureParameters.Native.delete_IImagePropertyJpegSettingsProxy(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        System.GC.SuppressFinalize(this);
        base.Dispose();
      }
    }

    public override bool Equals(Object obj) {
      bool ret = false;
      if (!(obj is IImagePropertyJpegSettingsProxy))
        ret = false;
      else {
        IImagePropertyJpegSettingsProxy i = (IImagePropertyJpegSettingsProxy)obj;
        // Equality is identity of the native pointer, so two wrappers created separately over the
        // same native object compare equal.
        if (swigCPtr.Handle != i.swigCPtr.Handle)
          ret = false;
        else
          ret = true;
      }
      return ret;
    }

    public override int GetHashCode() {
      return ((int)swigCPtr.Handle.ToInt64());
    }

    public virtual double getQuality() {
      double ret = global::CaptureParameters.Native.IImagePropertyJpegSettingsProxy_getQuality(swigCPtr);
      // The native call reports failure through a shared pending-error state rather than its
      // return value, so that state is checked before the result is returned.
      if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
      return ret;
    }
  }

}
