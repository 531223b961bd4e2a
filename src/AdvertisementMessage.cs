/*
 * Plain data holders: Data_ad keeps one advertisement's fields as strings, and advertisement holds
 * an array of them.
 */
using UnityEngine;
using UnityEngine.UI;

public class Data_ad  {
	public string id;
	public string name;
	public string logo;
	public string type;
	public string money;
	public string size;
	public string time;
	public string content;
    
	
}


public class advertisement :Singleton<advertisement> {
	public Data_ad[] data;
}
