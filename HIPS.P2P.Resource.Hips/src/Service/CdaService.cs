/*
 * Adapts the P2P messaging model to the HIPS CDA service. Each method maps the caller's user
 * context and P2P model objects into a request DTO through ObjectMapper. It sends the request over
 * a CdaProxy bound to the endpoint named "CdaEndPoint" and maps the proxy's response back into an
 * ActivityResult. Packaging turns a CdaMessageContentPackage into a MessagePayload, unpackaging
 * turns a payload back into CdaMessageContent, and GetCdaContent returns CdaDocumentContent for a
 * document. The proxy is created in the constructor and released through the base class Dispose.
 */
using System;

using HIPS.Client.Proxy;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Common.Resource;
using HIPS.P2P.Resource.Hips.Mapping;
using HIPS.ServiceContracts.Cda.Message;
using HIPS.ServiceContracts.Common.DTO;
using HIPS.ServiceContracts.Common;
using PayloadPackaging = HIPS.P2P.Common.PayloadPackaging;
using CdaDocumentContent = HIPS.P2P.Common.Model.CdaDocumentContent;

namespace HIPS.P2P.Resource.Hips.Service
{
    public class CdaService : ResourceAccessServiceBase<CdaProxy>, IDisposable
    {
        public CdaService(UserBase userContext) : base(userContext) 
        {
            // Each instance creates its own proxy, which every method below uses through
            // ClientProxy.
            this.ClientProxy = new CdaProxy("CdaEndPoint");
        }

        public ActivityResult<MessagePayload> PackageCdaDocument(CdaMessageContentPackage package, PayloadPackaging payloadPackaging, HIPS.P2P.Common.Model.MessageAddressee recipient, HIPS.P2P.Common.Model.MessageAddressee sender, string invocationIdentifier)
        {
            // Both addressees must already carry an HPI-O; a null one throws ArgumentException
            // before any mapping or remote call is made.
            if (sender.Organisation.Hpio == null)
            {
                throw new ArgumentException("Sender Organisation ID must be resolved to an HPI-O before calling PackageCdaDocument.");
            }
            if (recipient.Organisation.Hpio == null)
            {
                throw new ArgumentException("Recipient Organisation ID must be resolved to an HPI-O before calling PackageCdaDocument.");
            }
            
            // HospitalCode and HospitalCodeSystem are copied straight from the package rather than
            // mapped, alongside the caller's invocation identifier.
            var request = new PackageCdaRequest()
            {
                User = ObjectMapper.Map<HIPS.ServiceContracts.Common.DTO.UserIdentity.UserBase>(base.UserContext),
                Document = ObjectMapper.Map<CdaDocument>(package),
                Format = ObjectMapper.Map<CdaPackageFormat>(payloadPackaging),
                Recipient = ObjectMapper.Map<HIPS.ServiceContracts.Common.DTO.MessageAddressee>(recipient),
                Sender = ObjectMapper.Map<HIPS.ServiceContracts.Common.DTO.MessageAddressee>(sender),
                SmdInvocationIdentifier = invocationIdentifier,
                HospitalCode = package.HospitalCode,
                HospitalCodeSystem = package.HospitalCodeSystem
            };

            // The whole proxy response is mapped, so the result's status and content depend on how
            // the registered profiles map that response type.
            return ObjectMapper.Map<ActivityResult<MessagePayload>>(base.ClientProxy.PackageCdaDocument(request));
        }

        public ActivityResult<CdaMessageContent> UnpackageCdaDocument(MessagePayload payload)
        {
            var request = new UnpackageCdaRequest()
            {
                User = ObjectMapper.Map<HIPS.ServiceContracts.Common.DTO.UserIdentity.UserBase>(base.UserContext),
                Package = ObjectMapper.Map<CdaPackage>(payload)
            };

            // The payload is mapped into a CdaPackage, and the unpackaged content comes back as
            // CdaMessageContent through the same response mapping.
            return ObjectMapper.Map<ActivityResult<CdaMessageContent>>(base.ClientProxy.UnpackageCdaDocument(request));
        }

        public ActivityResult<CdaDocumentContent> GetCdaContent(CdaMessageContent document)
        {
            var request = new GetCdaContentRequest()
            {
                User = ObjectMapper.Map<HIPS.ServiceContracts.Common.DTO.UserIdentity.UserBase>(base.UserContext),
                Document = ObjectMapper.Map<CdaDocument>(document)
            };

            return ObjectMapper.Map<ActivityResult<CdaDocumentContent>>(base.ClientProxy.GetCdaContent(request));
        }

        /// <summary>
        /// Explicit interface implementation: this method is reachable only through an IDisposable
        /// reference, such as a using block.
        /// </summary>
        void IDisposable.Dispose()
        {
            base.Dispose();
        }
    }
}
