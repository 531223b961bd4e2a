/*
 * Component whose Start and Update are empty; it adds no behaviour.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class xitongipt1 : MonoBehaviour {
    void Start () {
    }
    void Update () {
		
	}
}
