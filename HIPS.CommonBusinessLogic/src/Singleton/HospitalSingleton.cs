using System.Collections.Generic;
using System.Linq;
using HIPS.PcehrDataStore.DataAccess;
using HIPS.PcehrDataStore.Schemas;

namespace HIPS.CommonBusinessLogic.Singleton
{
    /// <summary>
    /// The hospitals, with their codes and the details of their health provider organisations,
    /// read from the data store once and kept (read again while none could be read).
    /// </summary>
    public sealed class HospitalSingleton
    {
        /// <summary>
        /// The one instance.
        /// </summary>
        private static readonly HospitalSingleton instance = new HospitalSingleton();

        /// <summary>
        /// Guards the list.
        /// </summary>
        private readonly object syncRoot = new object();

        /// <summary>
        /// The hospitals; null until they are first read.
        /// </summary>
        private List<Hospital> hospitals;

        /// <summary>
        /// Prevents a default instance of the <see cref="HospitalSingleton"/> class from being created.
        /// </summary>
        private HospitalSingleton()
        {
        }

        /// <summary>
        /// Gets the one instance.
        /// </summary>
        public static HospitalSingleton Value
        {
            get { return instance; }
        }

        /// <summary>
        /// Gets the hospitals.
        /// </summary>
        public List<Hospital> Hospitals
        {
            get
            {
                lock (syncRoot)
                {
                    if (hospitals == null || hospitals.Count == 0)
                    {
                        hospitals = new HospitalDl().GetAll();
                    }

                    return hospitals;
                }
            }
        }

        /// <summary>
        /// Finds the hospital that has a code in a code system.
        /// </summary>
        /// <param name="code">The hospital's code.</param>
        /// <param name="codeSystem">The code of the code system, such as the patient administration
        /// system's.</param>
        /// <returns>The hospital; null when no hospital has the code.</returns>
        public Hospital Find(string code, string codeSystem)
        {
            return Hospitals.FirstOrDefault(h => h.Codes != null && h.Codes.Any(c => c.Code == code && c.CodeSystemCode == codeSystem));
        }

        /// <summary>
        /// Finds a hospital by its ID.
        /// </summary>
        /// <param name="hospitalId">The hospital ID.</param>
        /// <returns>The hospital; null when there is no such hospital.</returns>
        public Hospital Find(int hospitalId)
        {
            return Hospitals.FirstOrDefault(h => h.HospitalId == hospitalId);
        }
    }
}
