using System.Linq;
using HIPS.CommonBusinessLogic.Singleton;
using HIPS.CommonSchemas;
using HIPS.PcehrDataStore.Schemas;

namespace HIPS.CommonBusinessLogic
{
    /// <summary>
    /// Makes sure the user an operation runs for is known well enough to be named to the HI Service
    /// and the PCEHR on behalf of a hospital.
    /// </summary>
    public static class User
    {
        /// <summary>
        /// Fills in the details the user lacks from the hospital's health provider organisation and
        /// checks that the user can act for the hospital. An authorised employee (or the system)
        /// acts under the organisation's authorised employee, whose user ID and name fill those of
        /// the user when they are missing; a provider needs a name and an HPI-I; a local user needs
        /// a name and a login.
        /// </summary>
        /// <param name="hospital">The hospital the operation is for.</param>
        /// <param name="user">The user; its missing details are filled in.</param>
        /// <returns>True when the user is valid for the hospital.</returns>
        public static bool PopulateAndValidateUser(Hospital hospital, UserDetails user)
        {
            if (hospital == null || user == null)
            {
                return false;
            }

            switch (user.Role)
            {
                case UserRole.AuthorisedEmployee:
                case UserRole.System:
                    HealthProviderOrganisation organisation = ListSingleton.Instance.AllHealthProviderOrganisations
                        .FirstOrDefault(o => o.HealthProviderOrganisationId == hospital.HealthProviderOrganisationId);
                    if (organisation != null)
                    {
                        if (string.IsNullOrEmpty(user.AuthorisedEmployeeUserId))
                        {
                            user.AuthorisedEmployeeUserId = organisation.AuthorisedEmployeeUserId;
                        }

                        if (string.IsNullOrEmpty(user.Name))
                        {
                            user.Name = organisation.AuthorisedEmployeeName;
                        }
                    }

                    return !string.IsNullOrEmpty(user.AuthorisedEmployeeUserId) && !string.IsNullOrEmpty(user.Name);

                case UserRole.Provider:
                    return !string.IsNullOrEmpty(user.HpiI) && !string.IsNullOrEmpty(user.Name);

                default:
                    return !string.IsNullOrEmpty(user.Login) && !string.IsNullOrEmpty(user.Name);
            }
        }
    }
}
