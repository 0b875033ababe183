/*
 * Wraps a native imaging property that reports an integer camera ID through getID, as a subtype of
 * IImagingPropertyProxy. It keeps the subtype address for its own calls and passes the upcast
 * address to the base constructor. When the wrapper owns the native object, Dispose deletes it
 * through the subtype, clears the inherited ownership flag and zeroes its handle. It then calls
 * the base Dispose with ownership already cleared.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

using System;
using System.Runtime.InteropServices;
using CaptureParameters;

public class ICameraImagePropertyCameraIdProxy : IImagingPropertyProxy {
  private HandleRef swigCPtr;

  public ICameraImagePropertyCameraIdProxy(IntPtr cPtr, bool cMemoryOwn) : base(Native.SWIGICameraImagePropertyCameraIdProxyUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ICameraImagePropertyCameraIdProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ICameraImagePropertyCameraIdProxy() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.delete_ICameraImagePropertyCameraIdProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public override bool Equals(object obj) {
    bool equal = false;
    if (obj is ICameraImagePropertyCameraIdProxy) {
      equal = (this.swigCPtr.Handle == ((ICameraImagePropertyCameraIdProxy) obj).swigCPtr.Handle);
    }

    return equal;
  }

  public override int GetHashCode() {
    return (int) this.swigCPtr.Handle.ToInt64();
  }

	public virtual int getID() {
    // If a native error is pending, it is thrown and the ID is discarded.
    int ret = Native.ICameraImagePropertyCameraIdProxy_getID(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

}

}
