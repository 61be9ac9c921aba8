/*
 * Result of loading several turn-based matches, held in a dictionary keyed by string, plus a
 * status code.
 */
using UnityEngine;
using System.Collections.Generic;

public class GP_TBM_LoadMatchesResult : GooglePlayResult {

	public Dictionary<string, GP_TBM_Match> LoadedMatches;

	public GP_TBM_LoadMatchesResult(string code): base(code) {

	}
}
