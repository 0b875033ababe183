/*
 * Wraps a native time estimate with three getters that read doubles from native code and throw any
 * error the native side left pending. The native object is deleted on Dispose or finalization only
 * when the proxy was built as owner; the proxy from IPanoramaEstimateProxy.getTimeEstimate is not,
 * so disposing it only zeroes the pointer.
 */
using System;
using System.Runtime.InteropServices;
using CaptureParameters;

namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

/// <summary>
/// Timing part of a panorama estimate.
/// </summary>
public class TimeEstimateProxy : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public TimeEstimateProxy(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(TimeEstimateProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~TimeEstimateProxy() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.delete_TimeEstimateProxy(swigCPtr);
        }
        // Zeroing the pointer makes later Dispose calls skip this block; a getter called after
        // this passes a zero pointer to native code.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public override bool Equals(System.Object obj) {
    if (!(obj is TimeEstimateProxy)) {
      return false;
    }
    return ((TimeEstimateProxy)obj).swigCPtr.Handle.ToInt64() == this.swigCPtr.Handle.ToInt64();
  }

  public override int GetHashCode() {
    // On 64-bit platforms the cast keeps only the low 32 bits of the address, so distinct objects
    // can share a hash while Equals still compares the full value.
    return (int)swigCPtr.Handle.ToInt64();
  }

  /// <summary>
  /// All three values are in seconds.
  /// </summary>
  public virtual double getTimeElapsed() {
    double ret = Native.TimeEstimateProxy_getTimeElapsed(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual double getTimeRemaining() {
    double ret = Native.TimeEstimateProxy_getTimeRemaining(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual double getPredictedDuration() {
    double ret = Native.TimeEstimateProxy_getPredictedDuration(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

}

}
