#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using HIPS.P2P.Common.Model.UserIdentity;
using HIPS.P2P.Data.DataAccess.Repository;
using HIPS.P2P.Data.DataAccess.Utility;
using ModelExtensions = HIPS.P2P.Common.Extensions.ModelExtensions;
using HIPS.P2P.Common;
using HIPS.P2P.Common.Exception;
using HIPS.P2P.Common.Model;

#endregion

namespace HIPS.P2P.Business.Service
{
    /// <summary>
    /// Provide services for managing and retrieving P2PHub User information.
    /// </summary>
    public partial class UserService : ServiceBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UserService"/> class
        /// containing information about the user and audit detail.
        /// </summary>
        /// <param name="userContext">Contains information about the user and other information for auditing.</param>
        public UserService(UserBase userContext) : base(userContext)
        {
        }
        #endregion


        #region Methods

        /// <summary>
        /// Returns a user.
        /// </summary>
        /// <param name="username">Username</param>
        /// <param name="eagerLoading">Eager loading flag which will include part of or full related data.</param>
        public User GetUser(string username, bool eagerLoading)
        {
            // The repository is disposed when this block ends, so with eagerLoading false any
            // lazily loaded related data on the returned user cannot be reached after the method
            // returns.
            using (UserRepository repo = new UserRepository(UserContext, eagerLoading))
            {
                // Returns null rather than throwing when no user has this username; callers must
                // check before use.
                User user = repo.GetUser(o => o.Username == username);

                return user;
            }
        }

        /// <summary>
        /// Retrieves user details related to the user identified by the username.
        /// </summary>
        /// <param name="username">Username of the user.</param>
        /// <returns>Details of the User.</returns>
        /// <exception cref="MessageValidationException">If username is invalid or missing.</exception>
        /// <exception cref="ItemNotFoundException">If the user could not be found in the system.</exception>
        public User GetUserDetail(string username)
        {
            // Validation runs before the repository is opened so a malformed username fails fast
            // without touching the data store.
            ValidateUsername(username);

            // Eager loading is forced on because the user detail leaves this method after the
            // repository is disposed.
            using (UserRepository repo = new UserRepository(UserContext, true))
            {
                return repo.GetUserDetail(username);
            }
        }
        
        /// <summary>
        /// Retrieves details for one or more users.
        /// </summary>
        /// <param name="username">Optional username filter.</param>
        /// <param name="recordLimit">Limits the amount of data returned for performance.</param>
        /// <param name="recordSkipFrom">Leading number of records to omit.</param>
        public List<User> GetUsersDetail(string username, int recordLimit, int recordSkipFrom)
        {
            using (UserRepository userRepo = new UserRepository(UserContext, true))
            {
                List<User> users;

                // A null username lists every user page by page; any non-null value, including an
                // empty string, takes the single-user branch instead.
                if (username == null)
                {
                    IQueryable<User> userQuery = userRepo.GetUsers(u => true);

                    // Skip is applied before Take, so recordSkipFrom counts from the first
                    // matching user and recordLimit caps the page; a recordLimit of zero returns
                    // an empty list.
                    users = userQuery.Skip(recordSkipFrom).Take(recordLimit).ToList();
                }
                else
                {
                    // The paging arguments are ignored here and the list holds exactly one entry
                    // from GetUserDetail.
                    users = new List<User> { userRepo.GetUserDetail(username) };
                }

                return users;
            }
        }

        /// <summary>
        /// Sets the active field value of a user to false so that their access 
        /// is disabled.
        /// </summary>
        /// <param name="username">The username to disable.</param>
        public void DisableUser(string username)
        {
            // The update runs under CoreUser rather than the caller's context, so SwitchCoreUser
            // must come before CoreUser is used below.
            SwitchCoreUser();

            using (var repo = new GenericDataRepository<User>(CoreUser, true))
            {
                User user = repo.Get(o => o.Username == username);

                // An unknown username is ignored silently, unlike EnforcePasswordChange, which
                // throws for a missing user.
                if (user != null)
                {
                    // The record is kept and only deactivated, so the username stays taken and
                    // CreateUser will still reject it as existing.
                    user.Active = false;
                    repo.Modify(user);
                    repo.Save();
                }
            }
        }


