namespace CloudFaxToolkit.SDK.Models
{
    /// <summary>
    /// What every API call answers: whether it worked, the error text when it did not, and its data.
    /// </summary>
    public class ApiResult<T>
    {
        public bool Success { get; set; }
        public string ErrorString { get; set; }
        public T Result { get; set; }

        public ApiResult(bool success, string errorString, T result)
        {
            this.Success = success;
            this.ErrorString = errorString;
            this.Result = result;
        }
    }

    /// <summary>
    /// A request body: the calling application and the call's own parameters.
    /// </summary>
    public class ApiReqParams<T>
    {
        public ApiApplication Application { get; set; }
        public T Parameters { get; set; }
    }

    /// <summary>
    /// The client applications that call the API.
    /// </summary>
    public enum ApiApplication
    {
        CloudFax
    }
}
