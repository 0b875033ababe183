/*
 * Wraps a native intrinsic image-property object as a managed imaging property. The constructor
 * gives the base class an upcast pointer and keeps the derived pointer itself. Dispose frees the
 * native object only when this wrapper owns it, then clears the handle and disposes the base. A
 * static query returns the related contract object and checks the shared native error state
 * afterwards.
 */
using System;
using System.Runtime.InteropServices;

namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

  public class IImagePropertyIntrinsicProxy : IImagingPropertyProxy {
    private HandleRef swigCPtr;

    public IImagePropertyIntrinsicProxy(IntPtr cPtr, bool cMemoryOwn) : base(global::CaptureParameters.Native.IIntrinsicImagePropertyProxy_SWIGUpcast(cPtr), cMemoryOwn) {
      swigCPtr = new HandleRef(this, cPtr);
    }

    public static HandleRef getCPtr(IImagePropertyIntrinsicProxy obj) {
      // A null wrapper maps to a zero handle, so a native call receives a null pointer instead of
      // the method throwing.
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~IImagePropertyIntrinsicProxy() {
      Dispose();
    }

    public override void Dispose() {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            // The flag is cleared before the delete, so a repeated Dispose cannot free the same
            // native object twice.
            swigCMemOwn = false;
            global::CaptureParameters.Native.delete_IIntrinsicImagePropertyProxy(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        System.GC.SuppressFinalize(this);
        base.Dispose();
      }
    }

    public override bool Equals(Object obj) {
      bool ret = false;
      if (!(obj is IImagePropertyIntrinsicProxy))
        ret = false;
      else {
        IImagePropertyIntrinsicProxy i = (IImagePropertyIntrinsicProxy)obj;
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

    public static Brimeto.ContractsProxy.Wrapper.IIntrinsicImagePropertyProxy getContractProperty(IImagePropertyIntrinsicProxy iObj) {
      IntPtr cPtr = global::CaptureParameters.Native.IImagePropertyQuery_getIntrinsicProperty(IImagePropertyIntrinsicProxy.getCPtr(iObj));
      // Passing false makes the returned wrapper non-owning, so disposing it leaves the native
      // object alive. A zero pointer yields null.
      Brimeto.ContractsProxy.Wrapper.IIntrinsicImagePropertyProxy ret = (cPtr == IntPtr.Zero) ? null : new Brimeto.ContractsProxy.Wrapper.IIntrinsicImagePropertyProxy(cPtr, false);
      if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
      return ret;
    }
  }

}
