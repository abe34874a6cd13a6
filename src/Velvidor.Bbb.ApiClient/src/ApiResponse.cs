using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace Velvidor.Bbb
{
    /// <summary>
    /// Outcome of one API call: success flag, message, and a message key: a key with a dot as given,
    /// others after the response's Name (velvidor.bbb.meetinginfo.notFound); plus the request and raw reply.
    /// A warning and an error both fail; only an error carries the exception.
    /// </summary>
    public class ApiResponse
    {
        public ApiResponse()
        {
        }

        public ApiResponse(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
        public string Action { get; set; }
        public string RequestUri { get; set; }
        public string ResponseUri { get; set; }
        public string Response { get; set; }
        public HttpStatusCode StatusCode { get; set; }
        public bool Success { get; set; }
        public string Message { get; set; }
        public string MessageKey { get; set; }

        [JsonIgnore]
        public Exception Error { get; set; }

        /// <summary>Keeps the status code and the body; a status other than 2xx is a warning.</summary>
        public virtual async Task LoadMessage(HttpResponseMessage response)
        {
            StatusCode = response.StatusCode;
            Response = await response.Content.ReadAsStringUTF8Async();
            if (response.IsSuccessStatusCode) SetSuccess(); else SetWarning("Response is invalid");
        }

        public void SetSuccess(string message = null, string key = "success") => Set(true, message, key, null);

        public void SetWarning(string message, string key = "warning") => Set(false, message, key, null);

        public void SetError(Exception e, string message = null, string key = "error") => Set(false, message ?? e.Message, key, e);

        private void Set(bool success, string message, string key, Exception error)
        {
            Success = success;
            Message = message;
            MessageKey = string.IsNullOrEmpty(Name) || key.Contains('.') ? key : Name + "." + key;
            Error = error;
        }
    }

    /// <summary>An API response that carries data.</summary>
    public class ApiData<T> : ApiResponse
    {
        public ApiData()
        {
        }

        public ApiData(string name) : base(name)
        {
        }

        public T Data { get; set; }

        /// <summary>Reads Data from the reply; called once the reply is known to be a success.</summary>
        public virtual Task LoadData() => Task.CompletedTask;

        /// <summary>Checks the loaded Data and sets a warning when it is not usable.</summary>
        public virtual void CheckData()
        {
        }

        /// <summary>Takes the outcome and the data of another response.</summary>
        public void LoadResponseData<M>(ApiData<M> response) where M : T
        {
            Success = response.Success;
            Message = response.Message;
            MessageKey = response.MessageKey;
            StatusCode = response.StatusCode;
            Error = response.Error;
            Data = response.Data;
        }
    }

    /// <summary>An API response that carries one page of a list.</summary>
    public class ApiList<T> : ApiData<List<T>>
    {
        public ApiList()
        {
        }

        public ApiList(string name) : base(name)
        {
        }

        public int Total { get; set; }
        public int Page { get; set; }
        public int Size { get; set; }
    }
}
