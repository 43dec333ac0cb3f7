/*
 * Service contract exposing one operation, which takes no arguments and returns nothing.
 */
namespace HIPS.P2P.Service.Contract.Common
{
    using System.ServiceModel;

    [ServiceContract(Namespace = "http://contracts.example/2014/03")]
    public interface ILogService
    {
        [OperationContract]
        void DummyOperation();
    }
}
