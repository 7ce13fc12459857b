/*
 * Fades a mana icon by its slot, parsed from the object's name, so a row of icons fills in
 * ten-percent steps.
 */
using UnityEngine;
using System;
[Serializable]
public class manaicons : MonoBehaviour
{	public int nbinrow;
	public float curr;
	public float max;
	public float pc;

	public virtual void Start ()
	{		
		this.nbinrow = int.Parse(this.gameObject.name) - 1;
		if (BANK.isConnected() && this.transform.root.networkView.isMine == false)	Destroy(this.gameObject);
	}

	public virtual void Update ()
	{		
		this.curr = BANK.plcore.mana;
		this.max = BANK.plcore.maxMana;
		
		pc = curr / max * 100;
		
		Color col = ((SpriteRenderer)this.GetComponent (typeof(SpriteRenderer))).color;
		// Name "3" gives slot 2: at 25% mana alpha is (25-20)/10 = 0.5.
		col.a = (this.pc - (this.nbinrow * 10)) / 10;
		((SpriteRenderer)this.GetComponent (typeof(SpriteRenderer))).color = col;
	}

	public void Main ()
	{
	}
}
