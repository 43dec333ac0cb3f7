// Stand-in for the Torvirix vendor library (CDA): countries for international addresses; the Name
// is the country name written in a CDA address and the Code its ISO 3166 two-letter code.
namespace Torvirix.VendorLibrary.CDA.Common.Enums
{
    /// <summary>
    /// A country.
    /// </summary>
    public enum Country
    {
        /// <summary>Not stated or not listed; no country is written.</summary>
        Default,

        /// <summary>Australia.</summary>
        [Name(Code = "AU", Name = "Australia")]
        Australia,

        /// <summary>New Zealand.</summary>
        [Name(Code = "NZ", Name = "New Zealand")]
        New_Zealand,

        /// <summary>United Kingdom.</summary>
        [Name(Code = "GB", Name = "United Kingdom")]
        United_Kingdom,

        /// <summary>Ireland.</summary>
        [Name(Code = "IE", Name = "Ireland")]
        Ireland,

        /// <summary>United States of America.</summary>
        [Name(Code = "US", Name = "United States of America")]
        United_States_of_America,

        /// <summary>Canada.</summary>
        [Name(Code = "CA", Name = "Canada")]
        Canada,

        /// <summary>Fiji.</summary>
        [Name(Code = "FJ", Name = "Fiji")]
        Fiji,

        /// <summary>Papua New Guinea.</summary>
        [Name(Code = "PG", Name = "Papua New Guinea")]
        Papua_New_Guinea,

        /// <summary>Samoa.</summary>
        [Name(Code = "WS", Name = "Samoa")]
        Samoa,

        /// <summary>Tonga.</summary>
        [Name(Code = "TO", Name = "Tonga")]
        Tonga,

        /// <summary>Indonesia.</summary>
        [Name(Code = "ID", Name = "Indonesia")]
        Indonesia,

        /// <summary>Malaysia.</summary>
        [Name(Code = "MY", Name = "Malaysia")]
        Malaysia,

        /// <summary>Singapore.</summary>
        [Name(Code = "SG", Name = "Singapore")]
        Singapore,

        /// <summary>Thailand.</summary>
        [Name(Code = "TH", Name = "Thailand")]
        Thailand,

        /// <summary>Vietnam.</summary>
        [Name(Code = "VN", Name = "Vietnam")]
        Vietnam,

        /// <summary>Philippines.</summary>
        [Name(Code = "PH", Name = "Philippines")]
        Philippines,

        /// <summary>China.</summary>
        [Name(Code = "CN", Name = "China")]
        China,

        /// <summary>Hong Kong.</summary>
        [Name(Code = "HK", Name = "Hong Kong")]
        Hong_Kong,

        /// <summary>Taiwan.</summary>
        [Name(Code = "TW", Name = "Taiwan")]
        Taiwan,

        /// <summary>Japan.</summary>
        [Name(Code = "JP", Name = "Japan")]
        Japan,

        /// <summary>Korea, Republic of (South).</summary>
        [Name(Code = "KR", Name = "Korea, Republic of (South)")]
        Korea_Republic_of_South,

        /// <summary>India.</summary>
        [Name(Code = "IN", Name = "India")]
        India,

        /// <summary>Sri Lanka.</summary>
        [Name(Code = "LK", Name = "Sri Lanka")]
        Sri_Lanka,

        /// <summary>Pakistan.</summary>
        [Name(Code = "PK", Name = "Pakistan")]
        Pakistan,

        /// <summary>Bangladesh.</summary>
        [Name(Code = "BD", Name = "Bangladesh")]
        Bangladesh,

        /// <summary>Nepal.</summary>
        [Name(Code = "NP", Name = "Nepal")]
        Nepal,

        /// <summary>Afghanistan.</summary>
        [Name(Code = "AF", Name = "Afghanistan")]
        Afghanistan,

        /// <summary>Iran.</summary>
        [Name(Code = "IR", Name = "Iran")]
        Iran,

        /// <summary>Iraq.</summary>
        [Name(Code = "IQ", Name = "Iraq")]
        Iraq,

        /// <summary>Lebanon.</summary>
        [Name(Code = "LB", Name = "Lebanon")]
        Lebanon,

        /// <summary>Turkey.</summary>
        [Name(Code = "TR", Name = "Turkey")]
        Turkey,

        /// <summary>Egypt.</summary>
        [Name(Code = "EG", Name = "Egypt")]
        Egypt,

        /// <summary>South Africa.</summary>
        [Name(Code = "ZA", Name = "South Africa")]
        South_Africa,

        /// <summary>Zimbabwe.</summary>
        [Name(Code = "ZW", Name = "Zimbabwe")]
        Zimbabwe,

        /// <summary>Kenya.</summary>
        [Name(Code = "KE", Name = "Kenya")]
        Kenya,

        /// <summary>Sudan.</summary>
        [Name(Code = "SD", Name = "Sudan")]
        Sudan,

        /// <summary>Nigeria.</summary>
        [Name(Code = "NG", Name = "Nigeria")]
        Nigeria,

        /// <summary>Germany.</summary>
        [Name(Code = "DE", Name = "Germany")]
        Germany,

        /// <summary>France.</summary>
        [Name(Code = "FR", Name = "France")]
        France,

        /// <summary>Italy.</summary>
        [Name(Code = "IT", Name = "Italy")]
        Italy,

        /// <summary>Greece.</summary>
        [Name(Code = "GR", Name = "Greece")]
        Greece,

        /// <summary>Netherlands.</summary>
        [Name(Code = "NL", Name = "Netherlands")]
        Netherlands,

        /// <summary>Spain.</summary>
        [Name(Code = "ES", Name = "Spain")]
        Spain,

        /// <summary>Portugal.</summary>
        [Name(Code = "PT", Name = "Portugal")]
        Portugal,

        /// <summary>Poland.</summary>
        [Name(Code = "PL", Name = "Poland")]
        Poland,

        /// <summary>Croatia.</summary>
        [Name(Code = "HR", Name = "Croatia")]
        Croatia,

        /// <summary>Serbia.</summary>
        [Name(Code = "RS", Name = "Serbia")]
        Serbia,

        /// <summary>North Macedonia.</summary>
        [Name(Code = "MK", Name = "North Macedonia")]
        North_Macedonia,

        /// <summary>Malta.</summary>
        [Name(Code = "MT", Name = "Malta")]
        Malta,

        /// <summary>Cyprus.</summary>
        [Name(Code = "CY", Name = "Cyprus")]
        Cyprus,

        /// <summary>Russian Federation.</summary>
        [Name(Code = "RU", Name = "Russian Federation")]
        Russian_Federation,

        /// <summary>Brazil.</summary>
        [Name(Code = "BR", Name = "Brazil")]
        Brazil,

        /// <summary>Argentina.</summary>
        [Name(Code = "AR", Name = "Argentina")]
        Argentina,

        /// <summary>Chile.</summary>
        [Name(Code = "CL", Name = "Chile")]
        Chile
    }
}
