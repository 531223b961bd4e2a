/*
 * Component whose Start and Update are empty; it adds no behaviour.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class guangyiwomen : MonoBehaviour {
    void Start () {
    }
	
	void Update () {
		
	}
}
