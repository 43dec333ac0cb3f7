using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using System.Text;
using System.ServiceModel;
using HIPS.Decrypter.Service.Contract.Contracts;
using HIPS.Decrypter.Service.Contract.Types.Umr;
using HIPS.Decrypter.Service.Contract.Types.Smr;
using HIPS.Decrypter.Service.Contract.Types;
using HIPS.Decrypter.Service.Implementation.Configuration;
using HIPS.Decrypter.Service.Implementation.Utility;
using System.IO;

namespace HIPS.Decrypter.Service.Implementation.Services
{
    [ServiceBehavior(AddressFilterMode = AddressFilterMode.Any)]
    public class UnsealedMessageRetrieval : IUnsealedMessageRetrieval
    {
        /* Temporary switch between invoking the SMR service and reading a local sealed message file */
        private bool invokeSMR = true;

        public bool ValidateServiceCertificate(
              object sender,
              X509Certificate certificate,
              X509Chain chain,
              SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }


        public Contract.Types.Umr.retrieveResponse1 retrieve(Contract.Types.Umr.retrieveRequest retrieve)
        {
            // The secure message retrieval's certificate must be valid and trusted by this machine
            ServicePointManager.ServerCertificateValidationCallback = ValidateServiceCertificate;
            Contract.Types.Smr.retrieveResponse results;

            if (invokeSMR)
            {
                // Invoke the Sealed Message Retrieval service
                Contract.Types.Smr.retrieve req = new Contract.Types.Smr.retrieve();
                req.limit = retrieve.retrieve.limit;

                SealedMessageRetrievalClient client = new SealedMessageRetrievalClient();

                try
                {
                    results = client.retrieve(req);

                }
                catch (FaultException)
                {
                    // The service is available and did respond with an appropriate exception message fault
                    // Rethrow the exception when an appropriate message fault is received... 
                    throw;
                }
                catch (Exception ex)
                {
                    // The service is not available at this point for some reason
                    // Throw an appropriate fault to the client
                    // TCP health checker recognises the server is OK, but the service may not be as ServiceModel.CommunicationException is not thrown
                    throw FaultUtility.MakeStandardFault(StandardErrorCodeType.Item1, ex.Message);
                }
                finally
                {
                    try
                    {
                        if (client.State == CommunicationState.Faulted)
                        {
                            client.Abort();
                        }
                        else
                        {
                            client.Close();
                        }
                    }
                    catch (Exception)
                    {
                        client.Abort();
                    }
                }
            }

            else
            {

                // Read a local SMR file
                XmlSerializer smrSerialszer = new XmlSerializer(typeof(SealedMessageType));
                Stream localFile = new FileStream(@"C:\DecrypterService\FromPartner.xml", FileMode.Open, FileAccess.Read);

                results = new Contract.Types.Smr.retrieveResponse();
                results.message =  new SealedMessageType[1];
                results.message[0] =  (SealedMessageType)smrSerialszer.Deserialize(localFile);
                results.totalNumberAvailable = 1;

            }

            var response = new Contract.Types.Umr.retrieveResponse();
            response.list = new UnsealedMessageListType();
            response.list.totalNumberAvailable = results.totalNumberAvailable;

            if (results.message == null)
            {
                results.message = new SealedMessageType[0];
            }

            // Build UMR response message... 
            response.list.message = new UnsealedMessageType[results.message.Length];
            for (int i = 0; i < results.message.Length; i++)
            {
                var result = results.message[i];
                var unsealedMessage = new UnsealedMessageType();

                unsealedMessage.metadata = result.metadata;


                try
                {
                    var decryptedSignedPayload = DecrypterUtility.Decrypt(result.Any);

                    unsealedMessage.signedPayload = Encoding.UTF8.GetBytes(decryptedSignedPayload.OuterXml);

                    CertificateUtility.VerifyCertificateIdentity(unsealedMessage);
                }
                catch (FaultException<StandardErrorType> faultEx)
                {
                    unsealedMessage.error = faultEx.Detail;
                }

                response.list.message[i] = unsealedMessage;
            }

            

            // Generate and return the response
            var retrieveResponse = new Contract.Types.Umr.retrieveResponse1(response);
            return retrieveResponse;
        }
    }
}
