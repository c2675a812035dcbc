/*
 * Reads a point-cloud file path from the first argument, asks a Converter to accept it, and prints
 * one EstimatesResponse as JSON to standard output. Every exit path prints a response, and the
 * failure paths carry only a result code.
 */
using System;
using System.Linq;
using ConverterCommunicationModels;
using CLI;
using Newtonsoft.Json;

namespace PointCloudProcessor.Info {
  internal class Program {
    private static void Main(string[] args) {
      // Error responses never set Estimates, so ignoring nulls drops that field from their JSON.
      JsonSerializerSettings lSerSetting = new() {
        NullValueHandling = NullValueHandling.Ignore
      };
      string? lFile = args.FirstOrDefault();
      if (lFile == null) {
        EstimatesResponse lErResponse = new() { Result = ConverterResult.FileOpenFail };
        Console.WriteLine(JsonConvert.SerializeObject(lErResponse, lSerSetting));
        return;
      }
      try {        
        Converter lConverter = new();
        // A null result means the file was not accepted, and resultCode explains why.
        ParametersSourceFile? lParams = lConverter.addFileToConvert(lFile);
        if (lParams == null) {
          EstimatesResponse lErResponse = new() { Result = lConverter.resultCode() };
          Console.WriteLine(JsonConvert.SerializeObject(lErResponse, lSerSetting));
          return;
        }
        EstimatesResponse lResponse = new() {
          Result = lConverter.resultCode(),
          Estimates = new Estimates {
            ProcessingTime = TimeSpan.FromSeconds(lConverter.estimatedTotalDuration() ?? 0.0),
            SpaceOnTemp = lConverter.estimatedSizeProcessing(),
            SpaceOnTarget = lConverter.estimatedSizeOctree(),
            Points = lParams?.mNumberOfPoints ?? 0,
            PointAttributes = lParams?.mPointAttributes ?? PointAttributes.None
          }
        };
        Console.WriteLine(JsonConvert.SerializeObject(lResponse, lSerSetting));
      } catch (Exception) {
        // Any exception becomes an InvalidFile response instead of escaping, so callers still
        // receive JSON.
        EstimatesResponse lErResponse = new() { Result = ConverterResult.InvalidFile };
        Console.WriteLine(JsonConvert.SerializeObject(lErResponse, lSerSetting));
      }
    }
  }
}
