using System.Reflection;
using Torvirix.VendorLibrary.Common;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
namespace HIPS.CommonBusinessLogic.Ihi {
 ///<summary>
 /// Contains methods to help with IHI searches
 ///</summary>
 public static class Helpers {
  ///<summary>
  /// Deep clone a class.
  ///</summary>
  public static T Clone<T>(this T source) {
   // The check runs before the null test, so a non-serializable type throws even when source is
   // null.
   if (!typeof(T).IsSerializable) {
    throw new ArgumentException("The type must be serializable.", "source");
   }
   // Don't serialize a null object, simply return the default for that object
   if (Object.ReferenceEquals(source, null)) {
    return default(T);
   }
   // BinaryFormatter round-trip yields a deep copy; every object reachable from source must also
   // be serializable or Serialize throws.
   IFormatter formatter = new BinaryFormatter();
   Stream stream = new MemoryStream();
   using(stream) {
    formatter.Serialize(stream, source);
    stream.Seek(0, SeekOrigin.Begin);
    return (T) formatter.Deserialize(stream);
   }
  }
  /// <summary>
  /// Extract numeric part of IHI from a 16 digit IHI.
  /// </summary>
  /// <param name="ihi">16 digit IHI with prefix.</param>
  /// <returns>16 digit numeric part of the IHI.</returns>
  public static string ExtractIhi(string ihi) {
   // Null and empty both come back as an empty string, never null.
   if (string.IsNullOrEmpty(ihi)) {
    return string.Empty;
   }
   string retval = ihi;
   // Only a leading qualifier is stripped; a value without it is returned unchanged.
   if (ihi != null && ihi.StartsWith(HIQualifiers.IHIQualifier)) {
    retval = ihi.Substring(HIQualifiers.IHIQualifier.Length);
   }
   return retval;
  }
  /// <summary>
  /// Converts IHI record status text value to its corresponding value.
  /// </summary>
  /// <param name="name">IHI Record Text Status.</param>
  /// <returns>IHI Record Status Value.</returns>
  public static int GetIhiRecordStatusValue(string name) {
   int ihiRecordStatusValue = -1;
   // The input is upper-cased before comparing, so this only matches if the resource strings are
   // upper case; a null name throws here.
   string compare = name.ToUpper();
   if (compare == HelperResource.IhiRecordStatusProvisional) {
    ihiRecordStatusValue = Convert.ToInt32(HIPS.PcehrDataStore.Schemas.Enumerators.IhiRecordStatus.Provisional);
   } else if (compare == HelperResource.IhiRecordStatusUnverified) {
    ihiRecordStatusValue = Convert.ToInt32(HIPS.PcehrDataStore.Schemas.Enumerators.IhiRecordStatus.Unverified);
   } else if (compare == HelperResource.IhiRecordStatusVerified) {
    ihiRecordStatusValue = Convert.ToInt32(HIPS.PcehrDataStore.Schemas.Enumerators.IhiRecordStatus.Verified);
   } else {
    // ihi staging service unavailable
    ihiRecordStatusValue = Convert.ToInt32(HIPS.PcehrDataStore.Schemas.Enumerators.IhiRecordStatus.Unverified);
   }
   return ihiRecordStatusValue;
  }
  /// <summary>
  /// Converts IHI status text value to its corresponding value.
  /// </summary>
  /// <param name="name">IHI Status text</param>
  /// <returns>IHI Status value.</returns>
  public static int GetIhiStatusValue(string name) {
   int ihiStatusValue = -1;
   // Unlike the record status, an unrecognised status text falls through to -1; the Duplicated
   // resource has no branch, so it also gives -1.
   string compare = name.ToUpper();
   if (compare == HelperResource.IhiStatusActive) {
    ihiStatusValue = Convert.ToInt32(PcehrDataStore.Schemas.Enumerators.IhiStatus.Active);
   } else if (compare == HelperResource.IhiStatusDeceased) {
    ihiStatusValue = Convert.ToInt32(PcehrDataStore.Schemas.Enumerators.IhiStatus.Deceased);
   } else if (compare == HelperResource.IhiStatusExpired) {
    ihiStatusValue = Convert.ToInt32(PcehrDataStore.Schemas.Enumerators.IhiStatus.Expired);
   } else if (compare == HelperResource.IhiStatusResolved) {
    ihiStatusValue = Convert.ToInt32(PcehrDataStore.Schemas.Enumerators.IhiStatus.Resolved);
   } else if (compare == HelperResource.IhiStatusRetired) {
    ihiStatusValue = Convert.ToInt32(PcehrDataStore.Schemas.Enumerators.IhiStatus.Retired);
   } else {
    // ihi staging service unavailable
    ihiStatusValue = -1;
   }
   return ihiStatusValue;
  }
  /// <summary>
  /// Insert the IHI Qualifier to the start of a 16 digit IHI number if it does not already exist.
  /// </summary>
  /// <param name="ihi">IHI 16 digits.</param>
  /// <returns>IHI</returns>
  public static string InsertIhiIdentifier(string ihi) {
   string newIhi = ihi;
   // Null is returned as null, and a value already carrying the qualifier is not prefixed twice.
   if (ihi != null && !ihi.StartsWith(HIQualifiers.IHIQualifier)) {
    newIhi = HIQualifiers.IHIQualifier + ihi;
   }
   return newIhi;
  }
  /// <summary>
  /// Update an item via another item's values.
  /// </summary>
  public static void Update<T>(T targetItem, T sourceItem) {
   // get properties of this object type
   PropertyInfo[] properties = typeof(T).GetProperties();
   // go through each property setting each value on the target item to the values on the 
   // source item
   foreach(PropertyInfo property in properties) {
    // serializable properties do not have 'set' methods
    if (!property.CanWrite) {
     continue;
    }
    // Uses typeof(T), so properties declared only on a derived runtime type are not copied.
    object value = property.GetValue(sourceItem, null);
    property.SetValue(targetItem, value, null);
   }
  }
 }
}
