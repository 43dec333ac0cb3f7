-- p2p.StatsByInteractionRecord: each interaction record of the directory with its organisation, payload scheme and
-- service interface, and what its payload encryption certificate holds (HPI-O of the subject, policy, state).
CREATE OR REPLACE VIEW p2p.StatsByInteractionRecord AS
SELECT o.LegalName AS Organisation, h.Value AS Hpio, ps.Name AS PayloadScheme, dt.Code AS DocumentType,
    si.Name AS ServiceInterface, ir.ServiceEndpointUri AS ServiceEndpoint,
    dbo.ExtractHpioFromSubject(ir.Certificate) AS CertificateHpio,
    dbo.ExtractCertificatePolicyOid(ir.Certificate) AS CertificatePolicyOid,
    dbo.ValidateCert(ir.Certificate) AS CertificateStatus
FROM els.InteractionRecord ir
JOIN nhsd.ProviderOrganisation o ON o.ProviderOrganisationId = ir.ProviderOrganisationId
LEFT JOIN nhsd.ProviderOrganisationIdentifier h ON h.ProviderOrganisationId = o.ProviderOrganisationId
    AND h.ProviderIdentifierTypeId IN (SELECT t.ProviderIdentifierTypeId FROM nhsd.ProviderIdentifierType t WHERE t.Code = 'HPIO')
JOIN els.PayloadScheme ps ON ps.PayloadSchemeId = ir.PayloadSchemeId
JOIN els.DocumentType dt ON dt.DocumentTypeId = ps.DocumentTypeId
JOIN els.ServiceInterface si ON si.ServiceInterfaceId = ir.ServiceInterfaceId
ORDER BY o.LegalName, ps.Name;
GO
