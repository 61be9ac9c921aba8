/// <summary>
/// Holds a saved snapshot's title, description, cover URL, timestamps and play time.
/// </summary>
public class GP_SnapshotMeta  {

	public string Title;
	public string Description;
	public string CoverImageUrl;
	

	public long LastModifiedTimestamp;
	public long TotalPlayedTime;
}
