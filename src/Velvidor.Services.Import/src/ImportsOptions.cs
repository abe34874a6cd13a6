/*
 * Defines a tenancy option named Imports that is not client-based and carries storage settings.
 */
namespace Velvidor.Services.Import
{
	public class ImportsOptions : TenancyOption
	{
		public override string Name
		{
			get
			{
				return "Imports";
			}
		}

		public override bool IsClientBase
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Unless overwritten, these defaults select a MongoDB database on localhost.
		/// </summary>
		public string Provider { get; set; } = "MongoDb";

		public string Database { get; set; } = "velvidor_imports";

		public string Connection { get; set; } = "mongodb://localhost:27017";
	}
}
