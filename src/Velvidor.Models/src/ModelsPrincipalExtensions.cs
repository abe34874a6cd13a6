/*
 * Extension helpers that read claims from a ClaimsPrincipal and fall back when a value is missing
 * or cannot be parsed. They also rewrite relative image paths into absolute URLs. Paths that begin
 * "~/" or "/" get the storage endpoint in front, the default avatar paths point at the client's
 * CdnUrl, and values starting with "http" stay as they are. No method keeps state; each result
 * depends only on the arguments and the claims.
 */
using System;
using System.Linq;
using System.Security.Claims;

namespace Velvidor
{
    public static class ModelsPrincipalExtensions
    {
        public static bool UnitsAll(this ClaimsPrincipal user)
        {
            // A missing claim or text that is not a bool, such as "yes", gives false, while "True"
            // and "false" parse in any letter case.
            var valS = user.FindFirstValue("units_all");
            if (valS != null && bool.TryParse(valS, out bool val))
            {
                return val;
            }

            return false;
        }

        public static string PictureFix(this string url, ClientOptions client, StorageOptions SConf)
        {
            // Null, empty and the male placeholder all map to the CDN male image on a lower-case
            // path.
            if (string.IsNullOrEmpty(url) || url == "~/Content/Images/male.png")
            {
                url = client.CdnUrl + "/content/images/male.png";
            }
            else if (url == "~/Content/Images/female.png")
            {
                url = client.CdnUrl + "/content/images/female.png";
            }
            else if (!url.StartsWith("http"))
            {
                // A relative path such as "img/a.png", without a leading "~/" or "/", is returned
                // unchanged.
                if(url.StartsWith("~/"))
                {
                    url = url.Replace("~/", SConf.Endpoint + "/");
                }
                else  if(url.StartsWith("/"))
                {
                    url = $"{SConf.Endpoint}{url}";
                }
            }
            return url;
        }

        public static string StorageFix(this string url, StorageOptions SConf)
        {
            // Same path rewriting as PictureFix without the placeholder mapping; null passes
            // through as null.
            if (url != null && !url.StartsWith("http"))
            {
                if (url.StartsWith("~/"))
                {
                    url = url.Replace("~/", SConf.Endpoint + "/");
                }
                else if (url.StartsWith("/"))
                {
                    url = $"{SConf.Endpoint}{url}";
                }
            }
            return url;
        }
        public static string Picture(this ClaimsPrincipal user)
        {
            // Returns the raw claim, or null when it is absent.
            var val = user.FindFirstValue("picture");
            return val;    
        }

        public static string Picture(this ClaimsPrincipal user, ITenancyOptions<ClientOptions> clientOptions)
        {
            var val = user.FindFirstValue("picture");
            if (string.IsNullOrEmpty(val))
            {
                val = clientOptions.Value.CdnUrl + "/content/images/male.png";
            }
            else
            {
                // Contains is case-sensitive and, in this overload, also applies to full http URLs
                // that contain the path. Matches are rewritten onto "/Content/Images/" with
                // capitals, while the empty case uses lower case.
                if (val.Contains("Content/Images/male.png"))
                {
                    val = clientOptions.Value.CdnUrl + "/Content/Images/male.png";
                }
                else if(val.Contains("Content/Images/female.png"))
                {
                    val = clientOptions.Value.CdnUrl + "/Content/Images/female.png";
                }
            }
            return val;
        }
        public static string Picture(this ClaimsPrincipal user, ITenancyOptions<ClientOptions> clientOptions, ITenancyOptions<StorageOptions> storageOptions)
        {
            var option = clientOptions.Value;
            var sOption = storageOptions.Value;
            var val = user.FindFirstValue("picture");
            if (string.IsNullOrEmpty(val))
            {
                val = option.CdnUrl + "/content/images/male.png";
            }
            else
            {
                // Values that already start with "http" are kept whole, unlike in the two-argument
                // overload.
                if (!val.StartsWith("http"))
                {
                    if (val.Contains("Content/Images/male.png"))
                    {
                        val = option.CdnUrl + "/Content/Images/male.png";
                    }
                    else if (val.Contains("Content/Images/female.png"))
                    {
                        val = option.CdnUrl + "/Content/Images/female.png";
                    }
                    else if (val.Contains("Content/Images/user.png"))
                    {
                        val = option.CdnUrl + "/Content/Images/user.png";
                    }
                    else
                    {
                        if(val.StartsWith("~/"))
                        {
                            val = val.Replace("~/", sOption.Endpoint + "/");
                        }
                        else  if(val.StartsWith("/"))
                        {
                            val = $"{sOption.Endpoint}{val}";
                        }
                        else
                        {
                            val = $"{sOption.Endpoint}/{val}";
                        }    
                    }
                }
            }
            return val;
        }

        public static Int32? UserId2(this ClaimsPrincipal user)
        {
            if (user != null)
            {
                // Returns null for a null user or a missing or non-numeric "sub", so "42" gives 42
                // and "abc" gives null.
                var subClaim = user.FindFirst("sub");
                if (subClaim != null
                    && subClaim.Value != null
                    && int.TryParse(subClaim.Value, out int userId))
                {
                    return userId;
                }
            }
            return null;
        }

        public static string RoleFirst(this ClaimsPrincipal user)
        {
            // Raw claim values; null when the claim is absent.
            var val = user.FindFirstValue("role_first_name");

            return val;
        }

        public static string RoleFirstDesc(this ClaimsPrincipal user)
        {
            var val = user.FindFirstValue("role_first_desc");

            return val;
        }

        public static int LanguageId(this ClaimsPrincipal user)
        {
            var sVal = user.FindFirstValue("language_id");

            // Falls back to language 1 when the claim is missing or not an integer.
            if (sVal != null && int.TryParse(sVal, out int val))
            {
                return val;
            }

            return 1;
        }

        public static void SetLanguage(this ClaimsPrincipal user, int id)
        {
            var lVal = user.FindFirst("language_id");
        }

        public static bool IsManager(this ClaimsPrincipal user)
        {
            var manageRoles = new string[] { "Admin", "Reseller", "Manager" };
            // The result of IsInRoles for these three role names alone decides the answer.
            if (user.IsInRoles(manageRoles))
            {
                return true;
            }

            return false;
        }

        public static string DefaultApp(this ClaimsPrincipal user)
        {
            var val = user.FindFirstValue("DefaultApp");

            return val;
        }
    }
}
