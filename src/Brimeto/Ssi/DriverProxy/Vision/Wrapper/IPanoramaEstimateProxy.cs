/*
 * Wraps a native panorama estimate: each getter calls into Native with the held pointer and throws
 * any error the native side left pending before it returns. Dispose deletes the native object only
 * when this proxy owns it, and the finalizer runs the same path, so the object is deleted at most
 * once. getTimeEstimate hands out a non-owning TimeEstimateProxy over memory this estimate holds.
 */
using System;
using System.Runtime.InteropServices;
using CaptureParameters;

namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

/// <summary>
/// Image counts and timing of a panorama, either estimated before it starts or reported while it
/// runs.
/// </summary>
public class IPanoramaEstimateProxy : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this proxy must delete the native object; Dispose clears it before deleting, so
  /// a second call, such as one from the finalizer, deletes nothing.
  /// </summary>
  protected bool swigCMemOwn;

  public IPanoramaEstimateProxy(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(IPanoramaEstimateProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IPanoramaEstimateProxy() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.delete_IPanoramaEstimateProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public override bool Equals(System.Object obj) {
    if (!(obj is IPanoramaEstimateProxy)) {
      return false;
    }
    // Equality is by native address, so two proxies over the same native object are equal;
    // GetHashCode truncates that same address to an int.
    return ((IPanoramaEstimateProxy)obj).swigCPtr.Handle.ToInt64() == this.swigCPtr.Handle.ToInt64();
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  public virtual int getImagesCompleted() {
    int ret = Native.IPanoramaEstimateProxy_getImagesCompleted(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual int getImagesTotal() {
    int ret = Native.IPanoramaEstimateProxy_getImagesTotal(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  /// <summary>
  /// The time estimate is borrowed from this estimate and must not outlive it.
  /// </summary>
  public virtual TimeEstimateProxy getTimeEstimate() {
    IntPtr cPtr = Native.IPanoramaEstimateProxy_getTimeEstimate(swigCPtr);
    TimeEstimateProxy ret = (cPtr == IntPtr.Zero) ? null : new TimeEstimateProxy(cPtr, false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

}

}
