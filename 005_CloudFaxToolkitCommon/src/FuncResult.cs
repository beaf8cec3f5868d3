/*
 * Bundles a success flag, a typed result and a list of FuncMsg entries into one return value.
 */
using System.Collections.Generic;

namespace CloudFaxToolkit.Common
{
    public class FuncResult<T>
    {
        public bool Success { get; set; }
        public List<FuncMsg> Messages { get; set; } = new List<FuncMsg>();
        public T Result { get; set; }
        
        public FuncResult()
        {
            
        }

        /// <summary>
        /// Messages takes the argument as given, so omitting it leaves null instead of an empty
        /// list.
        /// </summary>
        public FuncResult(bool success, T result, List<FuncMsg> messages = null)
        {
            this.Success = success;
            this.Messages = messages;
            this.Result = result;            
        }

    }
}
