/*
 * Contract for converting a source into a target, with the outcome reported as a ConvertResult.
 */
using System;

namespace Velvidor
{
    public interface IPdfService
    {
        public ConvertResult Convert(string source,string target);
    }
}
