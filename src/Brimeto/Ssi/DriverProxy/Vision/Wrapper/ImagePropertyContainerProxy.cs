/*
 * Wraps a native container of imaging properties keyed by ImagingPropertyTypeProxy. Callers list
 * supported types, test for a type, fetch a property or add one; each call forwards the handle,
 * and the enum as an int, then throws any pending native error. The parameterless constructor
 * creates a native container that this wrapper owns and deletes on Dispose.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper
{
	using System.Runtime.InteropServices;

	public class ImagePropertyContainerProxy : global::System.IDisposable
	{
		private global::System.Runtime.InteropServices.HandleRef swigCPtr;
		protected bool swigCMemOwn;

		public ImagePropertyContainerProxy(global::System.IntPtr cPtr, bool cMemoryOwn)
		{
			swigCMemOwn = cMemoryOwn;
			this.swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
		}

		public static global::System.Runtime.InteropServices.HandleRef getCPtr(ImagePropertyContainerProxy obj)
		{
			if (obj != null)
			{
				return obj.swigCPtr;
			}
			return new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
		}

		~ImagePropertyContainerProxy()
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
						global::CaptureParameters.Native.delete_ImagePropertyContainerProxy(this.swigCPtr);
					}
					this.swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
				}
				global::System.GC.SuppressFinalize(this);
			}
		}

		/// <summary>
		/// Equality and hashing use the native address, as in IImagingPropertyProxy.
		/// </summary>
		public override bool Equals(object obj)
		{
			bool equal = false;
			ImagePropertyContainerProxy other = obj as ImagePropertyContainerProxy;
			if (other != null)
			{
				equal = other.swigCPtr.Handle.ToInt64() == this.swigCPtr.Handle.ToInt64();
			}
			return equal;
		}

		public override int GetHashCode()
		{
			return (int) this.swigCPtr.Handle.ToInt64();
		}

		public ImagePropertyContainerProxy() : this(global::CaptureParameters.Native.new_ImagePropertyContainerProxy(), true)
		{
			if (global::CaptureParameters.Native.NativeErrorState.Pending)
			{
				throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
			}
		}

		public ImagingPropertyTypeVector listSupportedPropertyTypes()
		{
			// The returned vector owns its native list, so disposing or finalizing it deletes that
			// list; it is built before the error check, so an error leaves it to the finalizer.
			ImagingPropertyTypeVector ret = new ImagingPropertyTypeVector(global::CaptureParameters.Native.ImagePropertyContainerProxy_listSupportedPropertyTypes(this.swigCPtr), true);
			if (global::CaptureParameters.Native.NativeErrorState.Pending)
			{
				throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
			}
			return ret;
		}

		public bool hasProperty(ImagingPropertyTypeProxy type)
		{
			bool ret = global::CaptureParameters.Native.ImagePropertyContainerProxy_hasProperty(this.swigCPtr, (int) type);
			if (global::CaptureParameters.Native.NativeErrorState.Pending)
			{
				throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
			}
			return ret;
		}

		/// <summary>
		/// The result is non-owning, and null for a zero pointer; disposing it leaves the property
		/// inside the container, and clone gives an owned copy.
		/// </summary>
		public IImagingPropertyProxy getProperty(ImagingPropertyTypeProxy type)
		{
			global::System.IntPtr cPtr = global::CaptureParameters.Native.ImagePropertyContainerProxy_getProperty(this.swigCPtr, (int) type);
			IImagingPropertyProxy ret = (cPtr == global::System.IntPtr.Zero) ? null : new IImagingPropertyProxy(cPtr, false);
			if (global::CaptureParameters.Native.NativeErrorState.Pending)
			{
				throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
			}
			return ret;
		}

		public void addProperty(IImagingPropertyProxy imageProperty)
		{
			// A null imageProperty is passed as a zero handle; the managed wrapper's ownership
			// flag is not changed by this call.
			global::CaptureParameters.Native.ImagePropertyContainerProxy_addProperty(this.swigCPtr, IImagingPropertyProxy.getCPtr(imageProperty));
			if (global::CaptureParameters.Native.NativeErrorState.Pending)
			{
				throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
			}
		}
	}
}
