/*
 * Holds user scoping values, each with an explicit default: null company and user ids, role id 0
 * and UnitsAll false.
 */
using System.Security.Claims;
using AutoMapper.QueryableExtensions;
using Microsoft.EntityFrameworkCore;
using Velvidor.Extensions.Caching.Abstractions;
using Velvidor.Services.Context;
using Velvidor.Services.Context.Models;
using Velvidor.Identity.Models;

namespace Velvidor
{
    public class UserFilter : IUserFilter
    {
        public int? CompanyId { get; set; } = null;

        public int? UserId { get; set; } = null;

        public int RoleId { get; set; } = 0;
        
        public bool UnitsAll { get; set; } = false;
        
        public UserFilter()
        {
        }
    }
}
