/*
 * Exposes a driver proxy's maximum-frame-rate capture parameter, translating between the public
 * FrameRate enum and the driver's FrameRateProxy values through the nested FrameRateMap. Every
 * read, write and support check calls the proxy directly, and nothing is cached.
 */
using System.Collections.Generic;
using Brimeto.ContractsProxy.Bridge;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.DriverProxy.Common.Bridge;
using Brimeto.Ssi.Interfaces.Vision.Video;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;


namespace CaptureParameters 
{
	class FrameRateCaptureParameter : ICaptureParameterFrameRateMaximum, IProxyObjectHolder<ICaptureParameterProxy> 
	{
		public FrameRateCaptureParameter(ICaptureParameterProxy proxyObject)
		{
			ProxyObject = proxyObject;
		}


		/// <summary>
		/// Maps the FrameRate to the driver's FrameRateProxy.
		/// </summary>
		class FrameRateMap : MappingTable<FrameRateMap, FrameRate, FrameRateProxy>
		{
			/// <summary>
			/// Registers five one-to-one pairs; a FrameRate or FrameRateProxy value outside these
			/// has no entry in Map.
			/// </summary>
			protected override void Fill()
			{
				Add(FrameRate.Fps05, FrameRateProxy.FR_Fps05);
				Add(FrameRate.Fps10, FrameRateProxy.FR_Fps10);
				Add(FrameRate.Fps15, FrameRateProxy.FR_Fps15);
				Add(FrameRate.Fps20, FrameRateProxy.FR_Fps20);
				Add(FrameRate.Fps25, FrameRateProxy.FR_Fps25);
			}
		}


		#region ICaptureParameter Members

		public CaptureParameterType Type
		{
            get { return CaptureParameterType.FrameRateMaximum; }
		}

		#endregion

		#region ICaptureParameterFrameRateMaximum Members

		public IEnumerable<FrameRate> ListSupportedFrameRates()
		{
			// Lazy like any iterator: the driver list is fetched only when enumeration begins, and
			// the enumerator is disposed when it ends or is abandoned.
			using (FrameRateVector.FrameRateVectorEnumerator enumerator = this.ProxyObject.getCaptureParameterFrameRateMaximum().
																				 listSupportedFrameRates().GetEnumerator())
			{
				while (enumerator.MoveNext()) {
					// Each driver value is mapped back to its FrameRate, for example FR_Fps20
					// becomes FrameRate.Fps20.
					yield return FrameRateMap.Map.MapValueToKey (enumerator.Current);
				}
			}
		}

		public bool IsSupported(FrameRate frameRate)
		{
			// The support decision comes from the driver; the argument is only translated first,
			// so FrameRate.Fps15 is sent as FR_Fps15.
			return this.ProxyObject.getCaptureParameterFrameRateMaximum().isSupported(FrameRateMap.Map.MapKeyToValue(frameRate));
		}

		public FrameRate FrameRateMaximum
		{
			get
			{
				// Read fresh from the driver on every access.
				return FrameRateMap.Map.MapValueToKey(this.ProxyObject.getCaptureParameterFrameRateMaximum().getFrameRateMaximum());
			}
			set
			{
				// The value is translated and passed on without calling IsSupported first.
				this.ProxyObject.getCaptureParameterFrameRateMaximum().setFrameRateMaximum(FrameRateMap.Map.MapKeyToValue(value));
			}
		}

		#endregion

		#region IProxyObjectHolder<ICaptureParameterProxy> Members

		public ICaptureParameterProxy ProxyObject { get; private set;}
		#endregion


		public void UpdateFromProxy()
		{
		}
	}
}
