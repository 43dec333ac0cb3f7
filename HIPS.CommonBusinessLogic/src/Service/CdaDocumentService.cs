/*
 * Converts CDA documents for a hospital between the raw document, a signed CDA package and an HL7
 * MDM message holding that package, and reads key details from a document. Package resolves the
 * hospital into metadata.Hospital, returns raw content unchanged, or else signs a package with the
 * hospital's certificate and may wrap it in MDM. Unpackage reverses those steps, checking the
 * signer's certificate chain through VerifyCertificate. GetContent loads a document and returns
 * its author, type and patient.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torvirix.VendorLibrary.Common;
using Torvirix.VendorLibrary.PCEHR;
using HIPS.CommonSchemas;
using HIPS.CommonSchemas.Cda;
using HIPS.PcehrSchemas;
using HIPS.PcehrDataStore.Schemas;
using Torvirix.VendorLibrary.CDAPackage;
using MDM.Generator;
using MDM.Model.HL7Model;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using HIPS.CommonSchemas.Exceptions;
using System.Security.Cryptography;
using HIPS.CommonBusinessLogic.Utility;
using HIPS.CommonBusinessLogic.Singleton;

namespace HIPS.CommonBusinessLogic.Service
{
  public class CdaDocumentService : BusinessServiceBase
  {
    public CdaDocumentService(UserDetails user) : base(user)
    {
    }

    public byte[] Package(CdaMetadata metadata)
    {
      // The lookup runs before the raw-format return, so an unknown hospital code fails even when
      // no packaging happens; it also fills metadata.Hospital, which GetHpioCertificate needs.
      LookupAndValidateHospital(metadata);

      if (metadata.Format == CdaPackageFormat.RawDocument)
        return metadata.Document.Content;

      // Loading comes before GetAuthor reads the approver, the same order GetContent uses.
      CdaDocumentUtility.Load(metadata.Document);
      X509Certificate2 hpioCertificate = GetHpioCertificate(metadata.Hospital);

      CDAPackage cdaPackage = new CDAPackage(CdaPackageModelUtility.ToApprover(CdaDocumentUtility.GetAuthor(metadata.Document)));

      // This runs before the attachment loop, so the attachment list as it stands afterwards is
      // what gets packaged.
      CdaDocumentUtility.ProcessLogo(metadata);
      
      foreach (Attachment attachment in metadata.Document.Attachments)
        cdaPackage.AddDocumentAttachment(attachment.FileName, attachment.Contents);

      cdaPackage.CreateRootDocument(metadata.Document.Content);

      byte[] content = CDAPackageUtility.Create(cdaPackage, hpioCertificate);

      // MDM output wraps the already signed package bytes, so Unpackage must unwrap them before
      // extracting.
      if (metadata.Format == CdaPackageFormat.Hl7Mdm)
        content = CreateHl7MdmWrapper(metadata, content);

      return content;
    }

    public CdaDocument Unpackage(byte[] packageContent, CdaPackageFormat format)
    {
      if (format == CdaPackageFormat.RawDocument)
        return new CdaDocument { Content = packageContent };

      if (format == CdaPackageFormat.Hl7Mdm)
        packageContent = MDMGenerator.ExtractZipFile(Encoding.UTF8.GetString(packageContent));

      // VerifyCertificate is handed in as a callback and throws when the signer's chain has
      // problems.
      CDAPackage package = CDAPackageUtility.Extract(packageContent, VerifyCertificate);

      return new CdaDocument { Content = package.CDADocumentRoot.FileContent, Attachments = package.CDADocumentAttachments.Select(a => new Attachment { Contents = a.FileContent, FileName = a.FileName }).ToList() };
    }

    public CdaDocumentContent GetContent(CdaDocument document)
    {
      CdaDocumentUtility.Load(document);

      return new CdaDocumentContent { Author = CdaDocumentUtility.GetAuthorProvider(document), DocumentType = CdaDocumentUtility.GetDocumentTypeCode(document), Patient = CdaDocumentUtility.GetPatientConsumer(document), };
    }

    private void LookupAndValidateHospital(CdaMetadata metadata)
    {
      metadata.Hospital = HospitalSingleton.Value.Find(metadata.HospitalCode, metadata.HospitalCodeSystem);

      if (metadata.Hospital == null) throw new HospitalNotFoundException();
    }

    private byte[] CreateHl7MdmWrapper(CdaMetadata metadata, byte[] packageContent)
    {
      try
      {
        HL7Model document = CommonBusinessLogic.Utility.MdmModelUtility.ToMdmModel(metadata);

        // The signed package travels as Base64 text inside the OBX segment of the MDM model.
        document.OBX.ZipPackageAsBase64String = Convert.ToBase64String(packageContent);

        string hl7MdmMessage = MDMGenerator.CreateHL7Message(document);

        return Encoding.UTF8.GetBytes(hl7MdmMessage);
      }
      catch (Torvirix.VendorLibrary.Common.ValidationException exception)
      {
        // Vendor validation failures are rethrown as MdmValidationException carrying all messages
        // in one string.
        throw new MdmValidationException(exception.GetMessagesString());
      }
    }

    private X509Certificate2 GetHpioCertificate(Hospital hospital)
    {
      string certSerial = hospital.PcehrCertSerial;

      // A null or empty serial stops packaging before any certificate store search.
      if (string.IsNullOrEmpty(certSerial))
        throw new Exception("PCEHR certificate Serial has not been found via the hospital");

      // The hospital's serial is looked up in the local machine's personal store.
      return X509CertificateUtil.GetCertificate(certSerial, X509FindType.FindBySerialNumber, StoreName.My, StoreLocation.LocalMachine, false);
    }

    private void VerifyCertificate(X509Certificate2 certificate)
    {
      X509Chain chain = new X509Chain();
      // Revocation is checked online, and only for the end certificate.
      chain.ChainPolicy.RevocationMode = X509RevocationMode.Online;
      chain.ChainPolicy.RevocationFlag = X509RevocationFlag.EndCertificateOnly;
      chain.Build(certificate);

      // Any chain status entry rejects the certificate, and every entry's text goes into the
      // exception message.
      if (chain.ChainStatus.Length > 0)
      {
        IEnumerable<string> errors = chain.ChainStatus.Select(a => a.StatusInformation);
        throw new InvalidCertificateException(string.Join(", ", errors));
      }
    }
  }
}