        /// <summary>
        /// Creates a new user.
        /// </summary>
        /// <param name="username">Username</param>
        /// <param name="password">Password</param>
        /// <param name="mustChangePassword">Flag to check if password can be changed.</param>
        /// <param name="mustResetPasswordOnFirstLogin">Flag to indicate that the user has to reset password on first login.</param>
        /// <param name="profile">Additional User Profile information.</param>
        /// <exception cref="PermissionException" />
        /// <exception cref="ValidationException" />
        public void CreateUser(string username, string password, bool mustChangePassword,
                               bool mustResetPasswordOnFirstLogin, UserProfile profile)
        {
            // CoreUser must be set before the permission check, because the exception message
            // reads CoreUser.Identity.Name.
            SwitchCoreUser();

            // Only a P2PUser calling context may create accounts; any other UserBase type is
            // refused before any lookup.
            if (!(UserContext is P2PUser))
            {
                throw new PermissionException(ResourceExceptionMessages.UnsupportedOperationForUserException,
                                              CoreUser.Identity.Name);
            }

            ValidateUsername(username);

            // Check if user already exists.
            using (UserRepository repo = new UserRepository(CoreUser, true))
            {
                // The existence check uses its own repository, which is disposed before the
                // password is hashed and the user is written.
                if (repo.GetUser(o => o.Username == username) != null)
                {
                    throw new ValidationException(ResourceExceptionMessages.UserAlreadyExistsException, username);
                }
            }

            // The password is validated only after the duplicate check, so a taken username is
            // reported ahead of any password rule failure.
            ValidatePassword(username, password);

            IdentityService identityService = new IdentityService(CoreUser);
            identityService.CreateHashedPassword(username, password);

            // Calls the private overload that does the actual write; the fourth argument is passed
            // as a literal true.
            CreateUser(username, password, mustChangePassword, true,
                          mustResetPasswordOnFirstLogin, profile);
        }

        /// <summary>
        /// Update the user.
        /// </summary>
        /// <param name="username">Existing username.</param>
        /// <param name="newUsername">Optional new username.</param>
        /// <param name="mustChangePassword">Flag to specify that the user's password must be changed.</param>
        /// <param name="profile">Optional new profile data elements.</param>
        /// <exception cref="PermissionException" />
        /// <exception cref="ValidationException" />
        /// <exception cref="ItemNotFoundException" />
        public void ModifyUser(string username, string newUsername, bool mustChangePassword, UserProfile profile)
        {
            // Switching first puts every lookup and write below under CoreUser.
            SwitchCoreUser();

            ValidateUsername(username);
            // newUsername is checked the same way as username only when given, since the code
            // below treats null or empty as "keep the current name".
            if (!String.IsNullOrEmpty(newUsername))
            {
                ValidateUsername(newUsername);
            }

            if (!(UserContext is P2PUser))
            {
                throw new PermissionException(ResourceExceptionMessages.UnsupportedOperationForUserException,
                                              CoreUser.Identity.Name);
            }

            using (UserRepository userRepo = new UserRepository(CoreUser))
            {
                User user = userRepo.GetUser(o => o.Username == username);

                if (user == null)
                {
                    throw new ItemNotFoundException(ResourceExceptionMessages.UserNotFoundException, username);
                }

                // Only filled when the new name differs from the old one, and any match there is a
                // conflict.
                User existingNewUser = null;

                // An empty new name keeps the current username, so a profile or flag change alone
                // needs no rename.
                if (String.IsNullOrEmpty(newUsername))
                {
                    newUsername = user.Username;
                }
                else if (username != newUsername)
                {
                    existingNewUser = userRepo.GetUser(o => o.Username == newUsername);

                    if (existingNewUser != null)
                    {
                        throw new ValidationException(ResourceExceptionMessages.IdentifierExistsException,
                                                      newUsername);
                    }
                }

                // The existing profile is replaced only when a new one is given.
                if (profile != null)
                {
                    RemoveProfile(user);
                }

                user.Username = newUsername;
                user.MustChangePassword = mustChangePassword;

                if (profile != null)
                {
                    AddProfile(user, profile);
                }

                // No Save is called on this repository, unlike DisableUser and
                // EnforcePasswordChange.
                userRepo.Modify(user);
            }
        }

