/// <summary>
/// The match that the GP_TBM_* results carry; nothing reads a member of it yet.
/// </summary>
public class GP_TBM_Match {
}
