/*
 * Holds a name, card number, bank name and password as strings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class money : Singleton<money>
{
    public string name1;
    public string cardnumber;
    public string bankname;
    public string password;

}
