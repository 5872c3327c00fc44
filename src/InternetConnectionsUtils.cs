/*
 * Checks connectivity once when the component starts, by fetching a web page with WWW inside a
 * coroutine. A response without an error sets the static isInternet to true. Nothing here ever
 * sets it back to false.
 */
using UnityEngine;
using System.Collections;
using System;

public class InternetConnectionsUtils : MonoBehaviour
{
    public static bool isInternet = false;

    IEnumerator checkInternetConnection(Action<bool> action)
    {
        WWW www = new WWW("http://google.com");
        yield return www;
        if (www.error != null)
        {
             action(false);
        }
        else
        {
            action(true);
        }
    }

    void Start()
    {
        StartCoroutine(checkInternetConnection((isConnected) =>
            {
                if (isConnected)
                {
                    isInternet = true;
                }
            }
       ));
    }
}
