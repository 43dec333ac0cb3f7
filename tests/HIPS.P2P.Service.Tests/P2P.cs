using System;
using System.Threading;
using HIPS.P2P.Service.Contract.Common.DTO.UserIdentity;

namespace HIPS.P2P.Service.Tests
{
    /// <summary>
    /// The caller of the P2P tests: a user of the local organisation, the P2P data store's accessing organisation.
    /// </summary>
    public static class P2P
    {
        public static readonly LocalUser User = new LocalUser { AccessingHpio = "8003621111111111", Login = "tester", Domain = "test", FamilyName = "Tester" };

        /// <summary>
        /// Calls until the call no longer fails and its result is ready, for data a scheduler brings (at most a minute
        /// and a half).
        /// </summary>
        public static T WhenReady<T>(Func<T> call, Func<T, bool> ready = null)
        {
            for (var i = 0; ; i++)
            {
                try
                {
                    T result = call();
                    if (ready == null || ready(result) || i >= 90)
                    {
                        return result;
                    }
                }
                catch (Exception) when (i < 90)
                {
                }

                Thread.Sleep(1000);
            }
        }
    }
}
