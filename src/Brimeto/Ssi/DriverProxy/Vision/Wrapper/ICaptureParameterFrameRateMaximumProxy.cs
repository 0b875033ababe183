/*
 * Wraps a native maximum-frame-rate capture parameter derived from the video capture parameter,
 * letting callers list supported frame rates, test one, and read or set the maximum. Frame rates
 * cross the boundary as the integer values of FrameRateProxy. Every call throws the pending
 * Native.NativeErrorState exception after the native function returns. The base receives an upcast
 * pointer, and this class deletes through its own pointer before calling base.Dispose.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

using System;
using System.Runtime.InteropServices;
using CaptureParameters;

public class ICaptureParameterFrameRateMaximumProxy : IVideoCaptureParameterProxy {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;

  public ICaptureParameterFrameRateMaximumProxy(global::System.IntPtr cPtr, bool cMemoryOwn) : base(Native.ICaptureParameterFrameRateMaximumProxy_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  public static global::System.Runtime.InteropServices.HandleRef getCPtr(ICaptureParameterFrameRateMaximumProxy obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~ICaptureParameterFrameRateMaximumProxy() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.DELETE_ICaptureParameterFrameRateMaximumProxy(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public override bool Equals(object obj) {
    bool equal = false;
    if (obj is ICaptureParameterFrameRateMaximumProxy) {
      IntPtr cptrObj = ((ICaptureParameterFrameRateMaximumProxy)obj).swigCPtr.Handle;
      equal = (cptrObj.ToInt64() == swigCPtr.Handle.ToInt64());
    }
    return equal;
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  public virtual FrameRateVector listSupportedFrameRates() {
    // The vector wrapper is created as owner, so disposing it frees the native list.
    FrameRateVector ret = new FrameRateVector(Native.ICaptureParameterFrameRateMaximumProxy_listSupportedFrameRates(swigCPtr), true);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual bool isSupported(FrameRateProxy frameRate) {
    bool ret = Native.ICaptureParameterFrameRateMaximumProxy_isSupported(swigCPtr, (int)frameRate);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual FrameRateProxy getFrameRateMaximum() {
    int ret = Native.ICaptureParameterFrameRateMaximumProxy_getFrameRateMaximum(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    // The cast does no range check: an integer with no named FrameRateProxy member still becomes
    // an enum value.
    return (FrameRateProxy)ret;
  }

  public virtual void setFrameRateMaximum(FrameRateProxy frameRate) {
    // Nothing here checks the rate against isSupported or listSupportedFrameRates; the integer
    // goes straight to native code.
    Native.ICaptureParameterFrameRateMaximumProxy_setFrameRateMaximum(swigCPtr, (int)frameRate);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

}

}
