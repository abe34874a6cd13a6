namespace Velvidor.Live.Manage
{
	/// <summary>Outcome of a server call as shown to the user: success, warning (no error) or error.</summary>
	public class TResponse
	{
		public bool Success { get; set; }
		public Exception Error { get; set; }
		public string MessageKey { get; set; }
		public string Message { get; set; }

		public static implicit operator TResponse(Velvidor.Bbb.ApiResponse r)
			=> new TResponse { Success = r.Success, Error = r.Error, MessageKey = r.MessageKey, Message = r.Message };
	}
}
