/*
 * Declares an empty class marked serializable so Unity can serialize it.
 */
using UnityEngine;

[System.Serializable]
public class BatsmanDetails {
	
}
