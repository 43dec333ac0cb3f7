-- The partner organisation's P2P data store (database P2PDataStorePartner): P2PDataStore.sql, then this script, which
-- makes the partner organisation (HPI-O 8003622222222227) the accessing organisation in place of the local one: its
-- certificates (serials A2000001 and A2000003 from certificates/make-certificates.sh, as Mono writes them), its NEPS
-- subscription (stubs/Neps/Data/directory.xml), its own host's transport response delivery service and publishing
-- folder.
UPDATE p2p.Setting SET Value = '8003622222222227' WHERE SettingId = 5;
UPDATE p2p.Setting SET Value = '/var/lib/hips-backend/partner/published' WHERE SettingId = 10;
UPDATE p2p.Setting SET Value = 'http://127.0.0.1:8402/TransportResponseDelivery' WHERE SettingId = 15;
UPDATE p2p.AccessingOrganisationNetwork SET SeedHpio = '8003622222222227', SeedName = 'Partner Health Service'
WHERE AccessingOrganisationNetworkId = 1;
UPDATE p2p.AccessingOrganisation SET HpiO = '8003622222222227', Name = 'Partner Health Service',
    SmdClientCertSerial = '00A2000001', NepsClientCertSerial = '00A2000001', SmdPayloadEncryptionCertSerial = '00A2000003'
WHERE AccessingOrganisationId = 1;
UPDATE neps.Subscription SET SubscriptionSystemIdentifier = 'urn:x-nhsd.au:subscription/8003622222222227'
WHERE NepsSubscriptionId = 1;
