/*
 * Wraps a native imaging property for managed code. Each instance holds a handle to a native
 * object and a flag saying whether this wrapper must delete it. Every instance and static call
 * passes the handle to a CaptureParameters.Native function, then checks NativeErrorState.Pending
 * and throws the retrieved exception before returning. The static getters ask the native side for
 * a specific kind of view of a general property and wrap the pointer without ownership, returning
 * null for a zero pointer. Explicit Dispose or the finalizer deletes an owned native object at
 * most once.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper
{
	using System.Runtime.InteropServices;

	public class IImagingPropertyProxy : global::System.IDisposable
	{
		/// <summary>
		/// HandleRef keeps this wrapper reachable for the duration of each native call it is passed
		/// to, so the finalizer cannot delete the native object mid-call.
		/// </summary>
		private global::System.Runtime.InteropServices.HandleRef swigCPtr;
		/// <summary>
		/// True only while this wrapper must delete the native object; Dispose clears it before
		/// deleting, so a repeated Dispose does not delete twice.
		/// </summary>
		protected bool swigCMemOwn;

		/// <summary>
		/// Pass cMemoryOwn as false for pointers whose lifetime is held elsewhere, as the static
		/// getters and ImagePropertyContainerProxy.getProperty do; true makes Dispose delete the
		/// native object.
		/// </summary>
		public IImagingPropertyProxy(global::System.IntPtr cPtr, bool cMemoryOwn)
		{
			swigCMemOwn = cMemoryOwn;
			this.swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
		}

		/// <summary>
		/// A null wrapper maps to a zero handle, so the static getters can forward a null argument
		/// to the native call instead of throwing here.
		/// </summary>
		public static global::System.Runtime.InteropServices.HandleRef getCPtr(IImagingPropertyProxy obj)
		{
			if (obj != null)
			{
				return obj.swigCPtr;
			}
			return new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
		}

		~IImagingPropertyProxy()
		{
			// Runs only if Dispose was never called, because Dispose suppresses finalization.
			Dispose();
		}

		public virtual void Dispose()
		{
			// The lock serialises concurrent Dispose calls; zeroing the handle afterwards makes
			// later calls skip the block, and SuppressFinalize runs even when the handle was
			// already zero.
			lock (this)
			{
				if (this.swigCPtr.Handle != global::System.IntPtr.Zero)
				{
					// A non-owning wrapper only drops its handle and leaves the native object in
					// place.
					if (swigCMemOwn)
					{
						swigCMemOwn = false;
						global::CaptureParameters.Native.delete_IImagingPropertyProxy(this.swigCPtr);
					}
					this.swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
				}
				global::System.GC.SuppressFinalize(this);
			}
		}

		/// <summary>
		/// Equality is by native address, so an owning wrapper and a non-owning one around the same
		/// pointer compare equal; two disposed wrappers both hold zero and also compare equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			bool equal = false;
			IImagingPropertyProxy other = obj as IImagingPropertyProxy;
			if (other != null)
			{
				equal = other.swigCPtr.Handle.ToInt64() == this.swigCPtr.Handle.ToInt64();
			}
			return equal;
		}

		public override int GetHashCode()
		{
			// Keeps the low 32 bits of the address: 0x1_0000_0010 hashes to 0x10. Equal handles
			// give equal hashes, as Equals requires.
			return (int) this.swigCPtr.Handle.ToInt64();
		}

		public virtual ImagingPropertyTypeProxy getImagingPropertyType()
		{
			// The native int is cast to the enum without a range check, so a number with no named
			// member still comes back as an enum value.
			int ret = global::CaptureParameters.Native.IImagingPropertyProxy_getImagingPropertyType(this.swigCPtr);
			if (global::CaptureParameters.Native.NativeErrorState.Pending)
			{
				throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
			}
			return (ImagingPropertyTypeProxy) ret;
		}

		/// <summary>
		/// Returns an owning wrapper, so the caller is responsible for disposing the copy; a zero
		/// pointer gives null. The wrapper is built before the error check, so if an error is
		/// pending the exception is thrown and the copy is left to the finalizer.
		/// </summary>
		public virtual IImagingPropertyProxy clone()
		{
			global::System.IntPtr cPtr = global::CaptureParameters.Native.IImagingPropertyProxy_clone(this.swigCPtr);
			IImagingPropertyProxy ret = (cPtr == global::System.IntPtr.Zero) ? null : new IImagingPropertyProxy(cPtr, true);
			if (global::CaptureParameters.Native.NativeErrorState.Pending)
			{
				throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
			}
			return ret;
		}

		/// <summary>
		/// Like the getters below, this returns a non-owning view: disposing it leaves the native
		/// object, which stays tied to iObj's native object.
		/// </summary>
		public static IImagePropertyCameraSpecsProxy getImagePropertyCameraSpecs(IImagingPropertyProxy iObj)
		{
			global::System.IntPtr cPtr = global::CaptureParameters.Native.IImagingPropertyProxy_getImagePropertyCameraSpecs(getCPtr(iObj));
			IImagePropertyCameraSpecsProxy ret = (cPtr == global::System.IntPtr.Zero) ? null : new IImagePropertyCameraSpecsProxy(cPtr, false);
			if (global::CaptureParameters.Native.NativeErrorState.Pending)
			{
				throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
			}
			return ret;
		}

		public static IImagePropertyExtrinsicCameraRelativeToTelescopeProxy getImagePropertyExtrinsicCameraRelativeToTelescope(IImagingPropertyProxy iObj)
		{
			global::System.IntPtr cPtr = global::CaptureParameters.Native.IImagingPropertyProxy_getImagePropertyExtrinsicCameraRelativeToTelescope(getCPtr(iObj));
			IImagePropertyExtrinsicCameraRelativeToTelescopeProxy ret = (cPtr == global::System.IntPtr.Zero) ? null : new IImagePropertyExtrinsicCameraRelativeToTelescopeProxy(cPtr, false);
			if (global::CaptureParameters.Native.NativeErrorState.Pending)
			{
				throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
			}
			return ret;
		}

		public static IImagePropertyExtrinsicTelescopeRelativeToInstrumentProxy getImagePropertyExtrinsicTelescopeRelativeToInstrument(IImagingPropertyProxy iObj)
		{
			global::System.IntPtr cPtr = global::CaptureParameters.Native.IImagingPropertyProxy_getImagePropertyExtrinsicTelescopeRelativeToInstrument(getCPtr(iObj));
			IImagePropertyExtrinsicTelescopeRelativeToInstrumentProxy ret = (cPtr == global::System.IntPtr.Zero) ? null : new IImagePropertyExtrinsicTelescopeRelativeToInstrumentProxy(cPtr, false);
			if (global::CaptureParameters.Native.NativeErrorState.Pending)
			{
				throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
			}
			return ret;
		}

		public static IImagePropertyIntrinsicProxy getImagePropertyIntrinsic(IImagingPropertyProxy iObj)
		{
			global::System.IntPtr cPtr = global::CaptureParameters.Native.IImagingPropertyProxy_getImagePropertyIntrinsic(getCPtr(iObj));
			IImagePropertyIntrinsicProxy ret = (cPtr == global::System.IntPtr.Zero) ? null : new IImagePropertyIntrinsicProxy(cPtr, false);
			if (global::CaptureParameters.Native.NativeErrorState.Pending)
			{
				throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
			}
			return ret;
		}

		public static IImagePropertyIntrinsicDistortionProxy getImagePropertyIntrinsicDistortion(IImagingPropertyProxy iObj)
		{
			global::System.IntPtr cPtr = global::CaptureParameters.Native.IImagingPropertyProxy_getImagePropertyIntrinsicDistortion(getCPtr(iObj));
			IImagePropertyIntrinsicDistortionProxy ret = (cPtr == global::System.IntPtr.Zero) ? null : new IImagePropertyIntrinsicDistortionProxy(cPtr, false);
			if (global::CaptureParameters.Native.NativeErrorState.Pending)
			{
				throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
			}
			return ret;
		}

		public static IImagePropertyIntrinsicImageProxy getImagePropertyIntrinsicImage(IImagingPropertyProxy iObj)
		{
			global::System.IntPtr cPtr = global::CaptureParameters.Native.IImagingPropertyProxy_getImagePropertyIntrinsicImage(getCPtr(iObj));
			IImagePropertyIntrinsicImageProxy ret = (cPtr == global::System.IntPtr.Zero) ? null : new IImagePropertyIntrinsicImageProxy(cPtr, false);
			if (global::CaptureParameters.Native.NativeErrorState.Pending)
			{
				throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
			}
			return ret;
		}

		public static IImagePropertyWhiteBalanceProxy getImagePropertyWhiteBalance(IImagingPropertyProxy iObj)
		{
			global::System.IntPtr cPtr = global::CaptureParameters.Native.IImagingPropertyProxy_getImagePropertyWhiteBalance(getCPtr(iObj));
			IImagePropertyWhiteBalanceProxy ret = (cPtr == global::System.IntPtr.Zero) ? null : new IImagePropertyWhiteBalanceProxy(cPtr, false);
			if (global::CaptureParameters.Native.NativeErrorState.Pending)
			{
				throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
			}
			return ret;
		}

		public static IImagePropertyDigitalZoomStepProxy getImagePropertyDigitalZoomStep(IImagingPropertyProxy iObj)
		{
			global::System.IntPtr cPtr = global::CaptureParameters.Native.IImagingPropertyProxy_getImagePropertyDigitalZoomStep(getCPtr(iObj));
			IImagePropertyDigitalZoomStepProxy ret = (cPtr == global::System.IntPtr.Zero) ? null : new IImagePropertyDigitalZoomStepProxy(cPtr, false);
			if (global::CaptureParameters.Native.NativeErrorState.Pending)
			{
				throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
			}
			return ret;
		}

		public static IImagePropertyOpticalZoomStepProxy getImagePropertyOpticalZoomStep(IImagingPropertyProxy iObj)
		{
			global::System.IntPtr cPtr = global::CaptureParameters.Native.IImagingPropertyProxy_getImagePropertyOpticalZoomStep(getCPtr(iObj));
			IImagePropertyOpticalZoomStepProxy ret = (cPtr == global::System.IntPtr.Zero) ? null : new IImagePropertyOpticalZoomStepProxy(cPtr, false);
			if (global::CaptureParameters.Native.NativeErrorState.Pending)
			{
				throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
			}
			return ret;
		}

		/// <summary>
		/// Same pattern as the getters above: a zero native pointer gives null, and the result
		/// never deletes the native object.
		/// </summary>
		public static ICameraImagePropertyCameraIdProxy getCameraImagePropertyCameraId(IImagingPropertyProxy iObj)
		{
			global::System.IntPtr cPtr = global::CaptureParameters.Native.IImagingPropertyProxy_getCameraImagePropertyCameraId(getCPtr(iObj));
			ICameraImagePropertyCameraIdProxy ret = (cPtr == global::System.IntPtr.Zero) ? null : new ICameraImagePropertyCameraIdProxy(cPtr, false);
			if (global::CaptureParameters.Native.NativeErrorState.Pending)
			{
				throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
			}
			return ret;
		}

		public static IImagePropertyFlipProxy getImagePropertyFlip(IImagingPropertyProxy iObj)
		{
			global::System.IntPtr cPtr = global::CaptureParameters.Native.IImagingPropertyProxy_getImagePropertyFlip(getCPtr(iObj));
			IImagePropertyFlipProxy ret = (cPtr == global::System.IntPtr.Zero) ? null : new IImagePropertyFlipProxy(cPtr, false);
			if (global::CaptureParameters.Native.NativeErrorState.Pending)
			{
				throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
			}
			return ret;
		}

		public static ICameraImagePropertyOrientationProxy getCameraImagePropertyOrientation(IImagingPropertyProxy iObj)
		{
			global::System.IntPtr cPtr = global::CaptureParameters.Native.IImagingPropertyProxy_getCameraImagePropertyOrientation(getCPtr(iObj));
			ICameraImagePropertyOrientationProxy ret = (cPtr == global::System.IntPtr.Zero) ? null : new ICameraImagePropertyOrientationProxy(cPtr, false);
			if (global::CaptureParameters.Native.NativeErrorState.Pending)
			{
				throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
			}
			return ret;
		}
	}
}