        /// <summary>
        /// Builds a LINQ expression for searching sender and/or receiver by their different identifiers and names
        /// </summary>
        /// <param name="senders">Sender addressees.</param>
        /// <returns>A LINQ expression to search sender information.</returns>
        internal Expression<Func<User, bool>> GetUsersCriterion(List<MessageAddressee> senders)
        {
            Expression<Func<User, bool>> predicate = null;
            List<Expression<Func<User, bool>>> predicateCriteria = null;

            if (senders != null)
            {
                predicateCriteria = new List<Expression<Func<User, bool>>>();

                foreach (MessageAddressee sender in senders)
                {
                    Expression<Func<User, bool>> predicateOrganisation = null;
                    Expression<Func<User, bool>> predicateIndividual = null;

                    // Shared by the organisation and individual branches; the organisation lambda
                    // captures a copy of its value, the individual lambda the variable itself.
                    object value;//organisation identifier

                    // An HPI-O takes priority over a generic identifier, which in turn takes
                    // priority over a legal-name match.
                    if (sender.Organisation != null && sender.Organisation.Hpio != null)
                    {
                        string hpio = sender.Organisation.Hpio.ProviderOrganisationIdentifier;

                        predicateOrganisation =
                            u =>
                            u.ProviderOrganisationIdentifiers.Any(m => m.ProviderIdentifier == hpio);
                    }
                    else if (sender.Organisation != null && ModelExtensions.GetValue(sender.Organisation, out value))
                    {
                        NationalProviderIdentifierType identifierType;
                        // The parsed identifier type decides whether the type column is compared;
                        // an Undefined type matches the identifier value under any type.
                        ModelExtensions.Parse(sender.Organisation.Type, out identifierType);
                        ProviderOrganisationIdentifierType organisationIdentifierType = ModelExtensions.GetValue(identifierType);
                        int identifierTypeId = ModelExtensions.ToValue((ProviderOrganisationIdentifierType)identifierType);
                        object organisationValue = value;

                        predicateOrganisation =
                            u =>
                            u.ProviderOrganisationIdentifiers.Any(m => m.ProviderIdentifier == (string)organisationValue
                                                                       && (organisationIdentifierType == ProviderOrganisationIdentifierType.Undefined
                                                                           || m.ProviderIdentifierTypeId == identifierTypeId));
                    }
                    //organisation name
                    else if (sender.Organisation != null && sender.Organisation.OrganisationName != null)
                    {
                        string name = sender.Organisation.OrganisationName;

                        // Legal name is an exact match, with no partial or case rule applied in
                        // this code.
                        predicateOrganisation =
                            u =>
                            u.LegalName == name; 
                    }

                    if (sender.Individual != null && sender.Individual.Hpii != null)
                    {
                        string hpii = sender.Individual.Hpii.IndividualIdentifier;

                        predicateIndividual =
                            u =>
                            u.ProviderIndividualIdentifiers.Any(m => m.ProviderIdentifier == hpii);
                    }
                    else if (sender.Individual != null && ModelExtensions.GetValue(sender.Individual, out value))
                    {
                        NationalProviderIdentifierType identifierType;
                        ModelExtensions.Parse(sender.Individual.Type, out identifierType);
                        ProviderIndividualIdentifierType individualIdentifierType = ModelExtensions.GetValue(identifierType);
                        int identifierTypeId = ModelExtensions.ToValue((ProviderIndividualIdentifierType)identifierType);

                        predicateIndividual =
                            u =>
                            u.ProviderIndividualIdentifiers.Any(m => m.ProviderIdentifier == (string)value
                                                                     && (individualIdentifierType == ProviderIndividualIdentifierType.Undefined
                                                                         || m.ProviderIdentifierTypeId == identifierTypeId));
                    }
                    else if (sender.Individual != null && sender.Individual.FamilyName != null)
                    {
                        // The name is matched as "FamilyName GivenName" with a single space; a
                        // null given name leaves a trailing space.
                        string name = sender.Individual.FamilyName + " " + sender.Individual.GivenName;

                        // Contains is a substring test, so e.g. "SMITH J" also matches
                        // identification details holding "SMITH JOHN".
                        predicateIndividual =
                            u =>
                            u.UserIdentificationDetails.Contains(name);
                    }

                    if (predicateOrganisation != null && predicateIndividual != null)
                    {
                        // When both are given the user must match the individual and the
                        // organisation criteria together.
                        predicateCriteria.Add(predicateIndividual.And(predicateOrganisation));
                    }
                    else if (predicateIndividual != null)
                    {
                        predicateCriteria.Add(predicateIndividual);
                    }
                    else if (predicateOrganisation != null)
                    {
                        predicateCriteria.Add(predicateOrganisation);
                    }
                }

                // Each stored expression is compiled and invoked per user inside this lambda, so
                // the result can only be evaluated in memory, not translated into a database
                // query.
                predicate =
                    p =>
                    predicateCriteria.Any(q => q.Compile().Invoke(p));

                return predicate;
            }

            // With no senders list every user passes the filter.
            return u => true;
        }

