/// <summary>
/// The base of the GP_TBM_* results; keeps the response code it was built from.
/// </summary>
public class GooglePlayResult {

	public string code;

	public GooglePlayResult(string code) {
		this.code = code;
	}
}
