/*
 * Exposes a service operation that takes no input and does nothing.
 */
using HIPS.P2P.Service.Contract.Common;

namespace HIPS.P2P.Service.Implementation.Service
{
    public class LogService : ServiceBase<LogService>, ILogService
    {
        public void DummyOperation()
        {
            
        }
    }
}
