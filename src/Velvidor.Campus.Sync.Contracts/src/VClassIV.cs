/*
 * VClassIV is the import row for a virtual class. It extends the activity row with a provider, a
 * start date, a start time and a duration. Validate runs the shared activity checks first, then
 * parses the date and time text and merges them into Date.
 */
using System;
using System.Globalization;
using Velvidor.Campus.Sync;
using Velvidor.Extensions.Multitenancy;

namespace Velvidor.Campus
{
    public class VClassIV : ActivityIV
    {
        [TImport("Id")]
        public int? VClassId { get; set; }
        [TImport("Sağlayıcı")]
        public string? ProviderName { get; set; }
        public int? ProviderId { get; set; }
        public DateTime? Date { get; set; }
        [TImport("Tarih")]
        public string DateName { get; set; }
        public TimeSpan? STime { get; set; }
        [TImport("Saat")]
        public string STimeName { get; set; }
        [TImport("Süre")]
        public int? Duration { get; set; }

        public override void Validate()
        {
            base.Validate();
            if (string.IsNullOrEmpty(ProviderName))
                OnMessage(nameof(ProviderName), "Sağlayıcı alanı boş olamaz !");
            else
                ProviderName = ProviderName.Trim();

            if (string.IsNullOrEmpty(DateName))
                OnMessage(nameof(DateName), "Tarih alanı boş olamaz !");
            else
            {
                try
                {
                    // The text must exactly match day.month.year, with a two-digit day and month
                    // and a four-digit year. DateName is not trimmed first, so surrounding spaces
                    // also end in the catch below and leave Date unset by this step.
                    Date = DateTime.ParseExact(DateName, "dd.MM.yyyy", new CultureInfo("tr-TR"));
                }
                catch (FormatException)
                {
                    OnMessage(nameof(DateName), "Tarih alanı uygun formatta değil !");
                }
            }

            if (string.IsNullOrEmpty(STimeName))
                OnMessage(nameof(STimeName), "Saat alanı boş olamaz !");
            else
            {
                STimeName = STimeName.Trim();
                if (TimeSpan.TryParse(STimeName, out TimeSpan timeSpan))
                {
                    STime = timeSpan;
                    // The date is parsed before the time, so a valid "14:30" adds 14 hours 30
                    // minutes to midnight of that date. If the date failed, STime is still stored
                    // but Date stays empty.
                    if (Date != null)
                    {
                        Date = Date.Value.Add(STime.Value);
                    }
                }
                else
                {
                    OnMessage(nameof(STimeName), "Saat alanı okunamadı !");
                }
            }

            if (Duration == null)
                OnMessage(nameof(Duration), "Süre alanı boş olamaz");
        }
    }
}
