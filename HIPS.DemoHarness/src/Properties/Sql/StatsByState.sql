-- p2p.StatsByState: by the state of their locations' addresses, the organisations of the directory, and of them those
-- with an HPI-O, with an interaction record, with an interaction record whose payload encryption certificate is an
-- active NASH certificate (the policy of P2P setting 27), and with a document channel preference for SMD.
CREATE OR REPLACE VIEW p2p.StatsByState AS
SELECT s.Code AS State,
    COUNT(DISTINCT o.ProviderOrganisationId) AS Organisations,
    COUNT(DISTINCT CASE WHEN h.ProviderOrganisationId IS NOT NULL THEN o.ProviderOrganisationId END) AS WithHpio,
    COUNT(DISTINCT CASE WHEN ir.InteractionRecordId IS NOT NULL THEN o.ProviderOrganisationId END) AS WithInteractionRecord,
    COUNT(DISTINCT CASE WHEN dbo.ValidateCert(ir.Certificate) = 'Active'
        AND dbo.ExtractCertificatePolicyOid(ir.Certificate) = (SELECT st.Value FROM p2p.Setting st WHERE st.SettingId = 27)
        THEN o.ProviderOrganisationId END) AS WithNashCertificate,
    COUNT(DISTINCT CASE WHEN smd.ProviderOrganisationId IS NOT NULL THEN o.ProviderOrganisationId END) AS WithSmdChannel
FROM nhsd.ProviderOrganisation o
JOIN nhsd.ProviderLocation l ON l.ProviderOrganisationId = o.ProviderOrganisationId
JOIN nhsd.ProviderLocationAddress a ON a.ProviderLocationId = l.ProviderLocationId
JOIN nhsd.ReferenceItem s ON s.ReferenceItemId = a.StateReferenceItemId
LEFT JOIN nhsd.ProviderOrganisationIdentifier h ON h.ProviderOrganisationId = o.ProviderOrganisationId
    AND h.ProviderIdentifierTypeId IN (SELECT t.ProviderIdentifierTypeId FROM nhsd.ProviderIdentifierType t WHERE t.Code = 'HPIO')
LEFT JOIN els.InteractionRecord ir ON ir.ProviderOrganisationId = o.ProviderOrganisationId
LEFT JOIN (SELECT COALESCE(dc.ProviderOrganisationId, dl.ProviderOrganisationId) AS ProviderOrganisationId
    FROM nhsd.DocumentChannel dc
    LEFT JOIN nhsd.ProviderLocation dl ON dl.ProviderLocationId = dc.ProviderLocationId
    JOIN nhsd.ChannelType ct ON ct.DocumentChannelId = dc.DocumentChannelId
    JOIN nhsd.ReferenceItem c ON c.ReferenceItemId = ct.ChannelTypeReferenceItemId
    WHERE c.Code = 'SMD') smd ON smd.ProviderOrganisationId = o.ProviderOrganisationId
GROUP BY s.Code
ORDER BY s.Code;
GO
