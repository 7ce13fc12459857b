/*
 * Spawns the mod object once after two seconds of fixed time. A second later, if it reports mods,
 * this announces the count, stores it in BANK and disables itself.
 */
using UnityEngine;
using System;
[Serializable]
public class modspawn : MonoBehaviour
{	public GameObject modobj;
	public float tt;
	public bool loaded;
	public GameObject ourobj;

	public virtual void Start ()
	{
		tt = Time.fixedTime + 2;
		loaded = false;
	}

	public virtual void Update ()
	{
		if (Time.fixedTime > tt && loaded == false) {
			ourobj = (GameObject)Instantiate(this.modobj, this.transform.position, this.transform.rotation);
			loaded = true;
		}
		// With zero mods this stays enabled and rechecks each frame without spawning again.
		if (loaded == true && Time.fixedTime > tt + 1 && ((Mods)ourobj.GetComponent (typeof(Mods))).mods > 0) {
			BANK.bot_desc.SetText(((Mods)ourobj.GetComponent (typeof(Mods))).mods + " mods loaded. Remember that mods disable the progress saving function...", 6.0f, 4);
			BANK.modsloaded = ((Mods)ourobj.GetComponent (typeof(Mods))).mods;
			BANK.fx.AddFX(9, 100000000000.0f);
			this.enabled = false;
		}
	}

	public void Main ()
	{
	}
}
