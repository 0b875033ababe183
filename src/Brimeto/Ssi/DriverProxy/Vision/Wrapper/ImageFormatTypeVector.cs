/*
 * Exposes a native vector of image format values as an indexable, enumerable managed collection.
 * Count and the indexer call the native side on every access through size and getitem, each
 * checking NativeErrorState and throwing a pending error. The nested enumerator walks indices 0 to
 * Count − 1 and rereads Count at every step. Disposal follows the owned-flag pattern: the native
 * vector is deleted once, only when this wrapper owns it.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper
{
	using System.Runtime.InteropServices;

	public class ImageFormatTypeVector : global::System.Collections.Generic.IEnumerable<ImageFormatTypeProxy>, global::System.Collections.IEnumerable
	{
		private global::System.Runtime.InteropServices.HandleRef swigCPtr;
		protected bool swigCMemOwn;

		internal ImageFormatTypeVector(global::System.IntPtr cPtr, bool cMemoryOwn)
		{
			swigCMemOwn = cMemoryOwn;
			this.swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
		}

		internal static global::System.Runtime.InteropServices.HandleRef GetNativeHandle(ImageFormatTypeVector obj)
		{
			if (obj != null)
			{
				return obj.swigCPtr;
			}
			return new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
		}

		~ImageFormatTypeVector()
		{
			Dispose();
		}

		public virtual void Dispose()
		{
			lock (this)
			{
				if (this.swigCPtr.Handle != global::System.IntPtr.Zero)
				{
					if (swigCMemOwn)
					{
						swigCMemOwn = false;
						global::CaptureParameters.Native.delete_ImageFormatTypeVector(this.swigCPtr);
					}
					this.swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
				}
				global::System.GC.SuppressFinalize(this);
			}
		}

		public ImageFormatTypeProxy this[int index]
		{
			get
			{
				return this.getitem(index);
			}
		}

		public int Count
		{
			get
			{
				// The native size is an unsigned value cast to int unchecked; a size of 2^31 would
				// come out as -2147483648.
				return (int) this.size();
			}
		}

		global::System.Collections.Generic.IEnumerator<ImageFormatTypeProxy> global::System.Collections.Generic.IEnumerable<ImageFormatTypeProxy>.GetEnumerator()
		{
			return new ImageFormatTypeVector.ImageFormatTypeVectorEnumerator(this);
		}

		global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
		{
			return new ImageFormatTypeVector.ImageFormatTypeVectorEnumerator(this);
		}

		public ImageFormatTypeVector.ImageFormatTypeVectorEnumerator GetEnumerator()
		{
			return new ImageFormatTypeVector.ImageFormatTypeVectorEnumerator(this);
		}

		public uint size()
		{
			uint ret = global::CaptureParameters.Native.ImageFormatTypeVector_size(this.swigCPtr);
			if (global::CaptureParameters.Native.NativeErrorState.Pending)
			{
				throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
			}
			return ret;
		}

		public ImageFormatTypeProxy getitem(int index)
		{
			// There is no managed bounds check; the index goes straight to the native call, and
			// only an error it reports becomes the exception below.
			int ret = global::CaptureParameters.Native.ImageFormatTypeVector_getitem(this.swigCPtr, index);
			if (global::CaptureParameters.Native.NativeErrorState.Pending)
			{
				throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
			}
			return (ImageFormatTypeProxy) ret;
		}

		/// <summary>
		/// The chained constructor stores the new owned pointer before this error check runs, so a
		/// failure still leaves a wrapper for the finalizer.
		/// </summary>
		public ImageFormatTypeVector() : this(global::CaptureParameters.Native.new_ImageFormatTypeVector(), true)
		{
			if (global::CaptureParameters.Native.NativeErrorState.Pending)
			{
				throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
			}
		}

		public sealed class ImageFormatTypeVectorEnumerator : global::System.Collections.Generic.IEnumerator<ImageFormatTypeProxy>, global::System.IDisposable, global::System.Collections.IEnumerator
		{
			private ImageFormatTypeVector collectionRef;
			private int currentIndex;
			private object currentObject;

			public ImageFormatTypeVectorEnumerator(ImageFormatTypeVector collection)
			{
				this.collectionRef = collection;
				// -1 marks the position before the first element; Current throws until MoveNext
				// has succeeded once.
				this.currentIndex = -1;
				this.currentObject = null;
			}

			public ImageFormatTypeProxy Current
			{
				get
				{
					if (this.currentIndex == -1)
					{
						throw new global::System.InvalidOperationException("Enumeration not started.");
					}
					// MoveNext never moves past Count − 1, so this branch is reached only if Count
					// drops below the current index after a step.
					if (this.currentIndex > this.collectionRef.Count - 1)
					{
						throw new global::System.InvalidOperationException("Enumeration finished.");
					}
					return (ImageFormatTypeProxy) this.currentObject;
				}
			}

			object global::System.Collections.IEnumerator.Current
			{
				get
				{
					return this.Current;
				}
			}

			public bool MoveNext()
			{
				int size = this.collectionRef.Count;
				// With Count 2: -1→0 true, 0→1 true, then 2 < 2 is false, so the index stays 1 and
				// Current still returns the last element.
				bool moveOkay = this.currentIndex + 1 < size;
				if (moveOkay)
				{
					this.currentIndex++;
					// Each element is fetched once per step and cached; Current returns the cached
					// value without another native call.
					this.currentObject = this.collectionRef[this.currentIndex];
				}
				return moveOkay;
			}

			public void Reset()
			{
				this.currentIndex = -1;
				this.currentObject = null;
			}

			/// <summary>
			/// Only resets the position; the vector itself is not disposed.
			/// </summary>
			public void Dispose()
			{
				this.currentIndex = -1;
				this.currentObject = null;
			}
		}
	}
}
