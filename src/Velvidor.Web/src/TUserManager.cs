/*
 * Extends the Identity user manager so that every instance uses TPasswordHasher. Any hasher
 * supplied through dependency injection is replaced right after base construction.
 */
using System;
using Microsoft.AspNetCore.Identity;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Logging;
using Velvidor.Identity.Models;
using System.Collections.Generic;

namespace Velvidor
{
    public class TUserManager : UserManager<UserIdentity>
    {
        public TUserManager(IUserStore<UserIdentity> store, 
        IOptions<IdentityOptions> optionsAccessor, 
        IPasswordHasher<UserIdentity> passwordHasher, 
        IEnumerable<IUserValidator<UserIdentity>> userValidators, 
        IEnumerable<IPasswordValidator<UserIdentity>> passwordValidators,
        ILookupNormalizer keyNormalizer, 
        IdentityErrorDescriber errors, 
        IServiceProvider services, 
        ILogger<UserManager<UserIdentity>> logger) 
            : base(store, optionsAccessor, passwordHasher, userValidators, passwordValidators, keyNormalizer, errors, services, logger)
        {
            ConfigureUser(this);
        }

        public void ConfigureUser(TUserManager manager)
        {
            // Sets the hasher on this instance and ignores the manager argument. Because it runs
            // in the constructor, later calls go through TPasswordHasher.
            base.PasswordHasher = new TPasswordHasher();
        }
    }
}
