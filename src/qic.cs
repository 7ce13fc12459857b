/*
 * Shows a marker in yellow when no quest is active and a listed quest is not yet passed, in blue
 * when the current quest is listed, and hides it otherwise. Each frame the renderer is hidden
 * first and blue is applied last, so blue overrides yellow. Pass flags are read by evaluating
 * script strings through the evaluation domain this component provides.
 */
using UnityEngine;
using System;
using System.Reflection;
using UnityScript.Scripting;
[Serializable]
public class qic : MonoBehaviour, IEvaluationDomainProvider
{
	public Quest[] questsToBlue;
	public int[] questsToYellow;
	public bool constantYellow;
	public Material bleu;
	public Material jaune;
	[NonSerializedAttribute]
	private EvaluationDomain dc;

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		EvalContext ctx = new EvalContext(this);
		this.renderer.enabled = false;
		if (this.constantYellow == true && BANK.quest == Quest.None) {
			this.SM(this.jaune);
		}
		for (int i = 0; i < questsToYellow.Length; i++) {
			// Builds a name such as BANK.questobj.passed3 from questsToYellow, so each entry must
			// match an existing flag.
			if (BANK.quest == Quest.None && !(bool)Evaluator.Eval(ctx, "BANK.questobj.passed" + questsToYellow[i])) {
				this.SM(this.jaune);
			}
		}
		for (int i = 0; i < this.questsToBlue.Length; i++) {
			if ((BANK.quest == this.questsToBlue[i])) {
				this.SM(this.bleu);
			}
		}
	}

	public virtual void SM (Material col)
	{
		this.renderer.enabled = true;
		this.renderer.material = col;
	}

	public void Main ()
	{
	}

	public EvaluationDomain GetEvaluationDomain ()
	{
		return (this.dc ?? (this.dc = new EvaluationDomain()));
	}

	public string[] GetImports ()
	{
		return new string[]{"UnityEngine", "System.Collections"};
	}

	public Assembly[] GetAssemblyReferences ()
	{
		return EvalAssemblyReferences.Value;
	}

	[Serializable]
	public class EvalContext : EvaluationContext
	{
		public EvalContext (IEvaluationDomainProvider container) : base(container)
		{
		}

		public EvalContext ()
		{
		}
	}
}
