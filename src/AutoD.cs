/*
 * Arms a one-shot timer through ad(time). Once the timer expires on the server or offline, it
 * revives the AICore on this object at its Start pose with full hp and no target, or destroys the
 * object. A server destroys it for every peer. des is then cleared, so each ad call acts once;
 * connected clients never act.
 */
using System;
using UnityEngine;

[Serializable]
public class AutoD : MonoBehaviour
{
    public float tt;

    public bool des;

    public bool reviveafter;

    public Vector3 orpos;

    public Quaternion orrot;

    public AutoD()
    {
    }

    public virtual void Start()
    {
        orpos = transform.position;
        orrot = transform.rotation;
    }

    public virtual void Update()
    {
        if (Time.fixedTime > tt)
        {
            if (des)
            {
                if (!Network.isServer && !Network.isClient || Network.isServer)
                {
                    if (reviveafter)
                    {
                        ((AICore)GetComponent(typeof(AICore))).hp = ((AICore)GetComponent(typeof(AICore))).mhp;
                        ((AICore)GetComponent(typeof(AICore))).dead = false;
                        ((AICore)GetComponent(typeof(AICore))).target = null;
                        transform.position = orpos;
                        transform.rotation = orrot;
                    }
                    else
                    {
                        if (Network.isServer)
                        {
                            Network.Destroy(gameObject);
                        }
                        else
                        {
                            Destroy(gameObject);
                        }
                    }

                    des = false;
                }
            }
        }
    }

    /// <summary>
    /// A call before expiry restarts the delay from now.
    /// </summary>
    public virtual void ad(float time)
    {
        tt = Time.fixedTime + time;
        des = true;
    }

    public virtual void Main()
    {
    }
}
