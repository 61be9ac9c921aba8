/*
 * Result of starting a turn-based match, carrying the match and a status code.
 */
using UnityEngine;

public class GP_TBM_MatchInitiatedResult : GooglePlayResult {

	public GP_TBM_Match Match;

	public GP_TBM_MatchInitiatedResult(string code): base(code) {

	}
}
