/*
 * Once a second, polls the URL held by the facechangemenu on the Main Camera and shows the
 * downloaded image in this GUITexture. When the URL is empty it shows ori instead.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class previ : MonoBehaviour
{
    public Texture2D ori;
    public float tt;
    public facechangemenu lesc;
    public void Start()
    {
        lesc = (facechangemenu)GameObject.Find("Main Camera").GetComponent (typeof(facechangemenu));
        tt = Time.fixedTime;
    }
    public void Update()
    {
        // tt resets each time a download starts, so a new coroutine begins about every second even
        // while an earlier download is still running.
        if (Time.fixedTime > tt + 1)
        {
            StartCoroutine (up (lesc.url));
            tt = Time.fixedTime;
        }
    }
    public IEnumerator up(string url)
    {
        if(url != string.Empty)
		{
			WWW WWWmp = new WWW(url);
            // Wait until download is done
            yield return WWWmp;

            // assign texture, freeing the one the last download made (the default stays)
            if (guiTexture.texture != ori) Destroy(guiTexture.texture);
            guiTexture.texture = WWWmp.texture;
            }
		else
		{
			guiTexture.texture = ori;
			}
        }
    }
