/*
 * Holds the player's account and session fields, mostly as strings, reached through
 * Singleton<PersonMessage>.Instance and written directly by other classes. scee gates the timed
 * online call in sound_manage, is_playing tracks whether background music was started, and title
 * decides whether message.commesage shows its popup.
 */
using UnityEngine;

public class PersonMessage : Singleton<PersonMessage> {
	public string id;
	public string username;
	public string phone;
	public string full_name;
	public string id_card;
	public string total_money;
	public string recommend_code;
	public string money;
	public string is_cash;
	public string type;
	public string account;
	public string tixianmoney;
	public string user_id;
	public string cash_min;
	public string amount_money;
	public string is_account;
	public string game_goggao;
	public string recommend_money;
	public string today_most_money;
	public string title;
	public string out_message;
	public string user_zhaghao;
	public string user_mima;
	public int scee;
	public bool is_playing;
	public bool is_set;
	public bool is_login = true;
}
