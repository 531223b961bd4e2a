/*
 * Switches between two panels. Money shows zijing and zijingview and hides guanggao and
 * guanggaoview, and Guanggao does the reverse.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ZiJinMingXi1 : MonoBehaviour {
    public GameObject zijing;
    public GameObject guanggao;
    public GameObject zijingview;
    public GameObject guanggaoview;
    void Start () {
		
	}

    /// <summary>
    /// Each call sets all four objects, so the panels end in a known state whatever was active
    /// before.
    /// </summary>
    public void Money()
    {
        zijing.SetActive(true);
        zijingview.SetActive(true);
        guanggao.SetActive(false);
        guanggaoview.SetActive(false);
    }
    public void Guanggao()
    {
        guanggao.SetActive(true);
        guanggaoview.SetActive(true);
        zijing.SetActive(false);
        zijingview.SetActive(false);
    }
    // Update is called once per frame
    void Update () {
		
	}
}
