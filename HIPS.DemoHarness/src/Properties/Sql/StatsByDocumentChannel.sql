-- p2p.StatsByDocumentChannel: the document channel preferences by document type and channel type, with the
-- organisations they are for (an organisation's own, or through one of its locations) and the locations.
CREATE OR REPLACE VIEW p2p.StatsByDocumentChannel AS
SELECT d.DisplayName AS DocumentType, c.DisplayName AS ChannelType,
    COUNT(DISTINCT COALESCE(dc.ProviderOrganisationId, l.ProviderOrganisationId)) AS Organisations,
    COUNT(DISTINCT dc.ProviderLocationId) AS Locations,
    COUNT(DISTINCT dc.DocumentChannelId) AS Preferences
FROM nhsd.DocumentChannel dc
LEFT JOIN nhsd.ProviderLocation l ON l.ProviderLocationId = dc.ProviderLocationId
JOIN nhsd.ReferenceItem d ON d.ReferenceItemId = dc.DocumentTypeReferenceItemId
JOIN nhsd.ChannelType ct ON ct.DocumentChannelId = dc.DocumentChannelId
JOIN nhsd.ReferenceItem c ON c.ReferenceItemId = ct.ChannelTypeReferenceItemId
GROUP BY d.DisplayName, c.DisplayName
ORDER BY d.DisplayName, c.DisplayName;
GO
