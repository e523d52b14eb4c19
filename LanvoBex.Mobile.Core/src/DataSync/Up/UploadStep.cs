/*
 * Event payload describing one moment of an upload module's run: its start, its completion with an
 * optional result, or its failure with the exception. Module and action are fixed at construction,
 * and each static factory fills only the field that matches its action.
 */
using System;
using LanvoBex.Mobile.Core.DataSync.Costant;

namespace LanvoBex.Mobile.Core.DataSync.Up
{
    public class UploadStep
    {
        public UploadStep(UploadModule uploadModule, UploadAction uploadAction)
        {
            UploadModule = uploadModule;
            UploadAction = uploadAction;
        }

        public UploadModule UploadModule { get; }
        public object Result { get; set; }

        public Exception Error { get; set; }

        public T ReadResultAs<T>()
        {
            // Returns Result when it is a T; otherwise the cast is still attempted, so a
            // mismatched type throws InvalidCastException.
            return Result is T result ? result : (T) Result;
        }
        
        public UploadAction UploadAction { get; }

        public static UploadStep Start(UploadModule module)
        {
            return new UploadStep(module, UploadAction.Start);
        }

        public static UploadStep Completed(UploadModule module, object result = null)
        {
            return new UploadStep(module, UploadAction.Completed)
            {
                Result = result
            };
        }

        public static UploadStep Fail(UploadModule module, Exception error)
        {
            return new UploadStep(module, UploadAction.Failed)
            {
                Error = error
            };
        }
    }
}
