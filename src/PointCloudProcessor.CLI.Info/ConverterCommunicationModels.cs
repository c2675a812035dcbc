/*
 * Defines the result codes, combinable point-attribute flags and estimate payloads shared with the
 * converter; a response pairs a result code with estimates that may be absent.
 */
using System;

namespace ConverterCommunicationModels {
  public enum ConverterResult { Success, FileOpenFail, InvalidFile }

  [Flags]
  public enum PointAttributes { None = 0, GpsTime = 1, Color = 2 }

  public class Estimates {
    public TimeSpan ProcessingTime;
    public ulong SpaceOnTemp, SpaceOnTarget, Points;
    public PointAttributes PointAttributes;
  }

  public class EstimatesResponse {
    public ConverterResult Result;
    public Estimates? Estimates;
  }
}
