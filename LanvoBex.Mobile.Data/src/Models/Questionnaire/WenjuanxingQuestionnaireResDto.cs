/*
 * Holds an external questionnaire's id, title, link URL and description.
 */
namespace LanvoBex.Mobile.Data.Models.Questionnaire
{
    public class WenjuanxingQuestionnaireResDto
    {
        public long Id { get; set; }

        public string Title { get; set; }

        public string Url { get; set; }

        public string Description { get; set; }
    }
}
