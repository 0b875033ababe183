using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

using System;

/// <summary>
/// Used to interop an array of custom objects.
/// </summary>
public class FrameTypeVector : IEnumerable<Brimeto.Ssi.DriverProxy.Common.Wrapper.FrameTypeProxy> {
  /// <summary>
  /// Holds the native vector pointer; Dispose zeroes it, and later native calls receive the zero
  /// handle as is.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// When false, the native vector is not deleted on dispose, since its lifetime belongs to another
  /// owner.
  /// </summary>
  protected bool swigCMemOwn;

  internal FrameTypeVector(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null vector maps to a zero handle, so the native side gets a null pointer rather than a
  /// managed null check failing.
  /// </summary>
  internal static HandleRef GetFrameTypeHandle(FrameTypeVector obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Reached only if Dispose was skipped, as Dispose suppresses finalization.
  /// </summary>
  ~FrameTypeVector() {
    Dispose();
  }

  /// <summary>
  /// IEnumerable implementation
  /// </summary>
	System.Collections.Generic.IEnumerator<Brimeto.Ssi.DriverProxy.Common.Wrapper.FrameTypeProxy> System.Collections.Generic.IEnumerable<Brimeto.Ssi.DriverProxy.Common.Wrapper.FrameTypeProxy>.GetEnumerator() {
		  return new FrameTypeVectorEnumerator(this);
	}

  /// <summary>
  /// IEnumerable implementation
  /// </summary>
	System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
		  return new FrameTypeVectorEnumerator(this);
	}

  public virtual void Dispose() {
    // Locking plus clearing ownership before the delete ensures concurrent finalizer and caller
    // Dispose free the native vector only once.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          global::CaptureParameters.Native.delete_FrameTypeVector(swigCPtr);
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
  public sealed class FrameTypeVectorEnumerator : System.Collections.Generic.IEnumerator<Brimeto.Ssi.DriverProxy.Common.Wrapper.FrameTypeProxy>, System.Collections.IEnumerator {
	  private FrameTypeVector collectionRef;
	  private int currentIndex;
	  private object currentObject;

	  /// <summary>
	  /// Constructor
	  /// </summary>
	  public FrameTypeVectorEnumerator(FrameTypeVector collection) {
		  collectionRef = collection;
		  currentIndex = -1;
		  currentObject = null;
	  }

	  /// <summary>
		/// Type-safe IEnumerator implementation
		/// </summary>
	  public Brimeto.Ssi.DriverProxy.Common.Wrapper.FrameTypeProxy Current {
		  get {
			  if (currentIndex == -1)
				  throw new System.InvalidOperationException("Enumeration not started.");
			  // Count is re-read from native code, so shrinkage after the last MoveNext is
			  // reported as finished rather than returning a stale item.
			  if (currentIndex > collectionRef.Count - 1)
				  throw new System.InvalidOperationException("Enumeration finished.");

			  return (Brimeto.Ssi.DriverProxy.Common.Wrapper.FrameTypeProxy)currentObject;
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
		  // Size is read once per step; with 4 items the fifth call returns false, and the index
		  // stays at 3.
		  bool moveOkay = (currentIndex+1 < size) && (size != 0);

		  if (moveOkay) {
			  currentIndex++;
			  // Captured at move time, so Current keeps returning this element regardless of later
			  // native edits.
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
      // Resets the cursor only and leaves the vector alive.
      currentIndex = -1;
      currentObject = null;
    }
  }


  public Brimeto.Ssi.DriverProxy.Common.Wrapper.FrameTypeProxy this[int index]  {
    get {
      return getitem(index);
    }
  }

  public int Count {
    get {
      // The unsigned native size turns into a negative Count if it exceeds int.MaxValue.
      return (int)size();
    }
  }

  public FrameTypeVector(): this(global::CaptureParameters.Native.new_FrameTypeVector__SWIG_0(), true) {
    // Errors from native calls are kept as pending state, so each call checks and rethrows
    // straight away.
    if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
  }

  public uint size() {
    uint ret = global::CaptureParameters.Native.FrameTypeVector_size(swigCPtr);
    if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
    return ret;
  }

  public Brimeto.Ssi.DriverProxy.Common.Wrapper.FrameTypeProxy getitem(int index) {
    // The index passes unchecked to native code; an out-of-range value shows up only as a rethrown
    // native error.
    Brimeto.Ssi.DriverProxy.Common.Wrapper.FrameTypeProxy ret = (Brimeto.Ssi.DriverProxy.Common.Wrapper.FrameTypeProxy)global::CaptureParameters.Native.FrameTypeVector_getitem(swigCPtr, index);
    if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
    return ret;
  }

  public FrameTypeVectorEnumerator GetEnumerator() {
		return new FrameTypeVectorEnumerator(this);
  }
}

}
