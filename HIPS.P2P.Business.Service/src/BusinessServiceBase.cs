/*
 * Base class for business services that ties each instance to a user and to the accessing
 * organisation whose HPI-O matches that user's. It also checks certificates and reports each
 * problem as an activity message. The user-taking constructor stores the user first and then calls
 * SwitchHpio, because SwitchHpio writes into UserContext. With the parameterless constructor,
 * UserContext stays null until a subclass provides one. ValidateCertificate runs the HPI-O, policy
 * OID and chain checks, then combines them into one result.
 */
using System;
using HIPS.P2P.Business.Utility;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Exception;
using HIPS.P2P.Common.Extensions;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Common.Resource;
using HIPS.P2P.Data.DataAccess.Repository;
using log4net;
using CertificateUtility = HIPS.P2P.Business.Utility.CertificateUtility;

namespace HIPS.P2P.Business.Service
{
    public abstract class BusinessServiceBase
    {
        protected BusinessServiceBase(UserBase userContext)
        {
            if (userContext == null)
                throw new ArgumentNullException("userContext");

            UserContext = userContext;
            // Set the organisation context
            SwitchHpio(userContext.AccessingHpio);
        }

        protected BusinessServiceBase()
        { }

        protected UserBase UserContext
        {
            get;
            private set;
        }

        protected AccessingOrganisation OrganisationContext
        {
            get;
            private set;
        }

        /// <summary>
        /// A typed logger appropriate for this service / context.
        /// </summary>
        protected ILog Log
        {
            // A logger is fetched on each access, named after the runtime type, so entries carry
            // the concrete service's name rather than this base class.
            get { return LogManager.GetLogger(GetType()); }
        }

        protected void SwitchHpio(string hpio)
        {
            // The HPI-O is written to the user before the lookup, so the user context holds the
            // new value even if no organisation is found and the method throws.
            UserContext.AccessingHpio = hpio;

            using (var aoRepository = new AccessingOrganisationRepository(UserContext, true))
            {
                OrganisationContext = aoRepository.Get(ao => ao.HpiO == UserContext.AccessingHpio,
                    ao => ao.AccessingOrganisationNetwork,
                    ao => ao.Subscriptions);
            }

            if (OrganisationContext == null)
            {

                throw new ItemNotFoundException(
                    string.Format("User.AccessingHpio: Accessing organisation with HPI-O {0} not found.",
                        UserContext.AccessingHpio));
            }
            // SetContext is reached only after a matching organisation has been loaded.
            UserContext.SetContext();
        }

        protected ActivityResult<bool> ValidateCertificate(System.Security.Cryptography.X509Certificates.X509Certificate2 certificate, ProviderOrganisationHpio identifier)
        {
            var settingService = new SettingService(UserContext);
            var certificateSubjectHpio = CertificateUtility.ExtractHpioFromSubject(certificate);
            var certificatePolicyOid = CertificateUtility.ExtractCertificatePolicyOid(certificate);
            
            var hasValidHpio = certificateSubjectHpio == identifier.Value;
            var hasValidPolicyOid = certificatePolicyOid == settingService.GetNashProviderOid();
            var result = new ActivityResult<bool>();

            // No check returns early, so the caller receives a message for every failed check, not
            // just the first.
            if (!hasValidHpio)
            {
                var message = CreateActivityMessage(ActivityMessageLevel.Error,
                    "Certificate subject does not match with HPI-O provided.");
                result.Messages.Add(message);
                Log.ActivityMessage(UserContext, message);
                
            }
            if (!hasValidPolicyOid)
            {
                var message = CreateActivityMessage(ActivityMessageLevel.Error,
                    "Policy OID does not match with NASH Provider OID.");
                result.Messages.Add(message);
                Log.ActivityMessage(UserContext, message);
                
            }

            // The chain checks revocation online for the end certificate only, with no
            // verification flags relaxed, so a revoked or untrusted certificate fails the build.
            var chain = new System.Security.Cryptography.X509Certificates.X509Chain(true);
            chain.ChainPolicy.RevocationFlag = System.Security.Cryptography.X509Certificates.X509RevocationFlag.EndCertificateOnly;
            chain.ChainPolicy.RevocationMode = System.Security.Cryptography.X509Certificates.X509RevocationMode.Online;
            chain.ChainPolicy.VerificationFlags = System.Security.Cryptography.X509Certificates.X509VerificationFlags.NoFlag;

            var hasBuildSuccess = chain.Build(certificate);
          
            if(!hasBuildSuccess)
            {
                // Each chain status becomes its own error message, giving the status code and its
                // text.
                foreach (var status in chain.ChainStatus)
                {
                    var message = CreateActivityMessage(ActivityMessageLevel.Error,
                        string.Format("STATUS: {0}, STATUS INFORMATION: {1}", status.Status, status.StatusInformation));
                    result.Messages.Add(message);
                    Log.ActivityMessage(UserContext, message);
                }
            }
            
            // The result is true only when the chain builds, the subject HPI-O equals the
            // identifier and the policy OID equals the configured NASH provider OID.
            result.Result = hasBuildSuccess && hasValidHpio && hasValidPolicyOid;
            // The status follows the most severe message recorded; every message added here is at
            // Error level.
            result.Status = result.Messages.GetMostCriticalLevel().ToActivityStatus();
            return result;
        }

        protected ActivityMessage CreateActivityMessage(ActivityMessageLevel level, string description)
        {
            return new ActivityMessage
            {
                Level = level,
                Description = description,
                Origin = "torvirix.hips.p2p"
            };
        }
    }

}
