namespace TaxiTabletUniversal.Core;

/// <summary>
/// A file waiting to be uploaded: its bytes, where they go, the file's details sent with them,
/// and when the upload is given up.
/// </summary>
public class UploadData
{
    public UploadData()
    {
    }

    public UploadData(byte[] payload, string uri, Dictionary<string, string> fileMetaData, DateTime expiry_Utc)
    {
        Payload = payload;
        Uri = uri;
        FileMetaData = fileMetaData;
        Expiry_Utc = expiry_Utc;
    }

    public byte[] Payload { get; set; } = Array.Empty<byte>();
    public string Uri { get; set; } = string.Empty;
    public Dictionary<string, string> FileMetaData { get; set; } = new Dictionary<string, string>();
    public DateTime Expiry_Utc { get; set; }
}
