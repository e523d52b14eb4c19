/*
 * Builds the content and rendering settings for a promotion QR code. The code text is a JSON
 * object holding the signed-in user's and employee's identifiers and names, read from stored
 * preferences. Both properties build their value on first read and reuse it for the rest of this
 * instance's life.
 */
using System.Collections.Generic;
using LanvoBex.Mobile.Core.Services;
using Newtonsoft.Json;
using ZXing.Common;

namespace LanvoBex.Mobile.Core.ViewModels.User
{
    public class PromotionCodeViewModel : ViewModelBase
    {
        private EncodingOptions _options;
        private string _codeContent;

        public EncodingOptions Options
        {
            get
            {
                // The options are built once and cached, so later reads return the same object.
                if (_options != null)
                {
                    return _options;
                }

                _options = new EncodingOptions
                {
                    Width = 300,
                    Height = 300
                    , PureBarcode = true
                };
                // UTF-8 is set so that names with non-ASCII characters encode into the code
                // correctly.
                _options.Hints[ZXing.EncodeHintType.CHARACTER_SET] = "UTF-8";
                return _options;
            }
        }

        public PromotionCodeViewModel()
        {
        }


        public string CodeContent
        {
            get
            {
                // The JSON is cached after the first read, so later preference changes do not show
                // up in this instance.
                if (_codeContent != null)
                {
                    return _codeContent;
                }

                var dic = new Dictionary<string, string>();

                dic.Add("UserId", PreferenceService.Id.ToString());
                dic.Add("UserName", PreferenceService.UserName);
                dic.Add("EmpId", PreferenceService.EmployeeId.ToString());
                dic.Add("EmpName", PreferenceService.EmployeeName);
                dic.Add("EmpCode", PreferenceService.EmployCode);
                // Gives a flat JSON object of strings, such as {"UserId":"7","UserName":"…",…},
                // with numeric IDs already turned into text.
                _codeContent = JsonConvert.SerializeObject(dic);
                return _codeContent;
            }
        }
    }
}
