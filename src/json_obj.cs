/// <summary>
/// Serializable classes with public fields that mirror the server's JSON replies: each outer class
/// holds a status, a message and a data payload, and the paginated ones nest a list plus paging
/// fields. Field names are the keys that a name-based serializer such as JsonUtility matches, so
/// renaming a field stops that key from being filled.
/// </summary>
[System.Serializable]
public class data
{
    /// <summary>
    /// The same keys appear as strings in ad_data; each class must keep the type the reply actually
    /// uses, or the value will not parse.
    /// </summary>
    public int id;
    public string name;
    public string logo;
    public int type;
    public string money;
    public string content;
    public string size;
    public int time;
}

[System.Serializable]
public class my_obj
{
    /// <summary>
    /// status is an int here but a string in version_obj, ad_money, team_list, team_money and
    /// article.
    /// </summary>
    public int status;
    public string message;
    public data[] data;
}

[System.Serializable]
public class user_data
{
    public string id;
    public string user_id;
    public string name;
    public string type;
    public string bank_name;
    public string account;
    public string created_at;
    public string updated_at;
}

[System.Serializable]
public class online_obj
{
    public int status;
    public string message;
}

[System.Serializable]
public class bank_obj
{
    public int status;
    public string message;
    public user_data[] data;
}

[System.Serializable]
public class version_data
{
    public string download;
    public string version;
}

[System.Serializable]
public class version_obj
{
    public string status;
    public string message;
    /// <summary>
    /// A single object, not an array, unlike the other payloads.
    /// </summary>
    public version_data data;
}

[System.Serializable]
public class ad_data
{
    public string id;
    public string name;
    public string logo;
    public string type;
    public string money;
    public string size;
    public string time;
    public string content;
}

[System.Serializable]
public class ad
{
    public int status;
    public string message;
    public ad_data[] data;
}

[System.Serializable]
public class list
{
    public string id;
    public string type;
    public string money;
    public string status;
    public string username;
    public string created_at;
}

[System.Serializable]
public class ad_data_money
{
    public list[] list;
    public string page;
    public string limit;
    public string total;
    public string pageCount;
}

[System.Serializable]
public class ad_money
{
    public string status;
    public string message;
    public ad_data_money data;
    public string page;
    public string limit;
    public string total;
    public string pageCount;
}

[System.Serializable]
public class team_data_list
{
    public string id;
    public string username_alias;
    public string pid_money;
    public string created_at;
}

[System.Serializable]
public class team_data_money
{
    public team_data_list[] list;
    public string page;
    public string limit;
    public string total;
    public string pageCount;
}

[System.Serializable]
public class team_list
{
    public string status;
    public string message;
    /// <summary>
    /// tuaduicontent reads data.pageCount and data.list from this class; the top-level paging
    /// fields are declared as well, but the pager reads only the nested ones.
    /// </summary>
    public team_data_money data;
    public string page;
    public string limit;
    public string total;
    public string pageCount;
}

[System.Serializable]
public class teammoney_data_list
{
    public string id;
    public string username_alias;
    public string money;
    public string created_at;
}

[System.Serializable]
public class team_data_money_list
{
    public teammoney_data_list[] list;
    public string page;
    public string limit;
    public string total;
    public string pageCount;
}

[System.Serializable]
public class team_money
{
    public string status;
    public string message;
    /// <summary>
    /// tuigongshouyi casts its "tuanduishouyi" event data to this class and uses data.pageCount
    /// plus each list entry's alias, money and created_at.
    /// </summary>
    public team_data_money_list data;
    public string page;
    public string limit;
    public string total;
    public string pageCount;
}

[System.Serializable]
public class article
{
    public string status;
    public string message;
    /// <summary>
    /// Here data is a plain string rather than an object.
    /// </summary>
    public string data;
}
