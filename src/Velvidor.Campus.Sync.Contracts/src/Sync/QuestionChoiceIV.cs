/*
 * Carries one answer choice of an imported question: its position, whether it counts as right,
 * whether it is in use, and optional text and map values with their file ids.
 */
namespace Velvidor.Campus.Sync
{
    public class QuestionChoiceIV
    {
        public int? ChoiceId { get; set; }

        public int ChoiceOrder { get; set; }

        public bool IsRight { get; set; }

        public string Data { get; set; }
        public int? DataFileId { get; set; }

        public string Map { get; set; }
        public int? MapFileId { get; set; }

        public bool Enable { get; set; }
    }
}
