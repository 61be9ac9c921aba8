using UnityEngine;

public partial class gameData {
}
