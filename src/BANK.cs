/*
 * Holds static references and flags that other components read as one shared registry; the fields
 * are assigned elsewhere. isConnected reports whether the legacy Network layer is running as a
 * server or a client. invcheck reports whether an inventory-related panel is open on the player.
 */
using System;
using UnityEngine;

[Serializable]
public class BANK : MonoBehaviour
{
	public static SP_MP_DescText bot_desc;

	public static PlayerCore plcore;

	public static Move moves;

	public static GameObject emptyobject;

	public static Inventaire inv;

	public static string namee;

	public static int lvl;

	public static float veloz;

	public static bool fps;

	public static Effects fx;

	public static Camera camer;

	public static string faceurl;

	public static daymanager dayobj;

	public static bool loadmod;

	public static int modsloaded;

	public static AudioSource univSound;

	public static Quest quest;

	public static QuestScript questobj;

	public static guiiconitem iconobj;

	public static barrestat barreobj;

	public static int mp;

	public static grandmarche gm;

	public static showtt shtt;

	public static Soundmaster soundcenter;

	public static bool inT;

	public static bool isConnected()
	{
		return Network.isServer || Network.isClient;
	}

	/// <summary>
	/// Fetches Inventaire from plcore for each flag, so plcore must be set before the call; returns
	/// true if any of inInv, inEqu, inCraft or inNPC is set.
	/// </summary>
	public static bool invcheck()
	{
		return ((Inventaire)plcore.GetComponent(typeof(Inventaire))).inInv || ((Inventaire)plcore.GetComponent(typeof(Inventaire))).inEqu || ((Inventaire)plcore.GetComponent(typeof(Inventaire))).inCraft || ((Inventaire)plcore.GetComponent(typeof(Inventaire))).inNPC;
	}
}
