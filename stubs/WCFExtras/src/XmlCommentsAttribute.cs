// Stand-in for WCFExtras: [XmlComments] on a service contract puts the contract's XML doc
// comments (the <summary> of the interface and of each operation, read from the assembly's
// documentation file) into the WSDL as wsdl:documentation.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml.Linq;

namespace WCFExtras.Wsdl.Documentation
{
    /// <summary>
    /// Documents the contract's port type and operations in the exported WSDL. Without a
    /// documentation file beside the contract's assembly the WSDL is left as it is.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class)]
    public sealed class XmlCommentsAttribute : Attribute, IContractBehavior, IWsdlExportExtension
    {
        public void ExportContract(WsdlExporter exporter, WsdlContractConversionContext context)
        {
            var contractType = context.Contract.ContractType;
            var docs = LoadSummaries(contractType.Assembly);
            if (docs == null)
            {
                return;
            }

            string summary;
            if (docs.TryGetValue("T:" + DocName(contractType), out summary))
            {
                context.WsdlPortType.Documentation = summary;
            }

            foreach (var operation in context.Contract.Operations)
            {
                var method = operation.SyncMethod ?? operation.BeginMethod ?? operation.TaskMethod;
                if (method == null || !docs.TryGetValue(MethodId(method), out summary))
                {
                    continue;
                }

                foreach (System.Web.Services.Description.Operation wsdlOperation in context.WsdlPortType.Operations)
                {
                    if (wsdlOperation.Name == operation.Name)
                    {
                        wsdlOperation.Documentation = summary;
                    }
                }
            }
        }

        public void ExportEndpoint(WsdlExporter exporter, WsdlEndpointConversionContext context)
        {
        }

        public void AddBindingParameters(ContractDescription contractDescription, ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
        }

        public void ApplyDispatchBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, DispatchRuntime dispatchRuntime)
        {
        }

        public void Validate(ContractDescription contractDescription, ServiceEndpoint endpoint)
        {
        }

        /// <summary>
        /// Member id to trimmed summary text, from the documentation file named after the
        /// assembly; null when there is none.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, string> LoadSummaries(Assembly assembly)
        {
            string path = string.IsNullOrEmpty(assembly.Location) ? null : Path.ChangeExtension(assembly.Location, ".xml");
            if (path == null || !File.Exists(path))
            {
                return null;
            }

            return XDocument.Load(path).Descendants("member")
                .Where(m => m.Attribute("name") != null && m.Element("summary") != null)
                .GroupBy(m => (string)m.Attribute("name"))
                .ToDictionary(
                    g => g.Key,
                    g => string.Join(" ", g.First().Element("summary").Value
                        .Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)));
        }

        private static string MethodId(MethodInfo method)
        {
            var parameters = method.GetParameters();
            string id = "M:" + DocName(method.DeclaringType) + "." + method.Name;
            return parameters.Length == 0
                ? id
                : id + "(" + string.Join(",", parameters.Select(p => DocName(p.ParameterType))) + ")";
        }

        /// <summary>
        /// A type's name as documentation ids write it: nested types joined with '.', generic
        /// arguments in braces.
        /// </summary>
        private static string DocName(Type type)
        {
            if (type.IsByRef)
            {
                return DocName(type.GetElementType()) + "@";
            }

            if (type.IsArray)
            {
                return DocName(type.GetElementType()) + "[]";
            }

            string name = type.IsNested ? DocName(type.DeclaringType) + "." + type.Name
                : string.IsNullOrEmpty(type.Namespace) ? type.Name : type.Namespace + "." + type.Name;
            if (type.IsGenericType)
            {
                name = name.Substring(0, name.IndexOf('`')) + "{" + string.Join(",", type.GetGenericArguments().Select(DocName)) + "}";
            }

            return name;
        }
    }
}
