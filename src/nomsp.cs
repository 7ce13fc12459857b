/*
 * Refreshes this GUIText every frame with the player name and clock.
 */
using UnityEngine;

[System.Serializable]
public class nomsp : MonoBehaviour
{
	public void Update()
	{
		guiText.text = BANK.namee + " - " + BANK.dayobj.SecToTime((int)(3600 * BANK.dayobj.time), true);
	}
}
