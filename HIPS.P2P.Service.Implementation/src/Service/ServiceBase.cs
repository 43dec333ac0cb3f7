/*
 * Shared base for the WCF services. It holds a log4net logger per derived type, loads log4net
 * settings, and validates each request with Enterprise Library before the operation runs.
 * Validation first records the calling user as CommonUser, so later validation logging and
 * exception logging in derived services can name that user.
 */
using System;
using HIPS.P2P.Service.Implementation.Mapping;
using HIPS.P2P.Service.Implementation.Utility;
using HIPS.P2P.Service.Contract.Common.Fault;
using HIPS.P2P.Service.Contract.Common.Message;
using log4net;
using log4net.Config;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.ServiceModel;
using System.IO;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Common.Resource;

namespace HIPS.P2P.Service.Implementation.Service
{
    [ServerLoggingBehavior]
    public abstract class ServiceBase<T>
    {
        protected static readonly ILog Log = LogManager.GetLogger(typeof (T));

        public ServiceBase()
        {
            // Each time a service object is built, log4net.xml is reloaded from the application
            // base folder and watched for changes.
            XmlConfigurator.ConfigureAndWatch(new FileInfo(Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "log4net.xml")));
        }

        protected UserBase CommonUser { get; private set; }

        protected void ValidateRequest(object target, string ruleset = "")
        {
            SetLogContext(target);

            var validator = new ObjectValidator(ValidationFactory.DefaultCompositeValidatorFactory, ruleset);
            var valResults = validator.Validate(target);

            if(!valResults.IsValid)
            {
                foreach(var valResult in valResults)
                {
                    Log.ValidationResult(CommonUser, valResult);
                }

                // Every failed rule is logged before the whole result set is mapped to a single
                // InvalidRequestFault.
                throw ObjectMapper.Map<FaultException<InvalidRequestFault>>(valResults);
            }
        }

        private void SetLogContext(object target)
        {
            try
            {
                var request = target as RequestBase;
                CommonUser = ObjectMapper.Map<UserBase>(request.User);    
            }
            catch(Exception)
            {
                // Any failure while reading the user leaves CommonUser null instead of stopping
                // validation, including a target that is not a RequestBase.
                CommonUser = null;
            }
            
            LogExtensions.SetContext(CommonUser);
        }
    }
}
