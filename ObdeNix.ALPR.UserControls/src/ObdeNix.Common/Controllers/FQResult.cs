using ObdeNix.Common.Base;

namespace ObdeNix.Common.Controllers
{
    /// <summary>
    /// The outcome of an HttpController request. Data is the response body on SUCCESS, otherwise
    /// the error text (the body of an error reply when it has one); it is never null.
    /// </summary>
    public class FQResult
    {
        public RESULT_ENUM Result { get; set; }
        public object Data { get; set; }

        public FQResult() { }

        public FQResult(RESULT_ENUM result, object data)
        {
            Result = result;
            Data = data;
        }
    }
}
