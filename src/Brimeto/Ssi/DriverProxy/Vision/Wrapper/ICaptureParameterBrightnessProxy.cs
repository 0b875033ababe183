/*
 * Wraps a native brightness capture parameter, exposing its minimum, maximum and current
 * brightness and a setter. Every call passes the stored handle to a Native function and then
 * throws the exception from Native.NativeErrorState if one is pending. Disposal deletes the native
 * object only when the wrapper was created as its owner.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

using System;
using System.Runtime.InteropServices;
using CaptureParameters;

public class ICaptureParameterBrightnessProxy : global::System.IDisposable {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public ICaptureParameterBrightnessProxy(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper yields a zero handle, so callers can pass a missing object to native code
  /// without a null check of their own.
  /// </summary>
  public static global::System.Runtime.InteropServices.HandleRef getCPtr(ICaptureParameterBrightnessProxy obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~ICaptureParameterBrightnessProxy() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.DELETE_ICaptureParameterBrightnessProxy(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Two wrappers are equal when they hold the same native address, even if only one of them owns
  /// it.
  /// </summary>
  public override bool Equals(object obj) {
    bool equal = false;
    if (obj is ICaptureParameterBrightnessProxy) {
      IntPtr cptrObj = ((ICaptureParameterBrightnessProxy)obj).swigCPtr.Handle;
      equal = (cptrObj.ToInt64() == swigCPtr.Handle.ToInt64());
    }
    return equal;
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  public virtual int getMinBrightness() {
    int ret = Native.ICaptureParameterBrightnessProxy_getMinBrightness(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual int getMaxBrightness() {
    int ret = Native.ICaptureParameterBrightnessProxy_getMaxBrightness(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual int getBrightness() {
    int ret = Native.ICaptureParameterBrightnessProxy_getBrightness(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  /// <summary>
  /// The value goes to native code unchanged; this wrapper does not compare it with
  /// getMinBrightness or getMaxBrightness, and any rejection arrives as the pending native error
  /// thrown below.
  /// </summary>
  public virtual void setBrightness(int brightness) {
    Native.ICaptureParameterBrightnessProxy_setBrightness(swigCPtr, brightness);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }
}

}
