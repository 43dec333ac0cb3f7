using System;
using System.Transactions;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;
using HIPS.PcehrDataStore.Schemas.Enumerators;
using HIPS.Common.DataStore.DataAccess;
namespace HIPS.CommonBusinessLogic.Ihi {
 ///<summary>
 /// A static class to manage IhiLookupAlert.
 /// Use this class to simplify insertion of IhiLookupAlert as error will be logged automatically.
 ///</summary>
 public static class IhiLookupAlertBl {
  ///<summary>
  /// Insert a new IhiLookupAlert.
  ///</summary>
  public static void Insert(int patientMasterId, string message, string request, string response) {
   var ihiLookupAlert = new IhiLookupAlert {
    PatientMasterId = patientMasterId, Message = message, Request = request, Response = response
   };
   var ihiLookupAlertDataAccess = new IhiLookupAlertDl();
   // A false result from the data layer is turned into an exception naming the data access type,
   // so callers cannot silently lose an alert.
   if (!ihiLookupAlertDataAccess.Insert(ihiLookupAlert)) {
    throw new Exception(string.Format(ConstantsResource.DatabaseError, ihiLookupAlertDataAccess.GetType().FullName));
   }
  }
 }
}
