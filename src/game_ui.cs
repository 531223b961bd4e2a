/*
 * Holds an array of data records and a token string.
 */
using UnityEngine;
using UnityEngine.UI;
public class game_ui : Singleton<game_ui> {
	public data[] data;

	public string token;
}
