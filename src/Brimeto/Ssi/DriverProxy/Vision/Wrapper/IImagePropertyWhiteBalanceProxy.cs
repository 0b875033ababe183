/*
 * Wraps a native white-balance image property as a managed imaging property, with the derived
 * pointer kept here and an upcast pointer passed to the base class. Dispose deletes the native
 * object only when it is owned, resets the handle and disposes the base. The getter converts the
 * native white-balance code to the managed enum.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

  public class IImagePropertyWhiteBalanceProxy : IImagingPropertyProxy {
    private HandleRef swigCPtr;

    public IImagePropertyWhiteBalanceProxy(IntPtr cPtr, bool cMemoryOwn) : base(global::CaptureParameters.Native.IImagePropertyWhiteBalanceProxy_SWIGUpcast(cPtr), cMemoryOwn) {
      swigCPtr = new HandleRef(this, cPtr);
    }

    public static HandleRef getCPtr(IImagePropertyWhiteBalanceProxy obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~IImagePropertyWhiteBalanceProxy() {
      Dispose();
    }

    public override void Dispose() {
      // Dispose holds the object's lock, so two callers cannot both pass the non-zero handle check
      // and delete the native object twice.
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            global::CaptureParameters.Native.delete_IImagePropertyWhiteBalanceProxy(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        System.GC.SuppressFinalize(this);
        base.Dispose();
      }
    }

    public override bool Equals(Object obj) {
      bool ret = false;
      if (!(obj is IImagePropertyWhiteBalanceProxy))
        ret = false;
      else {
        IImagePropertyWhiteBalanceProxy i = (IImagePropertyWhiteBalanceProxy)obj;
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

    public virtual WhiteBalanceTypeProxy getWhiteBalanceType() {
      // The native getter returns an integer code that is cast straight to the enum, so the enum
      // values must match the native numbering.
      WhiteBalanceTypeProxy ret = (WhiteBalanceTypeProxy)global::CaptureParameters.Native.IImagePropertyWhiteBalanceProxy_getWhiteBalanceType(swigCPtr);
      if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
      return ret;
    }
  }

}
