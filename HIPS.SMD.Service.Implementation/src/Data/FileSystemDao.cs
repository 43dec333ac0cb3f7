/*
 * Stores sealed messages, transport responses and error messages as XML files in folders taken
 * from SecureMessagingConfiguration, and moves those files between folders as they are retrieved
 * and archived. A file's extension records its stage: .tmp while being written, .xml while waiting
 * in a receive folder, .ret for a transport response already handed out, .arc once archived, and
 * .err for error messages and failed sealed messages. Store methods go through SerializeToXmlFile.
 * Retrieve methods list files oldest first and deserialize up to a limit. Archive methods find
 * files by id. Every id becomes a file name through GetEncodedId, so all lookups must use that
 * same encoding.
 */
namespace HIPS.SMD.Service.Implementation.Data 
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Web;
    using System.Xml.Serialization;
    using HIPS.SMD.Service.Implementation.Configuration;
    using HIPS.SMD.Service.Implementation.Utility;
    using STC = HIPS.SMD.Service.Contract.Types;
    using STCE = HIPS.SMD.Service.Contract.Types.Error;
    using STCD = HIPS.SMD.Service.Contract.Types.Smd;
    using STCR = HIPS.SMD.Service.Contract.Types.Smr;
    using STCRD = HIPS.SMD.Service.Contract.Types.Trd;
    using STCRR = HIPS.SMD.Service.Contract.Types.Trr;
    using STU = HIPS.SMD.Service.Implementation.Utility;

    /// <summary>
    /// Offers methods facilitating the storage and retrieval of sealed messages and transport responses
    /// </summary>
    internal static class FileSystemDao 
    {
        #region "Constants"

        /// <summary>
        /// Each file is written under this extension first and renamed once complete, so a
        /// half-written file never matches the *.xml pattern that the retrieve methods scan.
        /// </summary>
        private const string TEMPFILEEXTENSION = ".tmp";
        private const string ARCHIVEFILEEXTENSION = ".arc";
        private const string ERRORFILEEXTENSION = ".err";

        /// <summary>
        /// Both stored message kinds use .xml, which is the pattern that RetrieveSealedMessages and
        /// RetrieveTransportResponses list. Each kind is read from its own configured receive
        /// folder.
        /// </summary>
        private const string SEALEDMESSAGEFILEEXTENSION = ".xml";
        private const string TRANSPORTRESPONSEFILEEXTENSION = ".xml";	
        /// <summary>
        /// A transport response renamed to .ret after retrieval no longer matches *.xml, so it is
        /// not returned again. Only .ret files are picked up when archiving.
        /// </summary>
        private const string RETRIEVEDTRANSPORTRESPONSEFILEEXTENSION = ".ret";
        #endregion

        /// <summary>
        /// Result of SerializeToXmlFile. Duplicate means a file for the same id already existed and
        /// nothing was written.
        /// </summary>
        private enum FileIoStatus
        {
            Ok = 1,
            Duplicate = 2
        }

        private class FileComparer : IComparer<FileInfo>
        {
            /// <summary>
            /// Orders files by creation time, ascending, so retrieval returns the oldest messages
            /// first. Array.Sort is not stable, so files with equal times come back in no fixed
            /// order.
            /// </summary>
            public int Compare(FileInfo x, FileInfo y)
            {
                return DateTime.Compare(x.CreationTime, y.CreationTime);
            }
        }

        #region StoreSealedMessage()

        /// <summary>
        /// Stores the sealed message in the file system
        /// </summary>
        /// <param name="sealedMessage">The sealed message to be stored</param>
        public static STCD.DeliverStatusType StoreSealedMessage(STCD.SealedMessageType sealedMessage)
        {
            // Default the status to Success
            var status = STCD.DeliverStatusType.Success;

            // A message whose id already has a file in the receive, archive or error folder is not
            // written again. The caller gets Warning instead of a fault, so a repeated delivery is
            // accepted without storing a second copy.
            if (
                SerializeToXmlFile(typeof(STCD.SealedMessageType), sealedMessage, sealedMessage.metadata.invocationId, SecureMessagingConfiguration.SealedMessageConfiguration.ReceiveFolder, SecureMessagingConfiguration.SealedMessageConfiguration.ArchiveFolder, SecureMessagingConfiguration.SealedMessageConfiguration.ErrorFolder, SEALEDMESSAGEFILEEXTENSION) == FileIoStatus.Duplicate)
            {
                status = STCD.DeliverStatusType.Warning;
            }

            return status;
        }

        #endregion

        #region RetrieveSealedMessage()

        /// <summary>
        /// Retrieval of a single sealed message by invocation id is not supported
        /// </summary>
        /// <param name="invocationId">The invocation id of the sealed message</param>
        /// <returns>Always null</returns>
        public static STCD.SealedMessageType RetrieveSealedMessage(string invocationId)
        {
            return null;
        }

        #endregion

        #region RetrieveSealedMessages()

        /// <summary>
        /// Retrieves the next batch of sealed messages (up to <paramref name="limit"/>) stored in the file system
        /// </summary>
        /// <param name="limit">The maximum number sealed messages to retrieve</param>
        /// <returns>The sealed messages</returns>
        public static STCR.retrieveResponse RetrieveSealedMessages(int limit)
        {
            STCR.retrieveResponse response = new STCR.retrieveResponse();

            List<STCR.SealedMessageType> sealedMessageList = new List<STCR.SealedMessageType>();
            STCR.SealedMessageType sealedMessage = null;

            String receiveFolderName = SecureMessagingConfiguration.SealedMessageConfiguration.ReceiveFolder;
            String filePattern = "*.xml";
            DirectoryInfo receiveFolder = new DirectoryInfo(receiveFolderName);
            // Every .xml file is listed, including messages returned by earlier calls, because
            // sealed messages stay in the receive folder until ArchiveSealedMessage moves them.
            FileInfo[] fileInfo = receiveFolder.GetFiles(filePattern);

            // A limit of zero or less returns no messages but still reports the count.
            if (limit > 0)
            {
                Array.Sort(fileInfo, new FileComparer());

                // Example: with 5 files and a limit of 3, the three oldest are read and
                // totalNumberAvailable is 5.
                for (int i = 0; i < limit && i < fileInfo.Length; i++)
                {
                    sealedMessage = DeserializeXmlFile(typeof(STCR.SealedMessageType), fileInfo[i].FullName) as STCR.SealedMessageType;

                    // A file removed between listing and reading deserializes to null and is
                    // skipped, so fewer than limit messages can come back.
                    if (sealedMessage != null)
                    {
                        sealedMessageList.Add(sealedMessage);
                    }
                }
            }

            response.totalNumberAvailable = fileInfo.Length;
            response.message = sealedMessageList.ToArray();
            return response;
        }

        #endregion

        #region ArchiveSealedMessage()

        /// <summary>
        /// Archives a retrieved sealed message
        /// </summary>
        /// <param name="invocationId">The invocation id of the sealed message to archive</param>
        public static void ArchiveSealedMessage(string invocationId)
        {
            // HttpUtility provides the encoding/decoding methods that match with the Url class requirements.
            string encodedInvocationId = GetEncodedId(invocationId);
            // The file name is rebuilt from the encoded id exactly as StoreSealedMessage wrote it,
            // so the id passed in must match the stored id character for character.
            string sourceFile = SecureMessagingConfiguration.SealedMessageConfiguration.ReceiveFolder + "\\" + encodedInvocationId + SEALEDMESSAGEFILEEXTENSION;
            string destinationFile = SecureMessagingConfiguration.SealedMessageConfiguration.ArchiveFolder + "\\" + encodedInvocationId + ARCHIVEFILEEXTENSION;

            if (File.Exists(sourceFile))
            {
                // Any exception from the move, including one for a destination file that already
                // exists, is wrapped in fault E_0014 together with the exception type and message.
                try
                {
                    LoggingUtility.Logger.LogVerboseMessage(MessageUtility.GetMessage("V_0026", sourceFile, destinationFile));
                    File.Move(sourceFile, destinationFile);
                    LoggingUtility.Logger.LogVerboseMessage(MessageUtility.GetMessage("V_0027", sourceFile, destinationFile));
                }
                catch (Exception e)
                {
                    throw FaultUtility.MakeStandardFault(STC.StandardErrorCodeType.Item1, MessageUtility.GetMessage("E_0014", invocationId, e.GetType().ToString(), e.Message));
                }
            }
            else
            {
                // Fault E_0013 is raised when there is no .xml file for the id, whether it was
                // never stored or has already been archived.
                throw FaultUtility.MakeStandardFault(STC.StandardErrorCodeType.Item1, MessageUtility.GetMessage("E_0013", invocationId));
            }
        }

        #endregion

        #region MoveSealedMessageToErrorFolder()

        /// <summary>
        /// Moves a sealed message to the error location for errors
        /// </summary>
        /// <param name="invocationId">The invocation id of the sealed message to archive</param>
        /// <exception cref="System.UnauthorizedAccessException">
        /// Thrown when unable to move a file
        /// </exception>
        public static void MoveSealedMessageToErrorFolder(string invocationId)
        {
            // With no error folder configured, the call does nothing and the message stays in the
            // receive folder.
            if (!string.IsNullOrEmpty(SecureMessagingConfiguration.SealedMessageConfiguration.ErrorFolder))
            {
                // HttpUtility provides the encoding/decoding methods that match with the Url class requirements.
                string encodedInvocationId = GetEncodedId(invocationId);
                string invocationIdFileName = string.Concat(encodedInvocationId,
                    SEALEDMESSAGEFILEEXTENSION);
                string invocationIdErrorFileName = string.Concat(encodedInvocationId,
                    FileSystemDao.ERRORFILEEXTENSION);
                string sourceFile = SecureMessagingConfiguration.SealedMessageConfiguration.ReceiveFolder + "\\" + invocationIdFileName;
                // Example: the id urn:uuid:1 gives urn%3auuid%3a1.xml in the receive folder and
                // urn%3auuid%3a1.err in the error folder.
                string destinationFile = SecureMessagingConfiguration.SealedMessageConfiguration.ErrorFolder + "\\" + invocationIdErrorFileName;

                LoggingUtility.Logger.LogVerboseMessage(MessageUtility.GetMessage("V_0049",
                    sourceFile, destinationFile));
                // MoveFile returns false when the source is missing, which becomes fault E_0034.
                // Exceptions from the move itself are not caught here.
                if (FileSystemDao.MoveFile(sourceFile, destinationFile))
                {
                    LoggingUtility.Logger.LogVerboseMessage(MessageUtility.GetMessage("V_0050",
                        sourceFile, destinationFile));
                }
                else
                {
                    throw FaultUtility.MakeStandardFault(STC.StandardErrorCodeType.Item1,
                        MessageUtility.GetMessage("E_0034", sourceFile));
                }
            }
        }

        #endregion

        #region StoreTransportResponse()

        public static void StoreTransportResponse(STCRD.TransportResponseType transportResponse)
        {
            // No error folder is passed, so only the receive and archive folders are checked for
            // duplicates. Unlike sealed messages, a repeated response id is rejected with a
            // REPEATED_COMMUNICATION fault that carries the response metadata.
            if (SerializeToXmlFile(typeof(STCRD.TransportResponseType),
                transportResponse,
                transportResponse.metadata.responseId,
                SecureMessagingConfiguration.TransportResponseConfiguration.ReceiveFolder,
                SecureMessagingConfiguration.TransportResponseConfiguration.ArchiveFolder,
                string.Empty,
                TRANSPORTRESPONSEFILEEXTENSION) == FileIoStatus.Duplicate)
            {
                throw FaultUtility.MakeStandardFault(STC.StandardErrorCodeType.REPEATED_COMMUNICATION,
                    MessageUtility.GetMessage("E_0048",
                    transportResponse.metadata.responseId), transportResponse.metadata);
            }
        }

        #endregion

        #region RetrieveTransportResponses()

        public static STCRR.retrieveResponse RetrieveTransportResponses(int limit)
        {
            STCRR.retrieveResponse response = new STCRR.retrieveResponse();

            List<STCRD.TransportResponseType> transportResponseList = new List<STCRD.TransportResponseType>();
            STCRD.TransportResponseType transportResponse = null;

            String receiveFolderName = SecureMessagingConfiguration.TransportResponseConfiguration.ReceiveFolder;
            String filePattern = "*.xml";
            DirectoryInfo receiveFolder = new DirectoryInfo(receiveFolderName);
            // Only .xml files are listed, so responses already retrieved (.ret) are neither
            // returned nor counted. The count is taken before this call renames anything, so it
            // includes the responses returned now.
            FileInfo[] fileInfo = receiveFolder.GetFiles(filePattern);

            if (limit > 0)
            {
                Array.Sort(fileInfo, new FileComparer());

                for (int i = 0; i < limit && i < fileInfo.Length; i++)
                {
                    transportResponse = DeserializeXmlFile(typeof(STCRD.TransportResponseType), fileInfo[i].FullName) as STCRD.TransportResponseType;

                    if (transportResponse != null)
                    {
                        transportResponseList.Add(transportResponse);
                    }

                    // At this point the transport response has been retrieved and therefore should NOT be retrieved again.
                    // So the file is moved from "*.xml" to "*.ret" format.
                    string destinationFilename = fileInfo[i].FullName.Replace(fileInfo[i].Extension, RETRIEVEDTRANSPORTRESPONSEFILEEXTENSION);
                    // The file is renamed even when deserialization gave null. Example:
                    // receive\abc.xml becomes receive\abc.ret in the same folder, which is where
                    // ArchiveTransportResponse later looks.
                    fileInfo[i].MoveTo(destinationFilename);
                }
            }

            response.list = new STCRR.TransportResponseListType();
            response.list.totalNumberAvailable = fileInfo.Length;
            response.list.response = transportResponseList.ToArray();
            return response;
        }

        #endregion

        #region ArchiveTransportResponses()

        /// <summary>
        /// Archive all the specified transport reponses
        /// </summary>
        /// <param name="responseIds">list of responses, by response id, to be removed</param>
        /// <returns>Status of each removed transport response</returns>
        public static STCRR.RemoveResultType[] ArchiveTransportResponses(string[] responseIds)
        {
            List<STCRR.RemoveResultType> statusList = new List<STCRR.RemoveResultType>();
            STCRR.RemoveResultType status = null;

            // Check all ids are valid and have been retrieved.
            foreach (string responseId in responseIds)
            {
                // Every id is checked before any file moves, so one unknown or not-yet-retrieved
                // id faults the whole request and leaves all responses in place. An id that has
                // only an .xml file exists but fails the next check with NOT_RETRIEVED.
                if (!CheckTransportResponseExists(responseId))
                {
                    throw FaultUtility.MakeRemoveFault(responseId, STCRR.RemoveErrorCodeType.DOES_NOT_EXIST, MessageUtility.GetMessage("E_0011", responseId));
                }
                else if (!TransportResponseRetrieved(responseId))
                {
                    throw FaultUtility.MakeRemoveFault(responseId, STCRR.RemoveErrorCodeType.NOT_RETRIEVED, MessageUtility.GetMessage("E_0012", responseId));
                }
            }

            // The second pass moves each .ret file to the archive. Results follow the order of
            // responseIds, and an empty array gives an empty result.
            foreach (string responseId in responseIds)
            {
                status = ArchiveTransportResponse(responseId);
                statusList.Add(status);
            }
            return statusList.ToArray();
        }

        #endregion

        #region StoreErrorMessage()

        public static void StoreErrorMessage(STCE.ErrorMessageType errorMessage)
        {
            // The SEC error messages do not contain an ID, so a GUID is used.

            string id = "urn:uuid:" + Guid.NewGuid().ToString();
            // The .err file is written into the configured error folder, which is where
            // RetrieveErrorMessages looks. The returned status is not checked, since a fresh GUID
            // makes a duplicate practically impossible.
            string receiveFilePath = SecureMessagingConfiguration.ErrorServiceConfiguration.ErrorFolder;
            string archiveFilePath = SecureMessagingConfiguration.ErrorServiceConfiguration.ArchiveFolder;
            SerializeToXmlFile(typeof(STCE.ErrorMessageType), errorMessage, id,
                receiveFilePath, archiveFilePath, string.Empty,
                FileSystemDao.ERRORFILEEXTENSION);
        }

        #endregion

        #region RetrieveErrorMessages()

        public static STCE.retrieveResponse RetrieveErrorMessages(int limit)
        {
            STCE.retrieveResponse response = new STCE.retrieveResponse();

            List<STCE.ErrorMessageType> errorMessageList = new List<STCE.ErrorMessageType>();
            STCE.ErrorMessageType errorMessage = null;

            string errorDirectory = SecureMessagingConfiguration.ErrorServiceConfiguration.ErrorFolder;
            string archiveDirectory = SecureMessagingConfiguration.ErrorServiceConfiguration.ArchiveFolder;
            string filePattern = "*.err";
            DirectoryInfo errorFolder = new DirectoryInfo(errorDirectory);
            // Only .err files are listed. The count is taken before retrieved files are moved, so
            // it includes the ones returned now.
            FileInfo[] fileInfo = errorFolder.GetFiles(filePattern);
            if (limit > 0)
            {
                Array.Sort(fileInfo, new FileComparer());

                for (int i = 0; i < limit && i < fileInfo.Length; ++i)
                {
                    errorMessage = DeserializeXmlFile(typeof(STCE.ErrorMessageType), fileInfo[i].FullName) as STCE.ErrorMessageType;
                    if (errorMessage != null)
                    {
                        errorMessageList.Add(errorMessage);
                    }

                    // At this point the messages has been retrieved and therefore should NOT be retrieved again.
                    // So the file is moved.
                    string destinationFilename = archiveDirectory + "\\" + fileInfo[i].Name;
                    // Retrieved files move to the archive folder under their original .err name,
                    // so each error message is returned only once.
                    fileInfo[i].MoveTo(destinationFilename);
                }
            }

            response.errorMessage = errorMessageList.ToArray();
            response.totalNumberAvailable = fileInfo.Length;
            return response;
        }

        #endregion

        #region "Private Methods"

        /// <summary>
        /// Archives a retrieved transport response
        /// </summary>
        /// <param name="responseId">The invocation id of the transport response to archive</param>
        /// <returns>The status of the move operation</returns>
        private static STCRR.RemoveResultType ArchiveTransportResponse(string responseId)
        {
            STCRR.RemoveResultType status = new STCRR.RemoveResultType();

            // HttpUtility provides the encoding/decoding methods that match with the Url class requirements.
            string encodedResponseId = GetEncodedId(responseId);
            // Only the .ret file is looked for, so a response must have been retrieved before it
            // can be archived. It ends up in the archive folder with the .arc extension.
            string sourceFile = SecureMessagingConfiguration.TransportResponseConfiguration.ReceiveFolder + "\\" + encodedResponseId + RETRIEVEDTRANSPORTRESPONSEFILEEXTENSION;
            string destinationFile = SecureMessagingConfiguration.TransportResponseConfiguration.ArchiveFolder + "\\" + encodedResponseId + ARCHIVEFILEEXTENSION;

            LoggingUtility.Logger.LogVerboseMessage(MessageUtility.GetMessage("V_0024", responseId));

            if (MoveFile(sourceFile, destinationFile))
            {
                status = new STCRR.RemoveResultType();
                status.responseId = responseId;
                status.status = STCRR.RemoveStatusType.OK;
                LoggingUtility.Logger.LogVerboseMessage(MessageUtility.GetMessage("V_0025", responseId));
            }
            else
            {
                // A .ret file that disappeared after the checks in ArchiveTransportResponses is
                // reported as DOES_NOT_EXIST.
                throw FaultUtility.MakeRemoveFault(responseId, STCRR.RemoveErrorCodeType.DOES_NOT_EXIST, MessageUtility.GetMessage("E_0011", responseId));
            }

            return status;
        }

        private static bool MoveFile(string sourceFilename, string destinationFilename)
        {
            // Returns false without touching anything when the source is missing. Exceptions from
            // File.Move, such as one for an existing destination, pass to the caller.
            bool found = File.Exists(sourceFilename);
            if (found)
            {
                LoggingUtility.Logger.LogVerboseMessage(MessageUtility.GetMessage("V_0047", sourceFilename, destinationFilename));
                File.Move(sourceFilename, destinationFilename);
                LoggingUtility.Logger.LogVerboseMessage(MessageUtility.GetMessage("V_0048", sourceFilename, destinationFilename));
            }

            return found;
        }

        private static string GetEncodedId(string id)
        {
            // Converts the id to ASCII bytes and URL-encodes them, so characters such as ':' and
            // '/' that cannot appear in Windows file names become %xx escapes. For example,
            // urn:uuid:1 gives urn%3auuid%3a1.
            return HttpUtility.UrlEncode(System.Text.Encoding.ASCII.GetBytes(id));
        }

        /// <summary>
        /// Confirms that the transport response exists in the folder
        /// </summary>
        /// <param name="responseId">response Id</param>
        /// <returns>true if it does, false if it doesn't</returns>
        private static bool CheckTransportResponseExists(string responseId)
        {
            string encodedResponseId = GetEncodedId(responseId);
            string sourceFile = SecureMessagingConfiguration.TransportResponseConfiguration.ReceiveFolder + "\\" + encodedResponseId + TRANSPORTRESPONSEFILEEXTENSION;
            string sourceFileRetrieved = SecureMessagingConfiguration.TransportResponseConfiguration.ReceiveFolder + "\\" + encodedResponseId + RETRIEVEDTRANSPORTRESPONSEFILEEXTENSION;

            // True for either a waiting .xml file or a retrieved .ret file. An archived response
            // gives false.
            return File.Exists(sourceFile) || File.Exists(sourceFileRetrieved);
        }

        /// <summary>
        /// Confirms that the transport response exists in the folder and has been retrieved (file has extension .ret)
        /// </summary>
        private static bool TransportResponseRetrieved(string responseId)
        {
            string encodedResponseId = GetEncodedId(responseId);
            string sourceFile = SecureMessagingConfiguration.TransportResponseConfiguration.ReceiveFolder + "\\" + encodedResponseId + RETRIEVEDTRANSPORTRESPONSEFILEEXTENSION;

            return File.Exists(sourceFile);
        }

        /// <summary>
        /// Writes the object under a .tmp name in the receive folder, then renames it to the target
        /// extension. Readers therefore only ever see complete files, and the rename never crosses
        /// folders.
        /// </summary>
        private static FileIoStatus SerializeToXmlFile(Type typeToSerialize,
            object instanceToSerialize,
            string identifier,
            string receiveFilePath,
            string archiveFilePath,
            string errorFilePath,
            string filenameExtension)
        {
            FileIoStatus status = FileIoStatus.Ok;

            // HttpUtility provides the encoding/decoding methods that match with the Url class requirements.
            string encodedIdentifier = GetEncodedId(identifier);
            string tempFile = receiveFilePath + "\\" + encodedIdentifier + FileSystemDao.TEMPFILEEXTENSION;
            string destinationFile = receiveFilePath + "\\" + encodedIdentifier + filenameExtension;
            string destinationArchiveFile = archiveFilePath + "\\" + encodedIdentifier + ARCHIVEFILEEXTENSION;
            string destinationErrorFile = errorFilePath + "\\" + encodedIdentifier + FileSystemDao.ERRORFILEEXTENSION;

            // Duplicate check: the id must have no file with the target extension in the receive
            // folder and no .arc file in the archive folder. When an error folder is given, it
            // must also have no .err file there; an empty errorFilePath skips that last check.
            if (!File.Exists(destinationFile) && !File.Exists(destinationArchiveFile)
                && (string.IsNullOrEmpty(errorFilePath) || !File.Exists(destinationErrorFile)))
            {
                XmlSerializer x = new XmlSerializer(typeToSerialize);
                // StreamWriter overwrites any .tmp file of the same name left behind earlier.
                using (TextWriter writer = new StreamWriter(tempFile))
                {
                    x.Serialize(writer, instanceToSerialize);
                }

                // Destination folders must be the same as the temp folder
                FileSystemDao.MoveFile(tempFile, destinationFile);
            }
            else
            {
                status = FileIoStatus.Duplicate;
            }

            return status;
        }

        private static object DeserializeXmlFile(Type typeToDeserialize, string filename)
        {
            object deserializedObject = null;

            // Returns null when the file is gone. A malformed file makes Deserialize throw, and
            // that exception is not caught here.
            if (File.Exists(filename))
            {
                XmlSerializer x = new XmlSerializer(typeToDeserialize);
                using (TextReader reader = new StreamReader(filename))
                {
                    deserializedObject = x.Deserialize(reader);
                }
            }
            return deserializedObject;
        }

        #endregion
    }
}
