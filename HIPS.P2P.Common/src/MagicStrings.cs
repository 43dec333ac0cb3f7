namespace HIPS.P2P.Common
{
   /// <summary>
   /// Strings that must be compile-time constants because they are used as attribute
   /// arguments; part of the wire contract, so changing one breaks existing clients.
   /// </summary>
   public static class MagicStrings
   {
      /// <summary>
      /// Data contract namespace of the common enums, the same as the P2P service contract's
      /// common namespace.
      /// </summary>
      public const string DataContractNamespace = "http://torvirix.hips.p2p/2014/03";
   }
}
