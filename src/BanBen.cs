/*
 * Checks a remote version text when the scene starts and routes the player. Text that is not a
 * version number shows the stop-service panel with its notice. A version newer than
 * Application.version shows the update panel with its notes. Otherwise Main_Menu loads after two
 * seconds. A failed version download shows a failure message and loads FirstScene after two
 * seconds. Go and ReFresh are reached only through Invoke by name, so renaming them breaks those
 * calls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;
 
public class BanBen : MonoBehaviour
{
    public Text zhuangtai;
    public Text BanBenHao;
    public Text Test;
    public GameObject UpDatePlane;
    public GameObject TingFuPlane;
    public Text TingFuXiangQing;
    public Text GengXinNeiRong;
    public Button concel;
    public Button DownLoad;
    
    private static UnityAction am;

    void Start()

    { 
        //网页读取

        // 停服面板
        TingFuPlane.SetActive(false);

        // 更新面板
        UpDatePlane.SetActive(false);
       
        // Cancelling the update still enters Main_Menu, after one second.
        concel.onClick.AddListener( ()  =>
        {
            Invoke("Go", 1);
        });
        DownLoad.onClick.AddListener( () => {
            Application.OpenURL("http://app-host.example/col.jsp?id=116");
        });
        StartCoroutine(GetWebData());
    }

    // 网页数据初始化
    IEnumerator GetWebData()
    {
        WWW bbh = new WWW("http://www.app-host.example/zcbbh.txt");
        yield return bbh;
        string Data = bbh.text;
        string NewData = string.Empty;
        // Copies every character but the first, so a text of x1.2 yields 1.2; an empty or
        // one-character text yields an empty string.
        for (int i = 1; i < Data.Length; i++)
        {
            NewData += Data[i];
        }
        // Versions are compared number by number, so "1.10" is newer than "1.9" and "1.0.1" parses.
        System.Version www_BanBenHao;
        System.Version.TryParse(NewData, out www_BanBenHao);

        // The notes and the notice are downloaded in sequence before any check, whether or not
        // they end up shown.
        WWW gxnr = new WWW("http://www.app-host.example/zcgxnr.txt");

        yield return gxnr;
        WWW tfxq = new WWW("http://www.app-host.example/zctfxq.txt");

        yield return tfxq;

        //当前版本
        System.Version currentBanBenHao = new System.Version(Application.version);
        
        if (bbh.isDone && bbh.error == null)
        {

            zhuangtai.text = "服务器连接成功！";
            BanBenHao.text = bbh.text;
            // 是否停服？ "0" is no version number and leaves www_BanBenHao null.
            if (www_BanBenHao == null)
            {
                TingFuPlane.SetActive(true);
                TingFuXiangQing.text = tfxq.text;
            }
            else
            {
                // 需要更新时执行更新逻辑
                if (currentBanBenHao < www_BanBenHao)
                {
                    Debug.Log("OK");
                    UpDatePlane.SetActive(true);
                    GengXinNeiRong.text = gxnr.text;
                }
                else
                //否则跳转
                {
                    Invoke("Go", 2);
                }
            }
        }
        else
        {
            zhuangtai.text = "服务器连接失败！";
            Invoke("ReFresh", 2);
        }
    }
    public void Go()
    { 
        SceneManager.LoadScene("Main_Menu");
    }
    void ReFresh()
    { 
        SceneManager.LoadScene("FirstScene");
    }

}
