/*
 * Starts a camera stitching session through the Qince camera client and waits for its result,
 * which arrives as a JSON string on the shared EventBus CameraStitchingCompleted event rather than
 * as a return value. The request parameters are packed into a dictionary and sent as JSON. A
 * TaskCompletionSource carries the event back into the awaiting method, and a non-null
 * deserialized result is handed to the caller's handler.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Data.ImageAi;
using Newtonsoft.Json;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Droid.Services
{
    public class AiKitService : IAiKitService
    {
        public async void startCameraStitching(ImageAiParams reqParams, AiApiRespHandler resultHandler)
        {
            // Keys are the names the stitching client reads from the JSON; blurAccuracy is sent as
            // 0 whatever the request holds.
            var map = new Dictionary<string, object>()
            {
                { "taskId", reqParams.TaskId },
                { "maximumNumber", reqParams.MaximumNumber },
                { "isModelInspection", reqParams.IsModelInspection },
                { "isQualityInspection", reqParams.IsQualityInspection },
                { "brightnessAccuracy", reqParams.BrightnessAccuracy },
                { "blurAccuracy", 0 },
                { "tiltAccuracy", reqParams.TiltAccuracy },
                { "rollAngle", reqParams.RollAngle },
                { "isForceSubmission", reqParams.IsForceSubmission },

                { "client_id", "YOUR_CLIENT_ID" },
                { "secret_key", "YOUR_SECRET_KEY" },
            };

            var taskCompletionSource = new TaskCompletionSource<ImageAiResultDto>();
            
            // Subscribed before the client is called, so a completion raised during that call is
            // not missed; a null payload completes with null, which later skips the result
            // handler.
            EventHandler<EventArg<string>> onCompleted = delegate(object sender, EventArg<string> args)
            {
                if (args.Data == null)
                {
                    taskCompletionSource.SetResult(null);
                    return;
                }
                var obj = JsonConvert.DeserializeObject<ImageAiResultDto>(args.Data);
                taskCompletionSource.SetResult(obj);
            };
            EventBus.Current.CameraStitchingCompleted += onCompleted;

            try
            {
                Com.Qince.Stitch.Client.QinceCamera.Instance.StartCameraStitching(MainApplication.CurrentActivity, JsonConvert.SerializeObject(map), 10010);
            }
            catch (System.Exception e)
            {
                // The handler is skipped and the subscription is removed here, since the await
                // below is not reached.
                taskCompletionSource.SetException(e);
                EventBus.Current.CameraStitchingCompleted -= onCompleted;
                return;
            }

            // The handler stays subscribed until this task completes, then is removed before the
            // result is used.
            var resp = await taskCompletionSource.Task;

            EventBus.Current.CameraStitchingCompleted -= onCompleted;

            if (resp == null) return;
            resultHandler.Invoke(resp);
        }
    }
}
