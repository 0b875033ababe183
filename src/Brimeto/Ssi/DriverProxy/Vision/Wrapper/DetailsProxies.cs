/*
 * Wraps native capture-side objects as disposable .NET classes: an event object tied to an image
 * capture, and two read-only vectors of stream modes and white balance types that can be indexed
 * and used with foreach. Each class holds a HandleRef to its native object and a flag saying
 * whether this wrapper must delete it. Dispose, called directly or from the finalizer, deletes the
 * native object at most once and then zeroes the handle. After each native call the code checks
 * Native.NativeErrorState and, if an error is pending, throws the exception Retrieve returns, so a
 * native failure surfaces at the call that caused it.
 */
using System;
using System.Runtime.InteropServices;

using CaptureParameters;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;


namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

public class VideoStreamingUpdateEventProxy : IDisposable {
  /// <summary>
  /// When true, Dispose deletes the native object; a wrapper made with false only borrows a pointer
  /// owned elsewhere.
  /// </summary>
  protected bool swigCMemOwn;
  private HandleRef swigCPtr;

  public VideoStreamingUpdateEventProxy(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for null, so a missing object can be passed to native code without a
  /// separate null check.
  /// </summary>
  public static HandleRef getCPtr(VideoStreamingUpdateEventProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~VideoStreamingUpdateEventProxy() {
    Dispose();
  }

  /// <summary>
  /// The owner flag is cleared before the delete, so a second Dispose, or the finalizer running
  /// after an explicit Dispose, never deletes the same native object twice; the handle is zeroed in
  /// every case.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        Native.delete_VideoStreamingUpdateEventProxy(swigCPtr);
      }
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Equality means the same native object: two different .NET wrappers around one native pointer
  /// compare equal, for example two results of getImageCapture on the same event.
  /// </summary>
  public override bool Equals(object obj) {

    VideoStreamingUpdateEventProxy other = obj as VideoStreamingUpdateEventProxy;
    if (other == null)
        return false;

    return this.swigCPtr.Handle.ToInt64() == other.swigCPtr.Handle.ToInt64();
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  /// <summary>
  /// The native event created here is owned by this wrapper (flag true), so disposing the wrapper
  /// deletes it.
  /// </summary>
  public VideoStreamingUpdateEventProxy(IImageCaptureProxy imageCapture) : this(Native.new_VideoStreamingUpdateEventProxy(IImageCaptureProxy.getCPtr(imageCapture)), true) {
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

  public IImageCaptureProxy getImageCapture() {
    // The returned capture wrapper is created with the owner flag false, so disposing it does not
    // delete the native capture.
    IImageCaptureProxy ret = new IImageCaptureProxy(Native.VideoStreamingUpdateEventProxy_getImageCapture(swigCPtr), false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

}


public class VideoStreamModeVector : System.Collections.Generic.IEnumerable<VideoStreamModeProxy>, System.Collections.IEnumerable
 {
  protected bool swigCMemOwn;
  private HandleRef cPtr;

  internal VideoStreamModeVector(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    this.cPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetCPtr(VideoStreamModeVector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.cPtr;
  }

  ~VideoStreamModeVector() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (cPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        Native.delete_VideoStreamModeVector(cPtr);
      }
      cPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Each index read is a native call through getitem; nothing is cached on the .NET side.
  /// </summary>
  public VideoStreamModeProxy this[int index]  {
    get {
      return getitem(index);
    }
  }

  public int Count {
    get {
      // The native size is unsigned and is cast to int for Count.
      return (int)size();
    }
  }

  System.Collections.Generic.IEnumerator<VideoStreamModeProxy> System.Collections.Generic.IEnumerable<VideoStreamModeProxy>.GetEnumerator() {
    return new VideoStreamModeVectorEnumerator(this);
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return new VideoStreamModeVectorEnumerator(this);
  }

  /// <summary>
  /// foreach binds to this public typed overload directly; the two explicit interface versions
  /// return the same enumerator type.
  /// </summary>
  public VideoStreamModeVectorEnumerator GetEnumerator() {
    return new VideoStreamModeVectorEnumerator(this);
  }


  public uint size() {
    uint ret = Native.VideoStreamModeVector_size(cPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public VideoStreamModeProxy getitem(int index) {
    int ret = Native.VideoStreamModeVector_getitem(cPtr, index);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    // The native item arrives as an int and is cast to the proxy type.
    return (VideoStreamModeProxy)ret;
  }

  public VideoStreamModeVector() : this(Native.new_VideoStreamModeVector(), true) {
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

  public sealed class VideoStreamModeVectorEnumerator : System.Collections.Generic.IEnumerator<VideoStreamModeProxy>, System.IDisposable, System.Collections.IEnumerator {
    // type-safe enumerator

    public VideoStreamModeVectorEnumerator(VideoStreamModeVector collection) {
      // Starts before the first element, at index -1, so MoveNext must be called before Current.
      swigCollection = collection;
      swigCurrentIndex = -1;
      swigCurrent = null;
    }

    // type-safe version of IEnumerator.Current
    public VideoStreamModeProxy Current {
      // Example with Count 2: MoveNext moves the index to 0 and then 1, and a third call returns
      // false and leaves it at 1, so Current keeps returning the last item; the finished check
      // fires only if Count has since dropped below the index.
      get {
        if (swigCurrentIndex == -1)
          throw new System.InvalidOperationException("Enumeration not started.");
        if (swigCurrentIndex > swigCollection.Count - 1)
          throw new System.InvalidOperationException("Enumeration finished.");
        return (VideoStreamModeProxy)swigCurrent;
      }
    }

    // type-unsafe IEnumerator.Current
    object System.Collections.IEnumerator.Current {
      get {
        return Current;
      }
    }

    public bool MoveNext() {
      // Count is read from native code on every step, so the bound follows the vector's current
      // size.
      int size = swigCollection.Count;
      bool moveOkay = (swigCurrentIndex + 1 < size);
      if (moveOkay) {
        swigCurrentIndex++;
        // The item is fetched once here and cached, so Current returns it without another native
        // call.
        swigCurrent = swigCollection[swigCurrentIndex];
      }
      return moveOkay;
    }

    public void Reset() {
      swigCurrentIndex = -1;
      swigCurrent = null;
    }

    /// <summary>
    /// Only resets the cursor; the vector itself is not disposed.
    /// </summary>
    public void Dispose() {
      swigCurrentIndex = -1;
      swigCurrent = null;
    }

    private VideoStreamModeVector swigCollection;
    private int swigCurrentIndex;
    private object swigCurrent;
  }
}


/// <summary>
/// Same ownership, error checking and enumeration rules as VideoStreamModeVector, for white balance
/// types.
/// </summary>
public class WhiteBalanceTypeVector : System.Collections.Generic.IEnumerable<WhiteBalanceTypeProxy>, System.Collections.IEnumerable
 {
  protected bool swigCMemOwn;
  private HandleRef cPtr;

  internal WhiteBalanceTypeVector(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    this.cPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetCPtr(WhiteBalanceTypeVector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.cPtr;
  }

  ~WhiteBalanceTypeVector() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (cPtr.Handle != IntPtr.Zero && swigCMemOwn) {
        swigCMemOwn = false;
        Native.delete_WhiteBalanceTypeVector(cPtr);
      }
      cPtr = new HandleRef(null, IntPtr.Zero);
      GC.SuppressFinalize(this);
    }
  }

  public WhiteBalanceTypeProxy this[int index]  {
    get {
      return getitem(index);
    }
  }

  public int Count {
    get {
      return (int)size();
    }
  }

  System.Collections.Generic.IEnumerator<WhiteBalanceTypeProxy> System.Collections.Generic.IEnumerable<WhiteBalanceTypeProxy>.GetEnumerator() {
    return new WhiteBalanceTypeVectorEnumerator(this);
  }

  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return new WhiteBalanceTypeVectorEnumerator(this);
  }

  public WhiteBalanceTypeVectorEnumerator GetEnumerator() {
    return new WhiteBalanceTypeVectorEnumerator(this);
  }


  public uint size() {
    uint ret = Native.WhiteBalanceTypeVector_size(cPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public WhiteBalanceTypeProxy getitem(int index) {
    // The native value comes back as an int and is cast to WhiteBalanceTypeProxy.
    int ret = Native.WhiteBalanceTypeVector_getitem(cPtr, index);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return (WhiteBalanceTypeProxy)ret;
  }

  public WhiteBalanceTypeVector() : this(Native.new_WhiteBalanceTypeVector(), true) {
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

  public sealed class WhiteBalanceTypeVectorEnumerator : System.Collections.Generic.IEnumerator<WhiteBalanceTypeProxy>, System.IDisposable, System.Collections.IEnumerator {
    // type-safe enumerator

    public WhiteBalanceTypeVectorEnumerator(WhiteBalanceTypeVector collection) {
      swigCollection = collection;
      swigCurrentIndex = -1;
      swigCurrent = null;
    }

    // type-safe version of IEnumerator.Current
    public WhiteBalanceTypeProxy Current {
      get {
        if (swigCurrentIndex == -1)
          throw new System.InvalidOperationException("Enumeration not started.");
        if (swigCurrentIndex > swigCollection.Count - 1)
          throw new System.InvalidOperationException("Enumeration finished.");
        return (WhiteBalanceTypeProxy)swigCurrent;
      }
    }

    // type-unsafe IEnumerator.Current
    object System.Collections.IEnumerator.Current {
      get {
        return Current;
      }
    }

    public bool MoveNext() {
      int size = swigCollection.Count;
      // With Count 0 the first call returns false and the index stays at -1.
      bool moveOkay = (swigCurrentIndex + 1 < size);
      if (moveOkay) {
        swigCurrentIndex++;
        swigCurrent = swigCollection[swigCurrentIndex];
      }
      return moveOkay;
    }

    public void Reset() {
      swigCurrentIndex = -1;
      swigCurrent = null;
    }

    public void Dispose() {
      swigCurrentIndex = -1;
      swigCurrent = null;
    }

    private WhiteBalanceTypeVector swigCollection;
    private int swigCurrentIndex;
    private object swigCurrent;
  }

}

}
