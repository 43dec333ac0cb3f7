using HIPS.CommonSchemas;

namespace HIPS.CommonBusinessLogic.Service
{
    /// <summary>
    /// The base of the business services that act for one user, who is passed on to the data
    /// access and logged with the events of the service.
    /// </summary>
    public abstract class BusinessServiceBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BusinessServiceBase"/> class.
        /// </summary>
        /// <param name="user">The user the service acts for.</param>
        protected BusinessServiceBase(UserDetails user)
        {
            User = user;
        }

        /// <summary>
        /// Gets the user the service acts for.
        /// </summary>
        protected UserDetails User { get; private set; }
    }
}
