namespace Brimeto.Ssi.DriverProxy.Common.Wrapper
{
  /// <summary>
  /// Values are implicit from zero in declaration order and travel to native code as int, so the
  /// order of members must not change.
  /// </summary>
  public enum StreamingStateProxy
  {
    SS_NotStreaming,
    SS_Streaming
  }
  public enum FrameTypeProxy
  {
    FT_Rectangle,
    FT_Horizon,
    FT_FullDome
  }
}
