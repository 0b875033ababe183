using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

using System;

/// <summary>
/// Used to interop an array of custom objects.
/// </summary>
public class FrameRateVector : IEnumerable<FrameRateProxy> {
  /// <summary>
  /// Holds the native vector pointer; it is zero after dispose, and any later native call receives
  /// it unchanged.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When false, Dispose drops the pointer without deleting, because the native vector belongs to
  /// another owner.
  /// </summary>
  protected bool swigCMemOwn;

  internal FrameRateVector(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null vector becomes a zero handle, passed to native code as a null pointer.
  /// </summary>
  internal static HandleRef GetFrameRateHandle(FrameRateVector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FrameRateVector() {
    Dispose();
  }

  /// <summary>
  /// IEnumerable implementation
  /// </summary>
	System.Collections.Generic.IEnumerator<FrameRateProxy> System.Collections.Generic.IEnumerable<FrameRateProxy>.GetEnumerator() {
		  return new FrameRateVectorEnumerator(this);
	}

  /// <summary>
  /// IEnumerable implementation
  /// </summary>
	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
		  return new FrameRateVectorEnumerator(this);
	}

  public virtual void Dispose() {
    // The lock serializes an explicit Dispose with the finalizer, and ownership is cleared first,
    // so the native vector is deleted once at most.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          global::CaptureParameters.Native.delete_FrameRateVector(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>  Type-safe enumerator
  /// Note that the IEnumerator documentation requires an InvalidOperationException to be thrown
  /// whenever the collection is modified. This has been done for changes in the size of the
  /// collection but not when one of the elements of the collection is modified as it is a bit
  /// tricky to detect unmanaged code that modifies the collection under our feet.
  /// </summary>
  public sealed class FrameRateVectorEnumerator : System.Collections.Generic.IEnumerator<FrameRateProxy>, System.Collections.IEnumerator {
	  private FrameRateVector collectionRef;
	  private int currentIndex;
	  private object currentObject;

	  /// <summary>
	  /// Constructor
	  /// </summary>
	  public FrameRateVectorEnumerator(FrameRateVector collection) {
		  collectionRef = collection;
		  currentIndex = -1;
		  currentObject = null;
	  }

	  /// <summary>
		/// Type-safe IEnumerator implementation
		/// </summary>
	  public FrameRateProxy Current {
		  get {
			  if (currentIndex == -1)
				  throw new System.InvalidOperationException("Enumeration not started.");
			  // Count is queried from native code each time, so a vector that shrank after
			  // MoveNext makes Current throw here.
			  if (currentIndex > collectionRef.Count - 1)
				  throw new System.InvalidOperationException("Enumeration finished.");

			  return (FrameRateProxy)currentObject;
		  }
	  }

	  /// <summary>
	  /// IEnumerator implementation
	  /// </summary>
	  object System.Collections.IEnumerator.Current {
		  get {
			  return Current;
		  }
	  }

	  /// <summary>
	  /// IEnumerator implementation
	  /// </summary>
	  public bool MoveNext() {
		  int size = collectionRef.Count;
		  // Count is read once per step; for size 1, only index 0 is reached, and size 0 returns
		  // false on the first call.
		  bool moveOkay = (currentIndex+1 < size) && (size != 0);

		  if (moveOkay) {
			  currentIndex++;
			  // The element is fetched during the move and cached, so later native changes do not
			  // show up in Current.
			  currentObject = collectionRef[currentIndex];

		  }

		  return moveOkay;
	  }

	  /// <summary>
	  /// IEnumerator implementation
	  /// </summary>
	  public void Reset() {
		  currentIndex = -1;
		  currentObject = null;
	  }

	  /// <summary>
	  /// Cleanup
	  /// </summary>
    public void Dispose()
    {
      // Clears the cursor only; the vector is not disposed by its enumerator.
      currentIndex = -1;
      currentObject = null;
    }
  }


  public FrameRateProxy this[int index]  {
    get {
      return getitem(index);
    }
  }

  public int Count {
    get {
      // A native size above int.MaxValue would become a negative Count after this cast.
      return (int)size();
    }
  }

  public FrameRateVector(): this(global::CaptureParameters.Native.new_FrameRateVector__SWIG_0(), true) {
    // Native errors arrive as pending state, not exceptions, so each native call must be checked
    // immediately afterwards.
    if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
  }

  public uint size() {
    uint ret = global::CaptureParameters.Native.FrameRateVector_size(swigCPtr);
    if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
    return ret;
  }

  public FrameRateProxy getitem(int index) {
    // The index is not range-checked here; native code reports a bad index through the pending
    // error.
    FrameRateProxy ret = (FrameRateProxy)global::CaptureParameters.Native.FrameRateVector_getitem(swigCPtr, index);
    if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
    return ret;
  }

  public FrameRateVectorEnumerator GetEnumerator() {
		return new FrameRateVectorEnumerator(this);
  }
}

}
