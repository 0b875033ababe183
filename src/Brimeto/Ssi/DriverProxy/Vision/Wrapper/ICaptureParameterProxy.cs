/*
 * Wraps a native capture-parameter object behind a pointer handle and hands out typed views of it.
 * Each instance holds the native pointer and an ownership flag, and Dispose, called directly or
 * from the finalizer, deletes the native object only when that flag is set. Every call into Native
 * is followed by a check of Native.NativeErrorState, and a pending native error is rethrown as a
 * managed exception. The static getters ask the native side for one parameter view and wrap a
 * non-zero result as a non-owning proxy. The instance methods at the end forward four of those
 * getters with this as the argument.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

using System;
using System.Runtime.InteropServices;
using Native = global::CaptureParameters.Native;

public class ICaptureParameterProxy : IDisposable {
  /// <summary>
  /// The native pointer is held in a HandleRef so this proxy stays reachable while a native call
  /// that uses the handle is running. Dispose resets it to a zero handle.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this proxy is responsible for deleting the native object; the getters below create
  /// their views with it set to false.
  /// </summary>
  protected bool swigCMemOwn;

  internal ICaptureParameterProxy(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets the static getters pass a null proxy to native code as a zero pointer instead of
  /// dereferencing null.
  /// </summary>
  internal static HandleRef GetCPtr(ICaptureParameterProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Covers proxies that were never disposed by running the same path as an explicit Dispose, which
  /// frees the native object only if it is owned.
  /// </summary>
  ~ICaptureParameterProxy() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock serialises concurrent Dispose calls on the same proxy, so only one of them can
    // reach the delete.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        // The flag is cleared before the delete, so a second Dispose finds it false and cannot
        // delete twice. A non-owning proxy skips deletion and only drops its handle.
        swigCMemOwn = false;
        Native.delete_ICaptureParameterProxy(swigCPtr);
      }
      // The handle is zeroed even for non-owning proxies, so any later call passes a zero pointer
      // to Native.
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      // After Dispose has run, the finalizer has nothing left to do, so it is suppressed.
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Identity is the native address, so two different managed proxies that wrap the same pointer
  /// are equal. Anything that is not this proxy type, including null, compares unequal.
  /// </summary>
  public override bool Equals(object obj) {
    bool ret = false; 
    if( obj is ICaptureParameterProxy )
      ret = swigCPtr.Handle.ToInt64() == ((ICaptureParameterProxy) obj).swigCPtr.Handle.ToInt64();
    return ret;
  }

  public override int GetHashCode() {
    // In the default unchecked context the cast keeps the low 32 bits, so address 0x1_0000_0010
    // hashes to 16. Equal addresses give equal hashes, which matches Equals.
    return (int)swigCPtr.Handle.ToInt64();
  }

    public virtual CaptureParameterTypeProxy getType() {
    // The native side returns the type as an int, and it is cast to CaptureParameterTypeProxy
    // without checking that it names a defined member.
    int ret = Native.ICaptureParameterProxy_getType(swigCPtr);
    // Native errors are reported out of band, so the state has to be checked after the call and
    // before the result is used.
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return (CaptureParameterTypeProxy) ret;
  }

  /// <summary>
  /// A null iObj sends a zero pointer to Native, and a zero result yields null. A non-zero result
  /// is wrapped with ownership false, so disposing the returned view never deletes the native
  /// object.
  /// </summary>
  public static ICaptureParameterBrightnessProxy getCaptureParameterBrightness(ICaptureParameterProxy iObj) {
    IntPtr cPtr = Native.ICaptureParameterProxy_getCaptureParameterBrightness(ICaptureParameterProxy.GetCPtr(iObj));
    ICaptureParameterBrightnessProxy ret = (cPtr == IntPtr.Zero) ? null : new ICaptureParameterBrightnessProxy(cPtr, false);
    // The error check comes after wrapping. If it throws, the new view is discarded, and because
    // it owns nothing its finalizer deletes nothing.
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public static ICaptureParameterFrameProxy getCaptureParameterFrame(ICaptureParameterProxy iObj) {
    IntPtr cPtr = Native.ICaptureParameterProxy_getCaptureParameterFrame(ICaptureParameterProxy.GetCPtr(iObj));
    ICaptureParameterFrameProxy ret = (cPtr == IntPtr.Zero) ? null : new ICaptureParameterFrameProxy(cPtr, false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public static ICaptureParameterFrameRateMaximumProxy getCaptureParameterFrameRateMaximum(ICaptureParameterProxy iObj) {
    IntPtr cPtr = Native.ICaptureParameterProxy_getCaptureParameterFrameRateMaximum(ICaptureParameterProxy.GetCPtr(iObj));
    ICaptureParameterFrameRateMaximumProxy ret = (cPtr == IntPtr.Zero) ? null : new ICaptureParameterFrameRateMaximumProxy(cPtr, false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public static ICaptureParameterVideoStreamModeProxy getCaptureParameterVideoStreamMode(ICaptureParameterProxy iObj) {
    IntPtr cPtr = Native.ICaptureParameterProxy_getCaptureParameterVideoStreamMode(ICaptureParameterProxy.GetCPtr(iObj));
    ICaptureParameterVideoStreamModeProxy ret = (cPtr == IntPtr.Zero) ? null : new ICaptureParameterVideoStreamModeProxy(cPtr, false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public static ICaptureParameterPanoramaOverlapProxy getCaptureParameterPanoramaOverlap(ICaptureParameterProxy iObj) {
    IntPtr cPtr = Native.ICaptureParameterProxy_getCaptureParameterPanoramaOverlap(ICaptureParameterProxy.GetCPtr(iObj));
    ICaptureParameterPanoramaOverlapProxy ret = (cPtr == IntPtr.Zero) ? null : new ICaptureParameterPanoramaOverlapProxy(cPtr, false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public static ICaptureParameterImageFormatProxy getCaptureParameterImageFormat(ICaptureParameterProxy iObj) {
    IntPtr cPtr = Native.ICaptureParameterProxy_getCaptureParameterImageFormat(ICaptureParameterProxy.GetCPtr(iObj));
    ICaptureParameterImageFormatProxy ret = (cPtr == IntPtr.Zero) ? null : new ICaptureParameterImageFormatProxy(cPtr, false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public static ICaptureParameterImageResolutionProxy getCaptureParameterImageResolution(ICaptureParameterProxy iObj) {
    IntPtr cPtr = Native.ICaptureParameterProxy_getCaptureParameterImageResolution(ICaptureParameterProxy.GetCPtr(iObj));
    ICaptureParameterImageResolutionProxy ret = (cPtr == IntPtr.Zero) ? null : new ICaptureParameterImageResolutionProxy(cPtr, false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public static ICaptureParameterOpticalZoomProxy getCaptureParameterOpticalZoom(ICaptureParameterProxy iObj) {
    IntPtr cPtr = Native.ICaptureParameterProxy_getCaptureParameterOpticalZoom(ICaptureParameterProxy.GetCPtr(iObj));
    ICaptureParameterOpticalZoomProxy ret = (cPtr == IntPtr.Zero) ? null : new ICaptureParameterOpticalZoomProxy(cPtr, false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public static ICaptureParameterSharpnessProxy getCaptureParameterSharpness(ICaptureParameterProxy iObj) {
    IntPtr cPtr = Native.ICaptureParameterProxy_getCaptureParameterSharpness(ICaptureParameterProxy.GetCPtr(iObj));
    ICaptureParameterSharpnessProxy ret = (cPtr == IntPtr.Zero) ? null : new ICaptureParameterSharpnessProxy(cPtr, false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public static ICaptureParameterVideoQualityProxy getCaptureParameterVideoQuality(ICaptureParameterProxy iObj) {
    IntPtr cPtr = Native.ICaptureParameterProxy_getCaptureParameterVideoQuality(ICaptureParameterProxy.GetCPtr(iObj));
    ICaptureParameterVideoQualityProxy ret = (cPtr == IntPtr.Zero) ? null : new ICaptureParameterVideoQualityProxy(cPtr, false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public static ICaptureParameterVideoDigitalZoomProxy getCaptureParameterVideoDigitalZoom(ICaptureParameterProxy iObj) {
    IntPtr cPtr = Native.ICaptureParameterProxy_getCaptureParameterVideoDigitalZoom(ICaptureParameterProxy.GetCPtr(iObj));
    ICaptureParameterVideoDigitalZoomProxy ret = (cPtr == IntPtr.Zero) ? null : new ICaptureParameterVideoDigitalZoomProxy(cPtr, false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public static ICaptureParameterVideoResolutionProxy getCaptureParameterVideoResolution(ICaptureParameterProxy iObj) {
    IntPtr cPtr = Native.ICaptureParameterProxy_getCaptureParameterVideoResolution(ICaptureParameterProxy.GetCPtr(iObj));
    ICaptureParameterVideoResolutionProxy ret = (cPtr == IntPtr.Zero) ? null : new ICaptureParameterVideoResolutionProxy(cPtr, false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public static ICaptureParameterWhiteBalanceProxy getCaptureParameterWhiteBalance(ICaptureParameterProxy iObj) {
    IntPtr cPtr = Native.ICaptureParameterProxy_getCaptureParameterWhiteBalance(ICaptureParameterProxy.GetCPtr(iObj));
    ICaptureParameterWhiteBalanceProxy ret = (cPtr == IntPtr.Zero) ? null : new ICaptureParameterWhiteBalanceProxy(cPtr, false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  /// <summary>
  /// Instance forms of the views above, as the adapters call them.
  /// </summary>
  public ICaptureParameterFrameProxy getCaptureParameterFrame() { return getCaptureParameterFrame(this); }
  /// <summary>
  /// Each instance form passes this, so after Dispose it sends the zeroed handle to Native rather
  /// than the old pointer.
  /// </summary>
  public ICaptureParameterFrameRateMaximumProxy getCaptureParameterFrameRateMaximum() { return getCaptureParameterFrameRateMaximum(this); }
  public ICaptureParameterVideoResolutionProxy getCaptureParameterVideoResolution() { return getCaptureParameterVideoResolution(this); }
  public ICaptureParameterWhiteBalanceProxy getCaptureParameterWhiteBalance() { return getCaptureParameterWhiteBalance(this); }

}

}
