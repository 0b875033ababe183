/*
 * Wraps a native sharpness parameter behind a pointer handle, with ownership and disposal handled
 * as in ICaptureParameterProxy: the native object is deleted only if this proxy owns it. Its three
 * methods read the maximum sharpness value and read or write the sharpness modifier, and each one
 * rethrows any pending native error.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

using System;
using System.Runtime.InteropServices;
using Native = global::CaptureParameters.Native;

public class ICaptureParameterSharpnessProxy : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Unlike the internal base-proxy constructor this one is public, so it can wrap a raw pointer
  /// from anywhere. ICaptureParameterProxy.getCaptureParameterSharpness passes false for ownership.
  /// </summary>
  public ICaptureParameterSharpnessProxy(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ICaptureParameterSharpnessProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ICaptureParameterSharpnessProxy() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        Native.delete_ICaptureParameterSharpnessProxy(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public override bool Equals(object obj) {
    bool ret = false; 
    if( obj is ICaptureParameterSharpnessProxy )
      ret = swigCPtr.Handle.ToInt64() == ((ICaptureParameterSharpnessProxy) obj).swigCPtr.Handle.ToInt64();
    return ret;
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  public virtual int getMaxSharpnessValue() {
    int ret = Native.ICaptureParameterSharpnessProxy_getMaxSharpnessValue(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual int getSharpnessModifier() {
    int ret = Native.ICaptureParameterSharpnessProxy_getSharpnessModifier(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  /// <summary>
  /// The value goes to Native unchanged, with no range check against getMaxSharpnessValue here. A
  /// rejection would surface only as a pending native error thrown after the call.
  /// </summary>
  public virtual void setSharpnessModifier(int sharpnessModifier) {
    Native.ICaptureParameterSharpnessProxy_setSharpnessModifier(swigCPtr, sharpnessModifier);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

}

}
