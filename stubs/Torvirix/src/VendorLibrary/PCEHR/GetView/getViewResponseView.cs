// Stand-in for the Torvirix vendor library (PCEHR): the getViewResponseView type of the GetView
// interface.
using System;
using System.Xml.Serialization;

namespace Torvirix.VendorLibrary.PCEHR.GetView
{
    /// <summary>
    /// A view: its template and its content, which is the view's XML for the XML views and a signed
    /// CDA package for the CDA views.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.torvirix.gov.au/schema/pcehr/getView/1.0")]
    public class getViewResponseView
    {
        /// <summary>
        /// Gets or sets the id of the template of the view's content.
        /// </summary>
        public string templateID { get; set; }

        /// <summary>
        /// Gets or sets the content of the view.
        /// </summary>
        public byte[] data { get; set; }
    }
}
