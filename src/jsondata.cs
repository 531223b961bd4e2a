/*
 * One ad item from a JSON reply: type picks the tile kind, i matches a tile, length counts items.
 */
using UnityEngine;


[System.Serializable]
public class jsondata
{
    public string id;
    public string name;
    public string logo;
    public string type;
    public string money;
    public string size;
    public string time;
    public string content;
    public int length;
    public int i;
}

public class logojsondata : Singleton<logojsondata>
{

}
