/*
 * Reports an action's outcome. Result starts as IN_PROGRESS, and the string constructor stores an
 * error message in Value while leaving Result unchanged.
 */
using ObdeNix.Common.Base;

namespace ObdeNix.ALPR.UserControls.Models.Parking
{
    public class ExecuteActionStatus
    {
        public RESULT_ENUM Result { get; set; } = RESULT_ENUM.IN_PROGRESS;
        public object Value { get; set; }
        public object Value2 { get; set; }
        public ExecuteActionStatus() { }
        public ExecuteActionStatus(RESULT_ENUM result) { Result = result; }
        public ExecuteActionStatus(string errMsg) { Value = errMsg; }
    }
}
