/*
 * Accepts a published message and stores it as a pair of files in a folder read from settings.
 * PublishMessage validates the request, cleans the invocation identifier so it can be used as a
 * file name, and builds both file paths from it. The payload goes to a .bin file and the metadata
 * to an .xml file. Any failure after validation is logged and rethrown as a mapped service fault.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using HIPS.P2P.Common.Resource;
using HIPS.P2P.Service.Contract.Common.DTO;
using HIPS.P2P.Service.Contract.Common.Fault;
using HIPS.P2P.Service.Contract.Messaging.Publishing;
using HIPS.P2P.Service.Contract.Messaging.Publishing.Messages;
using HIPS.P2P.Service.Implementation.Mapping;

namespace HIPS.P2P.Service.Implementation.Service
{
    public class MessagePublishingService : ServiceBase<MessagePublishingService>, IMessagePublishingService
    {
        public void PublishMessage(PublishMessageRequest request)
        {
            // Validation runs outside the try block, so its exceptions are not logged or mapped
            // here.
            this.ValidateRequest(request);

            try
            {
                // Each invalid file name character is replaced by an underscore, so "abc/def"
                // becomes "abc_def" and "a//b" becomes "a__b".
                var invocationIdentifier = String.Join("_", request.Metadata.InvocationIdentifier.Split(Path.GetInvalidFileNameChars()));

                var confService = new Business.Service.SettingService();
                var persistencePath = confService.GetMessagePublishingTargetPersistencePath();

                // Both files share the cleaned identifier as their base name. File.Create
                // overwrites existing files, so a repeated identifier replaces the earlier pair.
                var messageFilePath = String.Format("{0}\\{1}.bin", persistencePath, invocationIdentifier);
                var metadataFilePath = String.Format("{0}\\{1}.xml", persistencePath, invocationIdentifier);

                // The payload file is written before the metadata file, so a failure while writing
                // the metadata leaves the .bin file on disk.
                using (var fileStream = new BinaryWriter(File.Create(messageFilePath)))
                {
                    fileStream.Write(request.Content.Payload);
                }

                using (var fileStream = File.Create(metadataFilePath))
                {
                    var serializer = new DataContractSerializer(typeof(SealedMessage));
                    serializer.WriteObject(fileStream, request.Metadata);
                }
            }
            catch (Exception ex)
            {
                Log.Exception(this.CommonUser, ex);
                // The exception is mapped before it is thrown, so callers receive a
                // ServiceOperationFault instead of the raw exception.
                throw ex.Map<FaultException<ServiceOperationFault>>();
            }
        }
    }
}
