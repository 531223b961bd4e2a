/*
 * Shared string fields for one account record, with an is_zhifubao flag that small_ui clears.
 */
using UnityEngine;

public class ZhiFuBaoMessage: Singleton<ZhiFuBaoMessage> {
	public string id;
	public string  user_id;
	public string  name;
	public string  type;
	public string bank_name;
	public string  account;
	public string created_at;
	public string updated_at;
	public bool is_zhifubao;
}
