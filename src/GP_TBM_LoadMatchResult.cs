/*
 * Result of loading one turn-based match, carrying the match and a status code.
 */
using UnityEngine;

public class GP_TBM_LoadMatchResult : GooglePlayResult {

	public GP_TBM_Match Match;

	public GP_TBM_LoadMatchResult(string code): base(code) {

	}
}
