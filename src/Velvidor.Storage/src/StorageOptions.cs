/*
 * Tenant storage settings registered under the name "Storage", with constructor defaults, plus
 * helpers that build download and preview URLs from the endpoint and a numeric file id.
 */
namespace Velvidor;

public class StorageOptions : TenancyOption
{
    public override string Name => "Storage";
    public override bool IsClientBase => false;
    public int StorageId { get; set; }
    public string Endpoint { get; set; }
    public string Path { get; set; }
    public string RequestPath { get; set; }


    public StorageOptions()
    {
        StorageId = 1;
        Endpoint = "https://storage.example";
        Path = @"G:\Instances\Velvidor\Velvidor\Storage\1";
    }

    public string Download => Endpoint + "/Files/Download/";
    /// <summary>
    /// Appends the id directly, so DownladUrl(42) ends in "/Files/Download/42".
    /// </summary>
    public string DownladUrl(int id) => Download + id;

    /// <summary>
    /// Same pattern as Download: PreviewUrl(42) yields Endpoint followed by "/Files/Preview/42".
    /// </summary>
    public string Preview => Endpoint + "/Files/Preview/";
    public string PreviewUrl(int id) => Preview + id;
}
