/*
 * Plain classes shaped for JsonUtility. Each reply wrapper holds a status, a message and a data
 * field whose type fits one kind of reply, and each data class lists that reply's fields.
 * JsonUtility matches JSON keys to these public field names, so renaming a field drops that value
 * without an error.
 */
using UnityEngine;


public class game_json  {


}

//json格式对象

[System.Serializable]
public class data_msg{
    public string token;
    public string expire;
    public string type;
}
[System.Serializable]
public class cmd_msg
{
    /// <summary>
    /// JsonUtility reads status as a number here and in sys_msg, msg and msg_recommend, but as text
    /// in msg_userinfo and bank_msg.
    /// </summary>
    public int status;
    public string message;      //返回信息
    public data_msg data;    //封装的对象
}

// 系统消息 1：交易信息， 2：重要信息， 3：平台最新加入， 4：会员涨知识
[System.Serializable]
public class sys_data{
    public string id;      
    public string title;       
    public string content;   
    public string created_at; 
    public string date;
}
[System.Serializable]
public class sys_msg{
    public int status;
    public string message;      //返回信息
    /// <summary>
    /// An array field: a JSON list of objects fills one sys_data per entry.
    /// </summary>
    public sys_data[] data;    //封装的对象
}

[System.Serializable]
public class msg{
    public int status;
	public string message;      //返回信息
	public string[] data;       
}

//人员推荐
[System.Serializable]
public class person_data{
	public string target_username;
	public string money;
	public string created_at;       
	public string date;
}

//提现用户信息
[System.Serializable]
public class user_info{
	public string id;  //用户id
	public string username;
	public string phone;
	public string full_name;
	public string id_card;
	public string total_money;
	public string recommend_code;
	public string money;
	/// <summary>
	/// Kept as strings. TiXian and gerenzhongxin test the PersonMessage fields of these names with
	/// Contains, and TiXian parses cash_min with int.Parse.
	/// </summary>
	public string is_cash;
	public string is_account;
	public string type;
	public string cash_min;
	public string amount_money;
	public string recommend_money;
}
//各自封装类
[System.Serializable]
public class msg_recommend{
     public int status;
     public string message;      //返回信息
    public person_data[] data;    //封装的对象
}
[System.Serializable]
public class msg_userinfo{
     public string status;
     public string message;      //返回信息
    public user_info data;    //封装的对象
}

// cmd: account_account
[System.Serializable]
public class bank_data{
	public string id;  //ID
	public string user;  //用户ID
	public string name;  //提现真实姓名	
	public string type;  //支付类型
	public string bank_name;  //银行名
	public string account;  //账号
	public string created_at;  //创建时间
	public string updated_at;  //修改过的时间
}
[System.Serializable]
public class bank_msg{
     public string status;
     public string message;      //返回信息
    /// <summary>
    /// Holds one bank_data per account in the reply, each with its own id, type and account number.
    /// </summary>
    public bank_data[] data;    //封装的对象
}
