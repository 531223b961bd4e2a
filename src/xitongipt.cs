/*
 * Notice row. click copies this row's content into PersonMessage.title and then opens the
 * xitoggoggao prefab under the Canvas.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class xitongipt : MonoBehaviour
{
    public Text IDname;
    public Text Data;
    public string Text;
    public void click()
    {
        Singleton<PersonMessage>.Instance.title = Text;
        GameObject content = resource_manager.load_prefab("xitoggoggao");
        GameObject.Instantiate(content, GameObject.Find("Canvas").transform);
    }
    
    void Update()
    {
    }
}
