-- The SMD readiness functions of the P2P data store, for the SQL Server stand-in (stubs/SqlServer), which runs them
-- on PostgreSQL: dbo.ValidateCert (the state of a certificate by its validity period: Active, NotYetValid, Expired,
-- Corrupt when it cannot be read), dbo.ExtractHpioFromSubject (the HPI-O in the certificate's subject) and
-- dbo.ExtractCertificatePolicyOid (the first policy of its certificate policies), each of a certificate in PEM or
-- base64 form, read from its DER encoding by the helper functions dbo.CertificateDer, dbo.DerChildren, dbo.DerTbsChild
-- and dbo.DerOid. Batches end with a line GO; function bodies are quoted strings, which the stand-in passes on as
-- they are.
CREATE SCHEMA IF NOT EXISTS dbo;
GO
CREATE OR REPLACE FUNCTION dbo.CertificateDer(p_Certificate text) RETURNS bytea LANGUAGE sql IMMUTABLE AS '
    SELECT decode(regexp_replace(regexp_replace(p_Certificate, ''-----[A-Z ]+-----'', '''', ''g''), ''\s'', '''', ''g''), ''base64'');
';
GO
CREATE OR REPLACE FUNCTION dbo.DerChildren(p_Der bytea, p_Position integer)
RETURNS TABLE (ChildIndex integer, Tag integer, Pos integer, HeaderLength integer, ContentLength integer)
LANGUAGE plpgsql IMMUTABLE AS '
DECLARE
    v_End integer;
    v_Next integer;
    v_First integer;
    v_Count integer;
    v_Index integer := 0;
    i integer;
BEGIN
    -- The content of the element at p_Position (0-based) starts after its header.
    v_First := get_byte(p_Der, p_Position + 1);
    IF v_First < 128 THEN
        v_Next := p_Position + 2;
        v_End := v_Next + v_First;
    ELSE
        v_Count := v_First - 128;
        v_End := 0;
        FOR i IN 1 .. v_Count LOOP
            v_End := v_End * 256 + get_byte(p_Der, p_Position + 1 + i);
        END LOOP;
        v_Next := p_Position + 2 + v_Count;
        v_End := v_Next + v_End;
    END IF;
    WHILE v_Next < v_End LOOP
        ChildIndex := v_Index;
        Tag := get_byte(p_Der, v_Next);
        Pos := v_Next;
        v_First := get_byte(p_Der, v_Next + 1);
        IF v_First < 128 THEN
            HeaderLength := 2;
            ContentLength := v_First;
        ELSE
            v_Count := v_First - 128;
            HeaderLength := 2 + v_Count;
            ContentLength := 0;
            FOR i IN 1 .. v_Count LOOP
                ContentLength := ContentLength * 256 + get_byte(p_Der, v_Next + 1 + i);
            END LOOP;
        END IF;
        RETURN NEXT;
        v_Next := v_Next + HeaderLength + ContentLength;
        v_Index := v_Index + 1;
    END LOOP;
END;
';
GO
CREATE OR REPLACE FUNCTION dbo.DerTbsChild(p_Der bytea, p_Field integer)
RETURNS TABLE (Tag integer, Pos integer, HeaderLength integer, ContentLength integer)
LANGUAGE sql IMMUTABLE AS '
    -- A field of the certificate''s TBSCertificate by its index when the version is given
    -- (0 version, 1 serial, 2 signature, 3 issuer, 4 validity, 5 subject, 6 key, 7 extensions).
    SELECT c.Tag, c.Pos, c.HeaderLength, c.ContentLength
    FROM dbo.DerChildren(p_Der, 0) t, dbo.DerChildren(p_Der, t.Pos) c
    WHERE t.ChildIndex = 0
      AND c.ChildIndex = p_Field - CASE WHEN get_byte(p_Der, t.Pos + t.HeaderLength) = 160 THEN 0 ELSE 1 END;
';
GO
CREATE OR REPLACE FUNCTION dbo.DerOid(p_Bytes bytea) RETURNS varchar LANGUAGE plpgsql IMMUTABLE AS '
DECLARE
    v_Oid varchar;
    v_Value bigint := 0;
    v_Byte integer;
    i integer;
BEGIN
    v_Byte := get_byte(p_Bytes, 0);
    v_Oid := LEAST(v_Byte / 40, 2) || ''.'' || (v_Byte - LEAST(v_Byte / 40, 2) * 40);
    FOR i IN 1 .. length(p_Bytes) - 1 LOOP
        v_Byte := get_byte(p_Bytes, i);
        v_Value := v_Value * 128 + (v_Byte % 128);
        IF v_Byte < 128 THEN
            v_Oid := v_Oid || ''.'' || v_Value;
            v_Value := 0;
        END IF;
    END LOOP;
    RETURN v_Oid;
END;
';
GO
CREATE OR REPLACE FUNCTION dbo.ExtractHpioFromSubject(p_Certificate text) RETURNS varchar LANGUAGE plpgsql IMMUTABLE AS '
DECLARE
    v_Der bytea;
    v_Subject bytea;
BEGIN
    v_Der := dbo.CertificateDer(p_Certificate);
    SELECT substring(v_Der FROM s.Pos + 1 FOR s.HeaderLength + s.ContentLength) INTO v_Subject FROM dbo.DerTbsChild(v_Der, 5) s;
    RETURN coalesce(substring(encode(v_Subject, ''escape'') FROM ''800362[0-9]{10}''), '''');
EXCEPTION WHEN OTHERS THEN
    RETURN NULL;
END;
';
GO
CREATE OR REPLACE FUNCTION dbo.ExtractCertificatePolicyOid(p_Certificate text) RETURNS varchar LANGUAGE plpgsql IMMUTABLE AS '
DECLARE
    v_Der bytea;
    v_Extension record;
    v_Part record;
    v_Policies integer;
    v_Policy record;
    v_Oid record;
BEGIN
    v_Der := dbo.CertificateDer(p_Certificate);
    -- Extensions: [3] holding a SEQUENCE of Extension SEQUENCEs (OID, critical, OCTET STRING).
    FOR v_Extension IN
        SELECT e.Pos FROM dbo.DerTbsChild(v_Der, 7) x, dbo.DerChildren(v_Der, x.Pos) l, dbo.DerChildren(v_Der, l.Pos) e
        WHERE x.Tag = 163 AND l.ChildIndex = 0
    LOOP
        v_Policies := NULL;
        FOR v_Part IN SELECT * FROM dbo.DerChildren(v_Der, v_Extension.Pos) ORDER BY ChildIndex LOOP
            IF v_Part.ChildIndex = 0 AND (v_Part.Tag <> 6 OR substring(v_Der FROM v_Part.Pos + v_Part.HeaderLength + 1 FOR v_Part.ContentLength) <> ''\x551d20'') THEN
                EXIT;
            END IF;
            IF v_Part.Tag = 4 THEN
                v_Policies := v_Part.Pos + v_Part.HeaderLength;
            END IF;
        END LOOP;
        IF v_Policies IS NOT NULL THEN
            -- certificatePolicies: SEQUENCE of PolicyInformation SEQUENCEs, each led by its OID.
            FOR v_Policy IN SELECT * FROM dbo.DerChildren(v_Der, v_Policies) ORDER BY ChildIndex LOOP
                FOR v_Oid IN SELECT * FROM dbo.DerChildren(v_Der, v_Policy.Pos) WHERE Tag = 6 ORDER BY ChildIndex LOOP
                    RETURN dbo.DerOid(substring(v_Der FROM v_Oid.Pos + v_Oid.HeaderLength + 1 FOR v_Oid.ContentLength));
                END LOOP;
            END LOOP;
            RETURN NULL;
        END IF;
    END LOOP;
    RETURN NULL;
EXCEPTION WHEN OTHERS THEN
    RETURN NULL;
END;
';
GO
CREATE OR REPLACE FUNCTION dbo.ValidateCert(p_Certificate text) RETURNS varchar LANGUAGE plpgsql STABLE AS '
DECLARE
    v_Der bytea;
    v_Time record;
    v_Text varchar;
    v_Value timestamp;
BEGIN
    v_Der := dbo.CertificateDer(p_Certificate);
    -- Validity: notBefore and notAfter, each a UTCTime (23) or GeneralizedTime (24), in UTC.
    FOR v_Time IN SELECT t.* FROM dbo.DerTbsChild(v_Der, 4) v, dbo.DerChildren(v_Der, v.Pos) t ORDER BY t.ChildIndex LOOP
        v_Text := convert_from(substring(v_Der FROM v_Time.Pos + v_Time.HeaderLength + 1 FOR v_Time.ContentLength), ''SQL_ASCII'');
        IF v_Time.Tag = 23 THEN
            v_Text := CASE WHEN substring(v_Text FROM 1 FOR 2) < ''50'' THEN ''20'' ELSE ''19'' END || v_Text;
        END IF;
        v_Value := to_timestamp(substring(v_Text FROM 1 FOR 14), ''YYYYMMDDHH24MISS'') AT TIME ZONE ''UTC'';
        IF v_Time.ChildIndex = 0 AND v_Value > (now() AT TIME ZONE ''UTC'') THEN
            RETURN ''NotYetValid'';
        END IF;
        IF v_Time.ChildIndex = 1 AND v_Value < (now() AT TIME ZONE ''UTC'') THEN
            RETURN ''Expired'';
        END IF;
    END LOOP;
    IF NOT FOUND THEN
        RETURN ''Corrupt'';
    END IF;
    RETURN ''Active'';
EXCEPTION WHEN OTHERS THEN
    RETURN ''Corrupt'';
END;
';
GO
