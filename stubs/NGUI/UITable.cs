// Stand-in for NGUI's UITable (plain, working): Reposition lines the active children up in one row, in name order.
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
	const float CellWidth = 100f;
	public bool repositionNow;

	void LateUpdate ()
	{
		if (repositionNow) Reposition();
	}

	public void Reposition ()
	{
		repositionNow = false;
		List<Transform> list = new List<Transform>();
		foreach (Transform child in transform)
			if (child.gameObject.activeSelf) list.Add(child);
		list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		for (int i = 0; i < list.Count; i++)
			list[i].localPosition = new Vector3(i * CellWidth, 0f, 0f);
	}
}
