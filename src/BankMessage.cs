/// <summary>
/// Shared string fields for one bank account record, plus an is_bank flag that small_ui clears when
/// leaving a scene.
/// </summary>
public class BankMessage : Singleton<BankMessage> {
	public string id;
	public string  user_id;
	public string  name;
	public string  type;
	public string bank_name;
	public string  account;
	public string created_at;
	public string updated_at;
	public string money;

	public bool is_bank;
}
