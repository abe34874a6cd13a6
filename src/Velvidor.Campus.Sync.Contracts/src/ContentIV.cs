/*
 * ContentIR is the import result for content rows, reusing ActivityIR with ContentIV as its row
 * type. ContentIV adds content columns to the activity row, keeps most flags as raw text and
 * derives bool values from that text on each read.
 */
using Velvidor.Campus.Sync;
using Velvidor.Extensions.Multitenancy;

namespace Velvidor.Campus
{
    public class ContentIR : ActivityIR<ContentIV>
    {
    }

    public class ContentIV : ActivityIV
    {
        [TImport("Id")]
        public int? ContentId { get; set; }
        [TImport("Url")]
        public string? Url { get; set; }
        [TImport("Dönemlik")]
        public string? TermlessText { get; set; }
        /// <summary>
        /// Termless, Download and Tracking pass true as the fallback argument to ParseBoolean,
        /// while Sticky passes false.
        /// </summary>
        public bool Termless => ImportHelper.ParseBoolean(TermlessText, true);
        [TImport("FileId")]
        public int? FileId { get; set; }
        [TImport("İndirilebilir")]
        public string? DownloadText { get; set; }
        public bool Download => ImportHelper.ParseBoolean(DownloadText, true);
        [TImport("HepÜstte")]
        public string? StickyText { get; set; }
        public bool Sticky => ImportHelper.ParseBoolean(StickyText, false);
        [TImport("Takip")]
        public string? TrackingText { get; set; }
        public bool Tracking => ImportHelper.ParseBoolean(TrackingText, true);
        /// <summary>
        /// Heigth carries the Yükseklik label and Width the Genişlik label, so each maps to its own header text.
        /// </summary>
        [TImport("Yükseklik")]
        public int? Heigth { get; set; }
        [TImport("Genişlik")]
        public int? Width { get; set; }
        [TImport("Açılma")]
        public string? OpenFormatDesc { get; set; }

        /// <summary>
        /// Computed on each read by passing OpenFormatDesc and the three listed labels to
        /// ParseChoices.
        /// </summary>
        public int OpenFormat => ImportHelper.ParseChoices(OpenFormatDesc, new[]
        {
            "Sayfa içinde aç",
            "Popup olarak aç",
            "Yeni sekmede aç",
        });
        [TImport("Durum")]
        public string IsReadyText { get; set; }
        public bool IsReady => ImportHelper.ParseReady(IsReadyText);

        public override void Validate()
        {
            // The base checks run first, so their messages come before the Url and readiness
            // messages. Readiness is recorded under the key "Ready", which is not a property name.
            base.Validate();
            if (string.IsNullOrEmpty(Url))
                OnMessage(nameof(Url), "Url boş olamaz");

            if (!IsReady)
                OnMessage("Ready", "İçerik hazır değil");
        }
    }
}
