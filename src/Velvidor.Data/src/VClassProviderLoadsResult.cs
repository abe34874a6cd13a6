/*
 * A result shape with no key or table, holding per-provider class and enrollment counts, where
 * Order is a byte and so ranges from 0 to 255.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Velvidor.Data
{
    public class VClassProviderLoadsResult
    {
        public int ProviderId { get; set; }
        public byte Order { get; set; }
        public int VClassCount { get; set; }
        public int EnrollmentCount { get; set; }
    }
}
