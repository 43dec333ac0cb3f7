/*
 * Reads single configuration values from the setting store and converts them to typed results for
 * callers. Every getter goes through GetSettingValue, which opens a fresh SettingRepository, finds
 * the row whose SettingId equals the numeric value of a ConfigurationSetting member, and returns
 * that row's Value string. Nothing is cached, so each call does its own lookup and sees the value
 * stored at that moment. Numeric and flag settings are parsed on every read, so a malformed stored
 * value raises a parse exception at the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HIPS.P2P.Data.DataAccess;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Model;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Repository;


namespace HIPS.P2P.Business.Service
{
    public class SettingService :  BusinessServiceBase
    {
        /// <summary>
        /// The numeric value of each member is the SettingId looked up in the store, so renumbering
        /// or reordering members would make getters read a different row.
        /// </summary>
        private enum ConfigurationSetting
        {
            None = 0,
            HpiiValidityPeriod = 1,
            HpioValidityPeriod = 2,
            DefaultResponsibleUserIdentifier = 3,
            DefaultResponsibleUserName = 4,
            DefaultResponsibleUserAccessingHPIO = 5,
            MessagePublishingInterval = 6,
            ResponseReceiptInterval = 7,
            ResponseDeliveryInterval = 8,
            ResponseDeliveryTimeoutPeriod = 9,
            MessagePublishingTargetPersistencePath = 10,
            MessageDeliveryInterval = 11,
            IhiValidationFlag = 12,
            MessageReceiptInterval = 13,
            MessageReceiptLimit = 14,
            TransportResponseDeliveryServiceEndpointUri = 15,
            ErrorMessageInterval = 16,
            ErrorMessageLimit = 17,
            AuditSmdRequestXml = 18,
            AuditSmdResponseXml = 19,
            AuditNepsRequestXml = 20,
            AuditNepsResponseXml = 21,
            KnownValidHpios = 22,
            MaxRetryCount = 23,
            ReferenceDataInterval = 24,
            SynchronisationInterval = 25,
            SubscriptionChangesBatchSize = 26,
            NashProviderOid = 27
        }

        #region Constructor

        /// <summary>
        /// Passes the caller's identity to the base class, which exposes it as the UserContext
        /// handed to each repository in GetSettingValue.
        /// </summary>
        public SettingService(UserBase userContext)
            : base(userContext)
        {
        }

        /// <summary>
        /// UserContext is left to whatever the base class's parameterless constructor sets.
        /// </summary>
        public SettingService()
        {
        }

        #endregion

        #region Public

        /// <summary>
        /// Builds the responsible user from three separate lookups, one repository per field, so
        /// the values are read independently rather than as one snapshot.
        /// </summary>
        public ResponsibleUser GetDefaultResponsibleUser()
        {
            return new ResponsibleUser
                       {
                            AccessingHpio = GetSettingValue(ConfigurationSetting.DefaultResponsibleUserAccessingHPIO),
                            Identifier = GetSettingValue(ConfigurationSetting.DefaultResponsibleUserIdentifier),
                            Name = GetSettingValue(ConfigurationSetting.DefaultResponsibleUserName)
                       };
        }


        /// <summary>
        /// int.Parse throws FormatException for non-numeric text and OverflowException for values
        /// outside the Int32 range, so a bad stored value fails here instead of giving a default;
        /// the other int getters behave the same way.
        /// </summary>
        public int GetMessagePublishingInterval()
        {
            return int.Parse(GetSettingValue(ConfigurationSetting.MessagePublishingInterval));
        }

        public int GetResponseReceiptInterval()
        {
            return int.Parse(GetSettingValue(ConfigurationSetting.ResponseReceiptInterval));
        }

        public int GetResponseDeliveryInterval()
        {
            return int.Parse(GetSettingValue(ConfigurationSetting.ResponseDeliveryInterval));
        }

        public int GetResponseDeliveryIntervalTimeoutPeriod()
        {
            return int.Parse(GetSettingValue(ConfigurationSetting.ResponseDeliveryTimeoutPeriod));
        }

        public int GetMessageDeliveryInterval()
        {
            return int.Parse(GetSettingValue(ConfigurationSetting.MessageDeliveryInterval));
        }

        public string GetMessagePublishingTargetPersistencePath()
        {
            return GetSettingValue(ConfigurationSetting.MessagePublishingTargetPersistencePath);
        }

        public int GetMessageReceiptInterval()
        {
            return int.Parse(GetSettingValue(ConfigurationSetting.MessageReceiptInterval));
        }

        public int GetMessageReceiptLimit()
        {
            return int.Parse(GetSettingValue(ConfigurationSetting.MessageReceiptLimit));
        }

        public int GetErrorMessageInterval()
        {
            return int.Parse(GetSettingValue(ConfigurationSetting.ErrorMessageInterval));
        }

        public int GetReferenceDataInterval()
        {
            return int.Parse(GetSettingValue(ConfigurationSetting.ReferenceDataInterval));
        }

        public int GetSynchronisationInterval()
        {
            return int.Parse(GetSettingValue(ConfigurationSetting.SynchronisationInterval));
        }

        public int GetErrorMessageLimit()
        {
            return int.Parse(GetSettingValue(ConfigurationSetting.ErrorMessageLimit));
        }

        #endregion

        #region Internal

        internal int GetHpiiValidityPeriod()
        {
            return int.Parse(GetSettingValue(ConfigurationSetting.HpiiValidityPeriod));
        }

        internal int GetHpioValidityPeriod()
        {
            return int.Parse(GetSettingValue(ConfigurationSetting.HpioValidityPeriod));
        }

        /// <summary>
        /// bool.Parse accepts True or False in any letter case, with surrounding whitespace
        /// ignored, and throws for anything else, such as 1 or yes.
        /// </summary>
        internal bool GetIhiValidationFlag()
        {
            return bool.Parse(GetSettingValue(ConfigurationSetting.IhiValidationFlag));
        }

        internal string GetTransportResponseDeliveryServiceEndpointUri()
        {
            return GetSettingValue(ConfigurationSetting.TransportResponseDeliveryServiceEndpointUri);
        }

        /// <summary>
        /// Only SMD and NEPS have audit settings; any other resource type returns false without
        /// reading the store.
        /// </summary>
        internal bool GetAuditRequestXml(ResourceType resourceType)
        {
            switch (resourceType)
            {
                case ResourceType.SMD: return bool.Parse(GetSettingValue(ConfigurationSetting.AuditSmdRequestXml));
                case ResourceType.NEPS: return bool.Parse(GetSettingValue(ConfigurationSetting.AuditNepsRequestXml));
            }
            return false;
        }

        internal bool GetAuditResponseXml(ResourceType resourceType)
        {
            switch (resourceType)
            {
                case ResourceType.SMD: return bool.Parse(GetSettingValue(ConfigurationSetting.AuditSmdResponseXml));
                case ResourceType.NEPS: return bool.Parse(GetSettingValue(ConfigurationSetting.AuditNepsResponseXml));
            }
            return false;
        }

        internal List<string> GetKnownValidHpios()
        {
            string knownValidHpios = GetSettingValue(ConfigurationSetting.KnownValidHpios);
            // A null or empty stored value gives an empty list, where Split on an empty string
            // would have produced a list holding one empty entry.
            if (string.IsNullOrEmpty(knownValidHpios))
            {
                return new List<string>();
            }
            // Splits on commas and trims each entry, so "A, B ,C" gives A, B and C; empty items
            // are kept, so "A,,B" gives three entries, the middle one empty.
            return knownValidHpios.Split(',').Select(h => h.Trim()).ToList();
        }

        internal int GetMaxRetryCount()
        {
            return int.Parse(GetSettingValue(ConfigurationSetting.MaxRetryCount));
        }

        internal int GetSubscriptionChangesBatchSize()
        {
            return int.Parse(GetSettingValue(ConfigurationSetting.SubscriptionChangesBatchSize));
        }

        internal string GetNashProviderOid()
        {
            string providerOid = null;
            providerOid = GetSettingValue(ConfigurationSetting.NashProviderOid);
            // Only a null stored value falls back to the built-in OID; an empty string is returned
            // unchanged.
            if (providerOid == null)
            {
                providerOid = "1.2.36.174030967.1.10.1.1";
            }
            return providerOid;
        }

        #endregion

        #region Private

        /// <summary>
        /// Creates and disposes a repository per call; the using block closes it even when Get or
        /// the Value read throws.
        /// </summary>
        private string GetSettingValue(ConfigurationSetting setting)
        {
            using (var settingRepository = new SettingRepository(UserContext, true))
            {
                return settingRepository.Get(s => s.SettingId == (int)setting).Value;
            }
        }
        #endregion
    }
}
