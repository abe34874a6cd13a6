/*
 * Holds one imported question row, with TImport-labelled text columns for type, course, number,
 * ten choice texts, answer, level, topic and body, and resolved ids beside them. Validate trims
 * text, parses the number, sets DLevelId and Shared, and reports missing values through OnMessage.
 * ValidChoices then rebuilds Choices from Choice1 to Choice10 through ChoiceFind. ChoiceFind
 * decides whether each choice is right from Answer and from TypeId as it stands at the time of the
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velvidor.Campus.Sync
{
    public class QuestionIV : UImportBase
    {
        /// <summary>
        /// Starts Choices empty, so it is not null before ValidChoices replaces it.
        /// </summary>
        public QuestionIV()
        {
            Choices = new List<QuestionChoiceIV>();
        }

        [TImport("SoruTipi")]
        public string TypeName { get; set; }
        public int? TypeId { get; set; }

        [TImport("Eğitim")]
        public string CourseName { get; set; }
        public int? CourseId { get; set; }
        public int? TermId { get; set; }

        [TImport("No")]
        public string QNoText { get; set; }
        public int? QNo { get; set; }

        [TImport("A")]
        public string Choice1 { get; set; }

        [TImport("B")]
        public string Choice2 { get; set; }

        [TImport("C")]
        public string Choice3 { get; set; }

        [TImport("D")]
        public string Choice4 { get; set; }

        [TImport("E")]
        public string Choice5 { get; set; }

        [TImport("F")]
        public string Choice6 { get; set; }

        [TImport("G")]
        public string Choice7 { get; set; }

        [TImport("H")]
        public string Choice8 { get; set; }

        [TImport("I")]
        public string Choice9 { get; set; }

        [TImport("J")]
        public string Choice10 { get; set; }

        [TImport("DogruCevap")]
        public string Answer { get; set; }

        [TImport("Agirlik")]
        public int? Weight { get; set; }

        [TImport("Seviye")]
        public string DLevelName { get; set; }

        [TImport("Konu")]
        public string TitleName { get; set; }

        [TImport("Id")]
        public int? QuestionId { get; set; }

        [TImport("Soru")]
        public string Body { get; set; }

        [TImport("Tanımlama")]
        public string Preview { get; set; }

        [TImport("Paylaşım")]
        public string SharedText { get; set; }

        public bool Shared { get; set; }
        public int ACount { get; set; }
        public bool Deleted { get; set; }
        public int? TitleId { get; set; }
        public int? DLevelId { get; set; }

        public List<QuestionChoiceIV> Choices { get; set; }

        /// <summary>
        /// The MongoDB driver leaves this property out of BSON serialization.
        /// </summary>
        [MongoDB.Bson.Serialization.Attributes.BsonIgnore]
        public object Added { get; set; }
        public  bool ChoiceRight { get;  set; }

        /// <summary>
        /// Type and course names are trimmed or required only when their ids are null; with an id
        /// set, the name is neither checked nor trimmed.
        /// </summary>
        public override void Validate()
        {
            if (!TypeId.HasValue)
            {
                if (string.IsNullOrEmpty(TypeName))
                {
                    OnMessage(nameof(TypeName), $"Soru tipi alanı boş olamaz !");
                }
                else
                {
                    TypeName = TypeName.Trim();
                }
            }

            if (!CourseId.HasValue)
            {
                if (string.IsNullOrEmpty(CourseName))
                {
                    OnMessage(nameof(CourseName), $"Eğitim alanı boş olamaz !");
                }
                else
                {
                    CourseName = CourseName.Trim();
                }
            }

            // A whitespace-only body passes the empty check and is trimmed to an empty string.
            if (string.IsNullOrEmpty(Body))
            {
                OnMessage(nameof(Body), $"Soru alanı boş olamaz !");
            }
            else
            {
                Body = Body.Trim();
            }

            // Whitespace is trimmed before parsing, so " 12 " gives QNo = 12. A blank "  " passes
            // the empty check, trims to "" and fails the parse, which gives the number message.
            // "12a" gives the same message and leaves QNo unchanged.
            if (string.IsNullOrEmpty(QNoText))
            {
                OnMessage(nameof(QNoText), $"No alanı boş olamaz !");
            }
            else
            {
                QNoText= QNoText.Trim();
                if (int.TryParse(QNoText, out int qno))
                {
                    QNo = qno;
                }
                else
                {
                    OnMessage(nameof(QNoText), $"No alanı sayı olmalıdır !");
                }
            }

            // An empty level name forces DLevelId to 0, overwriting any earlier value; a non-empty
            // one is only trimmed, and DLevelId stays as it was.
            if (string.IsNullOrEmpty(DLevelName))
            {
                DLevelId = 0;
            }
            else
            {
                DLevelName = DLevelName.Trim();
            }

            // The comparison is exact and case-sensitive, with no trimming, and Shared is only
            // ever set to true here, never back to false.
            if(SharedText == "Paylaş")
            {
                Shared = true;
            }
        }

        /// <summary>
        /// Replaces Choices, so repeated calls do not pile up entries. It then adds one entry per
        /// slot in order 1 to 10, with empty slots added as disabled. If no entry ends up right,
        /// one message is reported under Answer.
        /// </summary>
        public void ValidChoices()
        {
            Choices = new List<QuestionChoiceIV>();
            ChoiceFind(1, Choice1);
            ChoiceFind(2, Choice2);
            ChoiceFind(3, Choice3);
            ChoiceFind(4, Choice4);
            ChoiceFind(5, Choice5);
            ChoiceFind(6, Choice6);
            ChoiceFind(7, Choice7);
            ChoiceFind(8, Choice8);
            ChoiceFind(9, Choice9);
            ChoiceFind(10, Choice10);
            if (!Choices.Any(t => t.IsRight))
            {
                OnMessage(nameof(Answer), $"Doğru seneçenekler bulunamadı !");
            }
        }

        /// <summary>
        /// A choice is enabled when its text is non-empty. For any TypeId other than 2, it is right
        /// when its text equals Answer exactly; a null Answer then matches nothing and does not
        /// throw.
        /// </summary>
        public void ChoiceFind(int order, string data)
        {
            var item = new QuestionChoiceIV() { ChoiceOrder = order, Data = data };
            item.DataFileId = null;
            item.Enable = !string.IsNullOrEmpty(data);
            item.IsRight = item.Enable && Answer == data;
            item.Map = null;
            item.MapFileId = null;
            if (TypeId == 1)
            {
                item.IsRight = item.Enable && Answer == data;
            }
            if (TypeId == 2)
            {
                // For type 2 the answer is a comma list, e.g. "x,y" marks choices "x" and "y"; no
                // trimming, so "x, y" does not match "y". A null Answer throws here for a filled choice.
                item.IsRight = item.Enable && Answer.Split(',').Contains(item.Data);
            }
            Choices.Add(item);
            // Only the slot directly before a filled one is checked. With A and D filled and B and
            // C empty, the message names 3 only; with A empty and B filled, it names 1. The
            // message is keyed to QNoText.
            if(order > 1 && item.Enable)
            {
                var prev = Choices.FirstOrDefault(t => t.ChoiceOrder == order - 1);
                if(prev != null && !prev.Enable)
                {
                    OnMessage(nameof(QNoText), $"Seçenekleri sırayla ekleyin : {order - 1} seçeneği bulunamadı !");
                }
            }
        }
    }
}
