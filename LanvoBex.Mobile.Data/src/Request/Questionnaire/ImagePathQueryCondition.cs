/*
 * Carries the photo keys whose image details are requested.
 */
namespace LanvoBex.Mobile.Data.Request.Questionnaire
{
    /// <summary>
    /// 图片详情接口请求参数
    /// </summary>
    public class ImagePathQueryCondition
    {
        public  string[] PhotoKeys { get; set; }
    }
}
