/*
 * States of a step indicator: normal, active, or completed.
 */
namespace LanvoBex.Mobile.Core.Views.Common
{
    public enum StepIndicatorStatus
    {
        Normal = 0,

        Active = 1,

        Completed = 2
    }
}
