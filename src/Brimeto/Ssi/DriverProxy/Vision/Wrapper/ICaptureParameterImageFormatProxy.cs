/*
 * Wraps a native image-format capture parameter so managed code can list, test, create, read and
 * set image formats. The constructor gives the base wrapper an upcast pointer and keeps its own
 * pointer for this type's native calls, so Dispose must release both layers in turn. Each method
 * calls into Native, then checks Native.NativeErrorState and throws the retrieved exception
 * instead of returning a result. Returned wrappers differ in ownership: created formats and
 * supported-type lists are freed by their own wrapper, while the current and default formats stay
 * owned by the native side.
 */
using System;
using System.Runtime.InteropServices;
using CaptureParameters;

namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

public class ICaptureParameterImageFormatProxy : IImageCaptureParameterProxy {
  private HandleRef swigCPtr;

  public ICaptureParameterImageFormatProxy(IntPtr cPtr, bool cMemoryOwn) : base(Native.ICaptureParameterImageFormatProxy_SWIGUpcast(cPtr), cMemoryOwn) {
    this.swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ICaptureParameterImageFormatProxy obj) {
    // A null wrapper maps to a zero handle rather than throwing, so null can be passed on to
    // native calls.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ICaptureParameterImageFormatProxy() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if (this.swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete, so a repeated Dispose can never free the native
          // object a second time.
          swigCMemOwn = false;
          Native.delete_ICaptureParameterImageFormatProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // The base wrapper then releases its own handle to the upcast pointer.
      base.Dispose();
    }
  }

  public override bool Equals(System.Object obj) {
    if (!(obj is ICaptureParameterImageFormatProxy)) {
      return false;
    }
    // Equality is by native address, so two separate wrappers around one native object compare
    // equal.
    return ((ICaptureParameterImageFormatProxy)obj).swigCPtr.Handle.ToInt64() == this.swigCPtr.Handle.ToInt64();
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  public virtual ImageFormatTypeVector listSupportedImageFormatTypes() {
    ImageFormatTypeVector ret = new ImageFormatTypeVector(Native.ICaptureParameterImageFormatProxy_listSupportedImageFormatTypes(swigCPtr), true);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual bool isSupported(ImageFormatTypeProxy imageFormatType) {
    bool ret = Native.ICaptureParameterImageFormatProxy_isSupported(swigCPtr, (int)imageFormatType);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual IImageFormatProxy createImageFormat(ImageFormatTypeProxy imageFormatType) {
    IntPtr cPtr = Native.ICaptureParameterImageFormatProxy_createImageFormat(swigCPtr, (int)imageFormatType);
    // This wrapper owns the newly created native format and frees it on Dispose.
    IImageFormatProxy ret = (cPtr == IntPtr.Zero) ? null : new IImageFormatProxy(cPtr, true);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual IImageFormatProxy getImageFormat() {
    IntPtr cPtr = Native.ICaptureParameterImageFormatProxy_getImageFormat(swigCPtr);
    // Not owned, so disposing this wrapper leaves the native format in place.
    IImageFormatProxy ret = (cPtr == IntPtr.Zero) ? null : new IImageFormatProxy(cPtr, false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual void setImageFormat(IImageFormatProxy format) {
    // A null format is sent as a zero handle through IImageFormatProxy.getCPtr.
    Native.ICaptureParameterImageFormatProxy_setImageFormat(swigCPtr, IImageFormatProxy.getCPtr(format));
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

  public virtual IImageFormatProxy getDefaultImageFormat() {
    IntPtr cPtr = Native.ICaptureParameterImageFormatProxy_getDefaultImageFormat(swigCPtr);
    IImageFormatProxy ret = (cPtr == IntPtr.Zero) ? null : new IImageFormatProxy(cPtr, false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

}

}
