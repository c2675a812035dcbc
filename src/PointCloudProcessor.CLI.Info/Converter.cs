/*
 * Reads LAS file headers one at a time and returns each file's point count and attribute flags.
 * Every successful call adds to running totals, and the estimate methods derive duration and disk
 * sizes from those totals.
 */
using System;
using System.IO;
using ConverterCommunicationModels;

namespace CLI {
  public class ParametersSourceFile {
    public ulong mNumberOfPoints;
    public PointAttributes mPointAttributes;
  }

  public class Converter {
    private ConverterResult mResult;
    private ulong mPoints, mSizeOctree;

    /// <summary>
    /// On a missing or non-LAS file, this returns null and keeps the failure code.
    /// </summary>
    public ParametersSourceFile? addFileToConvert(string aFile) {
      if (!File.Exists(aFile)) {
        mResult = ConverterResult.FileOpenFail;
        return null;
      }
      // LAS public header block: 227 bytes up to 1.3, 375 in 1.4
      byte[] lHeader = new byte[375];
      using FileStream lStream = File.OpenRead(aFile);
      lStream.ReadAtLeast(lHeader, 227);
      if (BitConverter.ToUInt32(lHeader, 0) != 0x4653414C) { // "LASF"
        mResult = ConverterResult.InvalidFile;
        return null;
      }
      byte lFormat = lHeader[104];
      // Minor versions below 4 use the 32-bit legacy count; version 1.4 files use the 64-bit
      // count.
      ulong lPoints = lHeader[25] < 4 ? BitConverter.ToUInt32(lHeader, 107) : BitConverter.ToUInt64(lHeader, 247);
      mPoints += lPoints;
      // The octree size is points times record length; for example, 1,000,000 points of 34 bytes
      // add 34,000,000.
      mSizeOctree += lPoints * BitConverter.ToUInt16(lHeader, 105);
      return new() {
        mNumberOfPoints = lPoints,
        mPointAttributes = (lFormat is 0 or 2 ? PointAttributes.None : PointAttributes.GpsTime)
          | (lFormat is 2 or 3 or 5 or 7 or 8 or 10 ? PointAttributes.Color : PointAttributes.None)
      };
    }

    public ConverterResult resultCode() => mResult;

    public double? estimatedTotalDuration() => mPoints / 1e6; // one million points a second

    public ulong estimatedSizeOctree() => mSizeOctree;

    public ulong estimatedSizeProcessing() => 2 * mSizeOctree; // sorted in chunks on temp first
  }
}