        /// <summary>
        /// Retrieves the status for the specified user.
        /// </summary>
        /// <param name="username">The specified User</param>
        /// <returns>UserProfile.</returns>
        public UserProfile GetUserProfileStatus(string username)
        {
            UserProfile profile;

            ValidateUsername(username);

            // Check if user already exists.
            using (var repo = new GenericDataRepository<User>(UserContext))
            {
                // The profile navigation is loaded with the user so ToUserProfile can read it.
                User user = repo.Get(o => o.Username == username, u => u.Profile);

                if (user == null)
                {
                    throw new ItemNotFoundException(ResourceExceptionMessages.UserNotFoundException, username);
                }

                // Converted while the repository is still open, because the profile data is needed
                // from the loaded user.
                profile = user.ToUserProfile();
            }

            return profile;
        }

        /// <summary>
        /// Validates the current user's ability for bulk upload of data
        /// </summary>
        /// <param name="username">The specified User</param>
        public void ValidateBulkUpload(string username)
        {
            // A second UserService on the same context is used only to load the user with its
            // roles.
            var userRoleService = new UserService(UserContext);
            // GetUser returns null for an unknown username, and the loop below reads UserRoles
            // with no null check.
            User user = userRoleService.GetUser(username, true);
            // Every role the user holds is checked, so one role that fails validation is enough to
            // block the bulk upload.
            foreach (var role in user.UserRoles)
            {
                ValidateRoleOperation(role.Role.AccessControlElement.Element1, BusinessResourceMessages.BulkUploadValidOperationCode, BusinessResourceMessages.BulkUploadOperationNotFoundOperationCode);
            }
        }


        /// <summary>
        /// Sets the "mustchangepassword" flag for the specified user.
        /// </summary>
        /// <param name="username">The specified User</param>
        public void EnforcePasswordChange(string username)
        {
            // CoreUser is needed for the write, so it is switched before the repository is opened.
            SwitchCoreUser();


            ValidateUsername(username);

            // Check if user already exists.
            using (var repo = new GenericDataRepository<User>(CoreUser, true))
            {
                User user = repo.Get(o => o.Username == username);

                if (user == null)
                {
                    throw new ItemNotFoundException(ResourceExceptionMessages.UserNotFoundException, username);
                }

                // Sets the flag only; the stored password stays as it is until the user changes
                // it.
                user.MustChangePassword = true;
                repo.Modify(user);
                repo.Save();
            }
        }
        
        /// <summary>
        /// Saves a users settings.
        /// </summary>
        /// <param name="username">The username associated with the setting.</param>
        /// <param name="settingKey">The user setting key.</param>
        /// <param name="settingValue">The user setting value.</param>
        public void SaveUserSetting(string username, string settingKey, object settingValue)
        {
            using (UserRepository repo = new UserRepository(UserContext))
            {
                // Runs under the caller's own context rather than CoreUser, unlike the other
                // methods here that write user data.
                repo.SaveUserSetting(username, settingKey, settingValue);
            }
        }
        #endregion
    }
}
