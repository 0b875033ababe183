/*
 * Exposes a native vector of image capture parameters as a read-only enumerable. Count and the
 * indexer call size and getitem, which go to Native and check for a pending native error after
 * each call. The nested enumerator walks indices from 0 by calling those two on every step. Items
 * come back as new wrappers created with ownership false. The vector owns what its public
 * constructor creates and deletes it in Dispose.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    using System.Collections.Generic;
    using CaptureParameters;

    public class IImageCaptureParameterVector : IEnumerable<IImageCaptureParameterProxy> {
        private HandleRef swigCPtr;
        /// <summary>
        /// True when Dispose must delete the native vector; the public constructor sets it, while
        /// internal callers choose.
        /// </summary>
        protected bool swigCMemOwn;

        internal IImageCaptureParameterVector(IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef GetCPtr(IImageCaptureParameterVector obj) {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        ~IImageCaptureParameterVector() {
            Dispose();
        }

        public virtual void Dispose() {
            lock(this) {
                if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
                    swigCMemOwn = false;
                    Native.delete_IImageCaptureParameterVector(swigCPtr);
                }
                swigCPtr = new HandleRef(null, IntPtr.Zero);
                GC.SuppressFinalize(this);
            }
        }

        public IImageCaptureParameterProxy this[int index]  {
            get {
                return getitem(index);
            }
        }

        public int Count {
            get {
                // The native uint size is cast to int here.
                return (int)size();
            }
        }

        IEnumerator<IImageCaptureParameterProxy> IEnumerable<IImageCaptureParameterProxy>.GetEnumerator() {
            return new IImageCaptureParameterVectorEnumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return new IImageCaptureParameterVectorEnumerator(this);
        }

        /// <summary>
        /// This public GetEnumerator returns the concrete enumerator type, so foreach binds to it
        /// directly; the explicit interface versions above return the same kind of object.
        /// </summary>
        public IImageCaptureParameterVectorEnumerator GetEnumerator() {
            return new IImageCaptureParameterVectorEnumerator(this);
        }

        // Type-safe enumerator
        public sealed class IImageCaptureParameterVectorEnumerator : IEnumerator<IImageCaptureParameterProxy> {
            private IImageCaptureParameterVector collectionRef;
            private int currentIndex;
            private object currentObject;

            public IImageCaptureParameterVectorEnumerator(IImageCaptureParameterVector collection) {
                collectionRef = collection;
                // -1 means the enumerator is before the first element, so MoveNext must run before
                // Current is read.
                currentIndex = -1;
                currentObject = null;
            }

            // Type-safe iterator Current
            public IImageCaptureParameterProxy Current {
                get {
                    if (currentIndex == -1)
                        throw new InvalidOperationException("Enumeration not started.");
                    // Count is fetched from native again here, so the index is checked against the
                    // vector's size at the moment Current is read.
                    if (currentIndex > collectionRef.Count - 1)
                        throw new InvalidOperationException("Enumeration finished.");
                    return (IImageCaptureParameterProxy)currentObject;
                }
            }

            // Type-unsafe IEnumerator.Current
            object IEnumerator.Current {
                get {
                    return Current;
                }
            }

            public bool MoveNext() {
                // Size is re-read on every step, and each successful step also fetches the item
                // through the indexer, so one call makes up to two native calls. With three items,
                // indices 0, 1 and 2 are visited; then 2+1 < 3 fails and false is returned without
                // moving.
                int size = collectionRef.Count;
                bool moveOkay = (currentIndex+1 < size);
                if (moveOkay) {
                    currentIndex++;
                    currentObject = collectionRef[currentIndex];
                }
                return moveOkay;
            }

            public void Reset() {
                currentIndex = -1;
                currentObject = null;
            }

            public void Dispose() {
                // Only resets the position; it does not dispose the collection or the item
                // wrappers.
                currentIndex = -1;
                currentObject = null;
            }
        }

  public uint size() {
    uint ret = Native.IImageCaptureParameterVector_size(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public IImageCaptureParameterProxy getitem(int index) {
    IntPtr cPtr = Native.IImageCaptureParameterVector_getitem(swigCPtr, index);
    // A zero pointer gives null; otherwise the item wrapper is created with ownership false. It is
    // built before the error check, so on a pending error it is dropped unused.
    IImageCaptureParameterProxy ret = (cPtr == IntPtr.Zero) ? null : new IImageCaptureParameterProxy(cPtr, false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  /// <summary>
  /// Allocates a new native vector and takes ownership, so Dispose or the finalizer deletes it.
  /// </summary>
  public IImageCaptureParameterVector() : this(Native.new_IImageCaptureParameterVector(), true) {
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

    }
}
