/*
 * Runs an action on a value and returns that same value, so it can be configured inline.
 */
using System;
using System.Net.Http;
using Velvidor.Bbb;
using Velvidor.Bbb.ApiClient;

namespace Velvidor.Bbb.ApiClient
{
    internal static class WithExtensions
    {
        internal static T With<T>(this T self, Action<T> @do)
        {
            @do(self);
            return self;
        }
    }
}
