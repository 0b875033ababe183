/*
 * Exposes a native video stream mode capture parameter: callers can list the supported modes, ask
 * whether one mode is supported, and read or change the active one. Each method calls Native with
 * this wrapper's handle and rethrows any error recorded in Native.NativeErrorState. Construction
 * hands an upcast pointer to the base and keeps the underlying pointer here. Dispose releases the
 * owned native object, clears this handle and then disposes the base.
 */
using System;
using System.Runtime.InteropServices;
using CaptureParameters;

namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

public class ICaptureParameterVideoStreamModeProxy : IVideoCaptureParameterProxy {
  private HandleRef swigCPtr;

  /// <summary>
  /// The base needs the pointer in its own type's form, so the upcast is done before this class
  /// stores the original.
  /// </summary>
  public ICaptureParameterVideoStreamModeProxy(IntPtr cPtr, bool cMemoryOwn) : base(Native.ICaptureParameterVideoStreamModeProxy_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ICaptureParameterVideoStreamModeProxy obj) {
    // A null wrapper maps to a zero handle so it can still be passed to native calls.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ICaptureParameterVideoStreamModeProxy() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is dropped before the delete, so re-entry from the finalizer cannot free the
          // object twice.
          swigCMemOwn = false;
          Native.delete_ICaptureParameterVideoStreamModeProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public override bool Equals(object obj) {
    ICaptureParameterVideoStreamModeProxy o = obj as ICaptureParameterVideoStreamModeProxy;
    return (o != null && (swigCPtr.Handle.ToInt64() == o.swigCPtr.Handle.ToInt64()));
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  public virtual VideoStreamModeVector listSupportedVideoStreamModes() {
    // The vector takes ownership of the returned native list and frees it on its own disposal.
    VideoStreamModeVector ret = new VideoStreamModeVector(Native.ICaptureParameterVideoStreamModeProxy_listSupportedVideoStreamModes(swigCPtr), true);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual bool isSupported(VideoStreamModeProxy videoStreamMode) {
    bool ret = Native.ICaptureParameterVideoStreamModeProxy_isSupported(swigCPtr, (int)videoStreamMode);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual VideoStreamModeProxy getVideoStreamMode() {
    // The native int is cast straight to the enum with no range check, so an unknown mode comes
    // back as an undefined enum value.
    VideoStreamModeProxy ret = (VideoStreamModeProxy)Native.ICaptureParameterVideoStreamModeProxy_getVideoStreamMode(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual void setVideoStreamMode(VideoStreamModeProxy videoStreamMode) {
    Native.ICaptureParameterVideoStreamModeProxy_setVideoStreamMode(swigCPtr, (int)videoStreamMode);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

}

}
