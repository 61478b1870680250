/*
 * A component holding two boolean flags and one script reference.
 */
using UnityEngine;

public class EndTimer2 : MonoBehaviour {

	public bool EndOfLevel;
	public bool EndOfLevelRandom;
	public MonoBehaviour script2;
}
